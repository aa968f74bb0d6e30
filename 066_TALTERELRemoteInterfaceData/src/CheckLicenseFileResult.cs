using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ライセンスファイルの証書情報
    /// </summary>
    [DataContract]
    public class CheckLicenseFileResult
    {
        /// <summary>
        /// ErrorID
        /// </summary>
        [DataMember]
        public int ErrorId { get; set; }

        /// <summary>
        /// 証書の種別値
        /// </summary>
        [DataMember]
        public int Type { get; set; }

        /// <summary>
        /// 証書の種別名
        /// </summary>
        [DataMember]
        public string TypeName { get; set; }

        /// <summary>
        /// ライセンスの有効期限開始日
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        /// <summary>
        /// ライセンスの有効期限終了日
        /// </summary>
        [DataMember]
        public string EndDate { get; set; }

        /// <summary>
        /// 認証失敗残可能回数
        /// </summary>
        [DataMember]
        public string StringRemainingAtempts { get; set; }

        /// <summary>
        /// 認証失敗により再認証を行えない日時
        /// </summary>
        [DataMember]
        public string StringUnavailableUntil { get; set; }
    }
}
