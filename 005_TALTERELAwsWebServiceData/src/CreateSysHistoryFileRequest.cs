/*
 * Session request for a system history file. Its only flag, NeedAllData, reads as false unless a
 * caller sets it.
 */
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// システム履歴ファイル作成要求
    /// </summary>
    [DataContract]
    public class CreateSysHistoryFileRequest : SessionRequest  {

        private bool _needAllData;

        /// <summary>
        /// 全件取得要求
        /// </summary>
        [DataMember]
        public bool NeedAllData {
            get { return _needAllData; }
            set { _needAllData = value; }
        }

    }
}
