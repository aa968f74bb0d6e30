/*
 * Immutable holder for the Settings values, all kept as strings. Its constructor rejects blank or
 * out-of-range input before storing anything.
 */
using System;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 設定情報
    /// </summary>
    public sealed class SettingEntity
    {
        /// <summary>
        /// UnlockPassword and InitialSendTime are stored unchecked and may be null. allowSendImage
        /// defaults to "False" and only needs to be non-blank, not a valid boolean.
        /// </summary>
        public SettingEntity(string interval, string keepAlive, string allowControl, string gatewayDataSendTime,
            string unlockPassword, string initialSendTime, string allowSendImage="False")
        {
            if (string.IsNullOrWhiteSpace(interval))
            {
                throw new ArgumentException();
            }

            if (string.IsNullOrWhiteSpace(keepAlive))
            {
                throw new ArgumentException();
            }

            if (string.IsNullOrWhiteSpace(allowControl))
            {
                throw new ArgumentException();
            }

            if (string.IsNullOrWhiteSpace(allowSendImage))
            {
                throw new ArgumentException();
            }

            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // beyond Int32, before the range test runs. For example, "0" or "91" give
            // ArgumentException, "abc" gives FormatException, and "90" passes.
            if (Convert.ToInt32(interval) < 1 || 90 < Convert.ToInt32(interval))
            {
                throw new ArgumentException();
            }

            // Keep-alive must be 1 to 10 inclusive: "10" passes and "11" throws.
            if (Convert.ToInt32(keepAlive) < 1 || 10 < Convert.ToInt32(keepAlive))
            {
                throw new ArgumentException();
            }

            // Accepts True or False in any letter case, with surrounding whitespace allowed.
            if (!bool.TryParse(allowControl, out _))
            {
                throw new ArgumentException();
            }

            // This check comes last, so a blank gateway time is reported only after every other
            // value has passed.
            if (string.IsNullOrWhiteSpace(gatewayDataSendTime))
            {
                throw new ArgumentException();
            }

            Interval = interval;
            KeepAliveInterval = keepAlive;
            AllowControl = allowControl;
            GatewayDataSendTime = gatewayDataSendTime;
            AllowSendImage= allowSendImage;
            UnlockPassword=unlockPassword;
            InitialSendTime=initialSendTime;
        }
        /// <summary>
        /// エアコン状態取得間隔
        /// </summary>
        public string Interval { get; }
        /// <summary>
        /// 外部エアコンKeep Alive間隔
        /// </summary>
        public string KeepAliveInterval { get; }
        /// <summary>
        /// 解析除外設定
        /// </summary>
        public string AllowControl { get; }
        /// <summary>
        /// ゲートウェイ機種のデータ送信時間
        /// </summary>
        public string GatewayDataSendTime { get; }

        public string AllowSendImage { get; }

        public string UnlockPassword { get; }

        public string InitialSendTime { get; }



    }
}
