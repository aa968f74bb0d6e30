/*
 * Base record for parts judged against an upper-limit threshold. It adds a part id, a part type
 * and a threshold to the internal-data value. The XmlInclude list lets XML serialization of this
 * type carry the listed derived part kinds. The effective Threshold is chosen in layers: the
 * attached threshold data first, then the maintenance setting's own threshold, then the fixed
 * threshold from construction. DoubleValue and DoubleValueStr are typed views over the single base
 * value, which derived classes use for their own readings.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 上限値部品の情報クラス
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ContinuousOperationPartsData))]
    [XmlInclude(typeof(FanPartsData))]
    [XmlInclude(typeof(SelfBitFanPartsData))]
    [XmlInclude(typeof(FilterClogPartsData))]
    [XmlInclude(typeof(PreWarningPartsData))]
    [XmlInclude(typeof(SimpleFanPartsData))]
    [XmlInclude(typeof(TemperaturePartsData))]
    [XmlInclude(typeof(SetRuntimeLampPartsData))]
    public class UpperLimitPartsData : ProjectorInternalData
    {
        private PartsType _type;                // 部品タイプ
        private string _partsId;                // 部品のID
        private double _threshold;              // 閾値
        /// <summary>
        /// OptionalField lets binary-serialized data written before these fields existed still
        /// deserialize, and the missing fields are left null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private PartsMaintenanceSetting _maintenanceSetting;    // 部品のメンテナンス設定
        [OptionalField(VersionAdded = 3)]
        private ProjectorInternalData _thresholdData;    //閾値を格納した配列の中から使用するデータのコントロール
        /// <summary>
        /// 部品IDと部品タイプから組み立てた部品ID
        /// </summary>
        [XmlIgnore]
        public string PartsDefId {get { return String.Format("({0})_({1})", PartsId, Type); } }
        /// <summary>
        /// 部品ID
        /// </summary>
        public string PartsId
        {
            get { return _partsId; }
            set { _partsId = value; }
        }
        /// <summary>
        /// 部品タイプ
        /// </summary>
        public PartsType Type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// 部品情報(実数値)
        /// </summary>
        public double DoubleValue
        {
            // Converts whatever the base value holds, number or string, to a double. Any
            // conversion failure reads as 0.0 instead of throwing, so a string that does not parse
            // under the current culture also gives 0.
            get
            {
                try
                {
                    return Convert.ToDouble(_value);
                }
                catch (Exception e) { return 0.0; }
            }
            // The double is stored as it is. The string setter below writes the same field, so
            // whichever setter ran last decides what is stored.
            set { _value = value; }
        }

        /// <summary>
        /// 部品情報(実数値)の文字列表記
        /// </summary>
        public string DoubleValueStr
        {
            get 
            { 
                try
                {
                    return Convert.ToString(_value);
                }
                catch (Exception e) { return "0.0"; }
            }
            set { _value = value; }
        }

        /// <summary>
        /// 閾値
        /// </summary>
        public double Threshold
        {
            // Example: with a maintenance setting and invalid threshold data, -1 is returned. With
            // valid threshold data, that data's value is used. With a valid setting but no
            // threshold data, the setting's threshold is used. Without a setting, the
            // constructor's value is used. The setter changes only this last fallback, so it has
            // no effect while a maintenance setting applies.
            get 
            {
                if (this.IsAvailableMaintenanceSetting)
                {
                    if (_thresholdData != null)
                    {
                        if (!_thresholdData.IsValueValid)
                        {
                            return -1;
                        }
                        return _thresholdData.ToDoubleValue();
                    }
                    return _maintenanceSetting.Threshold; 
                }
                return _threshold;
            }
            set
            {
                _threshold = value;
            }
        }

        [XmlIgnore]
        public bool IsAvailableMaintenanceSetting
        {
            get
            {
                // The maintenance setting applies only when it exists and either threshold data is
                // attached or the setting itself holds a valid value.
                return _maintenanceSetting != null && (_thresholdData != null || _maintenanceSetting.IsValueValid);
            }
        }

        [XmlIgnore]
        public bool IsAvailableParts
        {
            get
            {
                // A part without a maintenance setting is treated as available.
                if (_maintenanceSetting == null)
                {
                    return true;
                }
                return _maintenanceSetting.IsAvailableParts;

            }
        }

        /// <summary>
        /// メンテナンス設定
        /// </summary>
        [XmlIgnore]
        public PartsMaintenanceSetting MaintenanceSetting
        {
            get { return _maintenanceSetting; }
            set { _maintenanceSetting = value; }
        }

        /// <summary>
        /// Assigning threshold data makes Threshold use that entry whenever a maintenance setting
        /// is also present.
        /// </summary>
        [XmlIgnore]
        public ProjectorInternalData ThresholdData
        {
            get { return _thresholdData; }
            set { _thresholdData = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpperLimitPartsData() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID</param>
        /// <param name="type">部品タイプ</param>
        /// <param name="threshold">閾値</param>
        public UpperLimitPartsData(
            InternalDataId id,
            string partsId,
            PartsType type,
            double threshold) : base(id)
        {
            _partsId = partsId;
            _type = type;
            _threshold = threshold;
        }
        /// <summary>
        /// 自身のパラメータを入力したパラメータに置き換える
        /// </summary>
        /// <param name="parts">置き換え用</param>
        public override void InheritDefinition(ProjectorInternalData parts)
        {
            // Only the fixed threshold is copied from another upper-limit part. The part id, type,
            // maintenance setting and threshold data stay unchanged.
            base.InheritDefinition(parts);
            if (parts is UpperLimitPartsData)
            {
                this._threshold = ((UpperLimitPartsData)parts)._threshold;
            }
        }
    }
}
