/*
 * Tracks a consumable part's accumulated operating hours against a threshold to estimate its
 * remaining life in hours and days. The total hours live in the base class's value, and the last
 * reset point is subtracted to get the hours used since that reset. A daily average, capped at 24,
 * converts the remaining hours into days. A negative threshold marks the remaining-life figures as
 * unavailable, and both then report -1.
 */
using System;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 予寿命部品の情報クラス
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(SetRuntimeLampPartsData))]
    public class PreWarningPartsData : UpperLimitPartsData
    {
        #region【各IDの値単位毎値の定数】
        /// <summary>
        /// 総稼働時間データID固有名
        /// </summary>
        public const string SET_RUNTIME_PARTS_ID = "__SETRUNTIME__";
        /// <summary>
        /// 総稼働時間データの部品定義ID
        /// </summary>
        public static string SetRunTimePartsDefId { get { return string.Format("({0})_({1})", SET_RUNTIME_PARTS_ID, PartsType.Undefined); } }
        #endregion

        #region【メンバ変数】
        /// <summary>
        /// １日当たり累積稼働時間[h]
        /// </summary>
        private double _averageHourPerDate;
        /// <summary>
        /// 前回リセット累積稼働時間[h]
        /// </summary>
        private double _lastResetHour;
        /// <summary>
        /// リセット機能の有効フラグ
        /// </summary>
        private bool _useReset;
        /// <summary>
        /// １日当たり稼働時間判定フラグ
        /// </summary>
        private bool _isAverageAvailable;
        #endregion

        #region【プロパティ】
        /// <summary>
        /// 累積稼働時間の管理
        /// </summary>
        public double TotalUseHour
        {
            get { return this.DoubleValue; }
            set { DoubleValue = value; }
        }
        /// <summary>
        /// 累積稼働時間の取得(前回リセットからのカウント時間）
        /// </summary>
        public double ResetTotalUseHour
        {
            // Returns the hours used since the last reset. A total of 5000 with a last reset at
            // 3000 gives 2000.
            get { return TotalUseHour - LastResetHour; }
        }
        /// <summary>
        /// １日当たり平均稼動時間
        /// </summary>
        public double AverageHourPerDate
        {
            // The 24-hour cap is applied on both read and write, so a daily average above 24 is
            // never reported.
            get { return (24 < _averageHourPerDate) ? 24 : _averageHourPerDate; }
            set { _averageHourPerDate = (24 < value) ? 24 : value; }
        }
        /// <summary>
        /// 前回リセット稼働時間
        /// </summary>
        public double LastResetHour
        {
            get { return _lastResetHour; }
            set { _lastResetHour = value; }
        }
        /// <summary>
        /// 平均稼働時間の取得可否
        /// </summary>
        public bool IsAverageAvailable
        {
            get { return _isAverageAvailable; }
            set { _isAverageAvailable = value; }
        }
        /// <summary>
        /// 残り寿命時間取得(稼働時間)
        /// </summary>
        public double RemainingHour
        {
            // Example: a threshold of 6000, a total of 5000 and a last reset at 3000 give 6000 -
            // 2000 = 4000 hours left. The result becomes negative once use passes the threshold.
            get { return (IsRemainAvailable) ? Threshold - ResetTotalUseHour : -1; }
        }
        /// <summary>
        /// 残り寿命時間取得(日数)
        /// </summary>
        public int RemainingDate
        {
            get
            {
                if ( !IsRemainAvailable )
                {
                    return -1;
                }
                // Continuing the example with an average of 8 hours a day, 4000 / 8 gives 500
                // days. The result is floored, so a partial day is dropped, and a negative value
                // moves further from zero, such as -4.5 becoming -5.
                return (int)Math.Floor(RemainingHour / AverageHourPerDate);
            }
        }
        /// <summary>
        /// 残り寿命判定の取得
        /// </summary>
        public bool IsRemainAvailable
        {
            // Threshold comes from the base and is -1 when its threshold data is invalid, which
            // turns these figures off.
            get { return !(Threshold < 0); }
        }
        /// <summary>
        /// リセットの有効/無効
        /// </summary>
        public bool UseReset
        {
            get { return _useReset; }
            set { _useReset = value; }
        }
        #endregion

        #region【メソッド】
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected PreWarningPartsData() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID</param>
        /// <param name="type">部品タイプ</param>
        /// <param name="threshold">閾値</param>
        /// <param name="useRest">リセット機能の有効フラグ</param>
        public PreWarningPartsData(
            InternalDataId id,
            string partsId,
            PartsType type,
            double threshold,
            bool useRest
        ) : base(id, partsId, type, threshold)
        {
            _useReset = useRest;
        }
        /// <summary>
        /// 自分のデータが入力したデータを継承する
        /// </summary>
        /// <param name="parts">継承するデータ</param>
        public override void InheritDefinition(ProjectorInternalData parts)
        {
            // The base copies the threshold first. The reset flag is copied only when the source
            // is also a pre-warning part.
            base.InheritDefinition(parts);

            if (parts is PreWarningPartsData)
            {
                this._useReset = ((PreWarningPartsData)parts)._useReset;
            }
        }
        #endregion
    }
}
