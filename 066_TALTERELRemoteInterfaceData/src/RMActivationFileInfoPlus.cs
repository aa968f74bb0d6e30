using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ライセンスファイル証書情報拡張
    /// </summary>
    [DataContract]
    public class RMActivationFileInfoPlus
    {
        /// <summary>
        /// SWA750情報
        /// </summary>
        [DataMember(Name = "SWA750")]
        public RMLocationInfo[] SWA750 { get; set; }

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
    /// SWA750情報
    /// </summary>
    [DataContract]
    public class RMLocationInfo
    {
        /// <summary>
        /// ロケーションID
        /// </summary>
        [DataMember(Name = "LocationID")]
        public string LocationID { get; set; }

        /// <summary>
        /// ユーザー名
        /// </summary>
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }
    }
}
