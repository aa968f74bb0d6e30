using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// フラットパネルの機器情報。
    /// </summary>
    [Serializable]
    public class FlatPanelInfo : DeviceInfoBase
    {
        protected FlatPanelInfo() { }

        public FlatPanelInfo(string ipAddress, string userName, string password, string pjlinkPassword)
            : base(ipAddress, userName, password, pjlinkPassword)
        {
        }

        public string PictureMode
        {
            get { return GetValueString(CommandId.NM_FPPictureMode); }
        }

        /// <summary>
        /// The flat panel definitions read no power-save or long-life setting, so these stay empty.
        /// </summary>
        public string PowerSaveMode { get { return string.Empty; } }

        public string LongLifeMode { get { return string.Empty; } }

        public bool ExistPowerSaveMode { get { return false; } }

        public bool ExistLongLifeMode { get { return false; } }
    }
}
