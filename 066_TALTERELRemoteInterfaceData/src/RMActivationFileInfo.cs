using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ライセンスファイル証書情報
    /// </summary>
    [DataContract]
    public class RMActivationFileInfo
    {
        /// <summary>
        /// ライセンス
        /// </summary>
        [DataMember(Name = "License")]
        public JsonLicenseInfo[] License { get; set; }

        /// <summary>
        /// 認証失敗残可能回数
        /// </summary>
        [DataMember]
        public int RemainingAttempts { get; set; }

        /// <summary>
        /// 認証失敗により再認証を行えない日時
        /// </summary>
        [DataMember]
        public string UnavailableUntil { get; set; }
    }

    /// <summary>
    /// 証書情報
    /// </summary>
    public class JsonLicenseInfo
    {
        /// <summary>
        /// ライセンスの有効期限開始日
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// ライセンスの有効期限終了日
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 証書の種別値
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 証書の種別名
        /// </summary>
        public string TypeName { get; set; }
    }
}
