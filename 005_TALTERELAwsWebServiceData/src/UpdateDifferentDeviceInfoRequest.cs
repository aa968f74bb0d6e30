using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 登録済みデバイス情報変更リクエストクラス
    /// </summary>
    [DataContract]
    public class UpdateDifferentDeviceInfoRequest : SessionRequest
    {
        /// <summary>
        /// 登録済デバイスID
        /// </summary>
        [DataMember()]
        public Guid TargetId { get; set; }

        /// <summary>
        /// 機種名
        /// </summary>
        [DataMember()]
        public string ModelName { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [DataMember()]
        public string IpAddr { get; set; }

        /// <summary>
        /// ユーザ名
        /// </summary>
        [DataMember()]
        public string User { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember()]
        public string Password { get; set; }

        /// <summary>
        /// DP プロジェクタQR PJ LINKパスワード
        /// </summary>
        [DataMember()]
        public string PJLinkPassword { get; set; }

        /// <summary>
        /// 説明1
        /// </summary>
        [DataMember()]
        public string Name { get; set; }

        /// <summary>
        /// 説明2
        /// </summary>
        [DataMember()]
        public string Memo1 { get; set; }

        /// <summary>
        /// 説明3
        /// </summary>
        [DataMember()]
        public string Memo2 { get; set; }
    }
}
