/*
 * Decides whether sending is allowed at a given time from a list of date-time condition lists.
 * CanSend asks each list in order of descending Priority and takes the first definite answer,
 * allowing sending when every list answers null. CreateInitialConfig builds the default: one
 * disabled no-send list holding an empty OR group, which therefore allows sending at all times.
 */
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Condition;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// 送信条件設定
    /// </summary>
    [System.Serializable]
    public class SendConditionConfig
    {
        /// <summary>送信可能</summary>
        public const bool DEFAULT_CANSEND = true;

        /// <summary>日付条件設定リスト</summary>
        private List<SendConditionList<System.DateTime>> _dateTimeConditions = new List<SendConditionList<System.DateTime>>();


        /// <summary>
        /// 日付条件設定リスト
        /// </summary>
        public List<SendConditionList<System.DateTime>> DateTimeConditions
        {
            // A null field yields a new empty list that is not stored; the setter turns null into
            // an empty list.
            get { return _dateTimeConditions ?? new List<SendConditionList<System.DateTime>>(); }
            set { _dateTimeConditions = value ?? new List<SendConditionList<System.DateTime>>(); }
        }


        /// <summary>
        /// 優先順位順に並び替えた日付条件リスト
        /// </summary>
        private List<SendConditionList<System.DateTime>> PrioritizedDateTimeConditions
        {
            // OrderByDescending is a stable sort, so lists with equal Priority keep their stored
            // order.
            get { return DateTimeConditions.OrderByDescending(item => item.Priority).ToList(); }
        }


        /// <summary>
        /// 指定された日付が送信可能かどうかを返す
        /// </summary>
        /// <param name="datetime">日時情報</param>
        /// <returns>送信可能な場合はTrue、送信不可能な場合はFalseを返す</returns>
        public bool CanSend(System.DateTime datetime)
        {
            foreach (var item in PrioritizedDateTimeConditions)
            {
                var ret = item.CanSend(datetime);
                if (ret != null)
                {
                    return ret.Value;
                }
            }

            // Reached when there are no lists or all of them return null, e.g. when the lists are
            // disabled or do not match.
            return true;
        }


        /// <summary>
        /// 初期状態の設定オブジェクトを生成する
        /// </summary>
        /// <returns>初期状態の設定オブジェクト</returns>
        public static SendConditionConfig CreateInitialConfig()
        {
            SendConditionConfig config = new SendConditionConfig
            {
                DateTimeConditions = new List<SendConditionList<System.DateTime>>()
            };

            MultiConditionalSettings<System.DateTime> subList = new MultiConditionalSettings<System.DateTime>
            {
                Operator = LogicalOperator.Or,
                Conditions = new List<ConditionalSettingBase<System.DateTime>>()
            };

            // Enabled is false, so SendConditionList.CanSend returns null for this list and
            // CanSend falls through to true until the list is enabled.
            SendConditionList<System.DateTime> dayList = new SendConditionList<System.DateTime>
            {
                NoSend = true,
                Enabled = false,
                Operator = LogicalOperator.Or,
                Conditions = new List<ConditionalSettingBase<System.DateTime>>
                {
                    subList,
                }
            };
            config.DateTimeConditions.Add(dayList);

            return config;
        }
    }
}
