/*
 * Holds a telop's scroll settings, mapped to the enable, speed, repeat and wait_time child
 * elements. All four are strings that start empty, and none is parsed or range-checked here, so
 * callers convert the numbers themselves.
 */
using System.Xml.Serialization;

namespace TelopXml.Info
{
    /// <summary>
    /// スクロールを読み込む
    /// </summary>
    public class TelopInfoScrollXml
    {
        protected string _enable = string.Empty;
        protected string _speed = string.Empty;
        protected string _repeat = string.Empty;
        /// <summary>
        /// Backs Waittime, which maps to the element spelled wait_time.
        /// </summary>
        protected string _waittime = string.Empty;

        [XmlElement("enable")]
        public string Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }
        /// <summary>
        /// 文字のスクロールするスピードを表示してる
        /// </summary>
        [XmlElement("speed")]
        public string Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// リピート
        /// </summary>
        [XmlElement("repeat")]
        public string Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }

        /// <summary>
        /// ウェイト
        /// </summary>
        [XmlElement("wait_time")]
        public string Waittime
        {
            get { return _waittime; }
            set { _waittime = value; }
        }

    }
}
