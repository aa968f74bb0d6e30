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
    }
}
