using System;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 接続テストリクエストクラス
    /// </summary>
    [DataContract]
    public class TestConnectionRequest : SessionRequest
    {
        /// <summary>
        /// 登録済デバイスID
        /// </summary>
        [DataMember()]
        public Guid TargetId { get; set; }

        /// <summary>
        /// テスト対象装置IPアドレス
        /// </summary>
        [DataMember()]
        public string IpAddr { get; set; }

        /// <summary>
        /// テスト対象装置ユーザー名
        /// </summary>
        [DataMember()]
        public string User { get; set; }

        /// <summary>
        /// テスト対象装置パスワード
        /// </summary>
        [DataMember()]
        public string Password { get; set; }

        /// <summary>
        /// DP PJLinkパスワード
        /// </summary>
        [DataMember()]
        public string PJLinkPassword { get; set; }

        /// <summary>
        /// 周辺装置情報（死活監視用）
        /// </summary>
        [DataMember()]
        public RemoteAroundDeviceInfo AroundDeviceInfo { get; set; }
    }
}
