using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// <para>信号制御モードを示す列挙体。</para>
    /// </summary>
    [Flags]
    public enum SignalControlMode
    {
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
