/*
 * Models the reply to a telop command; only the inherited result and status elements are
 * serialized, because its own fields are private.
 */
using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// テロップ操作の応答
    /// </summary>
    [XmlRoot("response")]
    public class TelopCommandIFResponseXml : ResponseXmlBase
    {
        /* 通常の返信はresponse要素の直下に成否の結果などが格納されるが、この要素は存在しない。*/
        private string _command_result = string.Empty;
        private string _error_code = string.Empty;


    }
}
