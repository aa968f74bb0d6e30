/*
 * Combines child conditions into one test. _IsMatch passes the value to each child's IsMatch and
 * joins the answers with And, where every child must match, or Or, where any child may match; Or
 * is the default. Children can themselves be MultiConditionalSettings, so conditions nest into a
 * tree.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.Condition {
    /// <summary>判定条件に使用する論理演算子を表わします。</summary>
    public enum LogicalOperator { And, Or }
}

namespace TALTEREL.Condition {
    /// <summary>複数の条件を論理演算子で組み合わせて評価する機能を提供するクラスです。</summary>
    [Serializable()]
    public class MultiConditionalSettings<T> : ConditionalSettingBase<T> {
        /// <summary>優先度の既定値です。</summary>
        public const int DEFAULT_PRIORITY = 0;
        /// <summary>条件の評価方法に使う既定の論理演算子です。</summary>
        public const LogicalOperator DEFAULT_OPERATOR = LogicalOperator.Or;

        /// <summary>クラスのインスタンスを初期化します。</summary>
        public MultiConditionalSettings() { }

        /// <summary>優先度を取得／設定します。</summary>
        int _priority;
        public int Priority { get { return this._priority; } set { this._priority = value; } }

        /// <summary>論理演算子を取得／設定します。</summary>
        LogicalOperator _operator = DEFAULT_OPERATOR;
        public LogicalOperator Operator { get { return this._operator; } set { this._operator = value; } }

        /// <summary>判定条件のリストを取得もしくは設定します。</summary>
        List<ConditionalSettingBase<T>> _conditions = new List<ConditionalSettingBase<T>>();
        public List<ConditionalSettingBase<T>> Conditions {
            get {
                // A null field gives a fresh empty list here that is not stored, so items added to
                // what this getter returned are lost until the setter assigns a list.
                return this._conditions ?? new List<ConditionalSettingBase<T>>();
            }
            set {
                this._conditions = value ?? new List<ConditionalSettingBase<T>>();
            }
        }

        /// <summary>指定された値が判定条件を満たすかどうかを判定します。</summary>
        /// <param name="value"></param>
        protected override bool _IsMatch(T value) {
            switch (this.Operator) {
                case LogicalOperator.And: return this.isMatchAndConditions(value);
                case LogicalOperator.Or: return this.isMatchOrConditions(value);
                default: throw new NotImplementedException("Undefined ConditionalOperator");
            }
        }

        /// <summary>論理和演算で評価します。</summary>
        /// <param name="value"></param>
        private bool isMatchOrConditions(T value) {
            // Exists stops at the first child that matches and gives false for an empty list, so
            // an Or group with no conditions never matches.
            return this.Conditions.Exists(item => item.IsMatch(value));
        }
        /// <summary>論理積演算で評価します。</summary>
        /// <param name="value"></param>
        private bool isMatchAndConditions(T value) {
            // TrueForAll stops at the first child that fails and gives true for an empty list, so
            // an And group with no conditions matches every value.
            return this.Conditions.TrueForAll(item => item.IsMatch(value));
        }


    }
}
