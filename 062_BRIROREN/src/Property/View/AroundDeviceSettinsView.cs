namespace BRIROREN.Property.View
{
    /// <summary>
    /// Peripheral-device panel of the property screen for a registered projector (network camera
    /// and DIGITAL LINK box): the registration panel's check boxes under the names the edit mode
    /// calls (the check boxes' state comes from SetAroundDeviceSettingsEnable; the session is held
    /// as the screen hands it over).
    /// </summary>
    public class AroundDeviceSettinsView : AroundDeviceRegistView
    {
        private EWSRegistInfo _ewsRegistInfo;

        public void SetAroundDeviceSettingsEnable(bool bEnable, bool bValid)
        {
            SetAroundDeviceRegistsEnable(bEnable, bValid);
        }

        public void SetProjectorSettingsInfo(ClsProjectorInfo projInfo, bool bValid)
        {
            SetProjectorInfo(projInfo);
        }

        public void SetEWSInfo(EWSRegistInfo info)
        {
            _ewsRegistInfo = info;
        }

        public ClsProjectorInfo GetAroundDeviceSettingsInfo()
        {
            return GetAroundDeviceInfo();
        }
    }
}
