namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Downloads the projector's model information package (GET "PJMI"); FileData is the
    /// package as received.
    /// </summary>
    public class PJMICommand : PjHttpCommandBase
    {
        private const string PJMI_PATH = "PJMI";

        private byte[] _fileData = null;

        public byte[] FileData { get { return _fileData; } }

        public override string GetCommandBody()
        {
            return PJMI_PATH;
        }

        internal override string GetCommandHex()
        {
            return ToHex(System.Text.Encoding.ASCII.GetBytes(PJMI_PATH));
        }

        internal override string GetRequestPath()
        {
            return PJMI_PATH;
        }

        internal override bool SetHttpResponse(byte[] body)
        {
            return SetResponse(body);
        }

        internal override bool SetResponse(byte[] response)
        {
            ResetResult();
            _fileData = response;
            _valid = response != null && response.Length > 0;
            return true;
        }
    }
}
