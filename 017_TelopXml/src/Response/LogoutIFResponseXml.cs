using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// SSPでログアウトした時に帰ってくる応答
    /// </summary>
    [XmlRoot("response")]
    public class LogoutIFResponseXml : ResponseXmlBase
    {

    }
}
