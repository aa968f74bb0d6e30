namespace Privatra.Comm.Projector
{
    /// <summary>
    /// Result of a send to a projector. Callers written against other versions of this library
    /// use other names for the same results; those names stand as aliases of the same values.
    /// </summary>
    public enum CommResult
    {
        /// <summary>Every command was sent and answered.</summary>
        SUCCESS = 0,
        /// <summary>The device could not be reached, or the send failed.</summary>
        ERR_SEND,
        /// <summary>The device did not answer in time.</summary>
        ERR_TIMEOUT,
        /// <summary>The device refused the login (wrong user name or password).</summary>
        ERR_RESP_HEAD,
        /// <summary>A command could not be made from the given parameters.</summary>
        ERR_INVALID_PARAM,
        /// <summary>The answer could not be read as the protocol's reply.</summary>
        ERR_INVALID_PROTOCOL,
        /// <summary>The device answered that it is busy.</summary>
        ERR_BUSY,
        /// <summary>Any other failure.</summary>
        Error,

        Success = SUCCESS,
        CommSuccess = SUCCESS,
        OK = SUCCESS,
        NetworkError = ERR_SEND,
        NG = ERR_SEND,
        PasswordError = ERR_RESP_HEAD,
        CommErrorLogin = ERR_RESP_HEAD,
        TimeOver = ERR_TIMEOUT,
        Busy = ERR_BUSY,
    }
}
