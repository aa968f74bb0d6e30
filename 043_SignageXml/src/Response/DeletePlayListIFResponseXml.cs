using System.Xml;
using System.Xml.Serialization;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class DeletePlayListIFResponseXml : ResponseXmlBase
    {
    }
}
