namespace TALTEREL.RemoteInterface.Data
{
    public enum ReadStatusType
    {
        /// <summary>
        /// Invalid is zero, so a default or unset value reads as invalid rather than unread.
        /// </summary>
        Invalid = 0,
        Unread = 1,
        AlreadyRead = 2,
        // The names the remote server (067) uses.
        None = Invalid,
        UnRead = Unread,
        Readed = AlreadyRead,
        UNREAD = Unread,
        READ = AlreadyRead,
    }

    public enum GetNodeType
    {
        TreeNode,
        TestConnectionResult,
        // RennoTo (060) asks for a projector as the gateway sees it.
        ProjectorGateway,
        // The remote server (067) reads a registered projector.
        Projector = TreeNode,
    }

    public enum TrapType
    {
        /// <summary>
        /// Marks whether a trap reports an alarm occurring or recovering.
        /// </summary>
        Occur,
        Recover,
        // The names of the trap settings that the remote server (067) reads; they pair with SnmpTrapType's v1/v2.
        v1 = Occur,
        v2 = Recover,
    }

    public enum DownloadDataType
    {
        /// <summary>　状態遷移などで利用しない　</summary>
        NotUse,

        /// <summary>　累積データ　</summary>
        LsAccumulateData,

        /// <summary>　メンテナンス情報ファイル　</summary>
        MaintenanceInfoFile,

        /// <summary>　バックアップデータ　</summary>
        LsBackupData,

        // The names the remote server (067) uses for the same data.
        AutoBackUpData = LsAccumulateData,
        MaintenenceData = MaintenanceInfoFile,
        BackupData = LsBackupData,
    }

    /// <summary>
    /// 機器カテゴリ
    /// </summary>
    public enum RmiaPeripheralCategory
    {
        Camera, LedController, Computer,
        /// <summary>
        /// Set to 99 so members added after Computer keep sequential numbers without colliding with
        /// the undefined marker.
        /// </summary>
        Undefined = 99,
        // The names the GUI's (062) peripheral registration converts its categories to.
        LED = LedController,
        UnSupport = Undefined,
    }

    public enum TrapKind
    {
        /// <summary>
        /// Implicit values start at zero, making Error the default.
        /// </summary>
        Error, Warning, Information,
        // The names the remote server (067) uses; an advance warning trap is the information trap (SnmpTrapType.AdvanceWarningV1).
        ByError = Error, ByWarning = Warning, ByAdvanceWarning = Information,
    }

    /// <summary>
    /// 設定間隔
    /// </summary>
    public enum IntervalSettingType
    {
        /// <summary>毎週</summary>
        Weekly,
        /// <summary>曜日指定 (Weekly の呼び名)</summary>
        DayOfWeekSpan = Weekly,
    }

    /// <summary>    データのダウンロード対象となるデータの種類を示す    </summary>
    public enum DownloadFileType
    {
        /// <summary>    すべて    </summary>
        allhist = 0,
        /// <summary>    解析用データ    </summary>
        accData = 1,
        /// <summary>    現状保存ファイル    </summary>
        backupFile = 2,
        /// <summary>    診断ログ（呼び出し元が指定するフォルダから）    </summary>
        DiagnosisLog = 3,
        // The name that other versions of the callers use for the same value.
        AllHistory = allhist,
    }
}
