/*
 * Holds two alarm I/O output flags, one for power-off and one for no-signal, both false unless
 * set. The properties store and return values without checks.
 */
using System;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// アラームIO出力情報
    /// </summary>
    [Serializable]
    public class CommonDioSetting
    {
        /// <summary>電源断の出力設定</summary>
        private const Boolean DEFAULT_DIO_DEVICE_POWER_OFF = false;
        /// <summary>入力無し（起動しない場合）の出力設定</summary>
        private const Boolean DEFAULT_DIO_DEVICE_NO_SIGNAL = false;

        /// <summary>電源断の出力設定</summary>
        private Boolean _dioDevicePowerOff = DEFAULT_DIO_DEVICE_POWER_OFF;
        /// <summary>入力無し（起動しない場合）の出力設定</summary>
        private Boolean _dioDeviceNoSignal = DEFAULT_DIO_DEVICE_NO_SIGNAL;

        /// <summary>
        /// 電源断の出力設定
        /// </summary>
        public Boolean DioDevicePowerOff
        {
            get { return _dioDevicePowerOff; }
            // NotificationConfig exposes an instance of this class through its DioSetting
            // property.
            set { _dioDevicePowerOff = value; }
        }

        /// <summary>
        /// 入力無し（起動しない場合）の出力設定
        /// </summary>
        public Boolean DioDeviceNoSignal
        {
            get { return _dioDeviceNoSignal; }
            set { _dioDeviceNoSignal = value; }
        }
    }
}
