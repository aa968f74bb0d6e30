/*
 * Sends a fixed binary request and cuts four text fields from fixed positions in the reply, using
 * the base class's bytesToString.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class InputSignalInfoQuery : PjHttpBinCommandBase
 {
  protected string _inputChannel = string.Empty;
  public string InputChannel { get => _inputChannel; }

  protected string _registerSignalName = string.Empty;
  public string RegisterSignalName { get => _registerSignalName; }

  protected string _horizontalClockNumber = string.Empty;
  public string  HorizontalClockNumber { get => _horizontalClockNumber;}

  protected string _verticalClockNumber = string.Empty;
  public string VerticalClockNumber { get => _verticalClockNumber;}


  public InputSignalInfoQuery() : base()
  { }

  public override string GetCommandBody()
  {
   return "0200fbaa03";
  }

  public override bool OnSetBinResponse(byte[] response)
  {
   // The fields sit back to back, since each start is the previous start plus its count (4+10=14,
   // 14+20=34, 34+10=44). There is no try here, so any exception from bytesToString reaches the
   // caller; otherwise the method always returns true.
   _inputChannel = bytesToString(response, 4, 10);
   _registerSignalName = bytesToString(response, 14, 20);
   _horizontalClockNumber = bytesToString(response, 34, 10);
   _verticalClockNumber = bytesToString(response, 44, 10);

   return true;
  }
 }
}
