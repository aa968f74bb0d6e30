using System;
using System.Xml;
using System.Xml.Serialization;

namespace SignageXml
{
    /// <summary>
    /// Wraps a nullable TimeSpan written as "hh:mm:ss" text; Format is stored but the getter never
    /// uses it.
    /// </summary>
    public class TimeSpanXmlElement : XmlBase
    {
        #region

        private string _format = "HH:mm:ss";

        private TimeSpan? _content = new TimeSpan();

        [XmlIgnore]
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        [XmlIgnore]
        public TimeSpan? Content
        {
            get { return _content; }
            set { _content = value; }
        }

        [XmlText(typeof(string))]
        public string ContentString
        {
            get
            {
                if (!_content.HasValue)
                {
                    return string.Empty;
                }
                else
                {
                    int h = 0;
                    // Above 24 total hours, the first field holds all whole hours: 50h 30m
                    // 0s is written as "50:30:00".
                    if (_content.Value.TotalHours > 24)
                    {
                        h = (int)_content.Value.TotalHours;
                    }
                    else
                    {
                        // At or below 24 hours, Hours drops the day part, so exactly 24h writes
                        // "00:00:00".
                        h = _content.Value.Hours;
                    }

                    return string.Format("{0:00}:{1:00}:{2:00}",
                        h, _content.Value.Minutes, _content.Value.Seconds);
                }
            }
            set
            {
                // TimeSpan.TryParse reads "25:00:00" as 25 days, so hour values of 24 or more are
                // built from the fields below instead.
                if (TimeSpan.TryParse(value,out TimeSpan temp) && !(int.TryParse(value.Split(':')[0], out int firstField) && firstField >= 24))
                {
                    _content = temp;
                }
                else
                {
                    try
                    {
                        // Reached when TryParse fails or the hour field is 24 or more; three colon-separated integers build
                        // the span, and fewer parts, non-numbers or a null value give null.
                        string[] arry =  value.Split(':');
                        int h = int.Parse(arry[0]);
                        int m = int.Parse(arry[1]);
                        int s = int.Parse(arry[2]);
                        _content = new TimeSpan(h, m, s);
                    }
                    catch
                    {
                        _content = null;
                    }
                }
            }
        }

        public TimeSpanXmlElement(string dateTimeFormat)
        {
            _format = dateTimeFormat;
        }

        public TimeSpanXmlElement()
        {
        }

        #endregion
    }
}
