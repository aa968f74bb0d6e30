/*
 * Holds the serializable configuration for advance warnings, continuous operation, device-error
 * alarms and general settings. AdvanceWarningConfig gathers the section objects and copies itself
 * through Utility.DeepCopy. Many numeric setters repair out-of-range input, either by clamping or
 * by falling back to a default. Whether a connection failure is reported is decided by a chain:
 * NotConnectWarningConfig holds a NotConnectWarningConditionConfig, which asks each
 * WarnConditionList in priority order. The first definite answer wins, and if no list answers, the
 * warning is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Condition;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// 事前警告設定クラス
    /// </summary>
    [Serializable]
    public class AdvanceWarningConfig : ICloneable
    {
        /// <summary>
        /// Each section starts as a new default instance, so a freshly built config has no null
        /// section. The property setters below store whatever is assigned, null included.
        /// </summary>
        private GeneralConfig _generalConfig = new GeneralConfig();
        private SnmpConfig _snmpConfig = new SnmpConfig();
        private MailConfig _mailConfig = new MailConfig();
        private ErrorWarningConfig _errorWarningConfig = new ErrorWarningConfig();
        private NotificationConfig _notifyConfig = new NotificationConfig();
        private TemperatureInfoConfig _temperatureInfoConfig = new TemperatureInfoConfig();
        private GeoCukConfig _geoCukConfig = new GeoCukConfig();
        private ProhibitionIDConfig _prohibitionIDConfig = new ProhibitionIDConfig();

        /// <summary>
        /// 一般設定
        /// </summary>
        public GeneralConfig General
        {
            get { return this._generalConfig; }
            set { this._generalConfig = value; }
        }

        /// <summary>
        /// Webアラート設定
        /// </summary>
        public SnmpConfig Snmp
        {
            get { return this._snmpConfig; }
            set { this._snmpConfig = value; }
        }

        /// <summary>
        /// メール通知設定
        /// </summary>
        public MailConfig Mail
        {
            get { return this._mailConfig; }
            set { this._mailConfig = value; }
        }

        /// <summary>
        /// 機器異常検出時の警報音通知設定
        /// </summary>
        public ErrorWarningConfig ErrorWarning
        {
            get { return this._errorWarningConfig; }
            set { this._errorWarningConfig = value; }
        }

        /// <summary>
        /// 各種報告発生時の通知設定
        /// </summary>
        public NotificationConfig Notification
        {
            get { return this._notifyConfig; }
            set { this._notifyConfig = value; }
        }
        /// <summary>
        /// 機器内部温度
        /// </summary>
        public TemperatureInfoConfig TemperatureInfo
        {
            get { return _temperatureInfoConfig; }
            set { _temperatureInfoConfig = value; }
        }

        /// <summary>
        /// GeoCUK発生時の通知設定
        /// </summary>
        public GeoCukConfig GeoCuk {
            get { return _geoCukConfig; }
            set { _geoCukConfig = value; }
        }

        /// <summary>
        /// マルチIDプロジェクト起動禁止ID一覧
        /// </summary>
        public ProhibitionIDConfig ProhibitionIDInfo
        {
            get { return _prohibitionIDConfig; }
            set { _prohibitionIDConfig = value; }
        }

        /// <summary>
        /// The explicit interface member forwards to the typed Clone, so callers holding only an
        /// ICloneable get the same copy as typed callers.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public AdvanceWarningConfig Clone()
        {
            // The copy comes from Utility.DeepCopy on this instance, not from assigning each
            // section here.
            return Utility.DeepCopy<AdvanceWarningConfig>(this);
        }
    }

    /// <summary>
    /// 連続運転設定クラス
    /// </summary>
    [Serializable]
    public class ContinuousOperationConfig
    {
        private const bool DEFAULT_ENABLE_NOTIFY_CONTINUOUS_OPERATION_INFOMATION = false;
        /// <summary>
        /// 16 * 60 = 960, exposed through ContinuousOperationTimeMinutes, so the default is 960
        /// minutes. The setter accepts any uint with no range check.
        /// </summary>
        private const uint DEFAULT_CONTINUOUS_OPERATION_TIME = 16 * 60;

        private bool _enableNotifyContinuousOperationInfomation = DEFAULT_ENABLE_NOTIFY_CONTINUOUS_OPERATION_INFOMATION;
        public bool EnableNotifyContinuousOperationInfomation
        {
            get { return this._enableNotifyContinuousOperationInfomation; }
            set { this._enableNotifyContinuousOperationInfomation = value; }
        }

        private uint _continuousOperationTime = DEFAULT_CONTINUOUS_OPERATION_TIME;
        public uint ContinuousOperationTimeMinutes
        {
            get { return this._continuousOperationTime; }
            set { this._continuousOperationTime = value; }
        }
    }

    /// <summary>
    /// 機器異常検出時の警報音通知設定クラス
    /// </summary>
    [Serializable]
    public class ErrorWarningConfig
    {
        public const bool DEFAULT_ENABLE_ERROR_WARNING_ALARM = true;

        private bool _enableErrorWarningAlarm = DEFAULT_ENABLE_ERROR_WARNING_ALARM;
        public bool EnableErrorWarningAlarm
        {
            get { return this._enableErrorWarningAlarm; }
            set { this._enableErrorWarningAlarm = value; }
        }

        /// <summary>
        /// Created eagerly, so NotConnectWarning is non-null until someone assigns null.
        /// </summary>
        private NotConnectWarningConfig _notConnectWarningConfig = new NotConnectWarningConfig();
        public NotConnectWarningConfig NotConnectWarning
        {
            get { return this._notConnectWarningConfig; }
            set { this._notConnectWarningConfig = value; }
        }
        
    }

    /// <summary>
    /// 接続確認失敗時の警告設定クラス
    /// </summary>
    [Serializable]
    public class NotConnectWarningConditionConfig
    {
        public const bool DEFAULT_CANWARN = true;
        
        /// <summary>
        /// Never null through the property, because assigning null stores a new empty list instead.
        /// </summary>
        private List<WarnConditionList<System.DateTime>> _dateTimeConditions = new List<WarnConditionList<System.DateTime>>();
        public List<WarnConditionList<System.DateTime>> DateTimeConditions
        {
            get { return this._dateTimeConditions; }
            set { this._dateTimeConditions = value ?? new List<WarnConditionList<System.DateTime>>(); }
        }
        
        private List<WarnConditionList<DateTime>> PrioritizedDateTimeConditions
        {
            get
            {
                // Builds a fresh sorted copy on every read, with the highest Priority first.
                // OrderByDescending is stable, so lists with equal Priority keep their order from
                // DateTimeConditions.
                return this.DateTimeConditions.OrderByDescending(item => item.Priority).ToList();
            }
        }

        /// <summary>
        /// 条件から接続失敗の報告を行うことができるか判定します。
        /// </summary>
        /// <param name="datetime">行うことができるかの判定に使用する時間。</param>
        /// <returns>接続失敗の報告が行うことができればtrue。</returns>
        public bool CanWarn(DateTime datetime)
        {   
            // The first list that gives a definite answer decides. Example: a priority-5 list that
            // does not match returns null and is skipped. Then a priority-1 enabled list that
            // matches with NotWarn = true returns false, so CanWarn returns false.
            foreach (var condition in this.PrioritizedDateTimeConditions)
            {
                var isNotWarn = condition.CanWarn(datetime);
                if (isNotWarn != null)
                {
                    return isNotWarn.Value;
                }
            }

            // No list decided: the collection was empty, every list was disabled, or none matched.
            // The warning is allowed by default.
            return true;
        }

        public static NotConnectWarningConditionConfig CreateInitialConfig()
        {
            var initialConfig = new NotConnectWarningConditionConfig();
            initialConfig.DateTimeConditions = new List<WarnConditionList<DateTime>>();
            // One OR group that will hold a span condition for each day of the week.
            var initialDayOfWeekSpanCondition = new MultiConditionalSettings<DateTime>
            {
                Operator = LogicalOperator.Or,
                Conditions = new List<ConditionalSettingBase<DateTime>>()
            };
            // Enum.GetValues yields the seven DayOfWeek members, so the group receives seven
            // conditions.
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                initialDayOfWeekSpanCondition.Conditions.Add(createInitialCondition(day));
            }

            // The outer list starts disabled, so its CanWarn returns null and the overall result
            // stays true until the list is enabled. NotWarn = true means that, once enabled, a
            // match suppresses the warning.
            var initialDateTimeCondition = new WarnConditionList<DateTime>
            {
                Enabled = false,
                NotWarn = true,
                Operator = LogicalOperator.Or,
                Conditions = new List<ConditionalSettingBase<DateTime>>
                {
                    initialDayOfWeekSpanCondition
                }
            };

            initialConfig.DateTimeConditions.Add(initialDateTimeCondition);

            return initialConfig;
        }

        static DayOfWeekSpanCondition createInitialCondition(DayOfWeek dayOfWeek)
        {
            const int HOUR = 0;
            const int MINUTE = 0;
            const int SECOND = 0;
            const int DAY_COUNT = 1;
            // Each day's span starts at 0:00:00 with a day count of 1, and the condition itself
            // starts disabled.
            return new DayOfWeekSpanCondition(dayOfWeek, HOUR, MINUTE, SECOND, DAY_COUNT) {Enabled = false};
        }
    }

    /// <summary>
    /// 接続確認失敗時の警告設定クラス
    /// </summary>
    [Serializable]
    public class NotConnectWarningConfig
    {
        public const bool DEFAULT_ENABLE_NOT_CONNECT_WARNING = true;
        public const uint DEFAULT_COUNT_FOR_NOT_CONNECT = 3;
        public const uint MIN_COUNT_FOR_NOT_CONNECT = 1;
        public const uint MAX_COUNT_FOR_NOT_CONNECT = 99;

        private bool _enableNotConnectWarning = DEFAULT_ENABLE_NOT_CONNECT_WARNING;
        public bool EnableNotConnectWarning
        {
            get { return this._enableNotConnectWarning; }
            set { this._enableNotConnectWarning = value; }
        }

        private uint _countForNotConnect = DEFAULT_COUNT_FOR_NOT_CONNECT;
        public uint CountForNotConnect
        {
            get { return this._countForNotConnect; }
            set
            {
                // Out-of-range values fall back to the default instead of being clamped. Both 0
                // and 100 become 3, while 1 and 99 are kept as given.
                this._countForNotConnect = (value < MIN_COUNT_FOR_NOT_CONNECT || MAX_COUNT_FOR_NOT_CONNECT < value) ? DEFAULT_COUNT_FOR_NOT_CONNECT : value;
            }
        }

        /// <summary>
        /// OptionalField lets a formatter that honors the attribute read serialized data that lacks
        /// this field.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private NotConnectWarningConditionConfig _notConnectWarningConditionConfig = NotConnectWarningConditionConfig.CreateInitialConfig();

        public NotConnectWarningConditionConfig NotConnectWarningCondition
        {
            get { return this._notConnectWarningConditionConfig; }
            set { this._notConnectWarningConditionConfig = value; }
        }
    }

    /// <summary>
    /// 警告するかどうか判定するための条件を表します。
    /// </summary>
    /// <remarks>
    /// 条件を満たした場合に警告するか、警告しないかを設定することができます。
    /// 条件を満たさなかった場合は、警告する側で処理します。
    /// </remarks>
    [Serializable]
    public class WarnConditionList<T> : MultiConditionalSettings<T> {
        public const bool DEFAULT_NOWARN = false;

        /// <summary>
        /// Left unset this is false, so an enabled matching list reports that a warning should be
        /// raised.
        /// </summary>
        private bool _notWarn;
        public bool NotWarn
        {
            get { return this._notWarn; }
            set { this._notWarn = value; }
        }

        /// <summary>
        /// 指定した値が条件の一致に使用した場合、条件結果が警告するか。
        /// </summary>
        /// <param name="value">Conditionを判定する値</param>
        /// <returns>条件の結果が警告するものかを表す。
        /// Conditionsの結果が有効な値ではない、またはEnabledがfalseの場合はnullを返す。</returns>
        public bool? CanWarn(T value)
        {
            // A disabled list never decides; null tells the caller to move on to the next list.
            if(base.Enabled == false)
            {
                return null;
            }
            if(base.IsMatch(value))
            {
                // Match found: the result is true when NotWarn is false and false when NotWarn is
                // true.
                return !this.NotWarn;
            }

            // No match also yields null, so lower-priority lists still get consulted.
            return null;
        }
    }

    [System.Serializable]
    public class GeneralConfig
    {
        public const uint DEFAULT_AUTO_UPDATE_INTERVAL = 10; // 分
        public const uint DEFAULT_HISTORY_RETENTION_COUNT = 2000;
        public const uint DEFAULT_NTCONTROL_PORT_NUMBER = 1024;

        public const uint MIN_AUTO_UPDATE_INTERVAL = 1; // 分
        public const uint MAX_AUTO_UPDATE_INTERVAL = 90; // 分
        public const uint MIN_HISTORY_RETENTION_COUNT = 500;
        public const uint MAX_HISTORY_RETENTION_COUNT = 2000;

        public const uint DEFAULT_SELF_NOTIFICATION_PORT_NUMBER = 1024;

        public const uint MIN_PORT_NUMBER = 1;
        public const uint MAX_PORT_NUMBER = 65535;

        private uint _autoUpdateIntervalMinutes = DEFAULT_AUTO_UPDATE_INTERVAL;
        public uint AutoUpdateIntervalMinutes
        {
            get { return this._autoUpdateIntervalMinutes; }
            // Clamped through the helper below. Example: 0 becomes 1 and 120 becomes 90.
            set { this._autoUpdateIntervalMinutes = this.getAutoUpdateIntervalMinutes(value); }
        }

        private uint _historyRetentionCount = DEFAULT_HISTORY_RETENTION_COUNT;
        public uint HistoryRetentionCount
        {
            get { return this._historyRetentionCount; }
            // Unlike the interval, out-of-range counts are not clamped to the nearest bound. Both
            // 100 and 5000 become 2000, which is the maximum and also the default.
            set { this._historyRetentionCount = (value < MIN_HISTORY_RETENTION_COUNT || MAX_HISTORY_RETENTION_COUNT < value) ? MAX_HISTORY_RETENTION_COUNT : value; }
        }

        private uint _ntControlPortNumber = DEFAULT_NTCONTROL_PORT_NUMBER;
        public uint NtControlPortNumber
        {
            get { return this._ntControlPortNumber; }
            // Out of 1–65535, for example 0 or 70000, the port reverts to 1024.
            set { this._ntControlPortNumber = (value < MIN_PORT_NUMBER || MAX_PORT_NUMBER < value) ? DEFAULT_NTCONTROL_PORT_NUMBER : value; }
        }

        /// <summary>
        /// Marked optional so serialized data that lacks this field can still be read.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private bool _selfNotificationEnabled = false;
        public bool SelfNotificationEnabled
        {
            get { return this._selfNotificationEnabled; }
            set { this._selfNotificationEnabled = value; }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private uint _selfNotificationPortNumber = DEFAULT_SELF_NOTIFICATION_PORT_NUMBER;
        public uint SelfNotificationPortNumber
        {
            get { return this._selfNotificationPortNumber; }
            set { this._selfNotificationPortNumber = (value < MIN_PORT_NUMBER || MAX_PORT_NUMBER < value) ? DEFAULT_SELF_NOTIFICATION_PORT_NUMBER : value; }
        }

        /// <summary>
        /// Clamps to [1, 90]; in-range values pass through unchanged.
        /// </summary>
        private uint getAutoUpdateIntervalMinutes(uint value)
        {
            if(value < MIN_AUTO_UPDATE_INTERVAL)
            {
                return MIN_AUTO_UPDATE_INTERVAL;
            }
            if(MAX_AUTO_UPDATE_INTERVAL < value)
            {
                return MAX_AUTO_UPDATE_INTERVAL;
            }
            return value;
        }
    }
}
