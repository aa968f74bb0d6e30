/*
 * Builds the composite status field of a projector. When information was read successfully, the
 * power text is always used; with power on, the AV mute text is added, and the error text as well
 * when the error code is not all zeros. When information is not OK, only the communication status
 * text is returned. Parts are joined with ':'.
 */
using System;
using System.Text;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// ステータス　⇒　文字列
    /// </summary>
    public class StatusStringConverter : IStringConverter
    {
        /// <summary>
        /// エラー無しを表す文字列
        /// </summary>
        private const string NO_ERROR_INFO = "000000";
        private ClsProjectorInfo _projInfo;

        public StatusStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string status = string.Empty;
            // Only the OK info status uses the projector's power and error fields; every other
            // info status goes to the communication converter.
            if (EnuInfoStatus.OK == _projInfo.InfoStatus)
            {
                // 無条件の情報
                string powerStatus = new PowerStatusStringConverter(_projInfo).Convert();

                // 電源OFF中
                if (EnmPowerInfos.POWER_OFF == _projInfo.PowerInfo)
                {
                    // With power off, AV mute and error details are omitted, e.g. just the
                    // localized power-off text.
                    status = powerStatus;
                }
                // 電源ON中
                else
                {
                    // AVMute状態
                    string avMuteStatus = new AvMuteStatusStringConverter(_projInfo).Convert();
                    // Example: power text On and mute text Off give "On:Off".
                    status = string.Format("{0}:{1}", powerStatus, avMuteStatus);

                    // エラー情報
                    if (NO_ERROR_INFO != _projInfo.ErrorInfo)
                    {
                        // Any code other than exactly "000000" reaches ErrorStatusStringConverter.
                        // That converter returns "" when no position reaches Warning or Error
                        // (e.g. "000300"), giving a trailing ':', and "---" for a code of the
                        // wrong length.
                        string errStatus = new ErrorStatusStringConverter(_projInfo).Convert();
                        status += string.Format(":{0}", errStatus);
                    }
                }
            }
            else
            {
                // Used when InfoStatus is anything but OK; no power or error data is consulted.
                CommunicationStatusStringConverter converter = new CommunicationStatusStringConverter(_projInfo);
                status = converter.Convert();
            }
            return status;
        }

        #endregion
    }
}
