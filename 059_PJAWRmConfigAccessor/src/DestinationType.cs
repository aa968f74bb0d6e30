namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 送信先種別
    /// </summary>
    public static class DestinationType
    {
        /// <summary>クラウドストレージ</summary>
        public const int CloudStorage = 0;

        /// <summary>ローカルストレージ</summary>
        public const int LocalStorage = 1;
    }
}
