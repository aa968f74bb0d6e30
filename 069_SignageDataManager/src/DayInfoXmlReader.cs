/*
 * Day info XML reader: its only code passes a new, empty DayInfoXml instance to the
 * XmlInfoFileReader base constructor.
 */
using System.Xml.Serialization;

using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    /// <summary>
    /// Day情報Xmlリーダクラス
    /// </summary>
    internal class DayInfoXmlReader : XmlInfoFileReader
    {
        public DayInfoXmlReader()
            : base(new DayInfoXml())
        {
        }
    }
}
