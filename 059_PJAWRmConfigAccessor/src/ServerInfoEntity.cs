/*
 * Immutable holder for server connection settings: address, port, location ID and info, user name,
 * password, destination type and two local-save options.
 */
namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 通信設定情報
    /// </summary>
    public sealed class ServerInfoEntity
    {
        /// <summary>
        /// No value is checked, so nulls, empty strings and any port text are stored exactly as
        /// given. The parameter lsSaveFolder becomes LsDataSaveFolder.
        /// </summary>
        public ServerInfoEntity(string serverAddress, string port,
                                string locationID, string locationInfo,
                                string username, string password, string destinationType, bool lsTxtOrXml, string lsSaveFolder)
        {
            ServerAddress = serverAddress;
            Port = port;
            LocationID = locationID;
            LocationInfo = locationInfo;
            Username = username;
            Password = password;
            this.DestinationType = destinationType;
            // When ServerInfoRepository.GetData builds this entity, LsTxtOrXml is true and
            // LsDataSaveFolder is empty if the file lacks those elements.
            this.LsTxtOrXml=lsTxtOrXml;
            this.LsDataSaveFolder=lsSaveFolder;

        }
        /// <summary>
        /// サーバーアドレス
        /// </summary>
        public string ServerAddress { get; }
        /// <summary>
        /// ポート番号
        /// </summary>
        public string Port { get; }
        /// <summary>
        /// ロケーションID
        /// </summary>
        public string LocationID { get; }
        /// <summary>
        /// ロケーション名
        /// </summary>
        public string LocationInfo { get; }
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string Username { get; }
        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; }
        /// <summary>
        /// 送信先種別
        /// </summary>
        public string DestinationType { get; }


        /// <summary>
        /// データ保存形式
        /// </summary>
        public bool LsTxtOrXml { get; }

        /// <summary>
        /// データ保存フォルダー
        /// </summary>
        public string LsDataSaveFolder { get; }

    }
}
