/*
 * Holds three string values for a confirmation record through plain get/set properties, with no
 * validation.
 */
namespace BRIROREN
{
    public class ClsActivationConfirmInfo
    {
        /// <summary>
        /// Starts as the text "0" and stays a string, so callers parse it themselves.
        /// </summary>
        private string _retryCount = "0";
        /// <summary>
        /// Both timestamps start as the same fixed text, and nothing here parses or checks them.
        /// </summary>
        private string _ngDetectDate = "9999/12/31 23:59:59";
        private string _confirmDate = "9999/12/31 23:59:59";

        public string RetryCount
        {
            get { return _retryCount; }
            set { _retryCount = value; }
        }

        public string NGDetectDate
        {
            get { return _ngDetectDate; }
            set { _ngDetectDate = value; }
        }

        public string ConfirmDate
        {
            get { return _confirmDate; }
            set { _confirmDate = value; }
        }
    }
}
