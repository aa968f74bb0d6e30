namespace BRIROREN
{
    /// <summary>
    /// Lamp arrangement of a model (its LampSelect): two lamps, or four.
    /// </summary>
    public enum EnuLampSelect
    {
        MultiLamp = 2,
        SingleLight = 3,
    }

    /// <summary>
    /// 電源状態(情報)列挙型 
    /// </summary>
    public enum EnmPowerInfos
    {
        /// <summary>0.通信エラー。 </summary>
        NO_INFO = 0, 
        /// <summary>1.スタンバイ。 </summary>
        POWER_OFF, 
        /// <summary>2.ランプオン中。 </summary>
        POWER_ON, 
        /// <summary>3.ランプ冷却中。 </summary>
        POWER_COOLING, 
        /// <summary>4.ランプウォームアップ中。 </summary>
        POWER_WARMUP,
    }

    /// <summary>
    /// 再調整/ミスアラインCHECK 列挙型
    /// </summary>
    public enum EnuAdjustmentMode
    {
        /// <summary>0.再調整ランプ設定。 </summary>
        Recalibration,
        /// <summary>1.ミスアラインメントチェック。 </summary>
        CheckMisalignment,
    }

    /// <summary>
    /// プロジェクタカテゴリ－状態列挙型
    /// </summary>
    public enum EnuCategoryStatus
    {
        /// <summary>0.プロジェクタ</summary>
        Projector = 0,

        /// <summary>1.フラットパネルディスプレイ</summary>
        FlatPanel = 1,

        /// <summary>2.インフォメーション</summary>
        InfoLite = 2,

        /// <summary>3.グループ</summary>
        Group = 3,

        /// <summary>4.フラットパネルディスプレイ-プロジェクタ</summary>
        FlatPanel_Projector = 4,

        /// <summary>5.カメラ</summary>
        Camera = 5,

        /// <summary>6.遠隔監視IA-カメラ</summary>
        RMIA_Camera = 6,

        /// <summary>7.遠隔監視IA-LEDコントローラー</summary>
        RMIA_LEDController = 7,

        /// <summary>8.遠隔監視IA-コンピューター</summary>
        RMIA_Computer = 8,

        /// <summary>99.その他</summary>
        Other = 99,

        /// <summary>Another version's category of projectors whose profile is fetched on every
        /// poll; no device of this version carries it, so the fetch runs on a requested
        /// refresh only (ClsBRIRORENThread.SaveDeviceInfo).</summary>
        PJMI = -1
    }

    /// <summary>
    /// クローニング状態列挙型
    /// </summary>
    public enum EnuCloningState
    {
        /// <summary>-1:NOT EXECUTE</summary>
        NOT_EXECUTE = -1,
        /// <summary>0:ERROR</summary>
        ERROR,
        /// <summary>2:SEND_CLONING</summary>
        SEND_CLONING = 2,
        /// <summary>3:DONE_CLONING</summary>
        DONE_CLONING,
    };

    /// <summary>
    /// クローニング未対応／対応列挙型
    /// </summary>
    public enum EnuCloningSupport
    {
        /// <summary>0.クローニング未対応</summary>
        NotSupporting,
        /// <summary>1.クローニング対応</summary>
        Supporting,
    }

    /// <summary>
    /// 設定移行方向列挙型
    /// </summary>
    public enum EnuConfigSettingType
    {
        /// <summary>0.スタンダード/未使用/これまでの動き</summary>
        defaultType = 0,
        /// <summary>1.MM-CS⇒PJ-AW</summary>
        IXRITECToPJAW = 1,
        /// <summary>2.PJ-AW⇒MM-CS</summary>
        PJAWToIXRITEC = 2
    }

    /// <summary>
    /// コンテンツリスト 未対応／対応列挙型
    /// </summary>
    public enum EnuContentListSupport
    {
        /// <summary>0.コンテンツリスト未対応</summary>
        NotSupporting,
        /// <summary>1.コンテンツリスト対応</summary>
        Supporting,
    }

    /// <summary>
    /// 機器状態 一括更新処理列挙型
    /// </summary>
    public enum EnuDeviceUpdateType
    {
        /// <summary> 0.全機器状態一括更新 表示状態と不一致</summary>
        AllDeviceUpdate = 0,
        /// <summary> 1.全機器状態一括更新 強制</summary>
        AllDeviceUpdateForce = 1,
        /// <summary> 2.選択機器状態一括更新 表示状態と不一致</summary>
        SelectDeviceUpdate = 2,
        /// <summary> 3.選択機器状態一括更新 強制</summary>
        SelectDeviceUpdateForce = 3,
        /// <summary> 4.新規/更新登録後の機器状態一括更新 強制</summary>
        CreateDeviceUpdateForce = 4,
        /// <summary> 5.全機器状態一括更新 500プロジェクタ対応 6項目以外</summary>
        AllDeviceUpdateOtherDetail = 5,
    }

    /// <summary>
    /// ディスプレイリコール未対応／対応列挙型
    /// </summary>
    public enum EnuDisplayRecall
    {
        /// <summary>0.ディスプレイリコール未対応</summary>
        NotSupporting,
        /// <summary>1.ディスプレイリコール対応</summary>
        Supporting,
    }

    /// <summary>
    /// EWSを開く画面の列挙型
    /// </summary>
    public enum EnuEWSSettings
    {
        /// <summary> 0.SNMP </summary>
        SNMP = 0,
        /// <summary> 1.エラー/警告 </summary>
        ERROR_WARNING,
        /// <summary> 2.ユーザ </summary>
        USER,
        /// <summary> 3.メール </summary>
        MAIL,
        /// <summary>4.情報 </summary>
        INFO,
        /// <summary>5.DIO</summary>
        DIO,
        /// <summary>遠隔監視IA ライセンス</summary>
        RMPF_LICENSE,
        /// <summary>遠隔監視IA ダウンロード設定</summary>
        RMPF_DOWNLOAD,
        /// <summary>遠隔監視IA エラー/警告</summary>
        RMPF_ERROR_WARNING,
        /// <summary>遠隔監視IA 保守支援通知</summary>
        RMPF_MAINTEPERIOD,
    }

    /// <summary>
    /// EWS状態列挙型
    /// </summary>
    public enum EnuEarlyWarningStatus
    {
        /// <summary>0.</summary>
        None,
        /// <summary>1.正常</summary>
        Normal,
        /// <summary>2.警告</summary>
        Warning,
        /// <summary>3.エラー</summary>
        Error,
        /// <summary>4.情報</summary>
        Information,
    }

    /// <summary>
    /// ECO未対応／対応列挙型
    /// </summary>
    public enum EnuEcoSupport
    {
        /// <summary>0.ECO未対応</summary>
        NotSupporting,
        /// <summary>1.ECO対応</summary>
        Supporting,
    }

    /// <summary>
    /// エラー検出有無列挙型
    /// </summary>
    public enum EnuErrorProjectorDetect
    {
        /// <summary>0.エラー未検出</summary>
        NotDetect,
        /// <summary>1.エラー検出</summary>
        Detect,
    }

    /// <summary>
    /// EWS状態列挙型
    /// </summary>
    public enum EnuErrorStates
    {

        /// <summary>0.正常</summary>
        Normal=0,
        /// <summary>1.警告</summary>
        Warning,
        /// <summary>2.エラー</summary>
        Error,
        /// <summary>3.情報</summary>
        Information,
        /// <summary>4.ネットワークエラー</summary>
        NetworkError,
 
    }

    /// <summary>
    /// ファームアップデート状態列挙型
    /// </summary>
    public enum EnuFirmUpdateState
    {
        /// <summary>-1:NOT EXECUTE</summary>
        NOT_EXECUTE = -1,
        /// <summary>0:ERROR</summary>
        ERROR,
        /// <summary>2:UPDATE_FIRMWARE</summary>
        UPDATE_FIRMWARE = 2,
        /// <summary>3:DONE_FIRMWARE</summary>
        DONE_FIRMWARE,
    };

    /// <summary>
    /// ホットプラグ対応列挙型
    /// </summary>
    public enum EnuHotPlugControlType
    {
        /// <summary>0.ホットプラグ非対応</summary>
        None,
        /// <summary>1.ホットプラグ対応（HDMIのみでOK）</summary>
        Hotplug,
        /// <summary>2.プラグ対応（電源ON/OFF経由必須）</summary>
        HotplugWithPower
    }

    /// <summary>
    /// 画面展開状態列挙型
    /// </summary>
    public enum EnuImageDistState
    {
        /// <summary>-1.情報なし </summary>
        NO_INFO = -1,
        /// <summary>0.ERROR</summary>
        ERROR,
        /// <summary>1.画像配信用データなし </summary>
        NO_IMAGE,
        /// <summary>2.送信中</summary>
        SEND_IMAGE,
        /// <summary>3.送信完了 </summary>
        DONE_IMAGE, 
        /// <summary>4.送信完了/展開中</summary>
        DISP_IMAGE, 
    }

    /// <summary>
    /// 画像配信対応列挙型
    /// </summary>
    public enum EnuImageDistSupport
    {
        /// <summary>0.画像配信非対応</summary>
        NotSupporting,
        /// <summary>1.画像配信対応</summary>
        Supporting,
        /// <summary>2.画像配信対応（確認必要）</summary>
        SupportingWithConfirmation,
    }

    /// <summary>
    /// 情報取得状態列挙型
    /// </summary>
    public enum EnuInfoStatus
    {
        /// <summary>0.情報取得 未実施</summary>
        NO_INFO = 0,
        /// <summary>1.接続完了</summary>
        OK = 1,
        /// <summary>2.通信エラー</summary>
        NETWORK_ERROR = 2,
        /// <summary>3.機種違い</summary>
        MODEL_DIFFERENT = 3,
        /// <summary>4.認証エラー</summary>
        AUTHENTICATION_ERROR = 4,
        /// <summary>5.デバイスIDが未設定</summary>
        INFORMATION_ERROR = 5,
        /// <summary> 6.デバイスIDが重複（AW-Logiにて追加）</summary>
        DUPLICATE_DEVICEID_ERROR = 6,
    }

    /// <summary>
    /// 入力状態列挙型
    /// </summary>
    public enum EnuInputInfos 
    { 
        /// <summary>-1.通信エラー。 </summary>
        NO_INFO=-1, 
        /// <summary>1.RGB。 </summary>
        RGB = 1, 
        /// <summary>2.ビデオ。 </summary>
        VIDEO,
        /// <summary>3.デジタル </summary>
        DIGITAL,
        /// <summary>4.ストレージ </summary>
        STORAGE,
        /// <summary>5.ネットワーク </summary>
        NETWORK,
    }

    /// <summary>
    /// LANプレビュー未対応／対応列挙型
    /// </summary>
    public enum EnuLANPreviewSupport
    {
        /// <summary>0.LANプレビュー未対応</summary>
        NotSupporting,
        /// <summary>1.LANプレビュー対応</summary>
        Supporting,
    }

    /// <summary>
    /// プロジェクタ状態常時更新列挙型
    /// </summary>
    public enum EnuLightIDSupport
    {
        /// <summary>0.プロジェクタ状態常時更新不可能機種</summary>
        NotSupporting,
        /// <summary>1.プロジェクタ状態常時更新可能機種</summary>
        Supporting,
    }

    /// <summary>
    /// ネットワーク診断 状態列挙型
    /// </summary>
    public enum EnuNetworkDiagStatus
    {
        /// <summary> 0.正常 </summary>
        normal = 0,
        /// <summary> 1.警告 </summary>
        warning = 1,
        /// <summary> 2.エラー </summary>
        error = 2,
    }

    /// <summary>
    /// PJLink2設定未対応／対応列挙型
    /// </summary>
    public enum EnuPJLink2Setting
    {
        /// <summary>0.PJLink2設定未対応</summary>
        NotSupporting,
        /// <summary>1.PJLink2設定対応</summary>
        Supporting,
    }

    /// <summary>
    /// プロパティ呼出時モード
    /// </summary>
    public enum EnuPropertyMode
    {
        /// <summary>
        /// 新規 - case 0:
        /// </summary>
        CREATE = 0,
        /// <summary>
        /// 通常 - case 1:
        /// </summary>
        NORMAL = 1,
        /// <summary>
        ///  更新登録 - case 2:
        /// </summary>
        RENEW = 2,
    }

    /// <summary>
    /// 画面転送対応／未対応列挙型
    /// </summary>
    public enum EnuScreenTransferSupport
    {
        /// <summary>0.画面転送未対応</summary>
        NotSupporting,
        /// <summary>1.画面転送対応</summary>
        Supporting,
    }

    /// <summary>
    /// パブリックデータ配信対応／未対応列挙型
    /// </summary>
    public enum EnuSignageSupport
    {
        /// <summary>0.パブリックデータ配信未対応</summary>
        NotSupporting,
        /// <summary>1.パブリックデータ配信対応</summary>
        Supporting,
    }

    /// <summary>
    /// パブリックデータ配信 状態列挙型
    /// </summary>
    public enum EnuSignageStatus
    {
        /// <summary> 0: 停止状態 </summary>
        STOP = 0,
        /// <summary> 1: 再生状態 </summary>
        PLAY = 1,
        /// <summary> 2:一時停止状態 </summary>
        PAUSE = 2,
    }

    /// <summary>
    /// ステータスイメージインデックス
    /// </summary>
    public enum EnuStatusImageIndex
    {
        /// <summary> 0.情報取得 未実施 </summary>
        NO_INFORMATION = 0,
        /// <summary> 1.通信エラー</summary>
        NETWORK_ERROR = 1,
        /// <summary>2.ON </summary>
        POWER_ON = 2,
        /// <summary>3.OFF </summary>
        POWER_OFF = 3,
        /// <summary>4.クーリング中 </summary>
        POWER_COOLING = 4,
        /// <summary>5.ウォームアップ中 </summary>
        POWER_WARMUP = 5,
        /// <summary> 6.AVMUTE 解除 </summary>
        MUTE_NOTHING = 6,
        /// <summary> 7.音声ミュートon </summary>
        MUTE_AUDIO = 7,
        /// <summary> 8.映像ミュートon </summary>
        MUTE_VIDEO = 8,
        /// <summary> 9.音声・映像ミュートon </summary>
        MUTE_AVBOTH = 9,
        /// <summary> 10.機種違い </summary>
        MODEL_DIFFERENT = 10,
        /// <summary> 11.エラー時表示（ EWS有効 ）</summary>
        EWS = 11,
        /// <summary> 12.警告時（EWS有効）</summary>
        EWS_Warning = 12,
        /// <summary> 13.エラー時（EWS有効）</summary>
        EWS_Error = 13,
        /// <summary> 14.情報時（EWS有効）</summary>
        EWS_Info = 14,
        /// <summary>カメラ</summary>
        Camera = 15,
        /// <summary>カメラ設定未実施</summary>
        Camera_Invalid = 16,
        /// <summary>画面プレビュー画像</summary>
        Preview = 17,
        /// <summary>画面プレビュー機能未対応</summary>
        Preview_Invalid = 18,
        /// <summary>EWSエラー状態</summary>
        EWS_RM = 19,
        /// <summary>EWS警告状態</summary>
        EWS_RM_Warning = 20,
        /// <summary>EWSエラー状態</summary>
        EWS_RM_Error = 21,
        /// <summary>EWS情報状態</summary>
        EWS_RM_Info = 22,
    }

    /// <summary>
    /// テロップ対応／未対応列挙型
    /// </summary>
    public enum EnuTelopSupport
    {
        /// <summary>0.テロップ未対応</summary>
        NotSupporting,
        /// <summary>1.テロップ対応</summary>
        Supporting,
    }

    /// <summary>
    /// Treeレベルの種類
    /// </summary>
    public enum EnuTreeKind
    {
        /// <summary> 0.未設定</summary>
        NONE,

        /// <summary> 1.プロジェクタとフラットパネルディスプレイ</summary>
        PROJECTOR,

        /// <summary> 2.グループ名(プロジェクタ以外)</summary>
        GROUP,

        /// <summary> 3.キーワード名</summary>
        KEYWORD,

        /// <summary> 4.明るさ制御パターン名</summary>
        BRIGHTNESSCONTROL,

        /// <summary> 5.グループ </summary>
        GROUP_ROOT,

        /// <summary> 6.キーワード </summary>
        KEYWORD_ROOT,

        /// <summary> 7.明るさ制御 </summary>
        BRIGHTNESSCONTROL_ROOT
    }

    /// <summary>
    /// 高電圧電源対応／未対応列挙型
    /// </summary>
    public enum EnuVoltage2Support
    {
        /// <summary>0.高電圧電源未対応</summary>
        NotSupporting,
        /// <summary>1.高電圧電源対応</summary>
        Supporting,
    }

    /// <summary>
    /// Web制御対応／未対応列挙型
    /// </summary>
    public enum EnuWebControlSupport
    {
        /// <summary>0.Web制御未対応</summary>
        NotSupporting,
        /// <summary>1.Web制御対応</summary>
        Supporting,
    }

    /// <summary>
    /// Notify通知タイプ
    /// </summary>
    public enum Notify_DataType
    {
        /// <summary>
        /// カスタムレスポンス通知
        /// </summary>
        NOTIFY_DATATYPE,
        /// <summary>
        /// コマンドスケジュール更新通知
        /// </summary>
        NOTIFY_UPDATE_COMMAND_SCHEDULE,
        /// <summary>
        /// コマンドスケジュール更新（設定登録）通知
        /// </summary>
        NOTIFY_SET_COMMAND_SCHEDULE,
        /// <summary>
        /// 機器情報更新完了通知
        /// </summary>
        NOTIFY_ALL_PROJECTOR_UPDATEINFO_FINISHED,
        /// <summary>
        ///  幾何学補正調整通知
        /// </summary>
        NOTIFY_GEO_CUK_ADJUST_RESULT,
        /// <summary>
        ///  スケジュールリスト更新通知
        /// </summary>
        NOTIFY_SCHEDULE_LIST_UPDATE,
    }

    /// <summary>
    /// Send通知タイプ
    /// </summary>
    public  enum Send_DataType
    {
        /// <summary>
        /// 通知
        /// </summary>
        SEND_DATATYPE_NOTIFY,
    };

    /// <summary>
    /// テロップ用ライセンス状態列挙型
    /// </summary>
    public enum LicenseStatus
    {
        /// <summary> 0.登録されていない。 </summary>
        None,
        /// <summary> 1.登録されているが試用期限内である。 </summary>
        PreUse,
        /// <summary> 2.登録されており期限内である。 </summary>
        Active,
        /// <summary> 3.登録されているが期限超過である。 </summary>
        Expired,
        /// <summary> Status 3 of the licence DLL under the name the data control reads it by (no text is made from it). </summary>
        Stopping = Expired,
        /// <summary> 4.登録されているが期間外である。 </summary>
        OutRange
    }
}
