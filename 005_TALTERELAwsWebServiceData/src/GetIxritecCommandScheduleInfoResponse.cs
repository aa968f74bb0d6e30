using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// コマンド送信スケジュール情報取得応答
    /// </summary>
    [DataContract]
    public class GetIxritecCommandScheduleInfoResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// コマンド送信スケジュール情報
        /// </summary>
        [DataMember]
        public List<CommandListScheduleInfo> Info { get; set; }
    }
}
