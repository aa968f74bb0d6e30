namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>周辺機器種別を示す列挙体。</para>
    /// </summary>
    public enum AroundDeviceType
    {
        /// <summary>
        /// ネットワークカメラ。
        /// </summary>
        NetworkCamera = 0,

        /// <summary>
        /// DigtalLinkスイッチャー。
        /// </summary>
        DigitalLinkSwitcher = 1,

        // Names that other versions of the callers use for the same values.
        Camera = NetworkCamera, NETWORK_CAMERA = NetworkCamera, Switcher = DigitalLinkSwitcher,
    }
}
