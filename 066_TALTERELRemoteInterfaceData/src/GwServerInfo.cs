/*
 * Carries one gateway server's connection settings, location and LS data-file storage options as a
 * data contract for serialization. Port and connection status are plain strings, so no parsing or
 * range check happens here.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Only members marked DataMember are serialized. Every property in this class is marked, so
    /// all eleven are sent.
    /// </summary>
    [DataContract]
    public class GwServerInfo
    {
        /// <summary>
        /// Leaves every string null and both flags false. Deserialization does not run this
        /// constructor, so missing members end up with the same defaults.
        /// </summary>
        public GwServerInfo()
        {
        }

        /// <summary>送信先装置種別</summary>
        [DataMember]
        public string DestinationType { get; set; }

        /// <summary>サーバアドレス</summary>
        [DataMember]
        public string ServerAddress { get; set; }

        /// <summary>サーバ接続ポート</summary>
        [DataMember]
        public string ServerPort { get; set; }

        /// <summary>サーバユーザID</summary>
        [DataMember]
        public string Username { get; set; }

        /// <summary>サーバパスワード</summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>地域ID</summary>
        [DataMember]
        public string LocationId { get; set; }

        /// <summary>地域名称</summary>
        [DataMember]
        public string LocationInfo { get; set; }

        /// <summary>LSデータファイルの保存状態（true:txt/false:xml）</summary>
        [DataMember]
        public bool LsTxtOrXml { get; set; }

        /// <summary>LSデータファイルの保存先ディレクトリ名</summary>
        [DataMember]
        public string LsDataSaveFolder { get; set; }

        /// <summary>
        /// サーバ接続ステータス
        /// </summary>
        [DataMember]
        public string ConnectionStatus { get; set; }

        /// <summary>
        /// 受信サーバ情報卸し元装置のリストア実行フラグ
        /// </summary>
        [DataMember]
        public bool RestoreFlg { get; set; }
    }
}
