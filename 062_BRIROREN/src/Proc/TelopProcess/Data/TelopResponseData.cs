/*
 * Wraps one reply from the telop device together with its parsed XML result. The response-XML
 * constructor parses the reply body into the given object; the info-XML constructor parses the
 * body into the given info object and records only whether that parse succeeded; the bare
 * constructor parses nothing and takes success from the communication result. ExecuteResult and
 * ErrorCode read the parsed result, and the other properties read the raw reply.
 */
using System.Text;
using BRIROREN.Proc.TelopProcess.Data;

namespace BRIROREN.Proc.TelopProcess.Data
{
    public class TelopResponseData
    {
        private TelopCommunicator.comm.TelopResponse _response;

        private TelopXml.Response.ResponseXmlBase _xml;

        public string Command
        {
            get
            {
                return _response.Command;
            }
            set
            {
                _response.Command = value;
            }
        }

        public TelopCommunicator.comm.ResultCode CommResult
        {
            get
            {
                return _response.ResultCode;
            }
        }

        /// <summary>
        /// False when no XML was kept, which happens with the response-XML constructor whenever the
        /// reply body was null.
        /// </summary>
        public bool ExecuteResult
        {
            get
            {
                if (_xml == null)
                {
                    return false;
                }

                return _xml.Result.ResultCode;
            }
        }

        public FlatContentXml.ErrorCode ErrorCode
        {
            get
            {
                if (_xml == null)
                {
                    // Without XML the error code falls back to Empty (no code).
                    return FlatContentXml.ErrorCode.Empty;
                }

                return _xml.Result.ErrorCode;
            }
        }

        public TelopXml.Response.ResponseXmlBase Xml
        {
            get { return _xml; }
        }

        public string SessionID
        {
            get
            {
                return _response.SessionID;
            }
        }

        /// <summary>
        /// The caller's xml object is filled in place and kept; if parsing throws, its ResultCode
        /// is forced to false so ExecuteResult reports failure while whatever was read stays
        /// reachable through Xml.
        /// </summary>
        public TelopResponseData(TelopXml.Response.ResponseXmlBase xml, TelopCommunicator.comm.TelopResponse response)
        {
            _response = response;

            if (response.Result != null)
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(response.Result)))
                {
                    _xml = xml;

                    try
                    {
                        _xml.ReadStream(ms);
                    }
                    catch
                    {
                        _xml.Result.ResultCode = false;
                    }
                }
            }
        }

        /// <summary>
        /// The info object is filled in place but not kept; Xml returns a fresh ResponseXmlBase
        /// whose ResultCode says only whether the body parsed.
        /// </summary>
        public TelopResponseData(TelopXml.Info.InfoXmlBase xml, TelopCommunicator.comm.TelopResponse response)
        {
            _response = response;

            if (response.Result != null)
            {
                _xml = new TelopXml.Response.ResponseXmlBase();

                try
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(response.Result)))
                    {
                        xml.ReadStream(ms);
                    }

                    _xml.Result.ResultCode = true;
                }
                catch
                {
                    _xml.Result.ResultCode = false;
                }
            }
        }

        public TelopResponseData(TelopCommunicator.comm.TelopResponse response)
        {
            _response = response;

            _xml = new TelopXml.Response.ResponseXmlBase();

             // Success here means only that the exchange succeeded at the communication level.
             _xml.Result.ResultCode = TelopCommunicator.comm.ResultCode.Success == _response.ResultCode;
        }
    }
}
