/*
 * Caches one ServerInfo for the whole process, built from the repository entity with its server
 * address resolved through SharedConfigurationData. GetData loads it lazily from the default
 * repository, while Update can reload it, optionally from a given path. ExistsRequiredData checks
 * that the cached fields required by the destination type are present. IsChangedServerInfo
 * compares a freshly read ServerInfo against the cached one to decide whether anything differs.
 */
using PJAWRmConfigAccessor;
using RennoTo.Config;

namespace RennoTo
{
    /// <summary>
    /// サーバ送信先情報キャッシュ
    /// </summary>
    public static class ServerInfoCache
    {
        #region プロパティ

        /// <summary>
        /// 現在使用している値
        /// </summary>
        private static ServerInfo _serverInfo = null;

        #endregion

        #region メソッド

        /// <summary>
        /// DBから値を取得してキャッシュの値を更新する
        /// </summary>
        public static void Update(string path = null)
        {
            // A null path uses the repository's default location. Lazy loading from GetData always
            // takes this default branch.
            var repos = path == null ? new ServerInfoRepository() : new ServerInfoRepository(path);

            var serverInfoEntity = repos.GetData(true);

            // The address stored in the cache is the one returned here, not necessarily the raw
            // address field of the entity.
            var actualServerAddress = SharedConfigurationData.GetActualServerAddress(serverInfoEntity);

            _serverInfo = new ServerInfo(serverInfoEntity.LocationID,
                                        serverInfoEntity.LocationInfo,
                                        actualServerAddress,
                                        serverInfoEntity.Port,
                                        serverInfoEntity.Username,
                                        serverInfoEntity.Password,
                                        serverInfoEntity.DestinationType,
                                        serverInfoEntity.LsTxtOrXml,
                                        serverInfoEntity.LsDataSaveFolder);
        }

        /// <summary>
        /// キャッシュ値を返します
        /// </summary>
        /// <returns>ServerInfo</returns>
        public static ServerInfo GetData()
        {
            if (_serverInfo == null)
            {
                Update();
            }

            return _serverInfo;
        }

        /// <summary>
        /// 必要な設定値がセットされているかを判定するメソッド
        /// </summary>
        /// <returns>セットされている:True、　セットされていない:False</returns>
        public static bool ExistsRequiredData()
        {
            // The result stays false when nothing is cached or when DestinationType is anything
            // other than "0", "1" or "2".
            bool bRtn = false;

            if (_serverInfo != null)
            {
                // Type "0" needs all five connection values to be non-empty. For example, an empty
                // Password alone makes the result false.
                if (_serverInfo.DestinationType == "0")
                {
                    if (!string.IsNullOrEmpty(_serverInfo.LocationId)
                        && !string.IsNullOrEmpty(_serverInfo.ServerAdress)
                        && !string.IsNullOrEmpty(_serverInfo.Port)
                        && !string.IsNullOrEmpty(_serverInfo.UserName)
                        && !string.IsNullOrEmpty(_serverInfo.Password))
                    {
                        // 接続設定値正常
                        bRtn = true;
                    }
                }
                else if (_serverInfo.DestinationType == "1")
                {
                    // Type "1" needs only the location ID.
                    if (!string.IsNullOrEmpty(_serverInfo.LocationId))
                    {
                        // 接続設定値正常
                        bRtn = true;
                    }
                }
                else if (_serverInfo.DestinationType == "2")
                {
                    // コントロールデバイス送信であれば、チェックなしでOK
                    bRtn = true;
                }
            }

            // Nothing is loaded here, so this returns false until Update or GetData has run.
            return bRtn;
        }

        // サーバー送信先情報をおく
        /// <summary>
        /// サーバー送信先情報
        /// </summary>
        /// <param name="serverInfo">ServerInfo</param>
        /// <returns>true:変更あり、　false:変更なし</returns>
        public static bool IsChangedServerInfo(ServerInfo serverInfo)
        {
            // Reads _serverInfo directly, so the cache must already be loaded. Any single
            // differing field among the nine, compared as strings with ordinal equality, counts as
            // a change.
            return serverInfo.LocationId != _serverInfo.LocationId
                || serverInfo.LocationInfo != _serverInfo.LocationInfo
                || serverInfo.ServerAdress != _serverInfo.ServerAdress
                || serverInfo.Port != _serverInfo.Port
                || serverInfo.UserName != _serverInfo.UserName
                || serverInfo.Password != _serverInfo.Password
                || serverInfo.DestinationType != _serverInfo.DestinationType
                || serverInfo.LsTxtOrXml != _serverInfo.LsTxtOrXml
                || serverInfo.LsDataSaveFolder != _serverInfo.LsDataSaveFolder;
        }

        #endregion
    }
}
