/*
 * Provides static helpers that turn values into the strings sent to the server and map HTTP
 * outcomes onto ResultCode.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage
{
	internal class SignageCommUtility
	{
		/// <summary>
		/// Returns lowercase literals, so true becomes "true" rather than the "True" that
		/// bool.ToString gives.
		/// </summary>
		public static string ToString(bool value)
		{
			return value ? "true" : "false";
		}

		/// <summary>
		/// Formats as year, month and day with no separators, in the pattern yyyyMMdd. The time of
		/// day is dropped.
		/// </summary>
		public static string ToDateString(DateTime value)
		{
			return value.ToString("yyyyMMdd");
		}

		public static string ToTimeString(DateTime value)
		{
			// Uses a 24-hour clock, so 3:07:09 in the afternoon becomes "15:07:09".
			return value.ToString("HH:mm:ss");
		}

		/// <summary>
		/// Transport-level errors map one to one. Only ErrorId.StatusCode looks at the HTTP status,
		/// through the overload below.
		/// </summary>
		public static ResultCode GetResultCode(HttpResponse response)
		{
			switch (response.ErrorId)
			{
				case ErrorId.None:
					return ResultCode.Success;
				case ErrorId.Canceled:
					return ResultCode.Canceled;
				case ErrorId.ConnectFailed:
					return ResultCode.ConnectFailed;
				case ErrorId.StatusCode:
					return GetResultCode(response.StatusCode);
				case ErrorId.Error:
					return ResultCode.Error;
				case ErrorId.IOError:
					return ResultCode.IOError;
				case ErrorId.Undefined:
					return ResultCode.Undefined;
				default:
					// An ErrorId value without a case here throws NotSupportedException instead of
					// being guessed.
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Groups statuses by kind, for example 404 gives InvalidAddress and 503 gives ServerError.
		/// Any status not listed, including success codes, yields Error.
		/// </summary>
		public static ResultCode GetResultCode(System.Net.HttpStatusCode status)
		{
			switch (status)
			{
				case System.Net.HttpStatusCode.BadGateway: 
				case System.Net.HttpStatusCode.GatewayTimeout:
					return ResultCode.ConnectFailed;

				case System.Net.HttpStatusCode.Unauthorized:
					return ResultCode.Unauthorized;

				case System.Net.HttpStatusCode.InternalServerError:
				case System.Net.HttpStatusCode.ServiceUnavailable:
					return ResultCode.ServerError;

				case System.Net.HttpStatusCode.Forbidden:
				case System.Net.HttpStatusCode.NotFound:
				case System.Net.HttpStatusCode.Gone:
				case System.Net.HttpStatusCode.RequestUriTooLong:
					return ResultCode.InvalidAddress;

				default:
					return ResultCode.Error;
			}
		}
	}
}
