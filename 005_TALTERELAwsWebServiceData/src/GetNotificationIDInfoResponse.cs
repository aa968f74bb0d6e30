using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 通知メッセージID情報応答
    /// </summary>
    [DataContract]
    public class GetNotificationIDInfoResponse {

        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// 通知メッセージID情報
        /// </summary>
        [DataMember]
        public List<NotificationIDInfo> Info { get; set; }
    }
}
