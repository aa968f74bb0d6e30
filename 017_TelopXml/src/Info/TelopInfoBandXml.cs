/*
 * Holds a telop's band settings as three string elements, enable, color and transmittance, each
 * empty until set. Nothing here checks the hex form of the color or the 0 to 100 range, so values
 * are written exactly as assigned.
 */
using System.Xml.Serialization;

namespace TelopXml.Info
{
    /// <summary>
    /// バンドに関しているのプロパティ
    /// </summary>
    public class TelopInfoBandXml
    {
        protected string _enable = string.Empty;
        protected string _color = string.Empty;
        protected string _transmittance = string.Empty;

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
        /// バンドの色の16進数を格納
        /// </summary>
        [XmlElement("color")]
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// 不透明度[0-100]
        /// </summary>
        [XmlElement("transmittance")]
        public string Transmittance
        {
            get { return _transmittance; }
            set { _transmittance = value; }
        }
    }
}
