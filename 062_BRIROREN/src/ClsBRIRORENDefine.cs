/*
 * Defines the BRIROREN block's shared constants and the argument type that carries progress-bar
 * updates. PROJ_DETAIL_INFO lists the detail-item keys in a fixed order, starting with name,
 * manufacturer and model and ending with USB memory, AC voltage and geometry; inserting an entry
 * shifts every later index. Two GUID values mark null: SPECIAL_SESSION_ID, a fixed non-empty value
 * returned in place of null, and NEW_SESSION_ID, equal to Guid.Empty, for null checks done purely
 * on Guid. The other constants set free-space thresholds, thread and list limits, window layout
 * defaults, file-dialog filters and the labels written into saved CSV information. The connection
 * limit appears twice, as the string "128" and as the int 128.
 */
using System;

namespace BRIROREN
{
    //ブロック名：BRIROREN
    //共通クラス定義
    public class ClsBRIRORENDefine
    {

        #region カスタマイズ情報【ConstantString】

        //***************************************************
        //  プロジェクターの取得情報のリストプロパティ定義
        //***************************************************
        public static readonly string[] PROJ_DETAIL_INFO = new string[]
            {
                "DetailInfo_Projector_Name",        // 設定名
                "DetailInfo_Developer",             // 製造者
                "DetailInfo_Model_Name",            // モデル名(投射機プロジェクター依存)
                "DetailInfo_Power_Status",          // 電源状態
                "DetailInfo_AVMute_Status",         // AVミュート状態
                "DetailInfo_Input_Status",          // 信号名表示
                "DetailInfo_Source_Signal",         // 信号(種別)
                "DetailInfo_Lamp_Select",           // ランプＳｅｌｅｃｔ
                "DetailInfo_Lamp_Output",           // ランプ出力ステータス
                "DetailInfo_Lamp1_Status",          // ランプ１ステータス
                "DetailInfo_Lamp1_UsedTime",        // ランプ１使用時間
                "DetailInfo_Lamp1_Remain",          // ランプ１残り時間
                "DetailInfo_Lamp2_Status",          // ランプ２ステータス
                "DetailInfo_Lamp2_UsedTime",        // ランプ２使用時間
                "DetailInfo_Lamp2_Remain",          // ランプ２残り時間
                "DetailInfo_Lamp3_Status",          // ランプ３ステータス
                "DetailInfo_Lamp3_UsedTime",        // ランプ３使用時間
                "DetailInfo_Lamp3_Remain",          // ランプ３残り時間
                "DetailInfo_Lamp4_Status",          // ランプ４ステータス
                "DetailInfo_Lamp4_UsedTime",        // ランプ４使用時間
                "DetailInfo_Lamp4_Remain",          // ランプ４残り時間
                "DetailInfo_LD1_UsedTime",          // ＬＤ１使用時間
                "DetailInfo_LD2_UsedTime",          // ＬＤ２使用時間
                "DetailInfo_Input_Air_Temperature", // 吸気温度
                "DetailInfo_Output_Air_Temperature", // 排気温度    
                "DetailInfo_Optical_Module_Temperature", // 光学ユニット温度
                "DetailInfo_Projector_UsedTime",    // プロジェクター使用時間
                "DetailInfo_Main_Micom_Version",    // メインマイコン
                "DetailInfo_Sub_Micom_Version",     // サブマイコン
                "DetailInfo_Network_Micom_Version", // ネットワークマイコン
                "DetailInfo_Serial_Number",         // シリアルナンバー                
                "DetailInfo_Self_Diagnosis",        // セルフ診断情報
                "DetailInfo_Flat_FanTargetRpm",     // ファン回転数
                "DetailInfo_Flat_H_Clock",          // HCLOCK
                "DetailInfo_Flat_V_Clock",          // VCLOCK
                "DetailInfo_Flat_PowerSaveSetting", // 省電力設定
                "DetailInfo_Flat_BoardTemp",        // ボード温度
                "DetailInfo_Flat_ExhaustTemp",      // 排気口温度
                "DetailInfo_Flat_IntakeTemp",       // 吸気口温度
                "DetailInfo_Flat_PanelTemp",        // パネル温度
                "DetailInfo_LD1_Exhaust_Temperature", // 排気温度(ＬＤ１)
                "DetailInfo_LD2_Exhaust_Temperature", // 排気温度(ＬＤ２)
                "DetailInfo_USBMemory",
                "DetailInfo_ACVoltage",  //AC電圧
                "DetailInfo_Geometory",             // 台形歪み補正
            };
        #endregion

        #region 機能定義【ConstantVariable】

        // 機能定義　【定数NULL返答】
        // NULLとして返答したい場合に、「使う」
        public static readonly System.Guid SPECIAL_SESSION_ID = new System.Guid("ac614d48-3d0b-4faf-9a36-1eb28b4b0463");

        // 機能定義　【NULL判定】
        // NULLとして「Guid型のみ」で、判断したいときに使う
        public static readonly System.Guid NEW_SESSION_ID = new System.Guid(Guid.Empty.ToString());
        #endregion

        // プロジェクターへの最大同時接続数
        public const string PROJECTORCONNECTTHREADCOUNT_MAX = "128";

        #region 機能定義【ConstantVariable】
        // 容量チェック用定数定義（残量がこの値以下になると、エラーにしてユーザに注意促す）
        public const Int64 LOCAL_THRESHOLD_FREE_SPACE = 100L * 1024L * 1024L;  // 100MB
        /// <summary>
        /// The export destination threshold is 10 × 1024 × 1024 = 10,485,760 bytes, one tenth of
        /// the local one (100 × 1024 × 1024 = 104,857,600). The L suffixes make each product an
        /// Int64 multiplication from the first factor on, so thresholds larger than about 2 GB
        /// could be written the same way without int overflow.
        /// </summary>
        public const Int64 EXPORT_THRESHOLD_FREE_SPACE = 10L * 1024L * 1024L;  // 10MB

        // 最大スレッド数格納領域
        public const int THREADCOUNT_MAX = 128;

        // エラーリスト格納領域
        // ラベル並びのエラー一覧に記載する項目を決める。
        public const int ERRORLIST_VIEW_MAX = 2100;

        // プロジェクタへの確認間隔のデフォルト値
        public const int DEFAULT_CHECK_PROJINFO_INTERVAL_TIME = 10;

        // Widthのデフォルト値
        public const int DEFAULT_FORM_WIDTH = 1366;

        // Heightのデフォルト値
        public const int DEFAULT_FORM_HEIGHT = 768;

        // Xの位置のデフォルト値
        public const int DEFAULT_FORM_LOCATION_X = 280;

        // Yの位置のデフォルト値
        public const int DEFAULT_FORM_LOCATION_Y = 257;

        // ツリービュー表示幅のデフォルト値
        public const int DEFAULT_TREEVIEW_WIDTH = 132;

        // プロジェクタ情報ビュー表示高さのデフォルト値
        public const int DEFAULT_PROJINFOVIEW_HEIGHT = 250;

        // アップグレードキットのファイルフィルタ
        public const string UPGRADEKIT_FILE_FILTER = "(*.ugk)|*.ugk";

        // ファイルフィルタ
        public const string SAVE_INFO_FILTER = "CSV File (*.csv)|*.csv";

        // バージョン情報出力定義
        public const string SAVE_INFO_VERSION = "Version";

        // Time情報出力定義
        public const string SAVE_INFO_TIME = "Time";

        // プロジェクタ名出力定義
        public const string SAVE_INFO_PROJECTOR_NAME = "Device Name";

        // 製造者名出力定義
        public const string SAVE_INFO_DEVELOPER = "Manufacturer";

        // モデル名前出力定義
        public const string SAVE_INFO_MODEL_NAME = "Model Name";

        // チェック時間出力定義
        public const string SAVE_INFO_CHECKED_TIME = "Checked Time";

        // エラーステータス出力定義
        public const string SAVE_INFO_ERROR_STATUS = "Error Status";

        // セルフダイアグ出力定義
        public const string SAVE_INFO_SELF_DIAGNOSIS = "Self Diagnosis";

        // 詳細情報出力定義
        public const string SAVE_INFO_DETAILINFO = "Detail Infomation";

        // セルフテスト出力定義
        public const string SAVE_INFO_SELF_TEST = "Self Test";

        // SerialNumber出力定義
        public const string SAVE_INFO_SERIALNUMBER = "Serial Number";

        // SAVE_INFO_IPADDRESS出力定義
        public const string SAVE_INFO_IPADDRESS = "IP Address";

        // DateTime出力定義
        public const string SAVE_INFO_CHECKED_DATE = "Checked Date";

        // ECO_LEVEL出力定義
        public const string SAVE_INFO_ECOLEVEL = "ECO Level(0-10)";

        // 稼働時間出力定義
        public const string SAVE_INFO_RUNNING_TIME = "Device Running Time(min)";

        // 終端子
        public const string SAVE_INFO_EOF = "[EOF]";

        // メンテナンスキー
        public const string MAINTENANCE_KEY = "<MAINTENANCE_KEY>";

        // Direct Mode Widthのデフォルト値
        public const Int32 DIRECT_BUTTON_WIDTH = 178;

        // Direct Mode Heightのデフォルト値
        public const Int32 DIRECT_BUTTON_HEIGHT = 28;

        // Direct Mode Widthのデフォルト値
        public const Int32 DIRECT_DIGITALLINK_BUTTON_WIDTH = 178;

        // Direct Mode Heightのデフォルト値
        public const Int32 DIRECT_DIGITALLINK_BUTTON_HEIGHT = 28;

        // 対象という編成の最大数 キャビネットと対象が同じ数だと単純化
        public const Int32 LIMIT_AREA = 10;

        // アクティベーション保持数
        public const Int32 LIMIT_ACTIVATION_MAX = 10;

        // アクティベーション保持数
        public const Int32 LIMIT_ACTIVATION_DATE = 1;

        // ファイルフィルタ
        public const string SAVE_DAT_FILTER = "DAT File (*.dat)|*.dat";

        // 仮登録フラグのためのGUID
        public const string PROVISIONAL_REGISTRATION_GUID = "99999999-9999-9999-9999-999999999999";
        #endregion // 機能定義【ConstantVariable】
    }

    /// <summary>
    /// プログレスバーの更新に用いるイベントクラス
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Current bar position, as given by the sender. It is a public field, so any handler
        /// receiving the same instance can change it for the others.
        /// </summary>
        public int Value;
        /// <summary>
        /// Upper bound for Value. A handler can derive a ratio from the pair, for example Value 30
        /// with Max 120 gives one quarter. No check here keeps Max above zero, so a handler that
        /// divides must guard against Max 0 itself.
        /// </summary>
        public int Max;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">現在のバーの値</param>
        /// <param name="max">プログレスバーのMAX値</param>
        public ProgressChangedEventArgs(int value, int max)
        {
            // Both arguments are stored exactly as passed. There is no clamping, so a Value above
            // Max or a negative value reaches the handlers unchanged.
            this.Value = value;
            this.Max = max;
        }
    }
}
