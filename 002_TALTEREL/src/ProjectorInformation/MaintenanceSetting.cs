using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 機器のメンテナンス設定（1機器1ファイル）。
    /// </summary>
    [Serializable]
    public class MaintenanceSetting : IConfigData
    {
        private List<PartsMaintenanceSetting> _partsSettingList = new List<PartsMaintenanceSetting>();

        public Guid DeviceId { get; set; } = Guid.Empty;

        public List<PartsMaintenanceSetting> PartsSettingList
        {
            get { return _partsSettingList ?? new List<PartsMaintenanceSetting>(); }
            set { _partsSettingList = value ?? new List<PartsMaintenanceSetting>(); }
        }

        [XmlIgnore]
        public bool IsSaved { get; set; }

        public MaintenanceSetting() { }

        /// <summary>
        /// The default setting of a model: one entry per pre-warning and upper-limit part that the
        /// user can maintain (replace, cleaning, overhaul).
        /// </summary>
        public MaintenanceSetting(ModelInfo modelInfo)
        {
            if (modelInfo?.Parts == null) { return; }

            foreach (PartsDefinition parts in modelInfo.Parts.List)
            {
                UpperLimitPartsDefinition upper = parts as UpperLimitPartsDefinition;
                if (upper == null || !isMaintenanceParts(upper.Type)) { continue; }

                _partsSettingList.Add(new PartsMaintenanceSetting(upper, modelInfo.GetThresholdDataId(upper.PartsDefinitionId)));
            }
        }

        private static bool isMaintenanceParts(PartsType type)
        {
            return PartsType.Replace == (PartsType.Replace & type) ||
                   PartsType.Cleaning == (PartsType.Cleaning & type) ||
                   PartsType.Overhaul == (PartsType.Overhaul & type);
        }
    }
}
