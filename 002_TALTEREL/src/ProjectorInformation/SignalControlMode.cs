using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>信号制御モードを示す列挙体。</para>
    /// </summary>
    [Flags]
    public enum SignalControlMode
    {
        // Names that other versions of the callers use for the same values (none for 0: a second
        // name for 0 would show in every formatted value under Mono).
        HotPlug = __HotPlug, ConnectionStandby = __HotPlug, HOTPLUG_ONLY = HotPlugReset,
        ST_MODE_NO_SIGNAL_HOT_PLUG = HotPlugReset, PowerOff = __PowerOff, PowerOFF = __PowerOff,
        LAMP_OFF = __PowerOff, PowerON = __PowerOn, PowerOnOff = __PowerOff | __PowerOn,
        HOTPLUG_WITH_POWER_ON = HotPlugAndPowerReset,
        ST_MODE_NO_SIGNAL_HOT_PLUG_POWER_ON = HotPlugAndPowerReset,
        LAMP_ON_HOTPLUG_COMP_POWER_OFF = __HotPlug | __PowerOff,
        LAMP_ON_HOTPLUG_COMP_POWER_ON = __HotPlug | __PowerOn,

        /// <summary>
        /// 信号制御しない。
        /// </summary>
        None = 0,

        __HotPlug = 1,

        __PowerOff = 1 << 1,

        __PowerOn = 1 << 2,

        /// <summary>
        /// ホットプラグリセット。
        /// </summary>
        HotPlugReset = __HotPlug,

        /// <summary>
        /// ホットプラグリセット+電源OFF/ON。
        /// </summary>
        HotPlugAndPowerReset = __HotPlug | __PowerOff | __PowerOn,
    }
}
