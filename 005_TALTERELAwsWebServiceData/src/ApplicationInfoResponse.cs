/*
 * Carries a result code and application information back from the service. Because the
 * parameterless constructor is private, code outside the class must create it through the
 * two-argument constructor.
 */
using System.Runtime.Serialization;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserList;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// アプリケーション情報応答
    /// </summary>
    public class ApplicationInfoResponse {

        /// <summary>
        /// Backing field for Result. It holds whatever the constructor or setter last stored, with
        /// no validation.
        /// </summary>
        private ErrorId _result;
        private RemoteApplicationInfo _info;

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }

        /// <summary>
        /// アプリケーション情報
        /// </summary>
        [DataMember]
        public RemoteApplicationInfo Info {
            get {
                return _info;
            }
            set {
                _info = value;
            }
        }


        /// <summary>
        /// constructor
        /// </summary>
        private ApplicationInfoResponse() {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="result">実行結果</param>
        /// <param name="info">アプリケーション情報</param>
        public ApplicationInfoResponse(ErrorId result, RemoteApplicationInfo info) {
            // Both arguments are stored as given, with no check, so a null info stays null in the
            // response.
            this._result = result;
            this._info = info;
        }
    }
}
