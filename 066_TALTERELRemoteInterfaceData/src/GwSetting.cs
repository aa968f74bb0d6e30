using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Interval, keep-alive and send time travel as strings, and nothing here parses or
    /// range-checks them, so validation falls to whoever reads them.
    /// </summary>
    [DataContract]
    public class GwSetting
    {
        /// <summary>
        /// Not run on deserialization, so unset strings arrive as null.
        /// </summary>
        public GwSetting()
        {
        }

        /// <summary> GW送信間隔時間 </summary>
        [DataMember]
        public string Interval { get; set; }

        /// <summary> GW連絡間隔 </summary>
        [DataMember]
        public string KeepAlive { get; set; }

        /// <summary> リモート制御有効設定 </summary>
        [DataMember]
        public string AllowControl { get; set; }

        /// <summary> GWデータ送信を行う時刻 </summary>
        [DataMember]
        public string GwDataSendTime { get; set; }

        /// <summary> 受信サーバ情報のリストア実行フラグ </summary>
        [DataMember]
        public bool RestoreFlg { get; set; }

        /// <summary> 現場画像送信許可設定 </summary>
        [DataMember]
        public string AllowSendImage { get; set; }

        /// <summary> ロック解除用パスワード </summary>
        [DataMember]
        public string UnlockPassword { get; set; }
    }
}
