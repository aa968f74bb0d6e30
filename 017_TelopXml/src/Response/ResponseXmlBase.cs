/*
 * Base for documents rooted at "response": each derived reply inherits a result element and a
 * status element, both created up front so neither is null after construction.
 */
using System.Xml;
using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// SSPからの応答ファイルで決まっている情報のクラス
    /// </summary>
    [XmlRoot("response")]
    public class ResponseXmlBase : XmlBase
    {
        private Result _result = new Result();
        private GetStatus _getstatus = new GetStatus();

        [XmlElement("result")]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }

        [XmlElement("status")]
        public GetStatus GetStatus
        {
            get { return _getstatus; }
            set { _getstatus = value; }
        }

    }
}
