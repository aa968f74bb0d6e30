/*
 * Holds one command and its interval, both as strings that start empty; the interval is not parsed
 * here.
 */
namespace BRIROREN
{
    public class ClsCommandListInfo
    {
        private string _command = string.Empty;
        private string _interval = string.Empty;

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public string Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
    }
}
