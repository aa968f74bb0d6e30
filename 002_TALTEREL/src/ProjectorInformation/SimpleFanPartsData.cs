/*
 * Describes the non-conveying intake and exhaust fan parts, adding a low-warning speed and a rated
 * speed to the inherited upper-limit part data. Here the inherited DoubleValue holds the target
 * speed, exposed as TargetRpm, so code that reads DoubleValue gets the target rather than a
 * measured rpm.
 */
namespace TALTEREL.ProjectorInformation
{
    using System.IO.Ports;
    using System.Xml.Serialization;
    using System;
    using TALTEREL.ModelInformation;

    /// <summary>
    /// 搬送なし方式吸気口冷却ファン、搬送なし方式排気口冷却ファン部品情報クラスです。
    /// </summary>
    [Serializable]
    public class SimpleFanPartsData : UpperLimitPartsData
    {
        /// <summary>
        /// The property docs call this the lower warning bound for the target, but nothing here
        /// checks TargetRpm against it; both values start at 0.0.
        /// </summary>
        private double _warning_rpm = 0.0;
        private double _rated_rpm = 0.0;

        /// <summary>
        /// 目標のrpmを取得または設定します。（単位：rpm）
        /// </summary>
        /// <value>単位：rpm。初期値0.0rpm。</value>
        public double TargetRpm
        {
            // TargetRpm is an alias of DoubleValue, so writing one changes the other.
            get { return DoubleValue; }
            set { DoubleValue = value; }
        }

        /// <summary>
        /// 目標rpmの下限警告値を取得または設定します。（単位：rpm）
        /// </summary>
        /// <value>単位：rpm。初期値0.0rpm。</value>
        public double WarningRpm
        {
            get { return _warning_rpm; }
            set { _warning_rpm = value; }
        }

        /// <summary>
        /// 定格rpmを取得または設定します。（単位：rpm）
        /// </summary>
        /// <value>単位：rpm。初期値0.0rpm。</value>
        public double RatedRpm
        {
            get { return _rated_rpm; }
            set { _rated_rpm = value; }
        }

        /// <summary>
        /// デフォルトコンストラクタの使用を禁止する。
        /// </summary>
        private SimpleFanPartsData()
        {
        }

        /// <summary>
        /// 初期化付きコンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID（プロジェクター上でのデバイスのID）</param>
        /// <param name="type">部品の種類</param>
        /// <param name="threshold">しきい値</param>
        public SimpleFanPartsData(InternalDataId id, string partsId, PartsType type, double threshold)
            : base(id, partsId, type, threshold)
        {
        }
    }
}
