/*
 * Identifies one projector by group name, projector name, IP address, model and serial number, and
 * attaches the error details reported for it, each of which may carry nested sub-entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// プロジェクタエラー情報
    /// </summary>
    [DataContractAttribute]
    public class ProjectorErrorInfo
    {
        /// <summary>
        /// グループ名
        /// </summary>
        [DataMemberAttribute]
        public string GroupName { get; set; }

        /// <summary>
        /// プロジェクタ名
        /// </summary>
        [DataMemberAttribute]
        public string ProjectorName { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMemberAttribute]
        public string IpAddress { get; set; }

        /// <summary>
        /// プロジェクタ型式
        /// </summary>
        [DataMemberAttribute]
        public string ModelName { get; set; }

        /// <summary>
        /// プロジェクタシリアルNo
        /// </summary>
        [DataMemberAttribute]
        public string SerialNumber { get; set; }

        /// <summary>
        /// エラー詳細情報リスト
        /// </summary>
        [DataMemberAttribute]
        public List<ProjectorErrorDetailInfo> Error { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectorErrorInfo()
        {
            // Empty on construction, so a projector with no errors has an empty Error list rather
            // than null, and callers can Add details directly.
            this.Error = new List<ProjectorErrorDetailInfo>();
        }
    }
}
