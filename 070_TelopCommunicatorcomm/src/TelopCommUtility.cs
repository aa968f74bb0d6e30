/*
 * Converts values into the text forms the Telop interfaces post, and turns an HTTP client response
 * into a ResultCode. The response overload checks the client's ErrorId first and uses the
 * status-code overload only for the Go case, so the HTTP status matters only when that is the
 * outcome.
 */
using System;
using System.Net;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm {
	/// <summary>
	/// パブリックなユーティリティ
	/// </summary>
	internal class TelopCommUtility {

		/// <summary>
		/// bool値を文字列表現に変換
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToString(bool value) {
			// Gives lowercase "true" or "false", unlike bool.ToString, which gives "True" or
			// "False".
			if (value == false) {
				return ("false");
			} else {
				return ("true");
			}
		}

		/// <summary>
		/// DateTime を Telop 日付形式(yyyyMMdd)で出力する
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToDateString(DateTime value) {
			// Example: 5 March 2024 gives "20240305"; the time of day is dropped.
			return (value.ToString("yyyyMMdd"));
		}

		/// <summary>
		/// DateTime を Telop 時刻形式（HH:mm:ss）で出力する
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string ToTimeString(DateTime value) {
			// HH is the 24-hour clock, so 3 PM gives "15:00:00".
			return (value.ToString("HH:mm:ss"));
		}

		/// <summary>
		/// HTTPレスポンスの結果をResultcodeに変換して返す。
		/// </summary>
		/// <param name="response">HTTPレスポンス。</param>
		/// <returns>HTTPレスポンスの結果をResultcodeに変換した値。</returns>
		public static ResultCode GetResultCode(HttpResponse response) {
			switch (response.ErrorId) {
			case Dorvitro.Net.Http.ErrorId.Success:
				return (ResultCode.Success);
			case Dorvitro.Net.Http.ErrorId.Cancel:
				return (ResultCode.Canceled);
			case Dorvitro.Net.Http.ErrorId.Connect:
				return (ResultCode.ConnectFailed);
			case Dorvitro.Net.Http.ErrorId.Error:
				return (ResultCode.Error);
			case Dorvitro.Net.Http.ErrorId.IO:
				return (ResultCode.IOError);
			case Dorvitro.Net.Http.ErrorId.Undefined:
				return (ResultCode.Undefined);
			// Only the Go outcome hands over to the HTTP status; every other listed ErrorId maps
			// straight to a ResultCode.
			case Dorvitro.Net.Http.ErrorId.Go:
				return (GetResultCode(response.StatusCode));
			// Any ErrorId value not listed above throws NotSupportedException rather than
			// returning a code.
			default:
				throw (new NotSupportedException());
			}
		}

		/// <summary>
		/// HTTPステータスをResultcodeに変換して返す。
		/// </summary>
		/// <param name="status">HTTPステータス。</param>
		/// <returns>HTTPステータスをResultcodeに変換した値。</returns>
		public static ResultCode GetResultCode(HttpStatusCode status) {
			// Example: 404 and 410 give InvalidAddress, 502 gives ConnectFailed and 503 gives
			// ServerError.
			switch (status) {
			case HttpStatusCode.BadGateway:
			case HttpStatusCode.GatewayTimeout:
				return (ResultCode.ConnectFailed);
			case HttpStatusCode.Unauthorized:
				return (ResultCode.Unauthorized);
			case HttpStatusCode.InternalServerError:
			case HttpStatusCode.ServiceUnavailable:
				return (ResultCode.ServerError);
			case HttpStatusCode.Forbidden:
			case HttpStatusCode.NotFound:
			case HttpStatusCode.Gone:
			case HttpStatusCode.RequestUriTooLong:
				return (ResultCode.InvalidAddress);
			// Any status not listed, such as 400 BadRequest, gives Error.
			default:
				return (ResultCode.Error);
			}
		}

	}
}
