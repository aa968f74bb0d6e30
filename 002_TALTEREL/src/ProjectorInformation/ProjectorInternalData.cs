using System;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;
using System.Runtime.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 内部情報1個の型クラス
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(UpperLimitPartsData))]
    [XmlInclude(typeof(SelfCheckBitData))]
    [XmlInclude(typeof(SystemLogData))]
    [XmlInclude(typeof(ContinuousOperationPartsData))]
    [XmlInclude(typeof(FanPartsData))]
    [XmlInclude(typeof(SelfBitFanPartsData))]
    [XmlInclude(typeof(FilterClogPartsData))]
    [XmlInclude(typeof(PreWarningPartsData))]
    [XmlInclude(typeof(SimpleFanPartsData))]
    [XmlInclude(typeof(TemperaturePartsData))]
    [XmlInclude(typeof(SetRuntimeLampPartsData))]
    [XmlInclude(typeof(BrightDeteriorationLogData))]
    public class ProjectorInternalData : ICloneable
    {
        /// <summary>
        /// 状態エラー
        /// 本量産機種では下記の3つ
        /// 正常
        /// 通常エラー
        /// 高温エラー
        /// </summary>
        /// <remarks>
        /// Its own XML type name: a document that holds a device and its error status list (a notification
        /// mail's history) also holds the ErrorStatus class, whose name it would otherwise share.
        /// </remarks>
        [XmlType("InternalDataErrorStatus")]
        public enum ErrorStatus
        {
            Normal,
            Abnormal,
            Caution,

            // Names that other versions of the callers use for the same values.
            OK = Normal, None = Normal,
            Error = Abnormal, ERROR = Abnormal, ERROR_STATUS_ERROR = Abnormal, Faulty = Abnormal, Stop = Abnormal,
            Warning = Caution, WARNING = Caution, ERROR_STATUS_WARNING = Caution, Unavailable = Caution,
        }

        //内部情報タイプ（POWERとかROOM_TEMPEATURE_Fなど）
        protected InternalDataId _id;

        /// 内部情報の値
        /// 通常の内部情報に関しては、0～65535までの値を取る
        /// ユーザ情報（エラーの有無など）に関しては、別の型のため、0～65535までの値をとるとは限らない
        protected object _value;

        /// 内部情報の状態（正常、通常エラー、高温エラー）
        protected ErrorStatus _status;

        /// 同期化済みかを判断するフラグ
        private bool _is_value_valid;

        /// <summary>内部情報のID</summary>
        public InternalDataId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>値</summary>
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 状態（正常、通常エラー、高温エラー）
        /// </summary>
        public ErrorStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// データが同期されているかを判断する
        /// </summary>
        [XmlIgnore]
        public bool IsValueValid
        {
            get { return _is_value_valid; }
            set
            {
                _is_value_valid = value;
                // Setting the flag to true stamps LastUpdate with the local time; setting it to
                // false leaves the previous timestamp in place.
                if (_is_value_valid) { _lastUpdate = DateTime.Now; }
            }
        }

        //データを最後に更新した時刻
        [OptionalField(VersionAdded = 2)]
        private DateTime _lastUpdate = DateTime.MinValue;

        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        /// <summary>
        /// Parameterless constructor is needed for XML serialization and leaves Id at its default
        /// value.
        /// </summary>
        public ProjectorInternalData() { }

        /// <summary>初期化</summary>
        /// <param name="id">内部情報のID</param>
        public ProjectorInternalData(InternalDataId id)
        {
            _id = id;
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        object ICloneable.Clone() { return this.Clone(); }

        /// <summary>
        /// 定義を引き継ぎます
        /// </summary>
        virtual public void InheritDefinition(ProjectorInternalData parts)
        {
        }

        /// <summary>値を文字列として取得します</summary>
        /// <returns>文字列</returns>
        public string ToValueString()
        {
            if (_value != null)
            {
                return _value.ToString();
            }
            return string.Empty;
        }

        /// <summary>値を実数として取得します</summary>
        /// <returns>実数</returns>
        public double ToDoubleValue()
        {
            double value = 0;
            // If the value is null or not numeric, TryParse fails and the method returns 0, so a
            // missing value cannot be told apart from a real zero.
            double.TryParse(this.ToValueString(), out value);
            return value;
        }

        /// <summary>
        /// 値を整数として取得します
        /// （小数点以下切り捨て）
        /// </summary>
        /// <returns>整数</returns>
        public int ToIntValue()
        {
            // Math.Floor rounds toward negative infinity, so 3.7 becomes 3 and -3.2 becomes -4. A
            // double outside the int range gives an unspecified result when cast.
            return (int)Math.Floor(this.ToDoubleValue());
        }

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            // Resets the object to its just-constructed state, but Id is kept so the instance can
            // be filled again for the same item.
            this._value = null;
            this._status = ErrorStatus.Normal;
            this._is_value_valid = false;
            this._lastUpdate = DateTime.MinValue;
        }

        /// <summary>
        /// インスタンスをコピーします
        /// </summary>
        /// <returns>インスタンス</returns>
        public ProjectorInternalData Clone()
        {
            //深いコピー
            return Utility.DeepCopy(this);
        }
    }
}
