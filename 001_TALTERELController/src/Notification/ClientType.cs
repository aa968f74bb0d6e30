namespace TALTEREL.Controller.Notification
{
    /// <summary>
    /// 通知で見分ける機器のクライアント種別
    /// </summary>
    internal static class ClientType
    {
        /// <summary>
        /// 通知をすぐに送る機器のクライアント種別のビット。
        /// 0 は、どの機器の通知も待たせずにすぐ送る(全機器状態取得の終わりにまとめる通知は無い)ことを表す。
        /// </summary>
        public const ClientSoftwareType PowerControlMask = ClientSoftwareType.Undefined;
    }
}
