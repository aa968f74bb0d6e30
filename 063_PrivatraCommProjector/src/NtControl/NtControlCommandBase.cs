namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// Base of the commands sent over the NTCONTROL TCP port. Each wrapper holds the web-server
    /// query of the same name in _query: the same command body is sent, framed as "00" + body +
    /// CR, and the reply ("00" + reply + CR) is read by that query. A binary query's frame travels
    /// as hex text, under the header "01".
    /// </summary>
    public abstract class NtControlCommandBase : CommandBase
    {
        /// <summary>
        /// The query whose body is sent and which reads the reply.
        /// </summary>
        protected PjHttp.PjHttpCommandBase _query;

        /// <summary>
        /// True when the body is a binary frame (sent as hex text).
        /// </summary>
        internal bool IsBinary
        {
            get { return _query is PjHttp.PjHttpBinCommandBase; }
        }

        /// <summary>
        /// The command text sent after the header.
        /// </summary>
        internal string GetNtControlBody()
        {
            return IsBinary ? _query.GetCommandHex() : _query.GetCommandBody();
        }

        /// <summary>
        /// Takes in the reply text that followed the header.
        /// </summary>
        internal bool SetNtControlResponse(string response)
        {
            ResetResult();
            bool read;
            if (IsBinary)
            {
                byte[] frame;
                try
                {
                    frame = PjHttp.PjHttpCommandBase.FromHex(response);
                }
                catch
                {
                    return false;
                }
                read = _query.SetResponse(frame);
            }
            else
            {
                read = ((PjHttp.PjHttpMisCommandBase)_query).SetMisText(response);
            }
            _valid = _query.Valid;
            _isError = _query.IsError;
            return read;
        }
    }

    /// <summary>
    /// NTCONTROL wrapper of a text query.
    /// </summary>
    public abstract class NtControlMisCommandBase : NtControlCommandBase
    {
    }

    /// <summary>
    /// NTCONTROL wrapper of a binary query.
    /// </summary>
    public abstract class NtControlBinCommandBase : NtControlCommandBase
    {
    }
}
