/*
 * Holds two strings, ForeinInfo and State, for one connection entry; each starts as an empty
 * string.
 */
namespace BRIROREN.View
{
	public class ConnectionInfo
	{
		private string _foreinInfo = string.Empty;

		public string ForeinInfo
		{
			get { return _foreinInfo; }
			set { _foreinInfo = value; }
		}

		private string _state = string.Empty;

		public string State
		{
			get { return _state; }
			set { _state = value; }
		}
	}
}
