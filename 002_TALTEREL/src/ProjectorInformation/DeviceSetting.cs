/*
 * Carries one projector control setting, the SignalControlMode to apply when no signal is present,
 * in a serializable holder.
 */
using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタ制御設定
    /// </summary>
    [Serializable]
    public class DeviceSetting
    {
        //無信号時制御
        SignalControlMode _noSignalControl;

        /// <summary>
        /// 無信号時制御
        /// </summary>
        public SignalControlMode NoSignalControl
        {
            get { return _noSignalControl; }
            set { _noSignalControl = value; }
        }

        /// <summary>
        /// The parameterless form leaves the mode at the enum's default value.
        /// </summary>
        public DeviceSetting() { }
        public DeviceSetting(SignalControlMode mode)
        {
            _noSignalControl = mode;
        }
    }
}
