/*
 * Describes a fan part, adding target and rated speeds to the inherited upper-limit part data. The
 * measured speed has no field of its own: Rpm reads and writes the inherited DoubleValue, while
 * TargetRpm and RatedRpm are separate fields that nothing here compares.
 */
namespace TALTEREL.ProjectorInformation
{
    using System.IO.Ports;
    using System.Xml.Serialization;
    using System;
    using TALTEREL.ModelInformation;

    /// <summary>
    /// 自己搬送方式冷却ファン部品情報クラスです。
    /// </summary>
    [Serializable]
    public class SelfBitFanPartsData : UpperLimitPartsData
    {
        /// <summary>
        /// Both speeds start at 0.0 rpm, meaning not yet set.
        /// </summary>
        private double _target_rpm = 0.0;
        private double _rated_rpm = 0.0;

        /// <summary>
        /// rpmを取得または設定します。（単位：rpm）
        /// </summary>
        /// <value>単位：rpm。初期値0.0rpm。</value>
        public double Rpm
        {
            // Rpm is an alias of DoubleValue, so setting either one changes the other. Unlike in
            // SimpleFanPartsData, the base value here is the actual speed rather than the target.
            get { return DoubleValue; }
            set { DoubleValue = value; }
        }

        /// <summary>
        /// 目標rpmを取得または設定します。（単位：rpm）
        /// </summary>
        /// <value>単位：rpm。初期値0.0rpm。</value>
        public double TargetRpm
        {
            get { return _target_rpm; }
            set { _target_rpm = value; }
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
        private SelfBitFanPartsData()
        {
        }

        /// <summary>
        /// 初期化付きコンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID（プロジェクター上でのデバイスのID）</param>
        /// <param name="type">部品の種類</param>
        /// <param name="threshold">しきい値</param>
        public SelfBitFanPartsData(InternalDataId id, string partsId, PartsType type, double threshold)
            : base(id, partsId, type, threshold)
        {
        }
    }
}
