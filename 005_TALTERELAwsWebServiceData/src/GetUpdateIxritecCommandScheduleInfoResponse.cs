using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// コマンド送信スケジュール情報更新応答
    /// </summary>
    public class GetUpdateIxritecCommandScheduleInfoResponse
    {
        /// <summary>
        /// 実行結果
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// APIアクション
        /// </summary>
        [DataMember]
        public int Action { get; set; }

        /// <summary>
        /// コマンド送信スケジュール情報
        /// </summary>
        [DataMember]
        public List<CommandListScheduleInfo> Info { get; set; }
    }
}
