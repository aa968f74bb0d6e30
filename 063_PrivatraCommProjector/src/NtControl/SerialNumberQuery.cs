namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// Reads the serial number from the wrapped HTTP query.
    /// </summary>
    public class SerialNumberQuery : NtControlMisCommandBase
    {
        public string SerialNumber { get => ((PjHttp.SerialNumberQuery)_query).SerialNumber; }

        public SerialNumberQuery() : base()
        {
            _query = new PjHttp.SerialNumberQuery();
        }
    }
}
