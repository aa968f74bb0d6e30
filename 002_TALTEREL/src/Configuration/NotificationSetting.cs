/*
 * Holds the settings for one notification type: the days before notifying, and whether to notify
 * by SNMP, mail and alarm. The defaults are 30 days with all three channels on. The day setter
 * replaces any value above 999 with the default of 30 rather than with the maximum, e.g. 1000
 * becomes 30 while 999 is kept. The flags are stored as given.
 */
namespace TALTEREL.Configuration
{
    /// <summary>
    /// プロジェクター消耗品通知の通知タイプごとの設定情報
    /// </summary>
    [System.Serializable]
    public class NotificationSetting
    {
        /// <summary>通知までの期間の初期値30に指定</summary>
        public const uint DEFAULT_DAYS_TO_NOTIFY = 30;

        /// <summary>kProjectorMaintenanceSNMPの初期値に指定</summary>
        public const bool DEFAULT_ENABLE_NOTIFY_SNMP = true;

        /// <summary>kProjectorMaintenanceMailの初期値に指定</summary>
        public const bool DEFAULT_ENABLE_NOTIFY_MAIL = true;

        /// <summary>kProjectorMaintenanceAlarmの初期値に指定</summary>
        public const bool DEFAULT_ENABLE_NOTIFY_ALARM = true;

        /// <summary>通知までの期間の最大値としてkProjectorMaintenanceMaxDaysToNotifyを指定</summary>
        public const uint MAX_DAYS_TO_NOTIFY = 999;

        /// <summary>通知までの期間を保持</summary>
        private uint _notifyThreasholdDays = DEFAULT_DAYS_TO_NOTIFY;

        /// <summary>プロジェクター消耗品SNMP通知を保持</summary>
        private bool _enableNotifySnmp = DEFAULT_ENABLE_NOTIFY_SNMP;

        /// <summary>プロジェクター消耗品メール通知を保持</summary>
        private bool _enableNotifyMail = DEFAULT_ENABLE_NOTIFY_MAIL;

        /// <summary>プロジェクター消耗品アラーム通知を保持</summary>
        private bool _enableNotiryAlarm = DEFAULT_ENABLE_NOTIFY_ALARM;

        /// <summary>
        /// 通知までの期間情報設定処理
        /// </summary>
        public uint NotifyThresholdDays
        {
            set
            {
                // Zero passes unchanged, so a threshold of 0 can be stored, as NotificationConfig
                // does for cleaning.
                _notifyThreasholdDays = MAX_DAYS_TO_NOTIFY < value
                                        ? DEFAULT_DAYS_TO_NOTIFY
                                        : value;
            }
            get
            {
                return _notifyThreasholdDays;
            }
        }

        /// <summary>
        /// プロジェクター消耗品SNMP通知有無設定処理
        /// </summary>
        public bool EnableNotifySnmp
        {
            set
            {
                // No checks apply to the flags, and each notification channel is switched
                // independently.
                _enableNotifySnmp = value;
            }
            get
            {
                return _enableNotifySnmp;
            }
        }

        /// <summary>
        /// プロジェクター消耗品メール通知有無設定処理
        /// </summary>
        public bool EnableNotifyMail
        {
            set
            {
                _enableNotifyMail = value;
            }
            get
            {
                return _enableNotifyMail;
            }
        }

        /// <summary>
        /// プロジェクター消耗品アラーム通知有無設定処理
        /// </summary>
        public bool EnableNotifyAlarm
        {
            set { _enableNotiryAlarm = value; }
            get { return _enableNotiryAlarm; }
        }
    }
}
