/*
 * Pairs a result code with one RemoteDioResult in a data contract; the constructor sets both
 * backing fields, and each property reads and writes its own field.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class GetDioResultHistoryResponse
    {
        GetDioResultHistoryResponse() { }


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

        /// <summary>
        /// There is no null check, so a null errorDioResult is stored and serialized as it is.
        /// </summary>
        public GetDioResultHistoryResponse(ErrorId result, RemoteDioResult errorDioResult)
        {
            _result = result;
            _errorDioResult = errorDioResult;
        }
    }
}
