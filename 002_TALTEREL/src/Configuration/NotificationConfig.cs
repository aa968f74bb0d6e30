/*
 * Holds consumable notification settings: an alarm flag, one NotificationSetting each for parts
 * replacement, cleaning and overhaul, plus continuous-operation and alarm I/O settings. The
 * constructor gives the three NotificationSetting objects their own thresholds of 30, 0 and 30
 * days, in place of that class's default of 30. The properties store and return objects as given.
 */
namespace TALTEREL.Configuration
{
    /// <summary>
    /// プロジェクター消耗品通知設定情報
    /// </summary>
    [System.Serializable]
    public class NotificationConfig
    {
        /// <summary>通知を有効に指定</summary>
        public const bool DEFAULT_ENABLE_NOTIFY_ALARM = true;

        /// <summary>交換部品の通知までの期間</summary>
        public const uint DEFAULT_DAYS_TO_NOTIFY_REPLACE = 30;

        /// <summary>清掃の通知までの期間</summary>
        public const uint DEFAULT_DAYS_TO_NOTIFY_CLEANING = 0;      // 0は通知しない

        /// <summary>オーバーホールの通知までの期間</summary>
        public const uint DEFAULT_DAYS_TO_NOTIFY_OVERHAUL = 30;

        /// <summary>アラームの通知有無</summary>
        private bool _enableNotifyAlarm = DEFAULT_ENABLE_NOTIFY_ALARM;

        /// <summary>プロジェクター消耗品通知設定より交換部品の通知設定情報</summary>
        private NotificationSetting _notifySettingPartsReplacement = new NotificationSetting();

        /// <summary>プロジェクター消耗品通知設定より清掃の通知設定情報</summary>
        private NotificationSetting _notifySettingPartsCleaning = new NotificationSetting();

        /// <summary>プロジェクター消耗品通知設定よりオーバーホールの通知設定情報</summary>
        private NotificationSetting _notifySettingOverhaul = new NotificationSetting();

        /// <summary>連続運転稼働時間設定</summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private ContinuousOperationConfig _continuousOperationConfig = new ContinuousOperationConfig();
        /// <summary>アラームIO出力情報</summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        private CommonDioSetting _commonDioSetting = new CommonDioSetting();

        /// <summary>コンストラクタ</summary>
        public NotificationConfig()
        {
            // These assignments go through NotificationSetting.NotifyThresholdDays, which keeps
            // any value up to 999, so 30, 0 and 30 are stored unchanged.
            _notifySettingPartsReplacement.NotifyThresholdDays = DEFAULT_DAYS_TO_NOTIFY_REPLACE;
            _notifySettingPartsCleaning.NotifyThresholdDays = DEFAULT_DAYS_TO_NOTIFY_CLEANING;
            _notifySettingOverhaul.NotifyThresholdDays = DEFAULT_DAYS_TO_NOTIFY_OVERHAUL;
        }

        /// <summary>
        /// プロジェクター消耗品通知設定より交換部品の通知設定情報
        /// </summary>
        public NotificationSetting NotifySettingPartsReplacement
        {
            set { _notifySettingPartsReplacement = value; }
            get { return _notifySettingPartsReplacement; }
        }

        /// <summary>
        /// プロジェクター消耗品通知設定より清掃の通知設定情報
        /// </summary>
        public NotificationSetting NotifySettingPartsCleaning
        {
            set { _notifySettingPartsCleaning = value; }
            get { return _notifySettingPartsCleaning; }
        }

        /// <summary>
        /// プロジェクター消耗品通知設定よりオーバーホールの通知設定情報
        /// </summary>
        public NotificationSetting NotifySettingOverhaul
        {
            set { _notifySettingOverhaul = value; }
            get { return _notifySettingOverhaul; }
        }

        /// <summary>
        /// アラームの通知有無
        /// </summary>
        public bool EnableNotifyAlarm
        {
            get { return _enableNotifyAlarm; }
            set { _enableNotifyAlarm = value; }
        }


        /// <summary>
        /// 連続運転稼働時間設定
        /// </summary>
        public ContinuousOperationConfig ContinuousOperationConfig
        {
            // This field and the DIO field are OptionalField, so binary data written before they
            // existed leaves them null after deserialization. These getters return the stored
            // value as it is, null included.
            get { return _continuousOperationConfig; }
            set { _continuousOperationConfig = value; }
        }

        /// <summary>
        /// 共通DIO設定
        /// </summary>
        public CommonDioSetting DioSetting
        {
            get { return _commonDioSetting; }
            set { _commonDioSetting = value; }
        }
    }
}
