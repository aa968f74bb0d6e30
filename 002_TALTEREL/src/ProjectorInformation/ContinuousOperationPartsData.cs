/*
 * Holds a part tracked by how long it has been on, adding to the inherited upper-limit part data
 * the moment it was switched on and the hours elapsed since. Both values are plain stored fields
 * and nothing here derives one from the other, so whoever sets OnStartTime must also set
 * ElapsedTime.
 */
namespace TALTEREL.ProjectorInformation
{
    using System;
    using System.IO.Ports;
    using System.Xml.Serialization;
    using TALTEREL.ModelInformation;

    /// <summary>
    /// 連続稼動部品情報クラスです。
    /// </summary>
    [Serializable]
    public class ContinuousOperationPartsData : UpperLimitPartsData
    {
        #region メンバー変数
        /// <summary>
        /// DateTime.MinValue marks that no switch-on time has been set yet.
        /// </summary>
        private DateTime _on_start_time = DateTime.MinValue;
        /// <summary>
        /// Counted in hours, as the property docs state; for example 90 minutes on is stored as
        /// 1.5.
        /// </summary>
        private double _elapsed_time = 0.0;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// オンした日時を取得または設定します。
        /// </summary>
        public DateTime OnStartTime
        {
            get { return _on_start_time; }
            set { _on_start_time = value; }
        }

        /// <summary>
        /// オンしてからの経過時間を取得または設定します。（単位：時間）
        /// </summary>
        /// <value>オンしてからの経過時間。（単位：時間）</value>
        public double ElapsedTime
        {
            get { return _elapsed_time; }
            set { _elapsed_time = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタの使用を禁止する。
        /// </summary>
        private ContinuousOperationPartsData()
        {
        }

        /// <summary>
        /// 初期化付きコンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID（プロジェクター上でのデバイスのID）</param>
        /// <param name="type">部品の種類</param>
        /// <param name="threshold">しきい値</param>
        public ContinuousOperationPartsData(InternalDataId id,
                                        string partsId,
                                        PartsType type,
                                        double threshold)
            : base(id, partsId, type, threshold)
        {
        }
        #endregion
    }
}
