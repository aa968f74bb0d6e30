using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// USBメモリ操作か、SIGNAGE操作で帰ってくる応答
    /// </summary>
    [XmlRoot("response")]
    public class TelopStatusCheckIFResponseXml : ResponseXmlBase
    {
    }
}
