using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 通知メッセージ表示停止操作要求
    /// </summary>
    [DataContract]
    public class ProhibitionNotificationIDRequest : SessionRequest {
        /// <summary>
        /// 表示停止対象通知メッセージIDリスト
        /// </summary>
        [DataMember]
        public List<string> MessageIDList;
    }
}
