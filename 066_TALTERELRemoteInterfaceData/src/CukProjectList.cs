using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// CUKプロジェクトリスト情報
    /// </summary>
    [DataContract]
    public class CukProjectList {
        /// <summary>
        /// Only objects created locally get these empty lists. DataContractSerializer skips
        /// constructors, so a received object has null RecalibComb or ChkMisalignComb when the
        /// message omits them.
        /// </summary>
        public CukProjectList() {
            this.RecalibComb = new List<int>();
            // CukProjectListResponse has no constructor, so its Project list stays null until
            // assigned.
            this.ChkMisalignComb = new List<int>();
        }
        /// <summary>
        /// CUKプロジェクト名
        /// </summary>
        [DataMember]
        public string ProjectName { get; set; }

        /// <summary>
        /// 最終調整結果
        /// </summary>
        [DataMember]
        public string LastResult { get; set; }

        /// <summary>
        /// 最終調整実行
        /// </summary>
        [DataMember]
        public string LastTime { get; set; }

        /// <summary>
        /// 調整対象
        /// </summary>
        [DataMember]
        public int Target { get; set; }

        /// <summary>
        /// 調整項目
        /// </summary>
        [DataMember]
        public int AdjustmentItems { get; set; }

        /// <summary>
        /// 再調整組み合わせ
        /// </summary>
        [DataMember]
        public List<int> RecalibComb { get; set; }

        /// <summary>
        /// ミスアライメントチェック組み合わせ
        /// </summary>
        [DataMember]
        public List<int> ChkMisalignComb { get; set; }

        /// <summary>
        /// 調整モード
        /// </summary>
        [DataMember]
        public int Mode { get; set; }
    }

    /// <summary>
    /// CUKプロジェクトリスト情報
    /// </summary>
    [DataContract]
    public class CukProjectListResponse {
        /// <summary>
        /// CUKプロジェクトリストオブジェクト
        /// </summary>
        [DataMember]
        public List<CukProjectList> Project { get; set; }

        /// <summary>
        /// ErrorID
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }
    }
}
