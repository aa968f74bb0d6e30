/*
 * Replaces the parent's command with a binary one and reads four text fields from fixed offsets of
 * the reply.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
    public class InputSignalInfoExQuery : InputSignalInfoQuery
    {
        public InputSignalInfoExQuery()
            : base()
        { }

        public override string GetCommandBody()
        {
            return "0200fbae03";
        }

        public override bool OnSetBinResponse(Byte[] response)
        {
            // Fields sit back to back, 4+32=36, 36+20=56, 56+10=66, and the last ends before byte
            // 76.
            _inputChannel = bytesToString(response, 4, 32);
            _registerSignalName = bytesToString(response, 36, 20);
            _horizontalClockNumber = bytesToString(response, 56, 10);
            _verticalClockNumber = bytesToString(response, 66, 10);
            return true;
        }
    }
}
