/*
 * Formats one trace line about a device's DIO clock-number support, its power status, the paired
 * network camera's IP and two DIO flags from the advance-warning notification configuration, and
 * sends it to System.Diagnostics.Trace through one shared instance. Both Write overloads end in
 * the string overload, which the TRACE_LOG field gates, so while that field is false every call
 * returns without output.
 */
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    public class DioLogger
    {
        private static DioLogger _instance = new DioLogger();

        /// <summary>
        /// Set only here and never changed in this class, so every message is dropped before it
        /// reaches Trace.
        /// </summary>
        private bool TRACE_LOG = false;

        /// <summary>
        /// DIOラインログ機能管理オブジェクトを取得します
        /// </summary>
        public static DioLogger Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DioLogger()
        {
        }

        /// <summary>
        /// ログを書き込みます
        /// </summary>
        /// <param name="device">対象機材</param>
        /// <param name="networkCamera">対象ネットカメラ</param>
        public void Write(DeviceInfoBase device, NetworkCameraInfo networkCamera)
        {
            // A null device or camera is logged as a short message and the rest is skipped,
            // because both are dereferenced below.
            if (device == null)
            {
                Write(string.Format("機材がnull."));
                return;
            }

            if (networkCamera == null)
            {
                Write(string.Format("ネットがnull."));
                return;
            }

            //DIO未対応を判定
            bool horizontalNoSupport = device.IsExistsData(InternalDataId.DeviceDioHorizontalClockNumber);
            bool verticalNoSupport = device.IsExistsData(InternalDataId.DeviceDioVerticalClockNumber);
            string noSupport = string.Empty;
            string value = string.Empty;
            // Each flag is true when the device holds that data, so support is reported only when
            // both clock numbers exist. The value column is then written as horizontal/vertical,
            // for example 1024/768, and otherwise stays empty.
            if(!horizontalNoSupport || !verticalNoSupport)
            {
                noSupport = "未対応";
            }
            else
            {
                noSupport = "対応";
                value = device.HorizontalClockNumber +"/" + device.VerticalClockNumber;
            }

            //DIO機能ON/OFFを判定
            bool dioLampPowerON = ConfigManager.Instance.AdvanceWarningConfig.Notification.DioSetting.DioDevicePowerOff;
            bool dioNoSignalON = ConfigManager.Instance.AdvanceWarningConfig.Notification.DioSetting.DioDeviceNoSignal;

            Write(string.Format("ネットIP:{0}, 電源:{1}, 無信号対応:{2} 無信号値:{3}, 設定の電源:{4}, 設定の無信号:{5}", networkCamera.IpAddress, device.PowerStatus, noSupport, value, dioLampPowerON, dioNoSignalON));
        }

        /// <summary>
        /// ログを書き込みます
        /// </summary>
        /// <param name="message">ログファイルを書き込むメッセージ</param>
        public void Write(string message)
        {
            if(!TRACE_LOG)
            {
                return;
            }
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
