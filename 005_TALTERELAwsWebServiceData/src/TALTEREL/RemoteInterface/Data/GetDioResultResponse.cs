/*
 * Returns a result code with two RemoteDioResult values, one under ErrorDioResult and one under
 * NowDioResult, as a data contract. The serialized member names follow the property names, so
 * renaming a property changes the wire format.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class GetDioResultResponse
    {
        GetDioResultResponse() { }


        private ErrorId _result;
        /// <summary>
        /// 結果コード
        /// </summary>
        [DataMember]
        public ErrorId Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private RemoteDioResult _errorDioResult;
        /// <summary>
        /// 値
        /// </summary>
        [DataMember]
        public RemoteDioResult ErrorDioResult
        {
            get { return _errorDioResult; }
            set { _errorDioResult = value; }
        }
        private RemoteDioResult _nowDioResult;
        /// <summary>
        /// 値
        /// </summary>
        [DataMember]
        public RemoteDioResult NowDioResult
        {
            get { return _nowDioResult; }
            set { _nowDioResult = value; }
        }

        /// <summary>
        /// Both DIO arguments share a type, so swapping errorDioResult and nowDioResult still
        /// compiles; keep the order result, error, now.
        /// </summary>
        public GetDioResultResponse(ErrorId result,RemoteDioResult errorDioResult,RemoteDioResult nowDioResult)
        {
            _result = result;
            _errorDioResult = errorDioResult;
            _nowDioResult = nowDioResult;
        }
    }
}
