/*
 * Gives each operation one integer outcome code. Success is 0, and each failure group starts at a
 * marker member whose name begins with two underscores, valued 900 or a multiple of 1000, with
 * most members counting up from there. The last region adds aliases, which take an earlier
 * member's value and equal it in every comparison, cast and parse. It also adds a block from 30001
 * to 30429 whose literal values no earlier member shares. Outcomes are told apart by value, not by
 * name.
 */
namespace TALTEREL {
    /// <summary>エラーＩＤ</summary>
    public enum ErrorId {
        /// <summary>成功</summary>
        Success = 0,

        #region アプリケーションエラー.
        /// <summary>【内部エラー】</summary>
        __ApplicationInternalError = 900,
        /// <summary>未定義エラー</summary>
        Undefined = 901,
        /// <summary>パラメータ不正</summary>
        InvalidParameter = 902,

        /// <summary>【アプリケーションエラー】</summary>
        __ApplicationError = 1000,
        /// <summary>既に起動しているアプリケーションです</summary>
        AlreadyRunningApplication = 1001,
        /// <summary>体験版の期限が切れています</summary>
        ActivationExpired = 1002,
        /// <summary>体験版の期限が近づいています</summary>
        ActivationExpiredSoon = 1003,
        /// <summary>サービスを停止してください</summary>
        StopService = 1004,
        #endregion

        #region ProjectorCommunicationに関するエラー.
        /// <summary>【プロジェクタ通信エラー】</summary>
        __ProjectorCommunicationError = 2000,
        /// <summary>通信できません</summary>
        NotCommunication = 2001,
        /// <summary>通信エラー</summary>
        CommunicationError = 2002,
        /// <summary>セッション不正</summary>
        SessionModeError = 2003,
        /// <summary>パスワード不一致</summary>
        PasswordNotEqual = 2004,
        /// <summary>機種サポートエラー</summary>
        ModelNotSupport = 2005,
        /// <summary>診断取得不可</summary>
        DiagnosisNotGet = 2006,
        /// <summary>機種が変わりました</summary>
        ModelDifferent = 2007,
        /// <summary>シリアルが変わりました</summary>
        SerialNumberDifferent = 2008,
        /// <summary>コネクションに失敗</summary>
        FailedConnection = 2009,
        /// <summary>空のコマンド</summary>
        EmptyCommand = 2010,
        /// <summary>機種・パスワードが違います</summary>
        DeviceDifferent = 2011,

        /// <summary>機種情報の変更</summary>
        ModelInfoChanged = 2012,

        /// <summary>【プロジェクタ通信エラー】未サポートのメーカー</summary>
        PJMINotSupportedManufacture = 2013,


        /// <summary>リモートプレビューで通信できません</summary>
        RemotePreviewNotCommunication = 2014,
        /// <summary>リモートプレビューで通信エラー</summary>
        RemotePreviewCommunicationError = 2015,
        /// <summary>リモートプレビューでパスワード不一致</summary>
        RemotePreviewPasswordNotEqual = 2016,
        /// <summary>リモートプレビューで画像の取得に失敗</summary>
        RemotePreviewFailedToGetImage = 2017,
        /// <summary>リモートプレビューで画像の保存に失敗</summary>
        RemotePreviewFailedToSaveImage = 2018,

        
        /// <summary>NTCtrl認証が不正</summary>
        NTCtrlAuthError = 2019,

        /// <summary>PJLink認証が不正</summary>
        PJLinkAuthError = 2020,

        /// <summary>応答がありません</summary>
        NoRespone = 2021,

        #endregion

        #region TreeNodeに関するエラー.
        /// <summary>【定期通知エラー】</summary>
        __TreeNodeError = 3000,
        /// <summary>ＩＰアドレスが重複しています</summary>
        DuplicateIpAddress = 3001,
        /// <summary>ＩＰアドレスの形式が不正です</summary>
        InvalidIpAddressFormat = 3002,
        /// <summary>プロジェクタの登録数が多すぎます</summary>
        MaxOverProjector = 3003,
        /// <summary>グループの登録数が多すぎます</summary>
        MaxOverGroup = 3004,
        /// <summary>グループ名の長さが長すぎます</summary>
        MaxLengthOverGroupName = 3005,
        /// <summary>グループ名の長さが短すぎます</summary>
        InsufficientLengthGroupName = 3006,
        /// <summary>メモが長すぎます</summary>
        MaxLengthOverMemo = 3007,
        /// <summary>ユーザー名が長すぎます</summary>
        MaxLengthOverUserName = 3008,
        /// <summary>パスワードが長すぎます</summary>
        MaxLengthOverPassword = 3009,
        /// <summary>既に同じプロジェクタが登録されています</summary>
        AlreadyExistsProjector = 3010,
        /// <summary>既に同じグループが登録されています</summary>
        AlreadyExistsGroup = 3011,
        /// <summary>親ノードが見つからない</summary>
        ParentNotFound = 3012,
        /// <summary>ノードが見つからない</summary>
        NodeNotFound = 3013,
        /// <summary>情報の追加ができない</summary>
        CannotAddInfo = 3014,
        /// <summary>情報の移動ができない</summary>
        CannotMoveInfo = 3015,
        /// <summary>情報の削除ができない</summary>
        CannotDeleteInfo = 3016,
        /// <summary>情報の変更ができない</summary>
        CannotChangeInfo = 3017,
        /// <summary>情報の削除ができません(自動更新実行中)</summary>
        CannotDeleteInfoUpdateRunning = 3018,
        /// <summary>情報の追加ができません(最大の深さを超える)</summary>
        CannotAddInfoOverMaxDepth = 3019,

        /// <summary>適用できないIDです</summary>
        DeviceNotFound = 3020,

        /// <summary>【Ews】Ewsプロジェクタが１台以上ある状態で,Mmcsプロジェクタが追加された.</summary>
        CannotAddEwsProjector = 3021,

        /// <summary>【Ews】アトラス（Ews）プロジェクタの数が１台を超えた.</summary>
        MaxOverEwsProjector = 3022,

        /// <summary>PJLinkパスワードが長すぎます</summary>
        MaxLengthOverPJLinkPassword = 3023,

        /// <summary>DeviceIdが重複しています</summary>
        DuplicateDeviceId = 3024,

        #endregion

        #region FileAccessに関するエラー.
        /// <summary>【ファイルアクセスエラー】</summary>
        __FileAccessError = 4000,
        /// <summary>高度な警告設定ファイルの保存ができません</summary>
        FailedToSaveAdvanceWarningConfig = 4001,
        /// <summary>高度な警告設定ファイルの読み込みができません</summary>
        FailedToLoadAdvanceWarningConfig = 4002,
        /// <summary>プロジェクタツリー情報の保存ができません</summary>
        FailedToSaveProjectorTreeConfig = 4003,
        /// <summary>プロジェクタツリー情報の読み込みができません</summary>
        FailedToLoadProjectorTreeConfig = 4004,
        /// <summary>機種情報ファイルの保存ができません</summary>
        FailedToSaveModelInformationConfig = 4005,
        /// <summary>機種情報ファイルの読み込みができません</summary>
        FailedToLoadModelInformationConfig = 4006,
        /// <summary>エラーログの保存ができません</summary>
        FailedToSaveErrorLog = 4007,
        /// <summary>エラーログの読み込みができません</summary>
        FailedToLoadErrorLog = 4008,
        /// <summary>稼動時間履歴ファイルの保存ができません</summary>
        FailedToSaveUsedTimeHistoryFile = 4009,
        /// <summary>稼動時間履歴ファイルの読み込みができません</summary>
        FailedToLoadUsedTimeHistoryFile = 4010,
        /// <summary>通知履歴ファイルの保存ができません</summary>
        FailedToSaveMailHistoryFile = 4011,
        /// <summary>通知履歴ファイルの読み込みができません</summary>
        FailedToLoadMailHistoryFile = 4012,
        /// <summary>自己診断定義ファイルの読み込みができません</summary>
        FailedToLoadSelfCheckBitDefinitionFile = 4013,
        /// <summary>部品定義ファイルの読み込みができません</summary>
        FailedToLoadPartsListDefinitionFile = 4014,
        /// <summary>詳細メッセージファイルの読み込みができません</summary>
        FailedToLoadDetailMessageDefinitionFile = 4015,
        /// <summary>手順メッセージファイルの読み込みができません</summary>
        FailedToLoadProcedureMessageDefinitionFile = 4016,
        /// <summary>部品名定義ファイルの読み込みができません</summary>
        FailedToLoadPartsNameDefinitionFile = 4017,
        /// <summary>通知メールテンプレートファイルの読み込みができません</summary>
        FailedToLoadMailTemplateFile = 4018,
        /// <summary>コマンド定義ファイルの読み込みができません</summary>
        FailedToLoadCommandDefinitionFile = 4019,
        /// <summary>内部データ定義ファイルの読み込みができません</summary>
        FailedToLoadInternalDataDefinitionFile = 4020,
        /// <summary>アクティベーション情報ファイルの読み込みができません</summary>
        FailedToLoadActivationInfo = 4021,
        /// <summary>接続設定ファイルの保存ができません</summary>
        FailedToSaveConnectionConfig = 4022,
        /// <summary>接続設定ファイルの読み込みができません</summary>
        FailedToLoadConnectionConfig = 4023,
        /// <summary>定義情報ファイルバージョンファイルの読み込みができません</summary>
        FailedToLoadDefinitionFileVesionFile = 4024,
        /// <summary>アイコン情報定義ファイルの読み込みができません</summary>
        FailedToLoadIconDefinitionFile = 4025,
        /// <summary>定義情報ファイルセットファイルの読み込みができません</summary>
        FailedToLoadDefinitionSetFile = 4026,
        /// <summary>定義情報ファイルの読み込みができません</summary>
        FailedToLoadDefinitionFile = 4027,
        /// <summary>定義情報ファイルの解析ができません</summary>
        FailedToParseDefinitionFile = 4028,
        /// <summary>定義情報ファイルの解凍ができません</summary>
        FailedToParseAndExtractDefinitionFile = 4029,
        /// <summary>解凍した定義情報ファイルの書き込みができません</summary>
        FailedToWriteExtractedDefinitionFile = 4030,
        /// <summary>レスポンスコード定義情報ファイルの読み込みができません</summary>
        FailedToLoadResponseCodeDefinitionFile = 4031,
        /// <summary>定義情報ファイルセットファイルのバージョンが一致していません</summary>
        UnmatchedDefinitionFileSetVersion = 4032,
        /// <summary>デバイスプロファイルライブラリバージョンファイルが作成できませんでした</summary>
        FailedToCreateDeviceProfileLibVersionFile = 4033,
        /// <summary>デバイスプロファイルライブラリが作成できませんでした</summary>
        FailedToCreateDeviceProfileLibFile = 4034,
        /// <summary>資産管理情報が保存できません。</summary>
        FailedToSaveAssetManagementFile = 4035,
        /// <summary>メンテナンス報告書ファイルの保存ができません</summary>
        FailedToSaveMaintenanceReportFile = 4036,

        /// <summary>温度情報履歴ファイルの保存ができません</summary>
        FailedToSaveTemperatureHistoryFile = 4037,
        /// <summary>温度情報履歴ファイルの読み込みができません</summary>
        FailedToLoadTemperatureHistoryFile = 4038,
        /// <summary>温度情報履歴ファイルの、消去時のエラー</summary>
        FailedToDeleteTemperatureHistoryFile = 4039,

        /// <summary>通信ログ履歴ファイルの保存ができません</summary>
        FailedToSaveHistoryFile = 4040,
        /// <summary>通信ログ履歴ファイルの読み込みができません</summary>
        FailedToLoadHistoryFile = 4041,
        /// <summary>通信ログ履歴ファイルの、消去時のエラー</summary>
        FailedToDeleteHistoryFile = 4042,
        /// <summary>通信ログ履歴ファイルの圧縮エラー</summary>
        FailedToCompressHistoryFile = 4043,

        /// <summary>自己診断情報定義ファイルの読み込みができません</summary>
        FailedToLoadErrorInfoDefinitionFile = 4044,

        /// <summary>メンテナンス設定情報ファイルの読み込みができません</summary>
        FailedToLoadMaintenanceSettingFile = 4045,
        /// <summary>メンテナンス設定情報ファイルの保存ができません</summary>
        FailedToSaveMaintenanceSettingFile = 4046,

        /// <summary>定義情報ファイルバージョンファイルの保存ができません</summary>
        FailedToSaveDefinitionFileVesionFile = 4047,

        /// <summary>温度情報／電源電圧情報履歴ファイルの保存ができません</summary>
        FailedToSaveTemperatureVoltageHistoryFile = 4048,

        /// <summary>履歴情報の出力に失敗</summary>
        FailedToExportHistoryFile = 4049,

        /// <summary>AC電流履歴ファイルの保存ができません</summary>
        FailedToSaveACCurrentHistoryFile = 4050,
        /// <summary>AC電流履歴ファイルの読み込みができません</summary>
        FailedToLoadACCurrentHistoryFile = 4051,
        /// <summary>AC電流履歴ファイルの、消去時のエラー</summary>
        FailedToDeleteACCurrentHistoryFile = 4052,

        /// <summary>メニュー設定情報履歴ファイルの保存ができません</summary>
        FailedToSaveMenuSettingsHistoryFile = 4053,
        /// <summary>メニュー設定情報履歴ファイルの読み込みができません</summary>
        FailedToLoadMenuSettingsHistoryFile = 4054,
        /// <summary>メニュー設定情報履歴ファイルの、消去時のエラー</summary>
        FailedToDeleteMenuSettingsHistoryFile = 4055,

        /// <summary>メニュー設定情報履歴ファイルの保存ができません（未サポート）</summary>
        FailedToSaveMenuSettingsHistoryFileNotSupport = 4056,

        /// <summary>蓄積ファイルの転送に失敗</summary>
        FailedToTransferLSDownloadFile = 4057,

        /// <summary>ゲートウェイ設定ファイルの読み込みができません</summary>
        FailedToLoadGatewaySettingFile = 4058,

        /// <summary>ゲートウェイ設定ファイルの保存ができません。入力値が不正です。</summary>
        FailedToSaveGatewayInvalidParam = 4059,

        /// <summary>ゲートウェイ設定ファイルの保存ができません</summary>
        FailedToSaveGatewaySettingFile = 4060,

        /// <summary>ゲートウェイ設定値で「接続テスト」に失敗</summary>
        FailedToConnectGateway = 4061,

        /// <summary>RMIAWEBアカウント認証設定ファイルの読み込みができません</summary>
        FailedToLoadRmiaWebAccountSettingFile = 4062,

        /// <summary>対象ファイルが存在しない</summary>
        FailedToLoadFileNotFound = 4063,

        /// <summary>サービス用定義ファイルの読み込みに失敗した</summary>
        FailedToLoadServiceDataFiles = 4064,

        /// <summary>Zipファイルの復元に失敗した</summary>
        FailedToRestoreFromZip = 4065,

        /// <summary>その他の例外が発生した</summary>
        FailedToExceptionOccurred = 4999,
        #endregion

        #region LSRecieveByWebSocketに関するエラー.
        /// <summary>【LSRecieveByWebSocketエラー】</summary>
        __RemoteCommunicationError = 5000,
        /// <summary>通信できません</summary>
        NotRemoteCommunication = 5001,
        /// <summary>通信エラー</summary>
        RemoteCommunicationError = 5002,
        #endregion

        #region UserListに関するエラー.
        /// <summary>【ユーザ管理エラー】</summary>
        __UserManageError = 6000,
        /// <summary>ユーザの保存ができません</summary>
        FailedToSaveUserListFile = 6001,
        /// <summary>ユーザの読み込みができません</summary>
        FailedToLoadUserListFile = 6002,
        /// <summary>ユーザの登録数が多すぎます</summary>
        MaxOverUser = 6003,
        /// <summary>ユーザ名が指定されていません</summary>
        NotSettingUserName = 6004,
        /// <summary>パスワードが指定されていません</summary>
        NotSettingPassword = 6005,
        /// <summary>不正なユーザ認証</summary>
        InvalidUserAuth = 6006,
        /// <summary>既に同じユーザーが登録されています</summary>
        AlreadyExistsUser = 6007,
        /// <summary>ユーザが見つからない</summary>
        NotExistsUser = 6008,
        /// <summary>ログイン情報の確認応答が来ない.</summary>
        NotExistsSession = 6009,
        /// <summary>ログインを初期化する時間になっています。</summary>
        PeriodWhenYouCannotLogin = 6010,
        /// <summary>ユーザリストファイル初期化しました。</summary>
        SuccessInitialUserListFile = 6011,
        /// <summary>ユーザリストファイルを初期化のためにバックアップしました。</summary>
        SuccessBackupUserListFile = 6012,

        #endregion

        #region ActivationListに関するエラー.
        /// <summary>【アクティベーション設定エラー】</summary>
        __ActivationError = 7000,
        /// <summary>アクティベーション情報の保存ができません</summary>
        FailedToSaveActivationInfomation = 7001,
        /// <summary>アクティベーション情報の読み込みができません</summary>
        FailedToLoadActivationInfomation = 7002,

        /// <summary>アクティベーション設定情報の保存ができません</summary>
        FailedToSaveActivationSetting = 7003,

        /// <summary>アクティベーション情報の読み込みができません(内部データエラー)</summary>
        FailedToLoadKey = 7004,

        /// <summary>アクティベーションコードの長さが短すぎます</summary>
        InsufficientLengthKeyCode = 7005,
        /// <summary>アクティベーションコードのライセンス種別が不正です</summary>
        InvalidLicenseOfKeyCode = 7006,
        /// <summary>アクティベーションコードの設定グレードが不正です</summary>
        InvalidGradeOfKeyCode = 7007,
        /// <summary>アクティベーションコードの設定年数が不正です</summary>
        InvalidLimitYearOfKeyCode = 7008,
        /// <summary>最初の更新は新規ライセンスアクティベーションです</summary>
        FirstExtendLicenseActivation = 7009,
        /// <summary>シリアル値取得エラー</summary>
        FailedGetSerialVolume = 7010,
        /// <summary>シリアルリスト作成エラー</summary>
        FailedCreateSerialLst = 7011,
        /// <summary>アクティベーションリスト作成エラー</summary>
        FailedCreateActivationCode = 7012,
        /// <summary>アクティベーションリスト取得エラー</summary>
        FailedCreateActiveLst = 7013,
        /// <summary>アクティベーションコード未登録エラー</summary>
        NotRegistrationKeyCode = 7014,
        /// <summary>アクティベーションリスト不一致</summary>
        ActiveLstNotEqual = 7015,
        /// <summary>すでにアクティベーションリストに登録されています</summary>
        AlreadyContainsActiveLst = 7016,
        /// <summary>最大数を超えてアクティベーションリストに登録できません(数終了以降の台数にActivationList.txt をコピーしている可能性があります。</summary>
        ActiveLstMaxOverProjector = 7017,
        /// <summary>アクティベーション設定情報の取得ができません</summary>
        NotGetActivationSetting = 7018,
        /// <summary>アクティベーション情報更新通知に失敗</summary>
        FailedNotifyUpdateActivationInfo = 7019,
        /// <summary>シリアル値が現環境と異なります</summary>
        MismatchSerialVolume = 7020,
        /// <summary>ライセンスが重複しています</summary>
        AlreadyContainsKeyCode = 7021,
        /// <summary>ライセンスが重複しています（グレードが異なります）</summary>
        LicenseLevelNotEqual = 7022,
        /// <summary>ライセンスが重複しています（機種コードが異なります）</summary>
        ModelCodeNotEqual = 7023,
        /// <summary>ライセンスが重複しています（展開先が異なります）</summary>
        DestinationNotEqual = 7024,
        /// <summary>ライセンスが重複しています（暗号化Keyが異なります）</summary>
        EncryptKeyNotEqual = 7025,
        #endregion

        #region DefinitionsFileImportに関するエラー.
        /// <summary>【定義ファイルインポートエラー】</summary>
        __DefinitionsFileImportError = 8000,
        /// <summary>キャンセル押下エラー</summary>
        CancelSelectFileDialog = 8001,
        /// <summary>選択エラー</summary>
        SelectFileDialogException = 8002,
        /// <summary>インポート処理中です。</summary>
        AlreadyImportingDefinitionsFile = 8003,
        /// <summary>デバイスプロファイルライブラリファイルの読み込みができません</summary>
        FailedToLoadDeviceProfileLibFile = 8004,
        /// <summary>デバイスプロファイルライブラリバージョンファイルの読み込みができません</summary>
        FailedToLoadDeviceProfileLibVersionFile = 8005,
        /// <summary>古いデバイスプロファイルライブラリが置かれています</summary>
        LoadOldDeviceProfileLibFile = 8006,
        /// <summary>暗号化された圧縮ファイル 　の解凍に失敗しました</summary>
        FailedToDecompressEncryptCompressFile = 8007,
        /// <summary>インポート中の定義ファイルバージョンが古いので除外します</summary>
        OldDefinitionFileVersion = 8008,
        /// <summary>定義情報ファイルバージョンのメジャー番号が新しいので新規に作成</summary>
        NewDefinitionFileMajorVersion = 8009,
        /// <summary>定義情報ファイルバージョンのメジャー番号が古いので追加更新破棄</summary>
        OldDefinitionFileMajorVersion = 8010,
        /// <summary>定義情報ファイルバージョンのマイナー番号が新しいので上書き更新</summary>
        NewDefinitionFileMinorVersion = 8011,
        /// <summary>定義情報ファイルバージョンのマイナー番号が古いので破棄</summary>
        OldDefinitionFileMinorVersion = 8012,
        /// <summary>定義情報ファイルバージョンの比較ができませんでした</summary>
        FailedToCompareDefinitionFileVersion = 8013,
        /// <summary> 不正な定義ファイル </summary>
        InvalidImportDefinitionFile = 8014,
        /// <summary>PJAWServiceが二重に起動している。</summary>
        StartPJAWServiceSecondTimes = 8015,
        /// <summary>PJAWServiceがインストールしたバージョンが取得できませんでした。</summary>
        FailedToGetInstalledVersionInfo = 8016,
        /// <summary>定義情報ファイルセットファイルのバックアップに失敗しました</summary>
        FailedToBackupDefinitionSetFile = 8017,
        /// <summary>定義情報ファイルセットファイルの新規コピーに失敗しました</summary>
        FailedToCopyNewDefinitionSetFile = 8018,
        /// <summary>PJMIにデバイスプロファイルファイルがなかった</summary>
        NoDeviceProfileLibFileInPJMI = 8019,
        /// <summary>PJMIのサイズが正しくなかった</summary>
        PJMIFileInvalidSize = 8020,
        #endregion

        #region PJAWServiceに関するエラー.
        /// <summary>【PJAWServiceエラー】</summary>
        __PJAWServiceError = 9000,
        /// <summary>PJAWServiceの起動ができません</summary>
        FailedToStartPJAWService = 9001,
        /// <summary>PJAWServiceの停止ができません</summary>
        FailedToStopPJAWService = 9002,
        /// <summary>PJAWServiceが起動していません</summary>
        PJAWServiceNotRunning = 9003,
        #endregion

        #region ProjectorNotificationに関するエラー.
        /// <summary>【定期通知エラー】</summary>
        __NotificationError = 10000,
        /// <summary>SnmpTrapの送信に失敗しました</summary>
        FailedToSendSnmpTrap = 10001,
        /// <summary>SMTPへの接続に失敗しました</summary>
        FailedToConnectSmtpServer = 10002,
        /// <summary>通知メールの送信に失敗しました</summary>
        FailedToSendMail = 10003,
        #endregion

        #region AroundDeviceInfomationに関するエラー.
        /// <summary>【周辺機器エラー】</summary>
        __AroundDeviceInfo = 11000,
        /// <summary>不正なＩＰアドレス形式</summary>
        NetworkCameraInvalidIpAddressFormat = 11001,
        /// <summary>ユーザー名が空の値</summary>
        NetworkCameraEmptyUserName = 11002,
        /// <summary>周辺機器が見つからない</summary>
        NetworkCameraNotFound = 11003,
        /// <summary>周辺機器が存在する</summary>
        NetworkCameraAlreadyExists = 11004,
        /// <summary>デジタルリンクスイッチャーの周辺機器が見つからない</summary>
        NetworkCameraNotSettingDioSetting = 11005,
        /// <summary>不正なＩＰアドレス形式</summary>
        DigitalLinkSwitcherInvalidIpAddressFormat = 11006,
        /// <summary>不正なＩＰアドレス形式</summary>
        DigitalLinkSwitcherEmptyUserName = 11007,
        /// <summary>型名の取得ができない</summary>
        DigitalLinkSwitcherGetModelNameFail = 11008,
        /// <summary>周辺機器が見つからない</summary>
        DigitalLinkSwitcherNotFound = 11009,
        /// <summary>コマンド送信応答エラー</summary>
        DigitalLinkSwitcherStatusCommandError = 11010,
        /// <summary>入力信号チャンネルリスト設定エラー</summary>
        DigitalLinkSwitcherChannelInputListError = 11011,
        /// <summary>出力信号チャンネルリスト設定エラー</summary>
        DigitalLinkSwitcherChannelOutputListError = 11012,
        /// <summary>入力信号チャンネル取得エラー</summary>
        DigitalLinkSwitcherChannelInputSignalError = 11013,
        /// <summary>出力信号チャンネル取得エラー</summary>
        DigitalLinkSwitcherChannelOutputSignalError = 11014,
        /// <summary>ファンエラー</summary>
        DigitalLinkSwitcherFanError = 11015,
        /// <summary>ファンワーニングエラー</summary>
        DigitalLinkSwitcherFanWarningError = 11016,
        /// <summary>クローズキャプションエラー</summary>
        DigitalLinkSwitcherClosedCaptionError = 11017,
        /// <summary>Computer1入力エラー</summary>
        DigitalLinkSwitcherComputer1InputError = 11018,
        /// <summary>すでに同じ周辺機器が存在する</summary>
        DigitalLinkSwitcherAlreadyExists = 11019,

        #endregion

        #region デバイス制御に関するエラー.
        /// <summary>【デバイス制御エラー】</summary>
        __DeviceControlError = 12000,
        /// <summary>通信エラー</summary>
        DeviceControlFailedToCommunicationError = 12001,
        /// <summary>未サポート</summary>
        DeviceControlFailedToNotSupported = 12002,
        /// <summary>ビジー中</summary>
        DeviceControlFailedToBusyTask = 12003,
        /// <summary>デバイス情報は削除された</summary>
        DeviceControlFailedToDeviceRemoved = 12004,
        /// <summary>IDに対しデバイスが違う</summary>
        DeviceControlFailedToDifferentDevice = 12005,
        /// <summary>スタンバイ中以外</summary>
        DeviceControlFailedToNotStandby = 12006,

        #endregion

        #region 温度履歴に関するエラー.

        /// <summary>【温度履歴エラー】</summary>
        __TemperatureHistoryError = 13000,

        /// <summary>接続状態に通信正常以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddTemperatureHistoryConnectStatusNotEqualNormal = 13001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddTemperatureHistoryPowerStatusNotEqualOnOrCooling = 13002,
        /// <summary>温度情報部品リストが存在しないため、温度履歴ファイルに追記できません。</summary>
        FailedToAddTemperatureHistoryTemperaturePartsListNothing = 13003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        TemperatureHistoryNothing = 13004,
        /// <summary>解析サポートしていません。</summary>
        TemperatureHistoryNotSupport = 13005,

        #endregion

        #region 経路プレビューに関するエラー.

        /// <summary>【ネットワークカメラ通信エラー】</summary>
        __NetworkCameraCommunicationError = 14000,

        /// <summary>ネットワークカメラで通信できません</summary>
        NetworkCameraNotCommunication = 14001,
        /// <summary>ネットワークカメラで通信エラー</summary>
        NetworkCameraCommunicationError = 14002,
        /// <summary>ネットワークカメラでパスワード不一致</summary>
        NetworkCameraPasswordNotEqual = 14003,
        /// <summary>ネットワークカメラで画像の取得に失敗</summary>
        NetworkCameraFailedToGetImage = 14004,
        /// <summary>ネットワークカメラで画像の保存に失敗</summary>
        NetworkCameraFailedToSaveImage = 14005,

        #endregion

        #region 経路プレビューに関するエラー.

        /// <summary>【デジタルリンクスイッチャー周辺機器通信エラー】</summary>
        __DigitalLinkSwitcherCommunicationError = 15000,

        /// <summary>サポートしていない型名</summary>
        DigitalLinkSwitcherNotSupportModelName = 15001,
        /// <summary>デジタルリンクスイッチャー周辺機器で通信できません</summary>
        DigitalLinkSwitcherNotCommunication = 15002,
        /// <summary>デジタルリンクスイッチャー周辺機器で通信エラー</summary>
        DigitalLinkSwitcherCommunicationError = 15003,
        /// <summary>デジタルリンクスイッチャー周辺機器でパスワード不一致</summary>
        DigitalLinkSwitcherPasswordNotEqual = 15004,

        #endregion

        #region DIOパネル表示エラー.

        /// <summary>【DIOパネル表示エラー】</summary>
        __DioError = 16000,

        /// <summary>サポート外のDIO警告エラーが発生した。</summary>
        DioMaxOverSupport = 16001,

        /// <summary>DIO時系列までのエラー情報が復旧した。</summary>
        RecoveredDioErrorStatus = 16002,

        /// <summary>DIO警告エラー結果履歴が検索できなかった。</summary>
        DioResultHistoryNotFound = 16003,

        #endregion

        #region かすみによる輝度低下ログデータ作成に関するエラー.

        /// <summary>【かすみによる輝度低下ログデータエラー】</summary>
        __BrightDeteriorationLogDataError = 17000,

        /// <summary>プロジェクタ情報がない場合</summary>
        BrightDeteriorationLogNotProjectorInfo = 17001,
        /// <summary>対応していない機種の場合</summary>
        BrightDeteriorationLogNotSupport = 17002,
        /// <summary>保存間隔時間が1時間未満の場合</summary>
        BrightDeteriorationLogSaveIntervalHoursLessThan = 17003,
        /// <summary>かすみログファイル削除失敗</summary>
        FailedToDeleteBrightDeteriorationLogFile = 17004,
        /// <summary>保存するログデータがなかった</summary>
        FailedToSaveBrightDeteriorationLogNothing = 17005,
        /// <summary>かすみログファイル保存失敗</summary>
        FailedToSaveBrightDeteriorationLogFile = 17006,

        #endregion

        #region AC電圧履歴に関するエラー.

        /// <summary>【温度履歴エラー】</summary>
        __ACVoltageHistoryError = 18000,

        /// <summary>接続状態に通信正常以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddACVoltageHistoryConnectStatusNotEqualNormal = 18001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddACVoltageHistoryPowerStatusNotEqualOnOrCooling = 18002,
        /// <summary>温度情報部品リストが存在しないため、温度履歴ファイルに追記できません。</summary>
        FailedToAddACVoltageHistoryACVoltagePartsListNothing = 18003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        ACVoltageHistoryNothing = 18004,
        /// <summary>解析サポートしていません。</summary>
        ACVoltageHistoryNotSupport = 18005,

        #endregion

        #region 輝度情報履歴に関するエラー.

        /// <summary>【輝度情報履歴エラー】</summary>
        __BrightnessHistoryError = 19000,

        /// <summary>接続状態に通信正常以外が指定されていて、輝度情報履歴ファイルに追記できません。</summary>
        FailedToAddBrightnessHistoryConnectStatusNotEqualNormal = 19001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、輝度情報履歴ファイルに追記できません。</summary>
        FailedToAddBrightnessHistoryPowerStatusNotEqualOnOrCooling = 19002,
        /// <summary>輝度情報部品リストが存在しないため、輝度情報履歴ファイルに追記できません。</summary>
        FailedToAddBrightnessHistoryBrightnessPartsListNothing = 19003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        BrightnessHistoryNothing = 19004,
        /// <summary>解析サポートしていません。</summary>
        BrightnessHistoryNotSupport = 19005,

        #endregion

        #region FAN情報履歴に関するエラー.

        /// <summary>【FAN情報履歴エラー】</summary>
        __FanInfoHistoryError = 20000,

        /// <summary>接続状態に通信正常以外が指定されていて、FAN情報履歴ファイルに追記できません。</summary>
        FailedToAddFanInfoHistoryConnectStatusNotEqualNormal = 20001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、FAN情報履歴ファイルに追記できません。</summary>
        FailedToAddFanInfoHistoryPowerStatusNotEqualOnOrCooling = 20002,
        /// <summary>FAN情報部品リストが存在しないため、FAN情報履歴ファイルに追記できません。</summary>
        FailedToAddFanInfoHistoryFanInfoPartsListNothing = 20003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        FanInfoHistoryNothing = 20004,
        /// <summary>解析サポートしていません。</summary>
        FanInfoHistoryNotSupport = 20005,

        #endregion

        #region 経路キャリブレーションに関するエラー.

        /// <summary>【ネットワークカメラ通信エラー】</summary>
        __CameraCalibrationCommunicationError = 21000,

        /// <summary>ネットワークカメラで通信できません</summary>
        CameraCalibrationNotCommunication = 21001,
        /// <summary>ネットワークカメラで通信エラー</summary>
        CameraCalibrationCommunicationError = 21002,
        /// <summary>ネットワークカメラでパスワード不一致</summary>
        CameraCalibrationPasswordNotEqual = 21003,
        /// <summary>ネットワークカメラでプロジェクト名リストの取得に失敗</summary>
        CameraCalibrationFailedToGetProjectList = 21004,
        /// <summary>ネットワークカメラで再調整WEBサービス状態取得に失敗</summary>
        CameraCalibrationFailedToCheckWebServiceState = 21005,
        /// <summary>ネットワークカメラで再調整依頼の失敗</summary>
        CameraCalibrationFailedToRecalibrationRequest = 21006,
        /// <summary>ネットワークカメラでずれ補正依頼の失敗</summary>
        CameraCalibrationFailedToMisalignmentRequest = 21007,
        /// <summary>ネットワークカメラで /rmiainfo の応答ヘッダ取得失敗</summary>
        CameraCalibrationFailedToGetRMIAInformation = 21008,
        /// <summary>指定したプロジェクトがない場合</summary>
        CameraCalibrationFailedNotFound = 21009,

        #endregion

        #region IxritecScheduleInfoに関するエラー.

        /// <summary>【IxritecScheduleInfoエラー】</summary>
        __IxritecScheduleInfoCommunicationError = 22000,
        /// <summary>投影スケジュールの更新が必要な場合に、投影スケジュールの情報がありませんでした。</summary>
        IxritecScheduleInfoNoData = 22001,
        /// <summary>投影スケジュールの更新が必要ない場合に、mcwdのレスポンスがありませんでした。</summary>
        IxritecScheduleInfoNoUpdateIncomming = 22002,
        /// <summary>MCWD に投影スケジュール情報の設定に失敗</summary>
        IxritecScheduleInfoFailedSetScheduleInfo = 22003,
        /// <summary>MCWD に投影スケジュール更新情報の設定に失敗</summary>
        IxritecScheduleInfoFailedSetUpdateScheduleInfo = 22004,
        #endregion

        #region 蓄積データの作成に関するエラー.

        /// <summary>【蓄積データの作成エラー】</summary>
        __CreateAccumulateDataCommunicationError = 23000,

        /// <summary>CreateAccumulateDataでサポートされていない型名</summary>
        CreateAccumulateDataNotSupport = 23001,
        /// <summary>CreateAccumulateDataでサポートされていないデータタイプ 0 or 1</summary>
        CreateAccumulateDataNotSupportDataType = 23002,
        /// <summary>CreateAccumulateData 実行失敗</summary>
        CreateAccumulateDataExecutionFailure = 23003,
        /// <summary>CreateAccumulateDataデータ番号が連続していないため取得できない。</summary>
        CreateAccumulateDataDiscrepancyDataId = 23004,
        /// <summary>CreateAccumulateD 実行失敗</summary>
        CreateAccumulateDataPostProcessExecutionFailure = 23005,
        /// <summary>蓄積されたデータがありません</summary>
        CreateAccumulateDataNoAccumratedData = 23006,
        /// <summary>CreateAccumulateDataがインストールされていない</summary>
        CreateAccumulateDataNotInstalled = 23007,

        #endregion

        #region Licenseに関するエラー.

        /// <summary>【Licenseエラー】</summary>
        __LicenseError = 24000,
        /// <summary>ライセンスコードの桁数</summary>
        LicenseCodeError = 24001,
        /// <summary>ライセンスコード開始日付の妥当性</summary>
        LicenseStartDateError = 24002,
        /// <summary>ライセンスコード終了日付の妥当性</summary>
        LicenseEndDateError = 24003,
        /// <summary>開始日終了日の日付反転エラー</summary>
        LicenseDateSetError = 24004,
        /// <summary>ライセンス期間の妥当性エラー</summary>
        LicenseDatePeriodError = 24005,
        /// <summary>ライセンスアクティベーション失敗（ライセンスファイル作成エラー）</summary>
        LicenseActivationError = 24006,
        /// <summary>ライセンスセットアップ処理失敗</summary>
        LicenseSetupError = 24007,
        /// <summary>ライセンス情報ファイル取得失敗</summary>
        LicenseGetInfoError = 24008,
        /// <summary>Procjector.licenceファイルの位置が不正です。</summary>
        LicenseLocationError = 24009,

        #endregion

        #region AC電流履歴に関するエラー.

        /// <summary>【AC電流履歴エラー】</summary>
        __ACCurrentHistoryError = 25000,

        /// <summary>接続状態に通信正常以外が指定されていて、AC電流履歴ファイルに追記できません。</summary>
        FailedToAddACCurrentHistoryConnectStatusNotEqualNormal = 25001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、AC電流履歴ファイルに追記できません。</summary>
        FailedToAddACCurrentHistoryPowerStatusNotEqualOnOrCooling = 25002,
        /// <summary>温度情報部品リストが存在しないため、AC電流履歴ファイルに追記できません。</summary>
        FailedToAddACCurrentHistoryACCurrentPartsListNothing = 25003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        ACCurrentHistoryNothing = 25004,
        /// <summary>解析サポートしていません。</summary>
        ACCurrentHistoryNotSupport = 25005,

        #endregion

        #region メニュー設定履歴に関するエラー.

        /// <summary>【メニュー設定履歴エラー】</summary>
        __MenuSettingsHistoryError = 26000,

        /// <summary>接続状態に通信正常以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddMenuSettingsHistoryConnectStatusNotEqualNormal = 26001,
        /// <summary>電源状態にON,クーリング中以外が指定されていて、温度履歴ファイルに追記できません。</summary>
        FailedToAddMenuSettingsHistoryPowerStatusNotEqualOnOrCooling = 26002,
        /// <summary>温度情報部品リストが存在しないため、温度履歴ファイルに追記できません。</summary>
        FailedToAddMenuSettingsHistoryACCurrentPartsListNothing = 26003,

        /// <summary>1件も該当する履歴がありませんでした。</summary>
        MenuSettingsHistoryNothing = 26004,
        /// <summary>解析サポートしていません。</summary>
        MenuSettingsHistoryNotSupport = 26005,

        #endregion

        #region DeviceIdに関するエラー.
        /// <summary>【デバイスＩＤ管理エラー】</summary>
        __DeviceIdManageError = 27000,

        /// <summary>機種名が指定されていません</summary>
        NotSettingModelName = 27001,
        /// <summary>シリアル番号が指定されていません</summary>
        NotSettingSerialNumber = 27002,
        /// <summary>機種名、シリアル番号に対応するデバイスＩＤが指定無し</summary>
        NoSettingDeviceId = 27003,
        /// <summary>既に同じ機種名、シリアル番号の指定済み			</summary>
        AlreadyExistsDeviceId = 27004,

        /// <summary>デバイスＩＤ登録リストファイルの保存ができません</summary>
        FailedToSaveDeviceIdListFile = 27005,
        /// <summary>デバイスＩＤ登録リストファイルの読み込みができません</summary>
        FailedToLoadDeviceIdListFile = 27006,
        /// <summary>デバイスＩＤ登録リストファイルを初期化のためにバックアップしました。</summary>
        SuccessBackupDeviceIdListFile = 27007,
        #endregion

        #region PipeNotificationに関するエラー.

        /// <summary>【パイプ通信エラー】</summary>
        __PipeNotificationError = 28000,

        /// <summary>通知先からレスポンスがなかった。</summary>
        FailedToNotificationNotReceiveResponse = 28001,
        /// <summary>通知先の処理が上手く出来なかった。</summary>    
        FailedToNotificationNotAccept = 28002,

        #endregion

        #region ファームウェア更新に関するエラー.
        /// <summary>【ファームウェア更新エラー】</summary>
        __FirmwareUpdateError = 29000,

        /// <summary>ファームウェア更新に失敗しました（情報不足）</summary>
        FailedToFirmwareUpdateNoTargetInfo = 29001,
        /// <summary>ファームウェア更新に失敗しました（実行中）</summary>
        FailedToFirmwareUpdateAlreadyInProgress = 29002,
        /// <summary>ファームウェア更新ツールのダウンロードに失敗しました</summary>
        FailedToDownloadFirmwareUpdateTool = 29003,
        #endregion

        #region 他の部品が使う名前.
        // The parts call these names; those that tell success stand for Success, those whose name
        // carries a code stand for the member of that code, the others have values of their own.
        AllPowerOnShootTable_OK = Success,
        /// <summary>
        /// Because many names hold 0, turning 0 back into text with ToString or Enum.GetName gives
        /// one of those names, and .NET does not promise which. A log may show Success, OK or
        /// another of these, so compare values, not strings.
        /// </summary>
        CLAW_SUCCESSFUL = Success,
        Common_Success = Success,
        E0 = Success,
        ERR_NONE = Success,
        ERR_SUCCESS = Success,
        E_OK = Success,
        /// <summary>
        /// A switch on ErrorId may hold only one case label for 0: writing both case
        /// ErrorId.Success and case ErrorId.ErrorIdNone fails to compile as a duplicate label. The
        /// same holds for any alias and its target, such as CTRL003 and
        /// DeviceControlFailedToBusyTask, both 12003.
        /// </summary>
        ErrorIdNone = Success,
        ErrorNone = Success,
        EsetupWsSuccess = Success,
        /// <summary>
        /// This is a plain test for 0, so it does not tell a firmware request apart from any other
        /// operation that returned 0.
        /// </summary>
        FirmwareUpdateRequestSuccess = Success,
        ID000000 = Success,
        NONE = Success,
        /// <summary>
        /// Enum.GetNames lists each alias as its own entry, so a table built from names holds 26
        /// entries for 0 alone: Success plus the 25 names from AllPowerOnShootTable_OK to
        /// Succeeded.
        /// </summary>
        NORMAL = Success,
        NO_ERROR = Success,
        NoError = Success,
        None = Success,
        Normal = Success,
        /// <summary>
        /// default(ErrorId) and a cast of 0 both give this value, so an ErrorId field never
        /// assigned reads as success under any of these names.
        /// </summary>
        OK = Success,
        Ok = Success,
        PJAW_ERR_NONE = Success,
        S0000001 = Success,
        SUCCESS = Success,
        Succeed = Success,
        Succeeded = Success,
        /// <summary>
        /// Each alias from here to PJ901 takes the value of the member it names and follows it if
        /// that value changes. For example, CJ2010_CANNOT_CREATE_COMMAND is EmptyCommand, 2010
        /// today.
        /// </summary>
        CJ2010_CANNOT_CREATE_COMMAND = EmptyCommand,
        /// <summary>
        /// Six names map to Undefined (901): CJ901_PROGRAM_ACCESS_ERROR, DES901, E901, HST901,
        /// ID000901 and PJ901. They are all equal, so the value cannot tell which one was returned,
        /// and a test for Undefined matches every one.
        /// </summary>
        CJ901_PROGRAM_ACCESS_ERROR = Undefined,
        /// <summary>
        /// CTRL003, CTRL004 and CTRL005 land in the device control group as 12003 busy, 12004
        /// removed and 12005 different device. CTRL902 goes to 902 in the application group
        /// instead.
        /// </summary>
        CTRL003 = DeviceControlFailedToBusyTask,
        CTRL004 = DeviceControlFailedToDeviceRemoved,
        CTRL005 = DeviceControlFailedToDifferentDevice,
        CTRL902 = InvalidParameter,
        /// <summary>
        /// DES4040, E4040 and ID004040 all equal FailedToSaveHistoryFile (4040), and DES4041, E4041
        /// and ID004041 all equal FailedToLoadHistoryFile (4041). E4042 and ID004042 pair the same
        /// way at 4042, and E4043 and ID004043 at 4043.
        /// </summary>
        DES4040 = FailedToSaveHistoryFile,
        DES4041 = FailedToLoadHistoryFile,
        DES901 = Undefined,
        /// <summary>
        /// Equals BrightnessHistoryNothing, 19004, in the brightness history group.
        /// </summary>
        E0019004 = BrightnessHistoryNothing,
        /// <summary>
        /// E3005, E3006 and E3007 land in the tree node group: 3005 for a group name too long, 3006
        /// for one too short, and 3007 for a memo too long.
        /// </summary>
        E3005_MAX_LENGTH = MaxLengthOverGroupName,
        E3006_MIN_LENGTH = InsufficientLengthGroupName,
        E3007_MEMO_MAX_LENGTH = MaxLengthOverMemo,
        /// <summary>
        /// Equals FailedToSaveErrorLog (4007). It is not the same as Errorlog_access, Errorlog_load
        /// and Errorlog_unload further down, which hold their own values 30209 to 30211.
        /// </summary>
        E4007 = FailedToSaveErrorLog,
        E4040 = FailedToSaveHistoryFile,
        E4041 = FailedToLoadHistoryFile,
        E4042 = FailedToDeleteHistoryFile,
        E4043 = FailedToCompressHistoryFile,
        E4049 = FailedToExportHistoryFile,
        /// <summary>
        /// E4050, E4051 and E4052 equal the AC current history file codes 4050 to 4052 (save, load,
        /// delete) in the file access group. They are not the 25000 AC current history group.
        /// </summary>
        E4050 = FailedToSaveACCurrentHistoryFile,
        E4051 = FailedToLoadACCurrentHistoryFile,
        E4052 = FailedToDeleteACCurrentHistoryFile,
        E901 = Undefined,
        HST901 = Undefined,
        /// <summary>
        /// CTRL902 and HST902 both equal InvalidParameter (902). ERR_INVALID_PARAMETER is not one
        /// of them: it is 30146 further down, so ERR_INVALID_PARAMETER == InvalidParameter is
        /// false.
        /// </summary>
        HST902 = InvalidParameter,
        ID000901 = Undefined,
        ID004040 = FailedToSaveHistoryFile,
        ID004041 = FailedToLoadHistoryFile,
        ID004042 = FailedToDeleteHistoryFile,
        ID004043 = FailedToCompressHistoryFile,
        /// <summary>
        /// ID004053, ID004054 and ID004055 equal the menu settings history file codes 4053 to 4055
        /// (save, load, delete).
        /// </summary>
        ID004053 = FailedToSaveMenuSettingsHistoryFile,
        ID004054 = FailedToLoadMenuSettingsHistoryFile,
        ID004055 = FailedToDeleteMenuSettingsHistoryFile,
        /// <summary>
        /// P2011 and P3020 fall in different groups. P2011 is DeviceDifferent (2011) in projector
        /// communication, and P3020 is DeviceNotFound (3020) in the tree node group.
        /// Err_DeviceNotFound (30177) is neither of them.
        /// </summary>
        P2011 = DeviceDifferent,
        P3020 = DeviceNotFound,
        /// <summary>
        /// A member added without a value takes the previous line's value plus one. One placed
        /// right after PJ901 would get 902 and equal InvalidParameter, and C# accepts duplicate
        /// enum values without error, so give every new member here an explicit value.
        /// </summary>
        PJ901 = Undefined,

        /// <summary>【他の部品のエラー】</summary>
        __OtherPartsError = 30000,
        /// <summary>
        /// From here on each name has its own literal value, from 30001 up to 30429, just above the
        /// __OtherPartsError marker. No member before the marker reaches these numbers, so a value
        /// of 30000 or more always comes from this block.
        /// </summary>
        E2025121 = 30001,
        E8021011 = 30002,
        AWS_UNKNOWN_ERROR = 30003,
        AW_CONFIGURATION_FAILED = 30004,
        /// <summary>
        /// This is a different code from ActivationExpiredSoon: 30005 against 1003. A check for one
        /// does not catch the other.
        /// </summary>
        ActivationExpireSoon = 30005,
        AddACCurrentHistoryError = 30006,
        AddMailHistory_Fail = 30007,
        AdministratorPasswordIsBlank = 30008,
        AllPowerOnShootTable_Error = 30009,
        AllPowerOnShootTable_GetFirmwareVersion_Error = 30010,
        AllPowerOnShootTable_GetPowerSupport_Error = 30011,
        AlreadyFirmwareUpdatingError = 30012,
        AlreadyInProgress = 30013,
        AppConfigLoadFailed = 30014,
        ApsUserLoginOperationTime = 30015,
        AroundDeviceNotFound = 30016,
        AwsServiceStoppedError = 30017,
        BRIGHTNESS_NO_MONITORING = 30018,
        BrightDeteriorationLogDataIsNull = 30019,
        BrightDeteriorationLogExists = 30020,
        BrightDeteriorationLogIsEmptyData = 30021,
        BrightnessSensorLightDriveHistoryManager_AddError = 30022,
        BrightnessSensorLightDriveHistoryManager_CannotGetInfo = 30023,
        /// <summary>
        /// CANT_CONNECT (30024), ConnectionFailed (30425) and FailedConnection (2009) are three
        /// separate values.
        /// </summary>
        CANT_CONNECT = 30024,
        CATEGORY_DEFINITION_ERROR = 30025,
        CLAW_COMMON_TARGET_NOT_FOUND = 30026,
        CLAW_DISCONNECTED = 30027,
        CLAW_FILE_TARGET_NOT_FOUND = 30028,
        CLAW_INCORRECT_PASSWORD_ERROR = 30029,
        CLAW_NODE_TYPE_ERROR = 30030,
        CLAW_NO_MODELDEFINITION = 30031,
        CLAW_SETUP_DIFFERENT_LOCATION = 30032,
        CLAW_UNKNOWN_ERROR = 30033,
        /// <summary>
        /// Not equal to CommunicationError (2002), DeviceControlFailedToCommunicationError (12001)
        /// or RemoteCommunicationError (5002); each is its own number.
        /// </summary>
        COMMUNICATION_ERROR = 30034,
        CONDITIONAL_DEFINITION_ERROR = 30035,
        CannnotNotGetDevicInfo = 30036,
        CannotAcquireInformationBecauseDataIsNotAvailableFromProjector = 30037,
        CannotFindNetworkCamera = 30038,
        CfLoadAdvanceWarningConfig = 30039,
        CfLoadConnectionConfig = 30040,
        CfLoadRmiaAccountSetting = 30041,
        CfLoadRmiaAccountSetting_EmptyParameterIsIncluded = 30042,
        CfMaintenanceNotFound = 30043,
        CfSaveAdvanceWarningConfig = 30044,
        CfSaveConnectionConfig = 30045,
        ClassACVoltageParameterError = 30046,
        ClassFileDirectoryError = 30047,
        ClassProjectorNotConnectedToSave = 30048,
        CommandScheduler_UpdateSendNoInstance = 30049,
        Common_File_Write_Failed = 30050,
        CommunicateServerError = 30051,
        CreateAwsData_ApplicationModeError = 30052,
        CreateAwsData_InfoTypeError = 30053,
        CreateMaintenanceInfoError = 30054,
        DEFINITIONMANAGER_EXCEPTION = 30055,
        DEFINITIONSET_LIBRARY_NOT_MATCH_DEVICE_PROFILE_VERSION = 30056,
        DEFINITION_FILE_ERROR = 30057,
        DEMO_FILE_OUTPUT_FAILED = 30058,
        DESCC003 = 30059,
        DESCC004 = 30060,
        /// <summary>
        /// DEVICEINFO_NULL (30061), DEVICE_INFO_IS_NULL (30062) and PJ_INFO_NULL (30376) differ in
        /// value, so a test for one misses the others.
        /// </summary>
        DEVICEINFO_NULL = 30061,
        DEVICE_INFO_IS_NULL = 30062,
        DIFFERENCE_SERIALVOLUME = 30063,
        DUPLICATE = 30064,
        /// <summary>
        /// DUPLICATED_ACTIVELST (30065) is not AlreadyContainsActiveLst (7016), and
        /// DUPLICATED_KEYCODE (30066) is not AlreadyContainsKeyCode (7021). DUPLICATE (30064)
        /// matches none of them.
        /// </summary>
        DUPLICATED_ACTIVELST = 30065,
        DUPLICATED_KEYCODE = 30066,
        DataAccess_Compress_BrightnessSensorLightDriveHistoryFile_Failed = 30067,
        DataAccess_Delete_BrightnessSensorLightDriveHistoryFolder_Failed = 30068,
        DataAccess_Read_BrightnessSensorLightDriveHistoryFile_Failed = 30069,
        DataAccess_Save_BrightnessSensorLightDriveHistoryFile_Failed = 30070,
        DatabaseIsInvalid = 30071,
        Def_Manager_UnknownError = 30072,
        /// <summary>
        /// The DefinitionsImport_ names run from 30073 to 30089 and share no value with the 8000
        /// definitions import group. For example, DefinitionsImport_SelectFile_Canceled is 30085
        /// while CancelSelectFileDialog is 8001, and this name is 30073 while
        /// AlreadyImportingDefinitionsFile is 8003.
        /// </summary>
        DefinitionsImport_AlreadyExecuting = 30073,
        DefinitionsImport_Backup_Error = 30074,
        DefinitionsImport_Decompression_Error = 30075,
        DefinitionsImport_GetDefinitionsVersion_Error = 30076,
        DefinitionsImport_Installing_Error = 30077,
        DefinitionsImport_NewerMajorVersion_Error = 30078,
        DefinitionsImport_NewerMinorVersion_Error = 30079,
        DefinitionsImport_OlderMajorVersion_Error = 30080,
        DefinitionsImport_OlderMinorVersion_Error = 30081,
        DefinitionsImport_OlderVersion_Error = 30082,
        DefinitionsImport_ReadDefinitions_Error = 30083,
        DefinitionsImport_Rollbacked = 30084,
        DefinitionsImport_SelectFile_Canceled = 30085,
        DefinitionsImport_SelectFile_Error = 30086,
        DefinitionsImport_StartingPjawService_Error = 30087,
        DefinitionsImport_StoppingPjawService_Error = 30088,
        DefinitionsImport_Unknown = 30089,
        DeleteErrorOfBrightnessHistory = 30090,
        DeleteOldLog = 30091,
        DeviceBaseInfoError = 30092,
        /// <summary>
        /// The DeviceIdList names (30093 to 30098) share no value with the 27000 device ID group.
        /// DeviceIdListAlreadyRegistered is not AlreadyExistsDeviceId (27004), and
        /// DeviceIdListModelNameIsEmpty (30097) is not NotSettingModelName (27001).
        /// </summary>
        DeviceIdListAlreadyRegistered = 30093,
        DeviceIdListFileNotFound = 30094,
        DeviceIdListFileSaveFailed = 30095,
        DeviceIdListInvalidDeviceId = 30096,
        DeviceIdListModelNameIsEmpty = 30097,
        DeviceIdListSerialNumberIsEmpty = 30098,
        DfModelInfoNotFound = 30099,
        /// <summary>
        /// The DigitalLink names (30100 to 30113) share no value with the 11000 or 15000 switcher
        /// groups. DigitalLinkObtainFanRpmError is 30108 while DigitalLinkSwitcherFanError is
        /// 11015, and DigitalLinkConnectionError is 30101 while
        /// DigitalLinkSwitcherCommunicationError is 15003.
        /// </summary>
        DigitalLinkBusy = 30100,
        DigitalLinkConnectionError = 30101,
        DigitalLinkConnectionTimeOutError = 30102,
        DigitalLinkInvalidModelNameError = 30103,
        DigitalLinkObtainChannelInputListError = 30104,
        DigitalLinkObtainChannelOutputListError = 30105,
        DigitalLinkObtainClosedCaptionError = 30106,
        DigitalLinkObtainComputer1InputError = 30107,
        DigitalLinkObtainFanRpmError = 30108,
        DigitalLinkObtainFanWarningRpmError = 30109,
        DigitalLinkObtainInfoError = 30110,
        DigitalLinkObtainInputSignalError = 30111,
        DigitalLinkObtainModelNameError = 30112,
        DigitalLinkObtainOutputSignalError = 30113,
        DisconnectProjector = 30114,
        DoNotSavePasswordMemo = 30115,
        DownloadMaintenanceInfoError = 30116,
        EFailedCommunication = 30117,
        EFailedMakeProxy = 30118,
        ELicense = 30119,
        EN_COMPRESS_ACVoltage_LOG_FILE_ERR = 30120,
        EN_DELETE_ACVoltage_LOG_FILE_ERR = 30121,
        EN_MAIN_DELETE_ACVOLTAGE_LOG_FILE_ERR = 30122,
        EN_MAIN_DELETE_ACVOLTAGE_LOG_FILE_ERR2 = 30123,
        EN_MAIN_READ_ACVOLTAGE_LOG_READ_ERR = 30124,
        EN_MAIN_READ_ACVOLTAGE_LOG_READ_ERR2 = 30125,
        EN_MAIN_SAVE_ACVOLTAGE_LOG_FILE_ERR = 30126,
        EN_MAIN_SAVE_ACVOLTAGE_LOG_FILE_ERR2 = 30127,
        EN_MAIN_SAVE_ACVOLTAGE_LOG_WRITE_ERR = 30128,
        EProcessInGUI = 30129,
        ERRORID_TEMP_FILENOTCREATED = 30130,
        ERROR_ACV_HISTORY_NOT_FOUND = 30131,
        ERROR_CREATE_TEMPERATURE_FILE_FAILED = 30132,
        ERROR_DEVICE_NOT_ON = 30133,
        ERROR_EWSDFI_UNKNOWN_ERROR = 30134,
        ERROR_FANINFO_HISTORY_ADD = 30135,
        ERROR_ID_GET_LOG_DETERIORATION = 30136,
        ERROR_INFO_DEFINITION_ERROR = 30137,
        ERROR_NOT_FOUND = 30138,
        ERROR_TEMPERATURE_HISTORY_NOT_FOUND = 30139,
        /// <summary>
        /// The unknown-error names are six separate values: ERROR_UNKNOWN 30140, ERR_UNKNOWN 30158,
        /// UNDEFINED_ERROR 30405, UNKNOWN_ERROR 30406, Unknown 30415 and UnknownError 30416. None
        /// of them is Undefined (901).
        /// </summary>
        ERROR_UNKNOWN = 30140,
        ERR_CUK_NOLOGIN = 30141,
        ERR_CUK_NOSETTINGITEM = 30142,
        ERR_CUK_SERVERERROR = 30143,
        ERR_CUK_TIMEOUT = 30144,
        ERR_INVALID_NODE_NAME = 30145,
        ERR_INVALID_PARAMETER = 30146,
        ERR_INVALID_PJMI_FORMAT = 30147,
        ERR_PJC_RESPONSE = 30148,
        ERR_PJC_SEND = 30149,
        ERR_PJC_TIMEOUT = 30150,
        ERR_REMOVE_NEGATIVE = 30151,
        ERR_SYSTEM_ERROR = 30152,
        ERR_TARGET_ALIVE = 30153,
        ERR_TARGET_NONE = 30154,
        /// <summary>
        /// ERR_TIMEOUT (30155) and ERR_TIME_OUT (30156) differ by one underscore but are two codes.
        /// </summary>
        ERR_TIMEOUT = 30155,
        ERR_TIME_OUT = 30156,
        ERR_UM_A_LIC_EXPIRED = 30157,
        ERR_UNKNOWN = 30158,
        EWSPNotPair = 30159,
        E_LIB_PJC_FORBIDDEN = 30160,
        E_LIB_PJC_NOTSUPPORT = 30161,
        E_LIB_PJC_TIMEOUT = 30162,
        E_PJC_DEFINITION_ERROR = 30163,
        E_PJC_INTERNAL_ERROR = 30164,
        E_PJC_INVALID_PJMI = 30165,
        E_PJC_NO_SELF_DIAG = 30166,
        E_PJC_NO_UPD_FILE = 30167,
        E_PJC_NO_USERPASSWORD = 30168,
        E_PJC_UNSUPPORTED_MODEL = 30169,
        E_SYS_FORMAT_ERROR = 30170,
        E_SYS_IO_FAILED = 30171,
        E_SYS_RESTORE_FAILED = 30172,
        E_SYS_UNKNOWN_ERROR = 30173,
        EmptyPassword = 30174,
        EntryNotExists = 30175,
        Err_CreateFileDataFail = 30176,
        Err_DeviceNotFound = 30177,
        /// <summary>
        /// Not ActivationExpired (1002): 30178 is its own value.
        /// </summary>
        ErrorActivationExpired = 30178,
        ErrorException = 30179,
        ErrorFailureActivationSetup = 30180,
        ErrorFailureLicenseApply = 30181,
        ErrorFailureLicenseFileAccess = 30182,
        ErrorFailureSaveActivationFile = 30183,
        ErrorForCreatingDefaultUser = 30184,
        ErrorForInitialFileReplaced = 30185,
        /// <summary>
        /// The ErrorFor names share no value with the user management group. ErrorForMaxUserCount
        /// (30186) is not MaxOverUser (6003), ErrorForMissingUserName (30189) is not
        /// NotSettingUserName (6004), and ErrorForSameUserName (30190) is not AlreadyExistsUser
        /// (6007).
        /// </summary>
        ErrorForMaxUserCount = 30186,
        ErrorForMissingPassword = 30187,
        ErrorForMissingUser = 30188,
        ErrorForMissingUserName = 30189,
        ErrorForSameUserName = 30190,
        ErrorIdFanInfoHistoryFileCompressFailed = 30191,
        ErrorIdFanInfoHistoryFileDeleteFailed = 30192,
        ErrorIdFanInfoHistoryGetFailed = 30193,
        ErrorIdFanInfoHistorySaveFailed = 30194,
        ErrorIdFileAccessFailed = 30195,
        /// <summary>
        /// Values jump from 30195 to 30197 here, so no name holds 30196. A cast of 30196 still
        /// works, but Enum.IsDefined gives false for it and ToString gives the digits.
        /// </summary>
        ErrorLicenseGetActivationInfoPlusFromFile = 30197,
        ErrorLicenseSite = 30198,
        ErrorMmccScheduleInformationNone = 30199,
        Error_CukGetRMIAInformationNoResponse = 30200,
        Error_CukProjectListGetFailed = 30201,
        Error_CukSetIxritecScheduleListFailed = 30202,
        Error_GeoCukCheckMisalignmentRequestFailed = 30203,
        Error_GeoCukParamNotSetting = 30204,
        Error_GeoCukRecalibrationRequestFailed = 30205,
        Error_GetCukInformationFailed = 30206,
        Error_InternalError = 30207,
        Error_NoIxritecSchedule = 30208,
        Errorlog_access = 30209,
        Errorlog_load = 30210,
        Errorlog_unload = 30211,
        EsetupWsReqErrArg = 30212,
        EsetupWsReqErrCreateFile = 30213,
        ExViewer_ProcessError = 30214,
        /// <summary>
        /// This is ErrorId value 30215, not the System.Exception type. It also differs from
        /// ErrorException (30179), UnexpectedException (30413) and FailedToExceptionOccurred
        /// (4999).
        /// </summary>
        Exception = 30215,
        FAILDE_TO_LOAD_DEFFILE = 30216,
        FAILDE_TO_READ_DEFVERSION = 30217,
        FAILDE_TO_READ_DEF_MSG_DETAIL = 30218,
        FAILDE_TO_READ_DEF_MSG_PROC = 30219,
        FAILDE_TO_READ_DEF_PARTSNAME = 30220,
        FAILED_AUTHENTICATION = 30221,
        FAILED_CREATE_NEW_SETTING = 30222,
        FAILED_ENC_SETTING = 30223,
        FAILED_LOAD_ACTIVATION_INFO_2 = 30224,
        FAILED_PJLINK_AUTHENTICATION = 30225,
        FAILED_SAVE_ACTIVATION = 30226,
        FAILED_SAVE_ACTIVATION_INFO_4 = 30227,
        FAILED_SETTING_ACTIVE_1 = 30228,
        FAILED_SETTING_ACTIVE_2 = 30229,
        FAILED_SETTING_ACTIVE_3 = 30230,
        FAILED_UPDATE_ACTIVATION_INFO = 30231,
        FAILE_TO_COPY_DEFFILE = 30232,
        FAILE_TO_CREATE_DEFINITIONSET_LIBRARY = 30233,
        FAILE_TO_CREATE_DEFINITIONSET_LIBRARY_VERSION_FILE = 30234,
        FAILE_TO_OPERATE_DEFINITIONSET = 30235,
        FAILE_TO_OPERATE_DEFINITIONSET_LIBRARY = 30236,
        FAIL_COMPRESS_TEMPERATURE_HISTORY_FILE = 30237,
        FAIL_DELETE_TEMPERATURE_HISTORY_FILE = 30238,
        FAIL_DELETE_TEMPERATURE_HISTORY_FOLDER = 30239,
        FAIL_DELETE_TEMPERATURE_HISTORY_FOLDER_SLAVE = 30240,
        FAIL_READ_TEMPERATURE_HISTORY_FILE = 30241,
        FAIL_READ_TEMPERATURE_HISTORY_FILE_SLAVE = 30242,
        FAIL_SAVE_TEMPERATURE_HISTORY_FILE = 30243,
        FAIL_TO_DECOMPLESS_DEFFILE = 30244,
        FAIL_WRITE_TEMPERATURE_HISTORY_FILE = 30245,
        FAIL_WRITE_TEMPERATURE_HISTORY_FILE_SLAVE = 30246,
        FAN_INFO_HISTORY_FILE_EXPORT_FAILED = 30247,
        FILE_ACCESS_ERROR = 30248,
        FILE_EXTRACT_FAILED_PROJECTOR_DEFINITION = 30249,
        FILE_OUTPUT_FAILED_PROJECTOR_DEFINITION = 30250,
        FILE_PARSE_FAILED_PROJECTOR_DEFINITION = 30251,
        FILE_READ_FAILED_COMMAND_DEFINITION = 30252,
        FILE_READ_FAILED_PROJECTOR_DEFINITION = 30253,
        FILE_SAVE_FAIL = 30254,
        /// <summary>
        /// Fail (30255), Failed (30256) and OperationFailed (30372) are three codes, and none of
        /// them is 0.
        /// </summary>
        Fail = 30255,
        Failed = 30256,
        FailedAccessDB = 30257,
        FailedCommunicationNamedPipe = 30258,
        FailedCreateVoltageHistoryLogFile = 30259,
        FailedGetTemperatureHistory_ProjectorStatusIsOff = 30260,
        FailedLicenseInfoUpdate = 30261,
        FailedSaveUserInfo = 30262,
        FailedToCompressBrightnessHistory = 30263,
        FailedToDeleteBrightDeteriorationLog = 30264,
        FailedToRead_Device = 30265,
        FailedToSaveBrightDeteriorationLog = 30266,
        FailedToSaveBrightnessHistory_Device = 30267,
        FailedToSaveFile = 30268,
        FailureSendMailControllerInternalError = 30269,
        FailureSendMailControllerInvalidParam = 30270,
        /// <summary>
        /// The file access names are four values: FileAccessError 30271, FILE_ACCESS_ERROR 30248,
        /// ErrorIdFileAccessFailed 30195 and OTHERMODULE_ACCESSFILE_FAILURE 30371. None of them
        /// lies inside the 4000 to 4999 file access group.
        /// </summary>
        FileAccessError = 30271,
        FileDeleteError = 30272,
        /// <summary>
        /// The firmware names here share no value with the 29000 group.
        /// FirmwareUpdateNoTargetDevice (30273) is not FailedToFirmwareUpdateNoTargetInfo (29001),
        /// and AlreadyFirmwareUpdatingError (30012) is not FailedToFirmwareUpdateAlreadyInProgress
        /// (29002). Only FirmwareUpdateRequestSuccess maps to an earlier value, 0.
        /// </summary>
        FirmwareUpdateNoTargetDevice = 30273,
        FirmwareUpdateNotStandbyError = 30274,
        FirmwareUpdateRequestBusy = 30275,
        FirmwareUpdateRequestInnerFailured = 30276,
        /// <summary>
        /// FirmwareUpdateToolDownloadFailure (30277), ToolDownloadFailed (30404) and
        /// FailedToDownloadFirmwareUpdateTool (29003) are three separate values.
        /// </summary>
        FirmwareUpdateToolDownloadFailure = 30277,
        GW_SETTING_SAVING_ERROR = 30278,
        GetACCurrentHistory_DisConnected = 30279,
        GetACCurrentHistory_InvalidValue = 30280,
        GetTargetNotificationMailList_Invalid_Paremeter = 30281,
        HISTORY_FILE_OUTPUT_FAILED = 30282,
        HistoryFileCreateFailed = 30283,
        IF_062_NotExistsMessageDef = 30284,
        INCOMPLETE_DEFINITION_SET = 30285,
        INIT_OF_DEFINITIONMANAGER_FAILE = 30286,
        INTERNAL_DEFINITION_ERROR = 30287,
        INTERNAL_ERROR = 30288,
        INVALID_ACTIVELST = 30289,
        INVALID_DESTINATION = 30290,
        INVALID_FINISH_LICENSED = 30291,
        INVALID_LIMIT_YEAR = 30292,
        INVALID_REGISTERABLE_DEVICE = 30293,
        INVALID_REGIST_KEYCODE_1_1 = 30294,
        INVALID_REGIST_KEYCODE_1_2 = 30295,
        INVALID_REGIST_KEYCODE_2 = 30296,
        INVALID_REGIST_KEYCODE_3 = 30297,
        INVALID_REGIST_KEYCODE_4 = 30298,
        INVALID_SERIALVOLUME = 30299,
        INVALID_SETTING = 30300,
        INVALID_STOCK_NUMBER = 30301,
        IO_READ_ERROR = 30302,
        IllegalLicenseSetupCode = 30303,
        /// <summary>
        /// The internal-error names are five values: InternalError 30304, INTERNAL_ERROR 30288,
        /// Error_InternalError 30207, SW_INTERNAL_ERROR 30398 and the marker
        /// __ApplicationInternalError 900. A test for one catches none of the others.
        /// </summary>
        InternalError = 30304,
        /// <summary>
        /// InvalidArgument (30305), ERR_INVALID_PARAMETER (30146), NG_BadParameter (30339) and
        /// NullParameter (30368) all differ from InvalidParameter (902) and from each other.
        /// </summary>
        InvalidArgument = 30305,
        InvalidBrightnessValue = 30306,
        /// <summary>
        /// The InvalidLicense names (30307 to 30309) and LicensePeriodIsTooLong (30312) share no
        /// value with the license group, where start date is 24002, end date 24003, date order
        /// 24004 and period 24005.
        /// </summary>
        InvalidLicenseDateRelation = 30307,
        InvalidLicenseEndDate = 30308,
        InvalidLicenseStartDate = 30309,
        InvalidProjectorId = 30310,
        IrregularMachine = 30311,
        LicensePeriodIsTooLong = 30312,
        LogFileMake_Failed = 30313,
        LogFilePostProcess_Failed = 30314,
        LsAccumulateDataFailedBackup = 30315,
        MENUSETTINGS_HISTORY_ADD_FAIL = 30316,
        MENUSETTINGS_HISTORY_NOT_CONNECTED = 30317,
        MENUSETTINGS_HISTORY_NULL = 30318,
        MENU_SETTINGS_HISTORY_FILE_EXPORT_FAILED = 30319,
        MMCSSCHEDULEINFO_LOAD_FAIL = 30320,
        MMCSSCHEDULEINFO_SAVE_FAIL = 30321,
        MODEL_CHANGED = 30322,
        MailHistoryGet_Fail = 30323,
        MaintenanceSettingLoadFileError = 30324,
        MaintenanceSettingSaveFileError = 30325,
        MaintenancetoolErrorAccNoHistory = 30326,
        MaintenancetoolErrorAcvNoHistory = 30327,
        MaintenancetoolErrorBrowNoHistory = 30328,
        MaintenancetoolErrorCreatefileAcv = 30329,
        MaintenancetoolErrorCreatefileAll = 30330,
        MaintenancetoolErrorCreatefileBrow = 30331,
        MaintenancetoolErrorCreatefileWH = 30332,
        MaintenancetoolErrorFiNoHistory = 30333,
        MaintenancetoolErrorMenuNotExist = 30334,
        MaintenancetoolErrorTempNoHistory = 30335,
        MaintenancetoolErrorUnsupportedInfo = 30336,
        McSettingFileDeleteReadError = 30337,
        /// <summary>
        /// ModelWasChanged (30338) and MODEL_CHANGED (30322) are separate from each other and from
        /// ModelDifferent (2007) and ModelInfoChanged (2012).
        /// </summary>
        ModelWasChanged = 30338,
        NG_BadParameter = 30339,
        NG_GotNullObject = 30340,
        NG_PJLink_NetworkCameraGetImage_001 = 30341,
        NG_PJLink_NetworkCameraGetImage_002 = 30342,
        NG_PJLink_RemotePreviewGetImage_003 = 30343,
        NG_SystemError = 30344,
        NODE_GET_FAILED = 30345,
        NO_DEFINITION_FILE = 30346,
        /// <summary>
        /// The NetworkCamera names from 30347 to 30351 share no value with the 14000 camera group.
        /// NetworkCameraAuthenticationError is not NetworkCameraPasswordNotEqual (14003), and
        /// NetworkCameraObtainImageFail (30350) and NetworkCameraSaveImageFail (30351) are not
        /// 14004 and 14005.
        /// </summary>
        NetworkCameraAuthenticationError = 30347,
        NetworkCameraConnectionTimeOutError = 30348,
        NetworkCameraImageSizeError = 30349,
        NetworkCameraObtainImageFail = 30350,
        NetworkCameraSaveImageFail = 30351,
        NoACVoltageLogHistory = 30352,
        NoScheduleSetting = 30353,
        NoSelectedFile = 30354,
        NoSession = 30355,
        NoTemperatureInformation = 30356,
        NoTemperatureLogHistory = 30357,
        NoValidTemperatureInformation = 30358,
        NoVoltageInformation = 30359,
        NoneDevice2 = 30360,
        NotAvailableActivationKey = 30361,
        NotCommunicate = 30362,
        NotConnected = 30363,
        NotExistDioSetting = 30364,
        /// <summary>
        /// An ErrorId value, 30365; it is not the NotImplementedException that the condition
        /// classes throw.
        /// </summary>
        NotImplemented = 30365,
        NotProjectorForBrightDeteriorationLog = 30366,
        NotifyProcessError = 30367,
        NullParameter = 30368,
        OLD_DEFINITIONSET_LIBRARY_VERSION = 30369,
        OPERATION_CANCELED = 30370,
        OTHERMODULE_ACCESSFILE_FAILURE = 30371,
        OperationFailed = 30372,
        OperationFunctionNotDefined = 30373,
        PARTS_DEFINITION_ERROR = 30374,
        PJ_DisConnect = 30375,
        PJ_INFO_NULL = 30376,
        PLUGIN_DEVICE_NOT_CONNECTED = 30377,
        PROJECTOR_OFF_OR_NOT_CONNECTED = 30378,
        PULUGGED_CAMERA_LOG_HISTORY_NOT_FOUND = 30379,
        PULUGGED_CAMERA_LOG_NOT_FOUND = 30380,
        /// <summary>
        /// The not-connected names are five values: DisconnectProjector 30114, NotConnected 30363,
        /// PJ_DisConnect 30375, PROJECTOR_OFF_OR_NOT_CONNECTED 30378 and ProjectorNotConected
        /// 30381. A caller must test each one it expects.
        /// </summary>
        ProjectorNotConected = 30381,
        RESPONSE_CODE_DEFINITION_ERROR = 30382,
        RETRY = 30383,
        RETRY_LIMIT_OVER_4 = 30384,
        RemoteConnectionTimeout = 30385,
        RemoteProjectorNotConnect = 30386,
        RequestDeniedInCurrentStatus = 30387,
        SAVE_SETTING_FAILED = 30388,
        SCHEDULE_SEND_ERR = 30389,
        SELFCHEKBIT_DEFINITION_ERROR = 30390,
        SERVER_CONNECTION_FAILED = 30391,
        SW_DATA_ACC_INTERNAL_ERROR = 30392,
        /// <summary>
        /// Not AlreadyRunningApplication (1001); likewise SW_DCS_STOP_SERVICE (30396) is not
        /// StopService (1004).
        /// </summary>
        SW_DCS_ALREADY_RUNNING = 30393,
        SW_DCS_CSV_DESTINATION_NOT_SET = 30394,
        SW_DCS_NO_DATA = 30395,
        SW_DCS_STOP_SERVICE = 30396,
        SW_DOWNLOADRESULT_NOT_EXIST = 30397,
        SW_INTERNAL_ERROR = 30398,
        SYSTEM_ERROR = 30399,
        SaveACCurrentHistoryParameterError = 30400,
        SystemHistoryCreateFailed = 30401,
        /// <summary>
        /// Not FailedToTransferLSDownloadFile (4057); the two are separate values.
        /// </summary>
        TRANSFER_LS_DOWNLOAD_FILE_ERROR = 30402,
        TimeoutRemoteProjectorCommunication = 30403,
        ToolDownloadFailed = 30404,
        UNDEFINED_ERROR = 30405,
        UNKNOWN_ERROR = 30406,
        UNKNOWN_MODEL = 30407,
        /// <summary>
        /// Not NotRegistrationKeyCode (7014); 30408 is its own value.
        /// </summary>
        UNREGISTRATION_KEYCODE = 30408,
        UPDATED_INFORMATION = 30409,
        USE_MODE_RESTRICTED_BY_MAX_COUNT = 30410,
        UnableToPowerControlOperation = 30411,
        UnexpectedError = 30412,
        UnexpectedException = 30413,
        UnknowTypeOfNotification = 30414,
        Unknown = 30415,
        UnknownError = 30416,
        UpperProjectorControlDataHistoryAddError = 30417,
        /// <summary>
        /// The two UsedTimeHistoryManager names (30418 load, 30419 save) are not
        /// FailedToLoadUsedTimeHistoryFile (4010) or FailedToSaveUsedTimeHistoryFile (4009).
        /// </summary>
        UsedTimeHistoryManagerLoadHistoryError = 30418,
        UsedTimeHistoryManagerSaveHistoryError = 30419,
        WARNING_FANINFO_HISTORY = 30420,
        WARNING_FANINFO_HISTORY_NOT_CONNECT_DEVICE = 30421,
        ZIP_ARCHIVE_ERROR = 30422,
        ActivationUndecidable = 30423,
        /// <summary>
        /// AuthenticationFailed (30424), FAILED_AUTHENTICATION (30221) and InvalidUserAuth (6006)
        /// are three separate values.
        /// </summary>
        AuthenticationFailed = 30424,
        ConnectionFailed = 30425,
        E_AWS_NOT_SUPPORT = 30426,
        E_AWS_NO_AUTHORITY = 30427,
        E_AWS_UNEXPECTED = 30428,
        /// <summary>
        /// 30429 is the highest value. A member appended without an initializer takes 30430, while
        /// one given a literal must avoid 30001 to 30429, apart from 30196, to stay distinct.
        /// </summary>
        W_AWS_DEVICE_ERROR = 30429,
        #endregion
    }
}
