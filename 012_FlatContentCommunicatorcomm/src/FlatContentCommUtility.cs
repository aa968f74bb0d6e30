/*
 * Static helpers shared by the request classes. They turn values into the text forms that are
 * posted to the server, and map an HTTP library response onto ResultCode. Transport errors map
 * directly; only a status failure looks at the HTTP status code, through the second overload.
 */
using System;
using System.Net;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm
{
    class FlatContentCommUtility
    {
        #region 共有メソッド

        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String ToString(Boolean value)
        {
            // Returns lowercase true or false, unlike Boolean.ToString, which gives True or False.
            if(!value)
                return "false";
            return "true";
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String ToDateString(DateTime value)
        {
            // Eight digits with no separators: four for the year, then two each for month and day.
            return value.ToString("yyyyMMdd");
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static String ToTimeString(DateTime value)
        {
            // Uses a 24-hour clock; in a .NET custom format string the colon is the culture's time
            // separator, so the output follows the current culture.
            return value.ToString("HH:mm:ss");
        }

        /// <summary>
        /// 結果コード取得
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static ResultCode GetResultCode(HttpResponse response)
        {
            // Any ErrorId value without a case here falls through to the NotSupportedException
            // below.
            switch (response.ErrorId)
            {
                case ErrorId.Ok:
                    return ResultCode.Success;
                case ErrorId.Cancel:
                    return ResultCode.Canceled;
                case ErrorId.ConnectionFailure:
                    return ResultCode.ConnectFailed;
                // A progress failure is reported as the generic Error.
                case ErrorId.GetProgress:
                    return ResultCode.Error;
                case ErrorId.FileAccess:
                    return ResultCode.IOError;
                case ErrorId.Unknown:
                    return ResultCode.Undefined;
                case ErrorId.StatusFailure:
                    // A status failure is mapped by its HTTP status code through the overload
                    // below.
                    return GetResultCode(response.StatusCode);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// 結果コード取得
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static ResultCode GetResultCode(HttpStatusCode status)
        {
            // Example: 503 maps to ServerError, 404 to InvalidAddress, and an unlisted status such
            // as 400 to Error.
            switch (status)
            {
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.GatewayTimeout:
                    return ResultCode.ConnectFailed;
                case HttpStatusCode.Unauthorized:
                    return ResultCode.Unauthorized;
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.ServiceUnavailable:
                    return ResultCode.ServerError;
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.Gone:
                case HttpStatusCode.RequestUriTooLong:
                    return ResultCode.InvalidAddress;
                default:
                    return ResultCode.Error;
            }
        }

        #endregion
    }
}
