namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 共通設定情報の定義クラス
    /// </summary>
    public static class SharedConfigurationData
    {
        private static readonly string _localStorageAddress = "http://localhost";

        /// <summary>
        /// WebAPIのURLを取得する
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetActualServerAddress(ServerInfoEntity data)
        {
            // Any destination type other than the exact text of DestinationType.CloudStorage, including
            // null or a different letter case, sends data to the local address.
            if (data.DestinationType != DestinationType.CloudStorage.ToString())
            {
                return _localStorageAddress;
            }
            else
            {
                return data.ServerAddress;
            }
        }
        /// <summary>
        /// WebAPIのURLを取得する
        /// </summary>
        /// <param name="isDestinationCloud"></param>
        /// <param name="serverAddress"></param>
        /// <returns></returns>
        public static string GetActualServerAddress(bool isDestinationCloud, string serverAddress)
        {
            // Same rule as the entity overload, for callers that already hold the flag and address
            // separately.
            if (isDestinationCloud == false)
            {
                return _localStorageAddress;
            }
            else
            {
                return serverAddress;
            }
        }
    }
}
