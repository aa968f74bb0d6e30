/*
 * Holds a call's outcome: a fixed ResultCode and an optional result string.
 */
namespace Dorvitro.Comm.Projector.Signage
{
	public class SignageResponse
	{
		#region プロパティ
		private ResultCode _resultCode;
		public ResultCode ResultCode
		{
			get { return _resultCode; }
		}

		private string? _result;
		public string? Result 
		{
			get { return _result; }
			set { _result = value; } 
		}
		#endregion

		#region Constructor
		public SignageResponse(ResultCode resultCode)
			: this(resultCode, null)
		{
		}

		public SignageResponse(ResultCode resultCode, string? result)
		{
			_resultCode = resultCode;
			_result = result;

			if (_result is not null)
			{
				// Trailing NUL characters are trimmed at construction, so "ok\0\0" becomes "ok".
				// Values set later through the setter are not trimmed.
				_result = _result.TrimEnd('\0');
			}
		}
		#endregion
	}
}
