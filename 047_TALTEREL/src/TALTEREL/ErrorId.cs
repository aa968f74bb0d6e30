namespace TALTEREL
{
	/// <summary>
	/// エラーコード
	/// </summary>
	public enum ErrorId
	{
		//=====================================================
		/// <summary>成功</summary>
		Success = 0,

		/// <summary>その他：Application</summary>
		__ApplicationInternalError = 900,
		/// <summary>未定義</summary>
		Undefined = 901,
		/// <summary>引数指定がない場合または不正値がある場合</summary>
		InvalidParameter = 902,

		/// <summary>その他：Application</summary>
		__ApplicationError = 1000,
		/// <summary>多重起動不可</summary>
		AlreadyRunningApplication = 1001,
		/// <summary>自立モードで活性化せずに３０日以上経過</summary>
		ActivationExpired = 1002,
		/// <summary>自立モードで活性化せずに２８日以上３０日未満で経過</summary>
		ActivationExpiredSoon = 1003,
		/// <summary>制限情報を取得できない場合</summary>
		/// <remarks>PJMI変更やシリアル番号変更などで業務継続が不可になった場合</remarks>
		StopService = 1004,

		//=====================================================
		/// <summary>その他：通信</summary>
		__ProjectorCommunicationError = 2000,
		/// <summary>端末の電源がオフで通信不可能な場合</summary>
		NotCommunication = 2001,
		/// <summary>端末との通信エラー</summary>
		CommunicationError = 2002,
		/// <summary>セッション確立エラー</summary>
		SessionModeError = 2003,
		/// <summary>登録したパスワードと端末側のパスワードが一致しない場合</summary>
		PasswordNotEqual = 2004,
		/// <summary>サポート対象外機種</summary>
		ModelNotSupport = 2005,
		/// <summary>診断情報取得できない場合</summary>
		DiagnosisNotGet = 2006,
		/// <summary>端末情報と記録されている端末情報が異なる場合</summary>
		/// <remarks>端末を交換することにより生じる場合がある</remarks>
		ModelDifferent = 2007,
		///<summary>シリアル番号が重複している場合</summary>
		SerialNumberDifferent = 2008,
		/// <summary>機種によって接続機能が無い場合</summary>
		FailedConnection = 2009,
		/// <summary>機種によってコマンドが無い場合</summary>
		EmptyCommand = 2010,
		/// <summary>機種によって端末が異なる場合</summary>
		DeviceDifferent = 2011,
		///<summary>機種情報変更あり</summary>
		ModelInfoChanged = 2012,
		/// <summary>非対応メーカーの機種の場合</summary>
		PJMINotSupportedManufacture = 2013,
		///<summary>リモートプレビュー機種が端末と通信不可能な場合</summary>
		RemotePreviewNotCommunication = 2014,
		///<summary>リモートプレビュー機種と通信エラー</summary>
		RemotePreviewCommunicationError = 2015,
		///<summary>リモートプレビュー機種パスワード不一致</summary>
		RemotePreviewPasswordNotEqual = 2016,
		///<summary>リモートプレビュー機種画像取得失敗</summary>
		RemotePreviewFailedToGetImage = 2017,
		///<summary>リモートプレビュー機種画像保存失敗</summary>
		RemotePreviewFailedToSaveImage = 2018,

		/// <summary>認証エラー(NTCtrl)</summary>
		NTCtrlAuthError = 2019,
		/// <summary>認証エラー(PJLink)</summary>
		PJLinkAuthError = 2020,
		/// <summary>応答なし</summary>
		NoRespone = 2021,
		//=====================================================
		/// <summary>投影機ツリーエラー</summary>
		__TreeNodeError = 3000,
		/// <summary>IPアドレス重複</summary>
		DuplicateIpAddress = 3001,
		/// <summary>IPアドレス形式不正</summary>
		InvalidIpAddressFormat = 3002,
		/// <summary>投影機登録数オーバー</summary>
		MaxOverProjector = 3003,
		/// <summary>グループ数オーバー</summary>
		MaxOverGroup = 3004,
		/// <summary>グループ名文字数オーバー</summary>
		MaxLengthOverGroupName = 3005,
		/// <summary>グループ名未入力（0文字）</summary>
		InsufficientLengthGroupName = 3006,
		/// <summary>メモ文字数オーバー</summary>
		MaxLengthOverMemo = 3007,
		/// <summary>ユーザー名文字数オーバー</summary>
		MaxLengthOverUserName = 3008,
		/// <summary>パスワード文字数オーバー</summary>
		MaxLengthOverPassword = 3009,
		/// <summary>投影機登録済み</summary>
		AlreadyExistsProjector = 3010,
		/// <summary>グループ同一階層登録不可</summary>
		AlreadyExistsGroup = 3011,
		/// <summary>親ツリーなしのツリー追加で使用</summary>
		ParentNotFound = 3012,
		/// <summary>リクエストツリーなし</summary>
		NodeNotFound = 3013,
		/// <summary>ツリー情報の追加失敗</summary>
		CannotAddInfo = 3014,
		/// <summary>ツリー情報の移動失敗</summary>
		CannotMoveInfo = 3015,
		/// <summary>ツリー情報の削除失敗</summary>
		CannotDeleteInfo = 3016,
		/// <summary>ツリー情報の更新失敗</summary>
		CannotChangeInfo = 3017,
		/// <summary>ツリー情報の削除失敗_更新処理中</summary>
		CannotDeleteInfoUpdateRunning = 3018,
		/// <summary>ツリー情報の追加失敗_登録可能階層数オーバー</summary>
		CannotAddInfoOverMaxDepth = 3019,
		/// <summary>ツリー上にデバイスが見つからない場合</summary>
		DeviceNotFound = 3020,
		/// <summary>EWS機器を追加しようとする場合</summary>
		CannotAddEwsProjector = 3021,
		/// <summary>EWS機器数オーバー</summary>
		MaxOverEwsProjector = 3022,

		/// <summary>PJLinkパスワード文字数オーバー</summary>
		MaxLengthOverPJLinkPassword = 3023,

		/// <summary>デバイスが重複している場合</summary>
		DuplicateDeviceId = 3024,
		//=====================================================
		/// <summary>その他：ファイル</summary>
		__FileAccessError = 4000,
		/// <summary>故障予測情報ファイルの保存失敗</summary>
		FailedToSaveAdvanceWarningConfig = 4001,
		/// <summary>故障予測情報ファイルの復元失敗</summary>
		FailedToLoadAdvanceWarningConfig = 4002,
		/// <summary>投影機ツリーファイルの保存失敗</summary>
		FailedToSaveProjectorTreeConfig = 4003,
		/// <summary>投影機ツリーファイルの復元失敗</summary>
		FailedToLoadProjectorTreeConfig = 4004,
		/// <summary>機種情報ファイルの保存失敗</summary>
		FailedToSaveModelInformationConfig = 4005,
		/// <summary>機種情報ファイルの復元失敗</summary>
		FailedToLoadModelInformationConfig = 4006,
		/// <summary>端末記録簿ファイルの保存失敗</summary>
		FailedToSaveErrorLog = 4007,
		/// <summary>端末記録簿ファイルの復元失敗</summary>
		FailedToLoadErrorLog = 4008,
		/// <summary>使用時間履歴ファイルの保存失敗</summary>
		FailedToSaveUsedTimeHistoryFile = 4009,
		/// <summary>使用時間履歴ファイルの復元失敗</summary>
		FailedToLoadUsedTimeHistoryFile = 4010,
		/// <summary>履歴ファイルの保存失敗</summary>
		FailedToSaveMailHistoryFile = 4011,
		/// <summary>履歴ファイルの復元失敗</summary>
		FailedToLoadMailHistoryFile = 4012,
		/// <summary>部品異常情報定義ファイルの復元失敗</summary>
		FailedToLoadSelfCheckBitDefinitionFile = 4013,
		/// <summary>部品リスト項目定義ファイルの復元失敗</summary>
		FailedToLoadPartsListDefinitionFile = 4014,
		/// <summary>詳細確認項目定義ファイルの復元失敗</summary>
		FailedToLoadDetailMessageDefinitionFile = 4015,
		/// <summary>対処方法項目定義ファイルの復元失敗</summary>
		FailedToLoadProcedureMessageDefinitionFile = 4016,
		/// <summary>部品名称定義ファイルの復元失敗</summary>
		FailedToLoadPartsNameDefinitionFile = 4017,
		/// <summary>メールテンプレートファイルの復元失敗</summary>
		FailedToLoadMailTemplateFile = 4018,
		/// <summary>コマンド・フォーマット定義ファイルの復元失敗</summary>
		FailedToLoadCommandDefinitionFile = 4019,
		/// <summary>プロジェクターの内部情報（故障情報など）取得定義ファイルの復元失敗</summary>
		FailedToLoadInternalDataDefinitionFile = 4020,
		/// <summary>活性化ファイルの復元失敗</summary>
		FailedToLoadActivationInfo = 4021,
		/// <summary>接続情報ファイルの保存失敗</summary>
		FailedToSaveConnectionConfig = 4022,
		/// <summary>接続情報ファイルの復元失敗</summary>
		FailedToLoadConnectionConfig = 4023,
		/// <summary>定義ファイルセットバージョンファイルの復元失敗</summary>
		FailedToLoadDefinitionFileVesionFile = 4024,
		/// <summary>アイコン表示定義ファイルの復元失敗</summary>
		FailedToLoadIconDefinitionFile = 4025,
		/// <summary>定義ファイルセットファイルの復元失敗</summary>
		FailedToLoadDefinitionSetFile = 4026,
		/// <summary>定義ファイルの復元失敗</summary>
		FailedToLoadDefinitionFile = 4027,
		/// <summary>定義ファイルの解析失敗</summary>
		FailedToParseDefinitionFile = 4028,
		/// <summary>定義ファイル取込みに失敗</summary>
		FailedToParseAndExtractDefinitionFile = 4029,
		/// <summary>定義ファイルエクスポート失敗</summary>
		FailedToWriteExtractedDefinitionFile = 4030,
		/// <summary>コマンドエラーコード定義ファイルの復元失敗</summary>
		FailedToLoadResponseCodeDefinitionFile = 4031,
		/// <summary>定義ファイルセットバージョンが同一でない</summary>
		UnmatchedDefinitionFileSetVersion = 4032,
		/// <summary>装置プロファイルライブラリファイル作成失敗（定義ファイルから取り出す場合）</summary>
		FailedToCreateDeviceProfileLibVersionFile = 4033,
		/// <summary>装置プロファイルライブラリファイル作成失敗（定義ファイルから取り出す場合）</summary>
		FailedToCreateDeviceProfileLibFile = 4034,
		/// <summary>機器管理情報の保存失敗</summary>
		FailedToSaveAssetManagementFile = 4035,
		/// <summary>保守報告書に必要な情報の保存失敗</summary>
		FailedToSaveMaintenanceReportFile = 4036,
		/// <summary>放熱部周囲温度履歴ファイルの保存失敗</summary>
		FailedToSaveTemperatureHistoryFile = 4037,
		/// <summary>放熱部周囲温度履歴ファイルの復元失敗</summary>
		FailedToLoadTemperatureHistoryFile = 4038,
		/// <summary>放熱部周囲温度履歴ファイルの削除失敗</summary>
		FailedToDeleteTemperatureHistoryFile = 4039,
		/// <summary>履歴情報ファイルの保存失敗</summary>
		FailedToSaveHistoryFile = 4040,
		/// <summary>履歴情報ファイルの復元失敗</summary>
		FailedToLoadHistoryFile = 4041,
		/// <summary>履歴情報ファイルの削除失敗</summary>
		FailedToDeleteHistoryFile = 4042,
		/// <summary>履歴情報ファイルの圧縮失敗</summary>
		FailedToCompressHistoryFile = 4043,
		/// <summary>エラー情報定義ファイルの復元失敗</summary>
		FailedToLoadErrorInfoDefinitionFile = 4044,
		/// <summary>保守設定ファイルの復元失敗</summary>
		FailedToLoadMaintenanceSettingFile = 4045,
		/// <summary>保守設定ファイルの保存失敗</summary>
		FailedToSaveMaintenanceSettingFile = 4046,
		/// <summary>定義ファイルバージョンファイルの保存失敗</summary>
		FailedToSaveDefinitionFileVesionFile = 4047,
		/// <summary>温度/電圧情報履歴ファイルの保存失敗</summary>
		FailedToSaveTemperatureVoltageHistoryFile = 4048,
		/// <summary>履歴情報ファイルのエクスポート</summary>
		FailedToExportHistoryFile = 4049,
		/// <summary>交流電流情報履歴ファイル保存失敗(AC Current History File)</summary>
		FailedToSaveACCurrentHistoryFile = 4050,
		/// <summary>交流電流情報履歴ファイル復元失敗(AC Current History File)</summary>
		FailedToLoadACCurrentHistoryFile = 4051,
		/// <summary>交流電流情報履歴ファイル削除失敗(AC Current History File)</summary>
		FailedToDeleteACCurrentHistoryFile = 4052,

		/// <summary>メニュー設定履歴ファイル保存失敗</summary>
		FailedToSaveMenuSettingsHistoryFile = 4053,
		/// <summary>メニュー設定履歴ファイル読み込み失敗</summary>
		FailedToLoadMenuSettingsHistoryFile = 4054,
		/// <summary>メニュー設定履歴ファイル削除失敗</summary>
		FailedToDeleteMenuSettingsHistoryFile = 4055,
		/// <summary>メニュー設定履歴ファイル保存失敗(対象機種なし)</summary>
		FailedToSaveMenuSettingsHistoryFileNotSupport = 4056,
		/// <summary>ファームウェア更新ファイル転送失敗</summary>
		FailedToTransferLSDownloadFile = 4057,
		/// <summary>ゲートウエイ接続設定ファイルの読込み失敗</summary>
		FailedToLoadGatewaySettingFile = 4058,
		/// <summary>ゲートウェイ接続設定入力不正</summary>
		FailedToSaveGatewayInvalidParam = 4059,
		/// <summary>ゲートウェイ接続設定書込み失敗</summary>
		FailedToSaveGatewaySettingFile = 4060,
		/// <summary>ゲートウェイ接続失敗</summary>
		FailedToConnectGateway = 4061,
		/// <summary>WebAccount Settigファイルの復元失敗</summary>
		FailedToLoadRmiaWebAccountSettingFile = 4062,
		/// <summary>ファイルが見つからない</summary>
		FailedToLoadFileNotFound = 4063,
		/// <summary>定義ファイルからの抽出に失敗</summary>
		FailedToLoadServiceDataFiles = 4064,
		/// <summary>設定ファイルの復元失敗</summary>
		FailedToRestoreFromZip = 4065,
		/// <summary>例外発生</summary>
		FailedToExceptionOccurred = 4999,
		//=====================================================
		/// <summary>その他：リモート通信</summary>
		__RemoteCommunicationError = 5000,
		/// <summary>端末の電源がオフでリモート通信不可能な場合</summary>
		NotRemoteCommunication = 5001,
		/// <summary>リモート端末との通信エラー</summary>
		RemoteCommunicationError = 5002,
		//=====================================================
		/// <summary>その他：ユーザー管理エラー</summary>
		__UserManageError = 6000,
		/// <summary>ユーザー情報ファイルの保存失敗</summary>
		FailedToSaveUserListFile = 6001,
		/// <summary>ユーザー情報ファイルの復元失敗</summary>
		FailedToLoadUserListFile = 6002,
		/// <summary>ユーザー登録数オーバー</summary>
		MaxOverUser = 6003,
		/// <summary>ユーザー名が未入力の場合</summary>
		NotSettingUserName = 6004,
		/// <summary>パスワードが未入力の場合</summary>
		NotSettingPassword = 6005,
		/// <summary>ユーザー名・パスワード不一致</summary>
		InvalidUserAuth = 6006,
		/// <summary>一致するユーザー名がある場合</summary>
		AlreadyExistsUser = 6007,
		/// <summary>一致するユーザー名がない場合</summary>
		NotExistsUser = 6008,
		/// <summary>ユーザーログインされていない</summary>
		NotExistsSession = 6009,
		/// <summary>パスワードリセットできない期間</summary>
		PeriodWhenYouCannotLogin = 6010,
		///<summary>ユーザー情報ファイルが無いので初期化を行いました。</summary>
		SuccessInitialUserListFile = 6011,
		/// <summary>ユーザー情報ファイルが破損しているのでバックアップを行いました。</summary>
		SuccessBackupUserListFile = 6012,
		//----------------------------------------------------
		// ライセンスエラー
		//----------------------------------------------------
		/// <summary>その他：活性化・ライセンスエラー</summary>
		__ActivationError = 7000,
		/// <summary>活性化情報ファイルの保存失敗</summary>
		FailedToSaveActivationInfomation = 7001,
		/// <summary>活性化情報ファイルの復元失敗</summary>
		FailedToLoadActivationInfomation = 7002,
		/// <summary>活性化設定ファイルの保存失敗</summary>
		FailedToSaveActivationSetting = 7003,
		/// <summary>キーの取得に失敗した場合</summary>
		FailedToLoadKey = 7004,
		/// <summary>キーコードが未入力の場合</summary>
		InsufficientLengthKeyCode = 7005,
		/// <summary>正常なキーコードでない場合</summary>
		InvalidLicenseOfKeyCode = 7006,
		/// <summary>正常なキーコードでない場合（期限・グレード不一致）</summary>
		InvalidGradeOfKeyCode = 7007,
		/// <summary>キーコード情報の有効期限が切れている場合</summary>
		InvalidLimitYearOfKeyCode = 7008,
		/// <summary>拡張ライセンスを適用しようとした時に、1つもキーコードが無い場合</summary>
		FirstExtendLicenseActivation = 7009,
		/// <summary>シリアル取得に失敗した場合</summary>
		FailedGetSerialVolume = 7010,
		/// <summary>シリアルリストファイルを作成失敗した場合</summary>
		FailedCreateSerialLst = 7011,
		/// <summary>ハッシュコードを作成失敗した場合</summary>
		FailedCreateActivationCode = 7012,
		/// <summary>アクティブリストファイルを作成失敗した場合</summary>
		FailedCreateActiveLst = 7013,
		/// <summary>キーコードが登録されていない場合</summary>
		NotRegistrationKeyCode = 7014,
		/// <summary>アクティブ情報ファイルが保持しているシリアル情報とシリアルファイルが異なる場合</summary>
		ActiveLstNotEqual = 7015,
		/// <summary>キーコードが重複する場合</summary>
		AlreadyContainsActiveLst = 7016,
		/// <summary>アクティブ登録数オーバー</summary>
		ActiveLstMaxOverProjector = 7017,
		/// <summary>アクティベーション設定の取得失敗</summary>
		NotGetActivationSetting = 7018,
		/// <summary>アクティベーション設定の更新を通知失敗（アクティベーション設定実施されない）</summary>
		FailedNotifyUpdateActivationInfo = 7019,
		/// <summary>取得したシリアルのボリューム番号が不正となった場合</summary>
		MismatchSerialVolume = 7020,
		/// <summary>S/Nが重複する場合</summary>
		AlreadyContainsKeyCode = 7021,

		/// <summary>
		/// This member and the three after it have no XML summary, so tooling shows only their
		/// names. They take the values 7022 through 7025 in order, continuing the 7000 activation
		/// block directly after AlreadyContainsKeyCode = 7021. Their numbers are written out, so
		/// moving them elsewhere in the enum leaves their values unchanged. Any new code for this
		/// block must use 7026 or higher and stay below 8000, where __DefinitionsFileImportError
		/// opens the next block.
		/// </summary>
		LicenseLevelNotEqual = 7022,
		/// <summary>
		/// Holds 7023, one above the previous member. Enum.ToString on the value 7023 returns this
		/// member's name. Casting an int to ErrorId does not check that the value is defined, so,
		/// for example, (ErrorId)7030 is accepted and prints as "7030" rather than a name.
		/// Enum.IsDefined is the way to tell a defined code like this one from such a value.
		/// </summary>
		ModelCodeNotEqual = 7023,
		/// <summary>
		/// Holds 7024. Like every member except Success, it is nonzero, so code that compares a
		/// result with Success sees this value as not equal to Success. It also sits inside the
		/// range 7000–7999 that the block layout assigns to activation and license codes.
		/// </summary>
		DestinationNotEqual = 7024,
		/// <summary>
		/// At 7025, this is the highest value in the 7000 block. The next member,
		/// __DefinitionsFileImportError, jumps to 8000, which leaves 7026–7999 unused. New
		/// activation codes therefore have room to be appended here without renumbering anything in
		/// the later blocks.
		/// </summary>
		EncryptKeyNotEqual = 7025,

		//----------------------------------------------------
		/// <summary>定義ファイル導入エラー</summary>
		__DefinitionsFileImportError = 8000,
		/// <summary>定義ファイル選択ダイアログをキャンセルした場合</summary>
		CancelSelectFileDialog = 8001,
		/// <summary>定義ファイル選択ダイアログでエラーが発生した場合</summary>
		SelectFileDialogException = 8002,
		/// <summary>定義ファイル導入処理中である場合</summary>
		AlreadyImportingDefinitionsFile = 8003,
		/// <summary>装置プロファイルライブラリファイル読込み失敗</summary>
		FailedToLoadDeviceProfileLibFile = 8004,
		/// <summary>装置プロファイルライブラリバージョンファイル読込み失敗</summary>
		FailedToLoadDeviceProfileLibVersionFile = 8005,
		/// <summary>古い装置プロファイルライブラリファイルを読み込んだ場合</summary>
		LoadOldDeviceProfileLibFile = 8006,
		/// <summary>定義ファイルの解凍失敗</summary>
		FailedToDecompressEncryptCompressFile = 8007,
		/// <summary>導入しようとしている定義ファイルのバージョンが古い場合</summary>
		OldDefinitionFileVersion = 8008,
		/// <summary>導入しようとしている定義ファイルのメジャーバージョンが新しい場合</summary>
		NewDefinitionFileMajorVersion = 8009,
		/// <summary>導入しようとしている定義ファイルのメジャーバージョンが古い場合</summary>
		OldDefinitionFileMajorVersion = 8010,
		/// <summary>導入しようとしている定義ファイルのマイナーバージョンが新しい場合</summary>
		NewDefinitionFileMinorVersion = 8011,
		/// <summary>導入しようとしている定義ファイルのマイナーバージョンが古い場合</summary>
		OldDefinitionFileMinorVersion = 8012,
		/// <summary>定義ファイルのバージョンの比較に失敗した場合</summary>
		FailedToCompareDefinitionFileVersion = 8013,
		/// <summary>定義ファイルでない場合</summary>
		InvalidImportDefinitionFile = 8014,
		/// <summary>PJAW Service起動２回動作</summary>
		StartPJAWServiceSecondTimes = 8015,
		/// <summary>インストール済みファイルのバージョン情報の復元失敗</summary>
		FailedToGetInstalledVersionInfo = 8016,
		/// <summary>定義ファイルバックアップ失敗</summary>
		FailedToBackupDefinitionSetFile = 8017,
		/// <summary>新定義ファイルコピー失敗</summary>
		FailedToCopyNewDefinitionSetFile = 8018,
		/// <summary>非対応PJMIに該当する抽出対象定義ファイルが存在しない場合</summary>
		NoDeviceProfileLibFileInPJMI = 8019,
		/// <summary>非対応PJMIのファイルサイズが異常の場合</summary>
		PJMIFileInvalidSize = 8020,
		//----------------------------------------------------
		/// <summary>その他：PJAW_ServiceControl エラー</summary>
		__PJAWServiceError = 9000,
		/// <summary>サービスの開始失敗</summary>
		FailedToStartPJAWService = 9001,
		/// <summary>サービスの停止失敗</summary>
		FailedToStopPJAWService = 9002,
		/// <summary>サービスが停止している場合</summary>
		PJAWServiceNotRunning = 9003,
		//=====================================================
		/// <summary>その他：通知エラー</summary>
		__NotificationError = 10000,
		/// <summary>SNMP Trap送信失敗</summary>
		FailedToSendSnmpTrap = 10001,
		/// <summary>SMTPサーバ接続失敗</summary>
		FailedToConnectSmtpServer = 10002,
		/// <summary>メール送信失敗</summary>
		FailedToSendMail = 10003,

		//------------------------------------------------------
		/// <summary>その他：３者デバイス情報登録・登録エラー</summary>
		__AroundDeviceInfo = 11000,
		/// <summary>IPアドレスのフォーマットが正しくない場合</summary>
		NetworkCameraInvalidIpAddressFormat = 11001,
		/// <summary>ユーザー名が未入力の場合</summary>
		NetworkCameraEmptyUserName = 11002,
		/// <summary>ネットワークカメラに端末と通信不可能な場合</summary>
		NetworkCameraNotFound = 11003,
		/// <summary>ネットワークカメラがすでに登録済みの場合</summary>
		NetworkCameraAlreadyExists = 11004,
		/// <summary>ネットワークカメラに接点取得設定をしていない場合</summary>
		NetworkCameraNotSettingDioSetting = 11005,
		/// <summary>デジタルリンクスイッチャーに端末と通信不可能な場合（ネットワーク設定不正）</summary>
		DigitalLinkSwitcherInvalidIpAddressFormat = 11006,
		/// <summary>デジタルリンクスイッチャーに端末と通信不可能な場合（ユーザー名・パスワード設定不正）</summary>
		DigitalLinkSwitcherEmptyUserName = 11007,
		/// <summary>デジタルリンクスイッチャーに端末と通信不可能な場合（機種名取得失敗）</summary>
		DigitalLinkSwitcherGetModelNameFail = 11008,
		/// <summary>デジタルリンクスイッチャーが端末と通信不可能な場合</summary>
		DigitalLinkSwitcherNotFound = 11009,
		/// <summary>デジタルリンクスイッチャー、ステータス取得エラー</summary>
		DigitalLinkSwitcherStatusCommandError = 11010,
		/// <summary>デジタルリンクスイッチャー、入力機器情報取得エラー</summary>
		DigitalLinkSwitcherChannelInputListError = 11011,
		/// <summary>デジタルリンクスイッチャー、出力機器情報取得エラー</summary>
		DigitalLinkSwitcherChannelOutputListError = 11012,
		/// <summary>デジタルリンクスイッチャー、入力信号変換状態異常検出</summary>
		DigitalLinkSwitcherChannelInputSignalError = 11013,
		/// <summary>デジタルリンクスイッチャー、出力信号変換状態異常検出</summary>
		DigitalLinkSwitcherChannelOutputSignalError = 11014,
		/// <summary>デジタルリンクスイッチャー, ファン動作異常状態検出</summary>
		DigitalLinkSwitcherFanError = 11015,
		/// <summary>デジタルリンクスイッチャー, ファン動作異常検出</summary>
		DigitalLinkSwitcherFanWarningError = 11016,
		/// <summary>デジタルリンクスイッチャー, クローズドキャプション設定状態異常検出</summary>
		DigitalLinkSwitcherClosedCaptionError = 11017,
		/// <summary>デジタルリンクスイッチャー, COMPUTER・INPUT1 入力検出状態異常検出</summary>
		DigitalLinkSwitcherComputer1InputError = 11018,
		/// <summary>デジタルリンクスイッチャーがすでに登録済みの場合</summary>
		DigitalLinkSwitcherAlreadyExists = 11019,

		//=====================================================
		__DeviceControlError = 12000,

		/// <summary>Verified device control failure : NotCommnunication</summary>
		DeviceControlFailedToCommunicationError = 12001,

		/// <summary>Verified device control failure : NotSupported</summary>
		DeviceControlFailedToNotSupported = 12002,

		/// <summary>Verified device control failure : BusyTask</summary>
		DeviceControlFailedToBusyTask = 12003,

		/// <summary>Verified device control failure : DeviceRemoved</summary>
		DeviceControlFailedToDeviceRemoved = 12004,

		/// <summary>Verified device control failure : DifferentDevice</summary>
		DeviceControlFailedToDifferentDevice = 12005,

		/// <summary>Verified device control failure : NotStandby</summary>
		DeviceControlFailedToNotStandby = 12006,
		//=====================================================
		/// <summary>その他：温度履歴</summary>
		__TemperatureHistoryError = 13000,
		/// <summary>温度履歴の作成条件を満たさない（接続情報）</summary>
		FailedToAddTemperatureHistoryConnectStatusNotEqualNormal = 13001,
		/// <summary>温度履歴の作成条件を満たさない（電源情報）</summary>
		FailedToAddTemperatureHistoryPowerStatusNotEqualOnOrCooling = 13002,
		/// <summary>温度履歴の作成条件を満たさない（温度情報取得不可）</summary>
		FailedToAddTemperatureHistoryTemperaturePartsListNothing = 13003,
		/// <summary>温度履歴情報の取得失敗</summary>
		TemperatureHistoryNothing = 13004,
		/// <summary>温度取得対象機種でない場合</summary>
		TemperatureHistoryNotSupport = 13005,

		//=====================================================
		/// <summary>その他：ネットワークカメラ通信エラー</summary>
		__NetworkCameraCommunicationError = 14000,
		/// <summary>ネットワークカメラと通信不可能な場合</summary>
		NetworkCameraNotCommunication = 14001,
		/// <summary>ネットワークカメラとの通信エラー</summary>
		NetworkCameraCommunicationError = 14002,
		/// <summary>登録したパスワードとネットワークカメラ側のパスワードが一致しない場合</summary>
		NetworkCameraPasswordNotEqual = 14003,
		/// <summary>ネットワークカメラの画像取得失敗</summary>
		NetworkCameraFailedToGetImage = 14004,
		/// <summary>ネットワークカメラの画像保存失敗</summary>
		NetworkCameraFailedToSaveImage = 14005,

		//=====================================================
		/// <summary>その他：DigitalLinkSwitcher通信エラー</summary>
		__DigitalLinkSwitcherCommunicationError = 15000,
		/// <summary>未サポート機種に該当する場合</summary>
		DigitalLinkSwitcherNotSupportModelName = 15001,
		/// <summary>デジタルリンクスイッチャーと通信不可能な場合</summary>
		DigitalLinkSwitcherNotCommunication = 15002,
		/// <summary>デジタルリンクスイッチャーとの通信エラー</summary>
		DigitalLinkSwitcherCommunicationError = 15003,
		/// <summary>登録したパスワード入力エラー</summary>
		DigitalLinkSwitcherPasswordNotEqual = 15004,

		//=====================================================
		/// <summary>その他：DioError</summary>
		__DioError = 16000,
		/// <summary>DIO上限オーバー</summary>
		DioMaxOverSupport = 16001,
		/// <summary>DIO故障状態から復帰</summary>
		RecoveredDioErrorStatus = 16002,
		/// <summary>DIO結果ログが取得できない場合</summary>
		DioResultHistoryNotFound = 16003,

		//=====================================================
		/// <summary>その他：輝度劣化ログ</summary>
		__BrightDeteriorationLogDataError = 17000,
		/// <summary>輝度劣化ログが保存できない場合は、投影機情報を取得していない場合(電源OFF時など)</summary>
		BrightDeteriorationLogNotProjectorInfo = 17001,
		/// <summary>輝度劣化ログ取得対象機種でない場合</summary>
		BrightDeteriorationLogNotSupport = 17002,
		/// <summary>輝度劣化ログ保存間隔（時間）が仕様未満の場合</summary>
		BrightDeteriorationLogSaveIntervalHoursLessThan = 17003,
		/// <summary>輝度劣化ログファイルの削除失敗</summary>
		FailedToDeleteBrightDeteriorationLogFile = 17004,
		/// <summary>輝度劣化ログ情報取得失敗</summary>
		FailedToSaveBrightDeteriorationLogNothing = 17005,
		/// <summary>輝度劣化ログファイルの保存失敗</summary>
		FailedToSaveBrightDeteriorationLogFile = 17006,

		//=====================================================
		/// <summary>交流電圧履歴</summary>
		__ACVoltageHistoryError = 18000,

		/// <summary>交流電圧履歴の作成条件を満たさない（接続情報）</summary>
		FailedToAddACVoltageHistoryConnectStatusNotEqualNormal = 18001,
		/// <summary>交流電圧履歴の作成条件を満たさない（電源情報）</summary>
		FailedToAddACVoltageHistoryPowerStatusNotEqualOnOrCooling = 18002,
		/// <summary>交流電圧履歴の作成条件を満たさない（交流電圧情報取得不可）</summary>
		FailedToAddACVoltageHistoryACVoltagePartsListNothing = 18003,

		/// <summary>交流電圧履歴情報の取得失敗</summary>
		ACVoltageHistoryNothing = 18004,
		/// <summary>交流電圧取得対象機種でない場合</summary>
		ACVoltageHistoryNotSupport = 18005,

		//=====================================================
		/// <summary>輝度劣化取得手段</summary>
		__BrightnessHistoryError = 19000,

		/// <summary>輝度劣化取得手段の作成条件を満たさない（接続情報）</summary>
		FailedToAddBrightnessHistoryConnectStatusNotEqualNormal = 19001,
		/// <summary>輝度劣化取得手段の作成条件を満たさない（電源情報）</summary>
		FailedToAddBrightnessHistoryPowerStatusNotEqualOnOrCooling = 19002,
		/// <summary>輝度劣化取得手段の作成条件を満たさない（輝度情報取得不可）</summary>
		FailedToAddBrightnessHistoryBrightnessPartsListNothing = 19003,

		/// <summary>輝度劣化取得手段情報の取得失敗</summary>
		BrightnessHistoryNothing = 19004,
		/// <summary>輝度取得対象機種でない場合</summary>
		BrightnessHistoryNotSupport = 19005,

		//=====================================================
		/// <summary>ファン情報・吸気口周囲温度・排気口周囲温度(吸排気温度差)履歴</summary>
		__FanInfoHistoryError = 20000,

		/// <summary>ファン情報・吸気口周囲温度・排気口周囲温度(吸排気温度差)履歴の作成条件を満たさない（接続情報）</summary>
		FailedToAddFanInfoHistoryConnectStatusNotEqualNormal = 20001,
		/// <summary>ファン情報・吸気口周囲温度・排気口周囲温度(吸排気温度差)履歴の作成条件を満たさない（電源情報）</summary>
		FailedToAddFanInfoHistoryPowerStatusNotEqualOnOrCooling = 20002,
		/// <summary>ファン情報・吸気口周囲温度・排気口周囲温度(吸排気温度差)履歴の作成条件を満たさない（ファン情報取得不可）</summary>
		FailedToAddFanInfoHistoryFanInfoPartsListNothing = 20003,

		/// <summary>ファン情報・吸気口周囲温度・排気口周囲温度(吸排気温度差)履歴情報の取得失敗</summary>
		FanInfoHistoryNothing = 20004,
		/// <summary>ファン情報取得対象機種でない場合</summary>
		FanInfoHistoryNotSupport = 20005,
		//=====================================================
		/// <summary>その他：CameraCalibrationエラー</summary>
		__CameraCalibrationCommunicationError = 21000,
		/// <summary>プロジェクターが端末と通信不可能な場合</summary>
		CameraCalibrationNotCommunication = 21001,
		/// <summary>プロジェクターとの通信エラー</summary>
		CameraCalibrationCommunicationError = 21002,
		/// <summary>登録したパスワードとプロジェクター側のパスワードが一致しない場合</summary>
		CameraCalibrationPasswordNotEqual = 21003,
		/// <summary>自動調整対象投影機一覧取得失敗</summary>
		CameraCalibrationFailedToGetProjectList = 21004,
		/// <summary>自動調整結果要求可能状態確認失敗</summary>
		CameraCalibrationFailedToCheckWebServiceState = 21005,
		/// <summary>自動位置補正要求失敗</summary>
		CameraCalibrationFailedToRecalibrationRequest = 21006,
		/// <summary>位置ズレ要求要求失敗</summary>
		CameraCalibrationFailedToMisalignmentRequest = 21007,
		/// <summary>自動調整エラー情報取得失敗</summary>
		CameraCalibrationFailedToGetRMIAInformation = 21008,
		/// <summary>取得対象のカメラが見つからない場合</summary>
		CameraCalibrationFailedNotFound = 21009,

		//=====================================================
		/// <summary>その他：IxritecScheduleInfoエラー</summary>
		__IxritecScheduleInfoCommunicationError = 22000,
		/// <summary>MMCS連携設定dbが存在しない場合</summary>
		IxritecScheduleInfoNoData = 22001,
		/// <summary>MMCS連携設定ファイル更新がなかった場合、又は解析失敗の場合</summary>
		IxritecScheduleInfoNoUpdateIncomming = 22002,
		/// <summary>MMCSスケジュール情報ファイル書き込み失敗</summary>
		IxritecScheduleInfoFailedSetScheduleInfo = 22003,
		/// <summary>MMCSスケジュール情報更新ファイル書き込み失敗</summary>
		IxritecScheduleInfoFailedSetUpdateScheduleInfo = 22004,

		//=====================================================
		/// <summary>その他：蓄積データ取得エラー</summary>
		__CreateAccumulateDataCommunicationError = 23000,
		/// <summary>蓄積データ対象機種でない場合</summary>
		CreateAccumulateDataNotSupport = 23001,
		/// <summary>CSVファイル出力で指定したデータ種別が不正[データ種別]</summary>
		CreateAccumulateDataNotSupportDataType = 23002,
		/// <summary>CSVファイル出力コマンド入力して出力されない場合[コマンド]</summary>
		CreateAccumulateDataExecutionFailure = 23003,
		/// <summary>CSVファイル出力コマンドで指定したデータ種別と、記録されたデータ種別が異なる場合[データ種別、点灯時間]</summary>
		CreateAccumulateDataDiscrepancyDataId = 23004,
		/// <summary>CSV出力後、Zipファイル作成・Zipファイル送信に失敗した場合[結果、送信結果]</summary>
		CreateAccumulateDataPostProcessExecutionFailure = 23005,
		/// <summary>CSVファイル出力時、「No Accumrated data」が出力された場合</summary>
		CreateAccumulateDataNoAccumratedData = 23006,
		/// <summary>取得データの種別が未定義、もしくは読み取れる位置が存在しない場合</summary>
		CreateAccumulateDataNotInstalled = 23007,

		/// <summary>その他：ライセンスエラー</summary>
		__LicenseError = 24000,
		/// <summary>ライセンス・コード照合エラー</summary>
		LicenseCodeError = 24001,
		/// <summary>ライセンス紐付け　ライセンス有効開始日が未入力の場合
		///  Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)
		/// </summary>
		LicenseStartDateError = 24002,
		/// <summary>ライセンス紐付け　ライセンス有効終了日が未入力の場合
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)
		/// </summary>
		LicenseEndDateError = 24003,
		/// <summary>ライセンス紐付け　真理値表と異なるライセンス有効日の設定パターンだった場合。
		/// 例えば、有効日指定するときに、ライセンス有効開始日が未入力だが、ライセンス有効終了日が入力されていたパターンなど。
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)
		/// </summary>
		LicenseDateSetError = 24004,
		/// <summary>ライセンス紐付け　ライセンス有効期間が10年を超えている場合（エラー）
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)</summary>
		LicenseDatePeriodError = 24005,
		/// <summary>ライセンス紐付け　ライセンス（プロジェクタの活性化）に失敗
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)</summary>
		LicenseActivationError = 24006,
		/// <summary>ライセンス紐付け  ライセンス設定ファイルの保存ができない場合
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)</summary>
		LicenseSetupError = 24007,
		/// <summary>ライセンス紐付け  ライセンス情報の取得に失敗した場合
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)</summary>
		LicenseGetInfoError = 24008,
		/// <summary>ライセンス紐付け　ライセンスサーバに接続できない場合
		/// Setupの時はパラメータエラー扱い,Getの時は取得できなかったとしてクライアント表示させる※クライアント側でリトライさせるがのぞましい(PJMIクライアント側)</summary>
		LicenseLocationError = 24009,

		//=====================================================
		/// <summary>交流電流履歴</summary>
		__ACCurrentHistoryError = 25000,

		/// <summary>交流電流履歴の作成条件を満たさない（接続情報）</summary>
		FailedToAddACCurrentHistoryConnectStatusNotEqualNormal = 25001,
		/// <summary>交流電流履歴の作成条件を満たさない（電源情報）</summary>
		FailedToAddACCurrentHistoryPowerStatusNotEqualOnOrCooling = 25002,
		/// <summary>交流電流履歴の作成条件を満たさない（交流電流情報取得不可）</summary>
		FailedToAddACCurrentHistoryACCurrentPartsListNothing = 25003,

		/// <summary>交流電流履歴情報の取得失敗</summary>
		ACCurrentHistoryNothing = 25004,
		/// <summary>交流電流取得対象機種でない場合</summary>
		ACCurrentHistoryNotSupport = 25005,

		//=====================================================
		/// <summary>メニュー設定履歴</summary>
		__MenuSettingsHistoryError = 26000,

		/// <summary>メニュー設定履歴作成条件を満たさない（接続情報）</summary>
		FailedToAddMenuSettingsHistoryConnectStatusNotEqualNormal = 26001,
		/// <summary>メニュー設定履歴の作成条件を満たさない（電源情報）</summary>
		FailedToAddMenuSettingsHistoryPowerStatusNotEqualOnOrCooling = 26002,
		/// <summary>メニュー設定履歴の作成条件を満たさない（情報取得不可）</summary>
		FailedToAddMenuSettingsHistoryACCurrentPartsListNothing = 26003,
		/// <summary>メニュー設定履歴情報の取得失敗</summary>
		MenuSettingsHistoryNothing = 26004,
		/// <summary>メニュー設定取得対象機種でない場合</summary>
		MenuSettingsHistoryNotSupport = 26005,
		//=====================================================
		/// <summary>デバイスID管理エラー</summary>
		__DeviceIdManageError = 27000,
		/// <summary>機種名が未入力の場合</summary>
		NotSettingModelName = 27001,
		/// <summary>シリアルナンバーが未入力の場合</summary>
		NotSettingSerialNumber = 27002,
		/// <summary>デバイスIDが未入力の場合</summary>
		NoSettingDeviceId = 27003,
		/// <summary>デバイスIDが重複している場合</summary>
		AlreadyExistsDeviceId = 27004,
		///<summary>デバイスIDリストファイルの保存失敗</summary>
		FailedToSaveDeviceIdListFile = 27005,
		///<summary>デバイスIDリストファイルの復元失敗</summary>
		FailedToLoadDeviceIdListFile = 27006,
		///<summary>デバイスリストファイルが無いので初期化を行いました。</summary>
		SuccessBackupDeviceIdListFile = 27007,
		/// <summary>PJMI Client-PJAW Service通信エラー</summary>
		__PipeNotificationError = 28000,
		/// <summary>通知要求を行い、応答が無い場合</summary>
		FailedToNotificationNotReceiveResponse = 28001,
		/// <summary>PJMI Client側が通知要求を受付られなかった場合</summary>
		FailedToNotificationNotAccept = 28002,

		//=====================================================
		/// <summary>ファームウェア更新エラー</summary>
		__FirmwareUpdateError = 29000,
		/// <summary>プロジェクター情報取得不可</summary>
		FailedToFirmwareUpdateNoTargetInfo = 29001,
		/// <summary>ファームウェア更新実行中</summary>
		FailedToFirmwareUpdateAlreadyInProgress = 29002,
		/// <summary>ファームウェア更新ツールダウンロード不可</summary>
		FailedToDownloadFirmwareUpdateTool = 29003,

		//=====================================================
	}
}
