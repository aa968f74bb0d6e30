namespace NamedPipe.Common
{
    /// <summary>
    /// PJAWServiceが受け付けるリクエストIDの定義
    /// コンソールアプリケーションが使用するIDを管理する
    /// </summary>
    public static class PJAWServiceRequestId
    {
        /// <summary>
        /// グループ追加
        /// </summary>
        public const string AddGroup = "AddGroup";

        /// <summary>
        /// プロジェクタ追加
        /// </summary>
        public const string AddProjector = "AddProjector";

        /// <summary>
        /// グループ追加(RMIA)
        /// </summary>
        public const string AddRmiaGroup = "AddRmiaGroup";

        /// <summary>
        /// デバイスアカウント設定の変更
        /// </summary>
        public const string ChangeDeviceAccountSetting = "ChangeDeviceAccountSetting";

        /// <summary>
        /// デバイス設定の変更
        /// </summary>
        public const string ChangeDeviceSetting = "ChangeDeviceSetting";

        /// <summary>
        /// DLSの編集
        /// </summary>
        public const string ChangeDigitalLinkSwitcherInfo = "ChangeDigitalLinkSwitcherInfo";

        /// <summary>
        /// DIOの編集
        /// </summary>
        public const string ChangeDioSetting = "ChangeDioSetting";

        /// <summary>
        /// グループ情報更新
        /// </summary>
        public const string ChangeGroup = "ChangeGroup";

        /// <summary>
        /// ネットワークカメラの編集
        /// </summary>
        public const string ChangeNetworkCameraInfo = "ChangeNetworkCameraInfo";

        /// <summary>
        /// プロジェクタ情報更新
        /// </summary>
        public const string ChangeProjector = "ChangeProjector";

        /// <summary>
        /// グループ情報更新(RMIA)
        /// </summary>
        public const string ChangeRmiaGroup = "ChangeRmiaGroup";

        /// <summary>
        /// プロジェクタ情報の更新の終了待ち
        /// </summary>
        public const string DelayUpdateProjectorInfo = "DelayUpdateProjectorInfo";

        /// <summary>
        /// DLSの削除
        /// </summary>
        public const string DeleteDigitalLinkSwitcherInfo = "DeleteDigitalLinkSwitcherInfo";

        /// <summary>
        /// 履歴の削除
        /// </summary>
        public const string DeleteHistory = "DeleteHistory";

        /// <summary>
        /// ネットワークカメラの削除
        /// </summary>
        public const string DeleteNetworkCameraInfo = "DeleteNetworkCameraInfo";

        /// <summary>
        /// ノード削除
        /// </summary>
        public const string DeleteNode = "DeleteNode";

        /// <summary>
        /// 機能紐付け情報取得
        /// </summary>
        public const string GetActivationInfo = "GetActivationInfo";

        /// <summary>
        /// 管理者パスワード取得
        /// </summary>
        public const string GetAdministratorPassword = "GetAdministratorPassword";

        /// <summary>
        /// アプリケーション情報取得
        /// </summary>
        public const string GetApplicationInfo = "GetApplicationInfo";

        /// <summary>
        /// 周辺デバイス情報取得
        /// </summary>
        public const string GetAroundDeviceInfo = "GetAroundDeviceInfo";

        /// <summary>
        /// プロジェクタの初期設定情報取得
        /// </summary>
        public const string GetDefinitionInfo = "GetDefinitionInfo";

        /// <summary>
        /// デバイス制御機能制御結果の取得
        /// </summary>
        public const string GetDeviceControlResult = "GetDeviceControlResult";

        /// <summary>
        /// ファームウェア更新状態取得
        /// </summary>
        public const string GetFirmwareUpdateStatus = "GetFirmwareUpdateStatus";

        /// <summary>
        /// 一般設定取得
        /// </summary>
        public const string GetGeneralSetting = "GetGeneralSetting";

        /// <summary>
        /// GeoCuk調整結果取得
        /// </summary>
        public const string GetGeoCukAdjustResult = "GetGeoCukAdjustResult";

        /// <summary>
        /// GeoCuk調整履歴取得
        /// </summary>
        public const string GetGeoCukAdjustmentHistory = "GetGeoCukAdjustmentHistory";

        /// <summary>
        /// GeoCuk環境設定取得
        /// </summary>
        public const string GetGeoCukConfiguration = "GetGeoCukConfiguration";

        /// <summary>
        /// Projectリスト情報取得
        /// </summary>
        public const string GetGeoCukProjectList = "GetGeoCukProjectList";

        /// <summary>
        /// ERM情報取得
        /// </summary>
        public const string GetGeoCukRMIAInformation = "GetGeoCukRMIAInformation";

        /// <summary>
        /// 親鯖情報取得
        /// </summary>
        public const string GetGwServerInfo = "GetGwServerInfo";

        /// <summary>
        /// Gateway設定取得
        /// </summary>
        public const string GetGwSetting = "GetGwSetting";

        /// <summary>
        /// 言語情報取得
        /// </summary>
        public const string GetLanguage = "GetLanguage";

        /// <summary>
        /// 機器リスト最終更新日時取得
        /// </summary>
        public const string GetLastUpdateDate = "GetLastUpdateDate";

        /// <summary>
        /// ライセンス状態取得
        /// </summary>
        public const string GetLicenseStatus = "GetLicenseStatus";

        /// <summary>
        /// デバイス保守情報取得
        /// </summary>
        public const string GetMaintenanceInfo = "GetMaintenanceInfo";

        /// <summary>
        /// Mmcsスケジューラー同期
        /// </summary>
        public const string GetIxritecCommandScheduleInfo = "GetIxritecCommandScheduleInfo";

        /// <summary>
        /// 通知設定取得
        /// </summary>
        public const string GetNotifySetting = "GetNotifySetting";

        /// <summary>
        /// 未読件数取得
        /// </summary>
        public const string GetNumberUnreadErrorLog = "GetNumberUnreadErrorLog";

        /// <summary>
        /// プロジェクタの情報を取得
        /// </summary>
        public const string GetProjector = "GetProjector";

        /// <summary>
        /// プロジェクタエラー情報を取得
        /// </summary>
        public const string GetProjectorError = "GetProjectorError";

        /// <summary>
        /// プロジェクタエラー情報を取得
        /// </summary>
        public const string GetProjectorErrorPlus = "GetProjectorErrorPlus";

        /// <summary>
        /// プロジェクタ情報リストの取得
        /// </summary>
        public const string GetProjectorList = "GetProjectorList";

        /// <summary>
        /// ツリー情報を取得
        /// </summary>
        public const string GetProjectorTree = "GetProjectorTree";

        /// <summary>
        /// PJAWプラグインを含むPush通知設定の状態取得
        /// </summary>
        public const string GetPushNotificationStatus = "GetPushNotificationStatus";

        /// <summary>
        /// 履歴一覧の取得
        /// </summary>
        public const string GetSystemHistory = "GetSystemHistory";

        /// <summary>
        /// 自動更新Mmcsスケジュール情報保持
        /// </summary>
        public const string GetUpdateIxritecCommandScheduleInfo = "GetUpdateIxritecCommandScheduleInfo";

        /// <summary>
        /// エクスポートファイルからの登録
        /// </summary>
        public const string ImportDevice = "ImportDevice";

        /// <summary>
        /// 疎通チェック
        /// </summary>
        public const string IsCommunicateDevice = "IsCommunicateDevice";

        /// <summary>
        /// 管理者アカウントの存在確認
        /// </summary>
        public const string IsExistUser = "IsExistUser";

        /// <summary>
        /// ノード移動
        /// </summary>
        public const string MoveNode = "MoveNode";

        /// <summary>
        /// ネットワークカメラのイメージ取得
        /// </summary>
        public const string NetworkCameraGetImage = "NetworkCameraGetImage";

        /// <summary>
        /// Mmcsスケジューラー同期
        /// </summary>
        public const string NotifySetCommandScheduleToIxritecScheduler = "NotifySetCommandScheduleToIxritecScheduler";

        /// <summary>
        /// 状態確認
        /// </summary>
        public const string QueryState = "QueryState";

        /// <summary>
        /// 取得したリモートプレビュー画像取得
        /// </summary>
        public const string RemotePreviewGetImage = "RemotePreviewGetImage";

        /// <summary>
        /// デバイス制御機能実行の仕事受付
        /// </summary>
        public const string RequestDeviceControl = "RequestDeviceControl";

        /// <summary>
        /// ログ取得要求
        /// </summary>
        public const string RequestDeviceLog = "RequestDeviceLog";

        /// <summary>
        /// ファームウェア更新
        /// </summary>
        public const string RequestFirmwareUpdate = "RequestFirmwareUpdate";

        /// <summary>
        /// リモートプレビュー表示要求
        /// </summary>
        public const string RequestRemotePreview = "RequestRemotePreview";

        /// <summary>
        /// ライセンス情報の更新
        /// </summary>
        public const string RequestUpdateLicense = "RequestUpdateLicense";

        /// <summary>
        /// 管理者パスワード設定
        /// </summary>
        public const string SetAdministratorPassword = "SetAdministratorPassword";

        /// <summary>
        /// 一般設定更新
        /// </summary>
        public const string SetGeneralSetting = "SetGeneralSetting";

        /// <summary>
        /// GeoCuk環境設定
        /// </summary>
        public const string SetGeoCukConfiguration = "SetGeoCukConfiguration";

        /// <summary>
        /// GeoCuk投写ズレ再調整
        /// </summary>
        public const string SetGeoCukMisalignment = "SetGeoCukMisalignment";

        /// <summary>
        /// GeoCuk投写ズレ再調整(詳細)
        /// </summary>
        public const string SetGeoCukMisalignmentDetail = "SetGeoCukMisalignmentDetail";

        /// <summary>
        /// GeoCuk調整再調整
        /// </summary>
        public const string SetGeoCukRecalibration = "SetGeoCukRecalibration";

        /// <summary>
        /// 親鯖情報更新
        /// </summary>
        public const string SetGwServerInfo = "SetGwServerInfo";

        /// <summary>
        /// Gateway設定更新
        /// </summary>
        public const string SetGwSetting = "SetGwSetting";

        /// <summary>
        /// ロケーション情報の申請
        /// </summary>
        public const string SetLocationInfo = "SetLocationInfo";

        /// <summary>
        /// Mmcsスケジューラー同期
        /// </summary>
        public const string SetIxritecCommandScheduleInfo = "SetIxritecCommandScheduleInfo";

        /// <summary>
        /// RMIAログ保存先情報保持
        /// </summary>
        public const string SetIxritecToRMIAScheduleListInfo = "SetIxritecToRMIAScheduleListInfo";

        /// <summary>
        /// 通知設定更新
        /// </summary>
        public const string SetNotifySetting = "SetNotifySetting";

        /// <summary>
        /// 自動更新スケジュール情報更新
        /// </summary>
        public const string SetUpdateIxritecCommandScheduleInfo = "SetUpdateIxritecCommandScheduleInfo";

        /// <summary>
        /// プロジェクタ情報の更新停止
        /// </summary>
        public const string StopAndDelayUpdateProjectorInfo = "StopAndDelayUpdateProjectorInfo";

        /// <summary>
        /// プロジェクタ情報の更新停止
        /// </summary>
        public const string StopUpdateProjectorInfo = "StopUpdateProjectorInfo";

        /// <summary>
        /// 全プロジェクタ情報の更新
        /// </summary>
        public const string UpdateAllProjectorInfo = "UpdateAllProjectorInfo";

        /// <summary>
        /// プロジェクタ情報の差分更新
        /// </summary>
        public const string UpdateDifferentDeviceInfo = "UpdateDifferentDeviceInfo";

        /// <summary>
        /// プロジェクタ情報更新
        /// </summary>
        public const string UpdateProjectorInfo = "UpdateProjectorInfo";
    }
}
