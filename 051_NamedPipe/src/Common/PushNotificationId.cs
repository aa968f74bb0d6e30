namespace NamedPipe.Common
{
    /// <summary>
    /// プッシュ通知のIDクラス。
    /// </summary>
    public static class PushNotificationId
    {
        /// <summary>
        /// 全プロジェクタ情報更新完了
        /// </summary>
        public const string AllProjectorUpdateCompleted = "AllProjectorUpdateCompleted";

        /// <summary>
        /// ログ取得完了
        /// </summary>
        public const string DeviceLogGetCompleted = "DeviceLogGetCompleted";

        /// <summary>
        /// GeoCuk調整結果
        /// </summary>
        public const string GeoCukAdjustResult = "GeoCukAdjustResult";

        /// <summary>
        /// リモートプレビュー結果
        /// </summary>
        public const string RemotePreviewGetCompleted = "RemotePreviewGetCompleted";

        /// <summary>
        /// 重要ログ
        /// </summary>
        public const string RequestLogDisplay = "RequestLogDisplay";

        /// <summary>
        /// 機器電源ONスケジュール設定リクエスト
        /// </summary>
        public const string RequestScheduleSet = "RequestScheduleSet";

        /// <summary>
        /// プロジェクタオプション編集
        /// </summary>
        public const string ScheduleUpdated = "ScheduleUpdated";

        /// <summary>
        /// ハートビート
        /// </summary>
        public const string Heartbeat = "Heartbeat";
    }
}
