/*
 * Sends a fixed text command and exposes the device's reply as State, which stays empty until
 * OnSetMisResponse stores one.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// クローズドキャプション状態取得
    /// </summary>
    public class ClosedCaptionQuery : PjHttpMisCommandBase
    {
        private string _state = string.Empty;

        public string State
        {
            get
            {
                return _state;
            }
        }

        public override string GetCommandBody()
        {
            return "QCC";
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            // Every reply is stored as-is and accepted, with no format check.
            _state = misResponse;
            return true;
        }
    }
}
