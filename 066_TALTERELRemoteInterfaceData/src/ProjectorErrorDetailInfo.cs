/*
 * Describes one projector error as a tree: a status, a detail message and its ID, lists of
 * procedure messages and their IDs, and SubMessage holding child entries of this same type, which
 * can nest to any depth.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// プロジェクタエラー詳細情報クラス
    /// </summary>
    [DataContractAttribute]
    public class ProjectorErrorDetailInfo
    {
        /// <summary>
        /// ステータス
        /// </summary>
        [DataMemberAttribute]
        public ErrorType Status { get; set; }

        /// <summary>
        /// 詳細メッセージ
        /// </summary>
        [DataMemberAttribute]
        public string Detail { get; set; }

        /// <summary>
        /// 詳細メッセージID
        /// </summary>
        [DataMemberAttribute]
        public string DetailMessageId { get; set; }

        /// <summary>
        /// 対処メッセージリスト
        /// </summary>
        [DataMemberAttribute]
        public List<string> ProcedureMessage { get; set; }

        /// <summary>
        /// 対処メッセージIDリスト
        /// </summary>
        [DataMemberAttribute]
        public List<string> ProcedureMessageId { get; set; }

        /// <summary>
        /// サブ情報
        /// </summary>
        [DataMemberAttribute]
        public List<ProjectorErrorDetailInfo> SubMessage { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectorErrorDetailInfo()
        {
            // Only ProcedureMessage and SubMessage are created here, so ProcedureMessageId starts
            // as null until assigned; a leaf entry has an empty SubMessage list.
            this.ProcedureMessage = new List<string>();
            this.SubMessage = new List<ProjectorErrorDetailInfo>();
        }
    }
}
