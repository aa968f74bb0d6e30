/*
 * Serializable base for conditions on a T value: IsMatch answers false while Enabled is off, and
 * only otherwise asks the subclass's _IsMatch.
 */
namespace TALTEREL.Condition
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(DayOfWeekSpanCondition))]
    public abstract class ConditionalSettingBase<T>
    {
        /// <summary>
        /// Lets older binary data that lacks this field still load; deserialization runs no field
        /// initializer, so such data leaves the field false.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private bool _enabled = true;
        /// <summary>
        /// 設定が有効かどうかをここに定義する
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set { this._enabled = value; }
        }

        public bool IsMatch(T value)
        {
            if (!this.Enabled)
            {
                return false;
            }

            return this._IsMatch(value);
        }

        /// <summary>
        /// 継承先で実装する条件判定処理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected abstract bool _IsMatch(T value);
    }
}
