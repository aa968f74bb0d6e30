using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 部品ごとのメンテナンス設定：利用者が変更した閾値と、部品を使うかどうか。
    /// </summary>
    [Serializable]
    public class PartsMaintenanceSetting
    {
        public string PartsId { get; set; } = string.Empty;

        public PartsType PartsType { get; set; }

        /// <summary>Same form as PartsDefinition.PartsDefinitionId: "(partsId)_(type)".</summary>
        public string PartsDefId
        {
            get { return string.Format(PartsDefinition.PARTS_DEFINITION_ID_FORMAT, PartsId, PartsType); }
        }

        /// <summary>利用者が設定した閾値</summary>
        public double Threshold { get; set; }

        /// <summary>Threshold を使うかどうか（false のとき定義の閾値を使う）</summary>
        public bool IsValueValid { get; set; }

        /// <summary>部品を使うかどうか</summary>
        public bool IsAvailableParts { get; set; } = true;

        public bool IsVariableParts { get; set; }

        /// <summary>閾値を機器から読むときの内部データ種別</summary>
        public InternalDataId? ThresholdDataId { get; set; }

        public PartsMaintenanceSetting() { }

        /// <summary>A copy of the given setting.</summary>
        public PartsMaintenanceSetting(PartsMaintenanceSetting setting)
        {
            PartsId = setting.PartsId;
            PartsType = setting.PartsType;
            Threshold = setting.Threshold;
            IsValueValid = setting.IsValueValid;
            IsAvailableParts = setting.IsAvailableParts;
            IsVariableParts = setting.IsVariableParts;
            ThresholdDataId = setting.ThresholdDataId;
        }

        /// <summary>The default setting of a part: its defined threshold, in use.</summary>
        public PartsMaintenanceSetting(UpperLimitPartsDefinition definition, InternalDataId? thresholdDataId)
        {
            PartsId = definition.PartsId;
            PartsType = definition.Type;
            Threshold = definition.UpperThreshold;
            IsVariableParts = definition.IsVariableParts;
            ThresholdDataId = thresholdDataId;
        }
    }
}
