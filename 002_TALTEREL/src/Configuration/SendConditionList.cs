/*
 * Adds a no-send flag to a multi-condition setting and turns its match result into a three-way
 * answer.
 */
using System;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// 送信条件リスト
    /// </summary>
    /// <typeparam name="T">リスト項目の条件に使用する型</typeparam>
    [System.Serializable]
    public class SendConditionList<T> : Condition.MultiConditionalSettings<T>
    {
        /// <summary>送信可否</summary>
        public const bool DEFAULT_NOSEND = false;

        /// <summary>送信可否</summary>
        private bool _noSend = DEFAULT_NOSEND;


        /// <summary>
        /// 送信可否
        /// </summary>
        public bool NoSend
        {
            get { return _noSend; }
            set { _noSend = value; }
        }


        /// <summary>
        /// 指定された値が送信可能かどうかを返す
        /// </summary>
        /// <param name="value">条件対象の値</param>
        /// <returns>送信可能な場合はTrue、送信不可能な場合はFalseを返す。条件が不成立の時はNullを返す。</returns>
        public bool? CanSend(T value)
        {
            // A disabled list gives null whatever the value. An enabled list gives false if
            // IsMatch succeeds with NoSend true, true if it succeeds with NoSend false, and null
            // when IsMatch fails.
            if (Enabled == false) { return null; }

            if (IsMatch(value)) { return NoSend == false; }

            return null;
        }
    }
}
