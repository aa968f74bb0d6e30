/*
 * Holds the result element that the deriving response classes share: a result_cd bool and an
 * error_cd ErrorCode, both written inside a result element under the "response" root.
 */
using System.Xml;
using System.Xml.Serialization;
using FlatContentXml;

namespace SignageXml.Response
{
    /// <summary>
    /// Xml
    /// </summary>
    [XmlRoot(ElementName = "response")]
    public class ResponseXmlBase : XmlBase
    {
        #region

        /// <summary>
        /// Starts as a new Result, so result_cd reads false and error_cd holds the enum's zero
        /// value until set.
        /// </summary>
        private Result _result = new Result();

        /// <summary>
        /// result
        /// </summary>
        [XmlElement(ElementName = "result")]
        public Result Result
        {
            get { return _result; }
            set { _result = value; }
        }

        #endregion
    }

    /// <summary>
    /// Result
    /// </summary>
    public class Result : XmlBase
    {
        #region

        private bool _resultCode;

        private ErrorCode _errorCode;

        /// <summary>
        /// result_cd
        /// </summary>
        [XmlElement(ElementName = "result_cd")]
        public bool ResultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        /// <summary>
        /// error_cd
        /// </summary>
        [XmlElement(ElementName = "error_cd")]
        public ErrorCode ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        #endregion
    }
}
