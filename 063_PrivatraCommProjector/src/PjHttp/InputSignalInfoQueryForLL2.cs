/*
 * Queries input signal information with a fixed binary command and stores the registered signal
 * name taken from the reply.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class InputSignalInfoQueryForLL2 : InputSignalInfoQuery
    {
        public InputSignalInfoQueryForLL2( )
        {  }

        public override string GetCommandBody( )
        {
            return "0200c3000003";
        }

        public override bool OnSetBinResponse( byte[] response )
        {
            // The name is read from 12 bytes starting at offset 7, and success is always reported.
            _registerSignalName = bytesToString( response, 7, 12 );
            return true;
        }
    }
}
