/*
 * Keeps in-memory lists of projectors, groups, keywords, brightness-control sets and cameras in
 * step with the shared _xmlDocument, and writes changes back through
 * _brirorenDataControl.SaveBRIRORENFile. Reader methods such as GetProjectorList, GetGroupList and
 * GetKeywordList clear a list and rebuild it from the elements under the BRIROREN root, filling
 * fixed defaults where an element's text is empty. Lookup helpers then search those lists by their
 * Index string, and the group tree walks recurse over ParentGroupIndex links. Update methods find
 * the element whose Index child matches, overwrite or append child elements, and save. The
 * single-block Create methods remove every existing copy of their block before appending the new
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Net;
using System.Drawing;
using System.Security.Cryptography;

namespace BRIROREN.Data
{
    /// <summary>
    /// プロジェクタ情報管理クラス
    /// </summary>
    public partial class ProjectorInfoDataManager : BRIRORENDataManager
    {
        #region 定数
        /// <summary>
        /// Xml要素名：アプリケーション情報
        /// </summary>
        private const string ELEMENT_APPLICATIONINFO = "ApplicationInfo";
        /// <summary>
        /// Xml要素名：アプリケーション情報
        /// </summary>
        private const string ELEMENT_APPLICATIONNAME = "ApplicationName";
        /// <summary>
        /// Xml要素名：アプリケーション情報
        /// </summary>
        private const string ELEMENT_APPLICATIONVERSION = "ApplicationVersion";
        /// <summary>
        /// Xml要素名：アセンブリバージョン
        /// </summary>
        private const string ELEMENT_ASSEMBLY_VERSION = "AssemblyVersion";
        /// <summary>
        /// Xml要素名：プロジェクタ
        /// </summary>
        private const string ELEMENT_PROJECTOR = "Projector";
        /// <summary>
        /// Xml要素名：グループ
        /// </summary>
        private const string ELEMENT_GROUP = "Group";
        /// <summary>
        /// Xml要素名：キーワード
        /// </summary>
        private const string ELEMENT_KEYWORD = "Keyword";
        /// <summary>
        /// Xml要素名：一括輝度調整
        /// </summary>
        private const string ELEMENT_BRIGHTNESSCONTROL = "BrightnessControl";
        /// <summary>
        /// Xml要素名：カメラ
        /// </summary>
        private const string ELEMENT_CAMERAGROUP = "CameraGroup";

        /// <summary>
        /// Xml要素名：Index
        /// </summary>
        private const string ELEMENT_INDEX = "Index";
        /// <summary>
        /// Xml要素名：名前
        /// </summary>
        private const string ELEMENT_NAME = "Name";
        /// <summary>
        /// Xml要素名：IP アドレス
        /// </summary>
        private const string ELEMENT_IPADDRESS = "IPAddress";
        /// <summary>
        /// Xml要素名：ユーザ名
        /// </summary>
        private const string ELEMENT_USER = "User";
        /// <summary>
        /// Xml要素名：パスワード
        /// </summary>
        private const string ELEMENT_PASSWORD = "Password";
        /// <summary>
        /// Xml要素名：PJLinkパスワード
        /// </summary>
        private const string ELEMENT_PJLINKPASSWORD = "PJLinkPassword";
        /// <summary>
        /// Xml要素名：デフォルト設定使用有効設定
        /// </summary>
        private const string ELEMENT_USE_DEFAULT_SIGNAGE_SETTING = "UseDefaultSignageSetting";
        /// <summary>
        /// Xml要素名：画面共有サーバー ユーザー名
        /// </summary>
        private const string ELEMENT_SIGNAGE_USER_NAME = "SignageUser";
        /// <summary>
        /// Xml要素名：画面共有サーバー パスワード
        /// </summary>
        private const string ELEMENT_SIGNAGE_PASSWORD = "SignagePassword";
        /// <summary>
        /// Xml要素名：開発者名
        /// </summary>
        private const string ELEMENT_DEVELOPER = "Developer";
        /// <summary>
        /// Xml要素名：モデル名
        /// </summary>
        private const string ELEMENT_MODELNAME = "ModelName";
        /// <summary>
        /// Xml要素名：カテゴリ
        /// </summary>
        private const string ELEMENT_CATEGORY = "Category";
        /// <summary>
        /// Xml要素名：エラー情報
        /// </summary>
        private const string ELEMENT_ERRORINFO = "ErrorInfo";
        /// <summary>
        /// Xml要素名：親グループIndex
        /// </summary>
        private const string ELEMENT_PARENTGROUPINDEX = "ParentGroupIndex";
        /// <summary>
        /// Xml要素名：メモ
        /// </summary>
        private const string ELEMENT_MEMO = "Memo";
        /// <summary>
        /// Xml要素名：メモ2
        /// </summary>
        private const string ELEMENT_MEMO2 = "Memo2";
        /// <summary>
        /// Xml要素名：シリアルナンバー
        /// </summary>
        private const string ELEMENT_SERIALNUMBER = "SerialNumber";
        /// <summary>
        /// Xml要素名：カメラ連携メンバ
        /// </summary>
        private const string ELEMENT_VALIDNETWORKCAM = "ValidNetworkCamera";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：IPアドレス
        /// </summary>
        private const string ELEMENT_NETWORKCAM_IP = "NetworkCamIPAddress";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：ユーザー名
        /// </summary>
        private const string ELEMENT_NETWORKCAM_USER = "NetworkCamUserName";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：パスワード
        /// </summary>
        private const string ELEMENT_NETWORKCAM_PASSWORD = "NetworkCamPassword";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定座標：左上
        /// </summary>
        private const string ELEMENT_NETWORKCAM_POS_TL = "PositionTopLeft";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定座標：右上
        /// </summary>
        private const string ELEMENT_NETWORKCAM_POS_TR = "PositionTopRight";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定座標：左下
        /// </summary>
        private const string ELEMENT_NETWORKCAM_POS_BL = "PositionBottomLeft";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定座標：右下
        /// </summary>
        private const string ELEMENT_NETWORKCAM_POS_BR = "PositionBottomRight";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定レベル
        /// </summary>
        private const string ELEMENT_NETWORKCAM_LEVEL = "JudgmentLevel";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定有効設定
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_VALID = "JudgmentValid";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：動作状態判定：起動判定
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_POWER = "PowerOnCheck";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：動作状態判定：無信号判定
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL = "NoSignalCheck";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：判定間隔
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_INTERVAL = "JudgmentInterval";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：エラー状態判定：人物検知判定
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT = "JudgmentPersonDetect";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：エラー状態判定：ポップアップ判定
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT = "JudgmentPopupDetect";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：動作状態判定：画像判定データ
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA = "ImageData";
        /// <summary>
        /// Xml要素名：ネットワークカメラ：画像データサイズ
        /// </summary>
        private const string ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE = "ImageSize";
        /// <summary>
        /// Xml要素名：デジタルリンクボックスメンバ：デジタルリンクボックス操作有効設定
        /// </summary>
        private const string ELEMENT_VALIDDIGITALLINKBOX = "ValidDigitalLinkBox";
        /// <summary>
        /// Xml要素名：デジタルリンクボックス：IPアドレス
        /// </summary>
        private const string ELEMENT_DIGITALLINK_IP = "DigitalLinkIPAddress";
        /// <summary>
        /// Xml要素名：デジタルリンクボックス：ユーザー名
        /// </summary>
        private const string ELEMENT_DIGITALLINK_USER = "DigitalLinkUserName";
        /// <summary>
        /// Xml要素名：デジタルリンクボックス：パスワード
        /// </summary>
        private const string ELEMENT_DIGITALLINK_PASSWORD = "DigitalLinkPassword";
        /// <summary>
        /// Xml要素名：地図パラメータ：グループ
        /// </summary>
        private const string ELEMENT_MAP_GROUPID = "MapGroupID";
        /// <summary>
        /// Xml要素名：地図パラメータ：グループ表示幅
        /// </summary>
        private const string ELEMENT_MAP_GROUP_BASEWIDTH = "MapGroupBaseW";
        /// <summary>
        /// Xml要素名：地図パラメータ：グループ表示高さ
        /// </summary>
        private const string ELEMENT_MAP_GROUP_BASEHEIGHT = "MapGroupBaseH";
        /// <summary>
        /// Xml要素名：地図パラメータ：表示位置X
        /// </summary>
        private const string ELEMENT_MAP_POSITION_X = "MapPositionX";
        /// <summary>
        /// Xml要素名：地図パラメータ：表示位置Y
        /// </summary>
        private const string ELEMENT_MAP_POSITION_Y = "MapPositionY";
        /// <summary>
        /// Xml要素名：地図パラメータ：現場図アイコン
        /// </summary>
        private const string ELEMENT_MAP_GROUP_IMAGEPATH = "MapGroupImagePath";
        /// <summary>
        /// Xml要素名：地図パラメータ：アイコン選択
        /// </summary>
        private const string ELEMENT_MAP_DEVICE_SELECT = "MapDeviceSelect";
        /// <summary>
        /// Xml要素名：EWS連携メンバ：EWS登録対象設定
        /// </summary>
        private const string ELEMENT_EWS_REGIST = "EWSRegist";
        /// <summary>
        /// Xml要素名：EWS連携メンバ：EWSグループ情報
        /// </summary>
        private const string ELEMENT_EWS_GROUPID= "EWSGroupID";
        /// <summary>
        /// Xml要素名：EWS連携メンバ：EWSプロジェクタ情報
        /// </summary>
        private const string ELEMENT_EWS_PROJID = "EWSProjID";
        /// <summary>
        /// Xml要素名：EWS連携メンバ：ホットプラグ制御
        /// </summary>
        private const string ELEMENT_EWS_HOTPLUG_CONTROL = "HotplugControl";
        /// <summary>
        /// Xml要素名：プレビュー表示ライブラリデータ
        /// </summary>
        private const string ELEMENT_PREVIEW_GROUP_BASEWIDTH = "PreviewGroupBaseW";
        /// <summary>
        /// Xml要素名：プレビュー表示ライブラリデータ
        /// </summary>
        private const string ELEMENT_PREVIEW_GROUP_BASEHEIGHT = "PreviewGroupBaseH";
        /// <summary>
        /// Xml要素名：プレビュー表示ライブラリデータ
        /// </summary>
        private const string ELEMENT_PREVIEW_POSITION_X = "PreviewPositionX";
        /// <summary>
        /// Xml要素名：プレビュー表示ライブラリデータ
        /// </summary>
        private const string ELEMENT_PREVIEW_POSITION_Y = "PreviewPositionY";
        /// <summary>
        /// Xml要素名：プレビュー表示拡大率
        /// </summary>
        private const string ELEMENT_PREVIEW_EXPANSION = "PreviewExpansion";
        /// <summary>
        /// Xml要素名：プッシュ通知受信有効設定
        /// </summary>
        private const string ELEMENT_VALID_PUSH_NOTIFICATION = "ValidPushNotification";
        /// <summary>
        /// Xml要素名：最大ホップ ID
        /// </summary>
        private const string ELEMENT_ROUTE_MAX_HOPID = "RouteMaxHopID";
        /// <summary>
        /// Xml要素名：中継 IP アドレス テーブル
        /// </summary>
        private const string ELEMENT_ROUTE_ENTRY_TABLE = "RouteEntryTable";
        /// <summary>
        /// Xml要素名：キーワード情報管理クラス
        /// </summary>
        private const string ELEMENT_KEYRELATION = "KeyRelation";
        /// <summary>
        /// Xml要素名：キーワード情報管理クラス
        /// </summary>
        private const string ELEMENT_PROJINDEX = "ProjIndex";
        /// <summary>
        /// Xml要素名：キーワード情報管理クラス
        /// </summary>
        private const string ELEMENT_KEYINDEX = "KeyIndex";
        /// <summary>
        /// Xml要素名：EWSサーバー接続情報
        /// </summary>
        private const string ELEMENT_EWSSERVER = "EWSServer";
        /// <summary>
        /// Xml要素名：EWSサーバー接続情報：IPアドレス
        /// </summary>
        private const string ELEMENT_EWSSERVER_IP = "IPAddress";
        /// <summary>
        /// Xml要素名：EWSサーバー接続情報：ユーザー名
        /// </summary>
        private const string ELEMENT_EWSSERVER_USER = "UserName";
        /// <summary>
        /// Xml要素名：EWSサーバー接続情報：パスワード
        /// </summary>
        private const string ELEMENT_EWSSERVER_PASSWORD = "Password";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNC = "CommandFunction";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNC_1 = "Func1";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNC_2 = "Func2";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNC_3 = "Func3";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_1 = "Func1";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_2 = "Func2";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_3 = "Func3";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_4 = "Func4";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_5 = "Func5";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_6 = "Func6";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_7 = "Func7";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_8 = "Func8";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_9 = "Func9";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_10 = "Func10";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_11 = "Func11";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_12 = "Func12";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_13 = "Func13";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_14 = "Func14";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_15 = "Func15";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_16 = "Func16";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_17 = "Func17";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_18 = "Func18";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_19 = "Func19";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFUNCTION_20 = "Func20";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDHISTORY = "CommandHistory";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDHISTORY_SUB = "History";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFILELISTINFO = "CommandFileListInfo";
        /// <summary>
        /// Xml要素名：コマンド情報
        /// </summary>
        private const string ELEMENT_COMMANDFILELISTINFO_SUB = "FileInfo";
        /// <summary>
        /// Xml要素名：切換完了確認情報
        /// </summary>
        private const string ELEMENT_ACTIVATION_CONFIRM = "ActivationConfirm";
        /// <summary>
        /// Xml要素名：切換完了確認情報
        /// </summary>
        private const string ELEMENT_ACTIVATION_CONFIRM_RETRYCOUNT = "RetryCount";
        /// <summary>
        /// Xml要素名：切換完了確認情報
        /// </summary>
        private const string ELEMENT_ACTIVATION_CONFIRM_NGDETECTDATE = "NGDetectDate";
        /// <summary>
        /// Xml要素名：切換完了確認情報
        /// </summary>
        private const string ELEMENT_ACTIVATION_CONFIRM_CONFIRMDATE = "ConfirmDate";

        /// <summary>
        /// Xml要素名：WebカメラIndex
        /// </summary>
        private const string ELEMENT_CAMERA_INDEX = "Index";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_NAME = "Name";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_IPADDRESS = "IPAddress";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_USER = "User";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_PASSWORD = "Password";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_MODELNAME = "ModelName";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_CATEGORY = "Category";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_ERRORINFO = "ErrorInfo";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_PARENTGROUPINDEX = "ParentGroupIndex";
        /// <summary>
        /// Xml要素名：Webカメラ
        /// </summary>
        private const string ELEMENT_CAMERA_MEMO = "Memo";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：EWSカメラID
        /// </summary>
        private const string ELEMENT_CAMERA_EWS_ID= "EWSCameraID";
        /// <summary>
        /// Xml要素名：地図パラメータ：グループ
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_GROUPID = "MapGroupID";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：グループ表示幅
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_GROUP_BASEWIDTH = "MapGroupBaseW";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：グループ表示高さ
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_GROUP_BASEHEIGHT = "MapGroupBaseH";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：表示位置X
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_POSITION_X = "MapPositionX";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：表示位置Y
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_POSITION_Y = "MapPositionY";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：アイコン選択
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_GROUP_IMAGEPATH = "MapGroupImagePath";
        /// <summary>
        /// Xml要素名：Webカメラ 地図パラメータ：アイコン選択
        /// </summary>
        private const string ELEMENT_CAMERA_MAP_DEVICE_SELECT = "MapDeviceSelect";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL_INFO = "TVChannelInfo";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL1 = "Channel1";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL2 = "Channel2";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL3 = "Channel3";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL4 = "Channel4";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL5 = "Channel5";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL6 = "Channel6";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL7 = "Channel7";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL8 = "Channel8";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL9 = "Channel9";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL10 = "Channel10";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL11 = "Channel11";
        /// <summary>
        /// Xml要素名：TV選局チャンネル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL12 = "Channel12";
        /// <summary>
        /// Xml要素名：アナログ/デジタル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL_ANALOGINFO = "AnalogDigtalInfo";
        /// <summary>
        /// Xml要素名：地上波/ケーブル情報
        /// </summary>
        private const string ELEMENT_TVCHANNEL_AIRINFO = "AirCableInfo";
        /// <summary>
        /// Xml要素名：メジャーチャンネル番号
        /// </summary>
        private const string ELEMENT_TVCHANNEL_CHNUM_MAJOR = "ChNumMajor";
        /// <summary>
        /// Xml要素名：マイナーチャンネル番号
        /// </summary>
        private const string ELEMENT_TVCHANNEL_CHNUM_MINOR = "ChNumMinor";
        /// <summary>
        /// Xml要素名：GeometryManagerProサービス接続情報
        /// </summary>
        private const string ELEMENT_GMPSERVICE = "GMPService";
        /// <summary>
        /// Xml要素名：GMPServiceサーバー接続情報：IPアドレス
        /// </summary>
        private const string ELEMENT_GMPSERVICE_IP = "IPAddress";
        /// <summary>
        /// Xml要素名：GMPServiceサーバー接続情報：ユーザー名
        /// </summary>
        private const string ELEMENT_GMPSERVICE_USER = "UserName";
        /// <summary>
        /// Xml要素名：GMPServiceサーバー接続情報：パスワード
        /// </summary>
        private const string ELEMENT_GMPSERVICE_PASSWORD = "Password";
        /// <summary>
        /// Xml要素名：CUKサーバー接続プロジェクト情報
        /// </summary>
        private const string ELEMENT_CUK_PROJECT = "CUKProject";
        /// <summary>
        /// Xml要素名：CUKサーバー接続プロジェクト情報：プロジェクト名
        /// </summary>
        private const string ELEMENT_SELECT_PROJECT = "Select";

        /// <summary>
        /// XPath：アセンブリバージョン
        /// </summary>
        public const string XPATH_ASSEMBLY_VERSION = "/BRIROREN/ApplicationInfo/AssemblyVersion";
        /// <summary>
        /// XPath：BRIROREN
        /// </summary>
        private const string XPATH_BRIROREN = "/BRIROREN";
        /// <summary>
        /// XPath：プロジェクタ
        /// </summary>
        private const string XPATH_PROJ = "/BRIROREN/Projector";
        /// <summary>
        /// XPath：グループ
        /// </summary>
        private const string XPATH_GROUP = "/BRIROREN/Group";
        /// <summary>
        /// XPath：キーワード
        /// </summary>
        private const string XPATH_KEYWORD = "/BRIROREN/Keyword";
        /// <summary>
        /// XPath：一括輝度調整
        /// </summary>
        private const string XPATH_BRIGHTNESSCONTROL = "/BRIROREN/BrightnessControl";
        /// <summary>
        /// XPath：アプリケーション情報
        /// </summary>
        private const string XPATH_APPLICATIONINFO = "/BRIROREN/ApplicationInfo";
        /// <summary>
        /// XPath：EWSサーバー接続情報
        /// </summary>
        private const string XPATH_EWSSERVERINFO = "/BRIROREN/EWSServer";
        /// <summary>
        /// XPath：コマンドファンクション情報
        /// </summary>
        private const string XPATH_COMMANDFUNCINFO = "/BRIROREN/CommandFunction";
        /// <summary>
        /// XPath：コマンド実行履歴情報
        /// </summary>
        private const string XPATH_COMMANDHISTORYINFO = "/BRIROREN/CommandHistory";
        /// <summary>
        /// XPath：切換完了確認情報
        /// </summary>
        private const string XPATH_ACTIVATIONCONFIRMINFO = "/BRIROREN/ActivationConfirm";
        /// <summary>
        /// XPath：コマンド実行履歴コマンドファイル情報
        /// </summary>
        private const string XPATH_COMMANDFILELISTINFO = "/BRIROREN/CommandFileListInfo";
        /// <summary>
        /// XPath：Webカメラ
        /// </summary>
        private const string XPATH_CAMERA = "/BRIROREN/Camera";
        /// <summary>
        /// XPath：チャンネル選局情報
        /// </summary>
        private const string XPATH_TVCHANNELINFO = "/BRIROREN/TVChannelInfo";
        /// <summary>
        /// XPath：GeometryManagerProサービス接続情報
        /// </summary>
        private const string XPATH_GMPSERVICEINFO = "/BRIROREN/GMPService";
        /// <summary>
        /// XPath：CUKサーバー接続プロジェクト情報
        /// </summary>
        private const string XPATH_CUKPROJECTINFO = "/BRIROREN/CUKProject";
        /// <summary>
        /// XMLファイル名
        /// </summary>
        private const string XML_FILE = "BRIRORENData.xml";
        /// <summary>
        ///バックアップXMLファイル名
        /// </summary>
        private const string BAK_XML_FILE = "BRIRORENData_bak.xml";
        #endregion

        #region メンバ変数
        /// <summary>
        /// プロジェクタ情報リスト
        /// </summary>
        private List<ClsProjectorInfo> _projectorList = new List<ClsProjectorInfo>();
        /// <summary>
        /// グループ情報リスト
        /// </summary>
        private List<ClsGroupInfo> _groupList = new List<ClsGroupInfo>();
        /// <summary>
        /// キーワード情報リスト
        /// </summary>
        private List<ClsKeywordInfo> _keywordList = new List<ClsKeywordInfo>();
        /// <summary>
        /// 一括輝度調整情報リスト
        /// </summary>
        private List<ClsBrightnessControlInfo> _brightnessControlList = new List<ClsBrightnessControlInfo>();
        /// <summary>
        /// カメラ情報リスト
        /// </summary>
        private List<ClsCameraInfo> _cameraList = new List<ClsCameraInfo>();

        /// <summary>
        /// EWSサーバー情報
        /// </summary>
        private ClsEWSServerInfo _ewsServerInfo = new ClsEWSServerInfo();

        /// <summary>
        /// コマンド情報
        /// </summary>
        private ClsCommandFuncInfo _commandFuncInfo =new ClsCommandFuncInfo();

        /// <summary>
        /// 切換完了確認情報
        /// </summary>
        private ClsActivationConfirmInfo _activationConfirmInfo = new ClsActivationConfirmInfo();
        
        /// <summary>
        /// コマンド実行履歴情報
        /// </summary>
        private List<String> _commandHistoryInfo = new List<String>();
        
        /// <summary>
        /// コマンド情報リスト
        /// </summary>
        private List<ClsCommandFunctionListInfo> _commandFunctionListInfo = new List<ClsCommandFunctionListInfo>();

        /// <summary>
        /// コマンド情報ファイルリスト
        /// </summary>
        private List<ClsCommandFunctionListInfo> _commandFileListInfo = new List<ClsCommandFunctionListInfo>();

        /// <summary>
        /// チャンネル情報
        /// </summary>
        private List<TVChannelInfo> _tvChannelListInfo = new List<TVChannelInfo>();

        /// <summary>
        /// GeometryManagerProサービス接続情報
        /// </summary>
        private ClsGMPServiceInfo _geometryManagerProServiceInfo = new ClsGMPServiceInfo();

        /// <summary>
        /// CUKサーバー接続プロジエクト情報
        /// </summary>
        private CUKWebProjectInfo _cukProjectInfo = new CUKWebProjectInfo();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="brirorenDataControl">設定データ管理クラス</param>
        public ProjectorInfoDataManager(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl)
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// XMLファイル名(拡張子付き、フルパスではない)
        /// </summary>
        public override string XmlFile
        {
            // Returns only the bare file name held in XML_FILE, with its extension and without any
            // folder. Whatever joins it to a directory does so outside this getter, so changing
            // the constant changes which file name this manager reports for every load and save.
            get
            {
                // A constant, so every call returns the same string; nothing in this class changes
                // it at run time.
                return XML_FILE;
            }
        }
        /// <summary>
        /// バックアップ用XMLファイル名
        /// </summary>
        public override string BackupXmlFile
        {
            // Returns the backup name held in BAK_XML_FILE, again without any folder. Keep it
            // different from XML_FILE so the main file and its backup can never end up with the
            // same name.
            get
            {
                return BAK_XML_FILE;
            }
        }
        /// <summary>
        /// プロジェクタ情報リスト
        /// </summary>
        public List<ClsProjectorInfo> ProjectorList
        {
            // Replaces the list reference as a whole. GetProjectorList later calls Clear on
            // whatever list is held at that moment, so a list passed in here and still used
            // elsewhere is emptied and refilled in place by that reader.
            set
            {
                _projectorList = value;
            }

            // Hands out the live list, not a copy. Callers that add, remove or edit entries change
            // what GetProjInfo, GetProjListByGroup and the other lookups see, while the XML
            // document stays as it was until an Update or Create method writes to it.
            get
            {
                return _projectorList;
            }
        }
        /// <summary>
        /// グループ情報リスト
        /// </summary>
        public List<ClsGroupInfo> GroupList
        {
            // Swaps in a new group list. GetGroupList clears it in place, and DeleteGroupData and
            // UpdateGroupParentIndex edit it directly, so every one of them works on the list most
            // recently set here.
            set
            {
                _groupList = value;
            }

            // Returns the live list that GetGroupInfo, GetGroupName, GetGroupListByGroup and the
            // recursive name and index walks search. While it is empty, those return null, empty
            // strings, empty lists or empty arrays.
            get
            {
                return _groupList;
            }
        }
        /// <summary>
        /// 一括輝度調整情報リスト
        /// </summary>
        public List<ClsBrightnessControlInfo> BrightnessControlList
        {
            // Replaces the brightness-control list reference; GetBrightnessControlList later
            // clears and refills whichever list is held here at that time.
            set
            {
                _brightnessControlList = value;
            }

            // The live list searched by GetBrightnessControlInfo and GetBrightnessControlName;
            // deleting an element with SaveBrightnessCtrlToBRIRORENDataXml does not remove the
            // entry from it.
            get
            {
                return _brightnessControlList;
            }
        }
        /// <summary>
        /// キーワード情報リスト
        /// </summary>
        public List<ClsKeywordInfo> KeywordList
        {
            // Replaces the keyword list reference; GetKeywordList clears and refills the list held
            // at that time.
            set
            {
                _keywordList = value;
            }
            // The live list searched by GetKeywordInfo and GetKeywordName. CreateKeywordInfo and
            // DeleteByKeyword edit only the XML, so this list reflects them only after
            // GetKeywordList runs again.
            get
            {
                return _keywordList;
            }
        }
        /// <summary>
        /// カメラ情報リスト
        /// </summary>
        public List<ClsCameraInfo> CameraList
        {
            // Replaces the camera list reference that GetCameraInfo searches.
            set
            {
                _cameraList = value;
            }
            // Returns the live camera list. The camera update methods write only to the XML and do
            // not touch the entries held here.
            get
            {
                return _cameraList;
            }
        }

        /// <summary>
        /// EWSサーバー情報
        /// </summary>
        public ClsEWSServerInfo EWSServerInfo 
        { 
            // GetEWSServerInfo first blanks IPAddress, User and Pass on the object held here, and
            // then replaces it with a new instance for each EWSServer element found. A reference
            // taken before that call therefore sees empty strings, not the values read from the
            // file.
            get{ return _ewsServerInfo; } 
            // Setting a value here only changes memory; CreateEWSServerInfo has to be called with
            // the object to put it into the file.
            set{ _ewsServerInfo = value; }
        }
        /// <summary>
        /// コマンド情報
        /// </summary>
        public ClsCommandFuncInfo CommandFuncInfo 
        { 
            // GetCommandFuncInfo blanks Func1 to Func3 on the held object and then replaces it
            // with a freshly read instance when a CommandFunction element exists, so old
            // references see the blanked values.
            get{ return _commandFuncInfo; } 
            // Assigning here writes nothing; CreateDirectCommandInfo persists the three Func
            // values.
            set{ _commandFuncInfo =value; }
        }

        /// <summary>
        /// 切替完了確認情報
        /// </summary>
        public ClsActivationConfirmInfo ActivationConfirmInfo
        {
            // GetActivationConfirmInfo resets this object's three fields to fixed default strings
            // and then replaces it when an ActivationConfirm element exists. The defaults
            // therefore survive only when the file has no such block.
            get { return _activationConfirmInfo; }
            // Setting a value here does not reach the file; CreateActivationConfirmInfo writes it.
            set { _activationConfirmInfo = value; }
        }
        
        /// <summary>
        /// コマンド実行履歴情報
        /// </summary>
        public List<String> CommandHistoryInfo 
        { 
            // GetCommandHistoryInfo assigns a brand new list instead of clearing this one, so a
            // list obtained here before that call keeps its old entries.
            get{ return _commandHistoryInfo; } 
            // The list given here is not written out; CreateCommandHistoryInfo takes the list to
            // persist as its argument.
            set{ _commandHistoryInfo =value; }
        }

        /// <summary>
        /// コマンド情報リスト
        /// </summary>
        public List<ClsCommandFunctionListInfo> CommandFunctionListInfo
        { 
            // GetCommandFunctionInfo empties this list in place with Clear before refilling it, so
            // any list set here is the one that gets rebuilt.
            set
            {
                _commandFunctionListInfo = value;
            }
        
            // Holds only the filled Func slots that GetCommandFunctionInfo could split into one or
            // two parts; a slot's number is in CommandFunctionNumber, not in its list position.
            get
            {
                return _commandFunctionListInfo;
            }
        }

        /// <summary>
        /// コマンド情報ファイルリスト
        /// </summary>
        public List<ClsCommandFunctionListInfo> CommandFileListInfo
        {
            // GetCommandFileListInfo empties the list held here in place and refills it.
            set
            {
                _commandFileListInfo = value;
            }

            // Entries carry the position within their comma-separated element as
            // CommandFunctionNumber, counted from zero.
            get
            {
                return _commandFileListInfo;
            }
        }

        /// <summary>
        /// TVチャンネル情報
        /// </summary>
        public List<TVChannelInfo> TVChannelListInfo
        {
            // GetTVChannelInfo clears the list held here in place before rebuilding it.
            set
            {
                _tvChannelListInfo = value;
            }

            // After GetTVChannelInfo, the list has one entry for each non-empty ChannelN element,
            // ordered by channel number from 1 to 12.
            get
            {
                return _tvChannelListInfo;
            }
        }

        /// <summary>
        /// GeometryManagerProサービス接続情報
        /// </summary>
        public ClsGMPServiceInfo GMPServiceInfo 
        { 
            // Setting the object only changes memory; CreateGMPServiceInfo writes a GMPService
            // block.
            set
            {
                _geometryManagerProServiceInfo = value;
            }
            // GetGMPServiceInfo blanks IPAddress, User and Pass here and then swaps in a new
            // instance when a GMPService element exists.
            get
            {
                return _geometryManagerProServiceInfo;
            }
        }

        /// <summary>
        /// CUKサーバー接続プロジェクト情報
        /// </summary>
        public CUKWebProjectInfo SelectCUKProjectInfo
        {
            // Setting the object only changes memory; CreateCUKProjectInfo stores just its
            // projectName.
            set
            {
                _cukProjectInfo = value;
            }
            // After GetCUKProjectInfo, a file with a CUKProject block yields a new instance with
            // only projectName read from it; with no block, the held object keeps its four blanked
            // fields.
            get
            {
                return _cukProjectInfo;
            }
        }
        #endregion

        #region プロジェクタ情報操作
        /// <summary>
        /// 指定プロジェクタの情報リストを返す
        /// </summary>
        /// <param name="projIndex">インデックス</param>
        /// <returns>プロジェクタ情報リスト</returns>
        public List<ClsProjectorInfo> GetProjInfoList(string projIndex)
        {
            // Returns a list that holds at most one element: the first projector whose Index
            // equals projIndex by ordinal string comparison. An index that matches nothing yields
            // an empty list, never null, so callers can iterate the result directly.
            List<ClsProjectorInfo> projectorInfoList = new List<ClsProjectorInfo>();
            for (int i = 0; i < _projectorList.Count; i++)
            {
                if (_projectorList[i].Index == projIndex)
                {
                    projectorInfoList.Add(_projectorList[i]);
                    // Stopping at the first match means that if two entries shared an Index, only
                    // the one earlier in _projectorList would ever be returned.
                    break;
                }
            }
            return projectorInfoList;
        }

        /// <summary>
        /// プロジェクタ情報クラスのインスタンスを返す
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        /// <returns>指定したインデックスのプロジェクタ情報、見つからない場合はnullを返す</returns>
        public ClsProjectorInfo GetProjInfo(string projIndex)
        {
            // Linear search over _projectorList that returns the shared instance itself. Changes
            // made through it alter the in-memory entry at once but reach the file only through
            // one of the Update or Renew methods. Null signals that no projector has this index.
            ClsProjectorInfo projInfo = null;
            for (int i = 0; i < _projectorList.Count; i++)
            {
                if (_projectorList[i].Index == projIndex)
                {
                    projInfo = _projectorList[i];
                    break;
                }
            }
            return projInfo;
        }

        /// <summary>
        /// プロジェクタ名を返す
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        /// <returns>プロジェクタ名</returns>
        public string GetProjectorName(string projIndex)
        {
            // Starts from an empty string so an unknown index gives an empty name instead of null;
            // a known projector returns whatever its Name holds.
            string projName = string.Empty;
            ClsProjectorInfo projInfo = GetProjInfo(projIndex);
            if (projInfo != null)
            {
                projName = projInfo.Name;
            }
            return projName;
        }

        /// <summary>
        /// プロジェクタの親グループ名を返す
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        /// <returns>プロジェクタの親グループ名</returns>
        public string GetParentGroupName(string projIndex)
        {
            // Resolves in two steps: the projector's ParentGroupIndex from _projectorList, then
            // the name from _groupList through GetGroupName. Both lists must be loaded first. An
            // unknown projector and a parent missing from _groupList both give an empty string.
            string parentGroupName = string.Empty;
            ClsProjectorInfo projInfo = GetProjInfo(projIndex);
            if (projInfo != null)
            {
                parentGroupName = GetGroupName(projInfo.ParentGroupIndex);
            }
            return parentGroupName;
        }

        /// <summary>
        /// プロジェクタのIPアドレスを返す
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        /// <returns>プロジェクタのIPアドレス文字列</returns>
        public string GetProjectorIPAddress(string projIndex)
        {
            // Returns the projector's IPAddressStr, or an empty string when no projector has this
            // index.
            string ipAddress = string.Empty;
            ClsProjectorInfo projInfo = GetProjInfo(projIndex);
            if (projInfo != null)
            {
                ipAddress = projInfo.IPAddressStr;
            }
            return ipAddress;
        }

        /// <summary>
        /// プロジェクタのモデル名を返す
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        /// <returns>プロジェクタのモデル名</returns>
        public string GetProjectorModelName(string projIndex)
        {
            // Returns the stored model name, or an empty string for an unknown index.
            string modelName = string.Empty;
            ClsProjectorInfo projInfo = GetProjInfo(projIndex);
            if (projInfo != null)
            {
                modelName = projInfo.ModelName;
            }
            return modelName;
        }

        /// <summary>
        /// Reads SerialNo from the error-projector record passed in, not from _projectorList. A
        /// null record and a null SerialNo both yield the three-dash text; an empty SerialNo is
        /// returned unchanged, since only null is replaced.
        /// </summary>
        public string GetProjectorSerialNumber(ClsErrorProjectorInfo info)
        {
            string serialNumber = "---";
            if (info != null)
            {
                serialNumber = info.SerialNo;
            }
            // This second check covers a record that exists but carries no serial number, which
            // the first branch would have copied as null.
            if ( serialNumber == null)
            {
                serialNumber = "---";
            }
            return serialNumber;
        }

        /// <summary>
        /// グループ情報クラスのインスタンスを返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ情報クラスのインスタンス</returns>
        public ClsGroupInfo GetGroupInfo(string groupIndex)
        {
            // Returns the first group in _groupList whose Index matches, or null. The instance is
            // shared, so edits to it change the list directly; UpdateGroupInfo must be called to
            // write them to the file.
            ClsGroupInfo groupInfo = null;
            foreach (ClsGroupInfo tempGroupInfo in _groupList)
            {
                if (tempGroupInfo.Index == groupIndex)
                {
                    groupInfo = tempGroupInfo;
                    break;
                }
            }
            return groupInfo;
        }
        /// <summary>
        /// Webカメラ情報クラスのインスタンスを返す
        /// </summary>
        /// <param name="cameraIndex">Webカメラインデックス</param>
        /// <returns>Webカメラ情報クラスのインスタンス</returns>
        public ClsCameraInfo GetCameraInfo(string cameraIndex)
        {
            // Returns the first camera in _cameraList with a matching Index, or null when none
            // matches or the list is empty.
            ClsCameraInfo cameraInfo = null;
            foreach (ClsCameraInfo tempCameraInfo in _cameraList)
            {
                if (tempCameraInfo.Index == cameraIndex)
                {
                    cameraInfo = tempCameraInfo;
                    break;
                }
            }
            return cameraInfo;
        }

        /// <summary>
        /// 一括輝度調整情報クラスのインスタンスを返す
        /// </summary>
        /// <param name="brightnessControlIndex">一括輝度調整インデックス</param>
        /// <returns>一括輝度調整情報クラスのインスタンス</returns>
        public ClsBrightnessControlInfo GetBrightnessControlInfo(string brightnessControlIndex)
        {
            // Returns the first brightness-control entry with this Index, or null; it searches the
            // list loaded by GetBrightnessControlList.
            ClsBrightnessControlInfo brightnessControlInfo = null;
            foreach (ClsBrightnessControlInfo tempBrightnessControlInfo in _brightnessControlList)
            {
                if (tempBrightnessControlInfo.Index == brightnessControlIndex)
                {
                    brightnessControlInfo = tempBrightnessControlInfo;
                    break;
                }
            }
            return brightnessControlInfo;
        }

        /// <summary>
        /// アプリケーション情報を設定データファイルに記録する
        /// </summary>
        public void UpdateApplicationInfomation()
        {
            // Writes the application name, the version string and the assembly version into an
            // ApplicationInfo block under the root, creating the block when it is absent, and then
            // saves the whole document.
            XmlNode brirorenNode;
            XmlNode appInfoNode;

            // calVersion stays true only when no direct child of the root is named
            // ApplicationInfo; true selects the branch that builds the block from scratch.
            bool calVersion = true;
            // The document must already have its BRIROREN root element, because the loop below
            // reads ChildNodes of the result without a null check.
            brirorenNode = _xmlDocument.SelectSingleNode(XPATH_BRIROREN);
            foreach (XmlNode tempNode in brirorenNode.ChildNodes)
            {
                if (tempNode.Name == ELEMENT_APPLICATIONINFO)
                {
                    calVersion = false;
                    break;
                }
            }
            if (calVersion == true)
            {
                // New block: every PrependChild puts its node first, so after the three steps the
                // order is AssemblyVersion, ApplicationName, ApplicationVersion, the reverse of
                // the order in which they are created.
                appInfoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_APPLICATIONINFO, "");

                XmlNode versNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_APPLICATIONVERSION, "");
                // The version text comes from ClsBRIRORENMisc.GetVersionString, while the
                // AssemblyVersion element below uses GetVersion().ToString(); the two may be
                // formatted differently.
                versNode.InnerText = ClsBRIRORENMisc.GetVersionString();
                appInfoNode.PrependChild(versNode);

                XmlNode nameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_APPLICATIONNAME, "");
                nameNode.InnerText = ClsAppConfig.ApplicationName;
                appInfoNode.PrependChild(nameNode);

                XmlNode verCmnNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ASSEMBLY_VERSION, "");
                verCmnNode.InnerText = ClsBRIRORENMisc.GetVersion().ToString();
                appInfoNode.PrependChild(verCmnNode);
            }
            else
            {
                // Existing block: ApplicationVersion and ApplicationName must be present, since
                // they are used without a null check; only AssemblyVersion is created when
                // missing. Prepending a child that is already in the block moves it to the front,
                // which restores the same three-element order ahead of any other children.
                appInfoNode = _xmlDocument.SelectSingleNode(XPATH_APPLICATIONINFO);
                //Application Version
                XmlNode versNode = appInfoNode.SelectSingleNode(ELEMENT_APPLICATIONVERSION);
                versNode.InnerText = ClsBRIRORENMisc.GetVersionString();
                appInfoNode.PrependChild(versNode);

                //Application Name
                XmlNode nameNode = appInfoNode.SelectSingleNode(ELEMENT_APPLICATIONNAME);
                nameNode.InnerText = ClsAppConfig.ApplicationName;
                appInfoNode.PrependChild(nameNode);

                //AssemblyVersion
                XmlNode verCmnNode = appInfoNode.SelectSingleNode(ELEMENT_ASSEMBLY_VERSION);
                // A block without AssemblyVersion gets a new element here, and the PrependChild
                // below attaches it at the front.
                if (verCmnNode == null)
                {
                    verCmnNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ASSEMBLY_VERSION, "");
                }
                verCmnNode.InnerText = ClsBRIRORENMisc.GetVersion().ToString();
                appInfoNode.PrependChild(verCmnNode);
            }
            // Prepending the block to the root inserts it, or moves it if it is already there, as
            // the root's first child. ApplicationInfo therefore leads the file after every call,
            // even if CreateProjectorInfo had placed a Projector ahead of it.
            brirorenNode.PrependChild(appInfoNode);
            // Saves the whole document, not only this block, so any earlier edits that were not
            // saved, such as a Projector element added by CreateProjectorInfo, are written at the
            // same time.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// プロジェクタ情報を設定データファイルに記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorInfo(ClsProjectorInfo projInfo)
        {
            // Finds the Projector element whose Index text equals projInfo.Index, rewrites its
            // children from the object, saves once and stops. If no element matches, nothing is
            // written and no save happens. Name, ModelName, Category, Developer and
            // ParentGroupIndex are not touched here; RenewProjectorInfo also writes the first
            // three.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                // Every Projector element visited before the match must have an Index child,
                // because its InnerText is read without a null check.
                XmlNode checkNode = projNode.SelectSingleNode(ELEMENT_INDEX);
                // Ordinal string comparison: an Index of 10001 matches only the exact text 10001,
                // so surrounding whitespace in the file prevents a match.
                if (checkNode.InnerText == projInfo.Index)
                {
                    XmlNode updateNode;

                    // IPAddress, User and Password are written without a null check.
                    // CreateProjectorInfo writes all three, so elements it built satisfy this.
                    updateNode = projNode.SelectSingleNode(ELEMENT_IPADDRESS);
                    updateNode.InnerText = projInfo.IPAddressStr;
                    updateNode = projNode.SelectSingleNode(ELEMENT_USER);
                    updateNode.InnerText = projInfo.User;
                    updateNode = projNode.SelectSingleNode(ELEMENT_PASSWORD);
                    updateNode.InnerText = projInfo.Password;

                    // Pattern used from here on: overwrite the child when it exists, otherwise
                    // create it and append it at the end of the Projector element. Children added
                    // this way land after the ones CreateProjectorInfo wrote, so element order can
                    // differ between files; the readers in this class pass each element name
                    // separately, so order does not affect them.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PJLINKPASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PJLinkPassword;
                    }
                    else
                    {
                        // checkNode.ParentNode is the same Projector element as projNode, reached
                        // through its Index child; the new element is appended to it.
                        XmlNode targetnode = checkNode.ParentNode;
                        // Elements are created with an empty namespace URI, matching the other
                        // elements this class creates.
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PJLINKPASSWORD, "");
                        testnode.InnerText = projInfo.PJLinkPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The three signage elements are written without a create-if-missing branch.
                    // GetProjectorList adds all three to every Projector node it reads, so loading
                    // the list before calling this method ensures they exist.
                    updateNode = projNode.SelectSingleNode(ELEMENT_USE_DEFAULT_SIGNAGE_SETTING);
                    // bool.ToString writes True or False, which GetProjectorList parses back with
                    // bool.TryParse; any other text there makes that reader apply
                    // SetDefaultSignageSetting instead.
                    updateNode.InnerText = projInfo.UseDefaultSignageSetting.ToString();
                    updateNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_USER_NAME);
                    updateNode.InnerText = projInfo.SignageUserName;
                    updateNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_PASSWORD);
                    updateNode.InnerText = projInfo.SignagePassword;
                    
                    // Memo is written without a null check; CreateProjectorInfo writes it for
                    // every new projector.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                    updateNode.InnerText = projInfo.Memo;

                    // Memo2 may be missing from a Projector element, so it goes through the
                    // create-if-missing pattern.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO2);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.Memo2;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO2, "");
                        testnode.InnerText = projInfo.Memo2;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }


                    // SerialNumber is written from the object as it is. GetProjectorList never
                    // reads this element back and sets SerialNumber to null on every object it
                    // builds, so what lands here depends on whether the caller filled it in.
                    updateNode = projNode.SelectSingleNode(ELEMENT_SERIALNUMBER);
                    updateNode.InnerText = projInfo.SerialNumber;
                    // Convert.ToString on a bool gives True or False; GetProjectorList converts
                    // the text back with Convert.ToBoolean, which accepts those forms and treats
                    // an empty element as false.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALIDNETWORKCAM);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.ValidNetworkCamera);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDNETWORKCAM, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.ValidNetworkCamera);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The network camera address, user and password are stored as plain strings,
                    // with no parsing here or in GetProjectorList.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_IP);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraIP;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_IP, "");
                        testnode.InnerText = projInfo.NetworkCameraIP;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_USER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraUserName;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_USER, "");
                        testnode.InnerText = projInfo.NetworkCameraUserName;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The camera password is written into the element's text as given, like the
                    // other credentials in this method.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_PASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraPassword;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_PASSWORD, "");
                        testnode.InnerText = projInfo.NetworkCameraPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ValidJudgment and the fields after it belong to NetworkCameraJudgment, which
                    // must not be null here because its members are read directly.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_VALID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ValidJudgment);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_VALID, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ValidJudgment);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Each corner is stored as X and Y separated by a comma; a Point of (400, 0)
                    // becomes 400,0. GetProjectorList splits the text on the comma and converts
                    // both halves back to integers.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_TL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopLeft.X, projInfo.NetworkCameraJudgment.TopLeft.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TL, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopLeft.X, projInfo.NetworkCameraJudgment.TopLeft.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // Top-right corner in the same X,Y layout; when this element's text is empty,
                    // GetProjectorList uses (400, 0).
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_TR);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopRight.X, projInfo.NetworkCameraJudgment.TopRight.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TR, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopRight.X, projInfo.NetworkCameraJudgment.TopRight.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // Bottom-left corner; when this element's text is empty, GetProjectorList uses
                    // (0, 300).
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_BL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomLeft.X, projInfo.NetworkCameraJudgment.BottomLeft.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BL, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomLeft.X, projInfo.NetworkCameraJudgment.BottomLeft.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // Bottom-right corner; when this element's text is empty, GetProjectorList
                    // uses (400, 300). With the other three empty defaults, the four corners form
                    // a rectangle from (0, 0) to (400, 300).
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_BR);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomRight.X, projInfo.NetworkCameraJudgment.BottomRight.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BR, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomRight.X, projInfo.NetworkCameraJudgment.BottomRight.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // JudgmentLevel is written as a plain integer; when the element's text is
                    // empty, GetProjectorList uses 4.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_LEVEL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.JudgmentLevel);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_LEVEL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.JudgmentLevel);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // PowerOnCheck is stored as True or False and read back as false when the
                    // element's text is empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_POWER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PowerOnCheck);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POWER, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PowerOnCheck);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // NoSignalCheck follows the same True or False form, with false as the
                    // reader's default.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.NoSignalCheck);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.NoSignalCheck);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Interval is written as an integer; when the element's text is empty,
                    // GetProjectorList uses 1.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_INTERVAL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.Interval);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_INTERVAL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.Interval);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // PersonDetMask is stored as True or False. Unlike most flags here, an empty
                    // element reads back as true.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PersonDetMask);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PersonDetMask);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // PopupDet is stored as True or False and read back as false when empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PopupDet);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PopupDet);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ImageData is a string, so Convert.ToString returns the same text. Setting
                    // InnerText stores it as character data, and any markup characters in it are
                    // escaped when the document is saved.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ImageData);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ImageData);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ImageSize is stored as width and height separated by a comma; 640 by 480
                    // becomes 640,480. When the element's text is empty, GetProjectorList uses a
                    // size of 0 by 0.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.ImageSize.Width, projInfo.NetworkCameraJudgment.ImageSize.Height);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.ImageSize.Width, projInfo.NetworkCameraJudgment.ImageSize.Height);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ValidDigitalLinkBox is written as True or False; the box address, user and
                    // password follow as plain strings.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALIDDIGITALLINKBOX);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.ValidDigitalLinkBox);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDDIGITALLINKBOX, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.ValidDigitalLinkBox);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The digital link box address is kept as text and is never parsed by this
                    // class.
                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_IP);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxIP;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_IP, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxIP;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_USER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxUserName;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_USER, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxUserName;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_PASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxPassword;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_PASSWORD, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The map group id and the map size and position fields are strings, written
                    // and read back without conversion.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupID;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUPID, "");
                        testnode.InnerText = projInfo.MapGroupID;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // MapGroupBaseW and MapGroupBaseH are strings on the object, so no number
                    // formatting happens here.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEWIDTH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupBaseW;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEWIDTH, "");
                        testnode.InnerText = projInfo.MapGroupBaseW;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEHEIGHT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupBaseH;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEHEIGHT, "");
                        testnode.InnerText = projInfo.MapGroupBaseH;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // MapPositionX and MapPositionY are stored exactly as the object holds them.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_X);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapPositionX;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_X, "");
                        testnode.InnerText = projInfo.MapPositionX;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_Y);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapPositionY;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_Y, "");
                        testnode.InnerText = projInfo.MapPositionY;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // MapDeviceSelect is written as True or False. For projectors an empty element
                    // reads back as true, whereas GetGroupList reads an empty one as false.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_DEVICE_SELECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.MapDeviceSelect);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_DEVICE_SELECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.MapDeviceSelect);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // EWSRigistSupport is stored as True or False and read back as false when
                    // empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_REGIST);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.EWSRigistSupport);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_REGIST, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.EWSRigistSupport);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // EWSDeviceID is a plain string written under the EWSProjID element.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_PROJID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.EWSDeviceID;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_PROJID, "");
                        testnode.InnerText = projInfo.EWSDeviceID;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // An enum's ToString writes its member name. GetProjectorList compares the
                    // text with the names of Hotplug and HotplugWithPower and maps anything else,
                    // including an empty element, to None.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_HOTPLUG_CONTROL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.HotplugControl.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_HOTPLUG_CONTROL, "");
                        testnode.InnerText = projInfo.HotplugControl.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The preview size and position fields are strings and are written as they
                    // are.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_GROUP_BASEWIDTH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewGroupBaseW;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEWIDTH, "");
                        testnode.InnerText = projInfo.PreviewGroupBaseW;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_GROUP_BASEHEIGHT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewGroupBaseH;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEHEIGHT, "");
                        testnode.InnerText = projInfo.PreviewGroupBaseH;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_POSITION_X);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewPositionX;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_X, "");
                        testnode.InnerText = projInfo.PreviewPositionX;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_POSITION_Y);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewPositionY;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_Y, "");
                        testnode.InnerText = projInfo.PreviewPositionY;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // LANPreviewExpansion is written as an integer; when the element's text is
                    // empty, GetProjectorList uses 1.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_EXPANSION);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.LANPreviewExpansion.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_EXPANSION, "");
                        testnode.InnerText = projInfo.LANPreviewExpansion.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // PushNotification is stored as True or False and read back as false when
                    // empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALID_PUSH_NOTIFICATION);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.PushNotification);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALID_PUSH_NOTIFICATION, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.PushNotification);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // RouteMaxHopID is written as an integer. GetProjectorList reads it inside a
                    // try block, so unreadable text there leaves the projector's value as it was
                    // before the conversion.
                    updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_MAX_HOPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_MAX_HOPID, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Route entries are written as HostIP and Hostname joined by a comma, with a
                    // semicolon between entries and none after the last. Entries h1/n1 and h2/n2
                    // give h1,n1;h2,n2, and an empty list gives an empty element.
                    updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_ENTRY_TABLE);
                    if (updateNode != null)
                    {
                        // The string is built fresh for each call, so the element is replaced
                        // entirely and never appended to.
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            // The separator goes only between entries: with three entries, passes
                            // 0 and 1 add a semicolon and pass 2 does not.
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        updateNode.InnerText = setData;
                    }
                    else
                    {
                        // The missing-element branch builds the same joined text and appends a new
                        // RouteEntryTable element with it.
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_ENTRY_TABLE, "");
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        testnode.InnerText = setData;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // One save covers all the writes above; the break ends the search, so a later
                    // Projector element with the same Index is left unchanged.
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// プロジェクタ情報取得場合のXml設定情報更新
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void RenewProjectorInfo(ClsProjectorInfo projInfo)
        {
            // Same write-back as UpdateProjectorInfo, with three extra fields: ModelName, Name and
            // Category. Fields are overwritten when present and appended when missing, and a save
            // follows only when some Projector element's Index matches.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                XmlNode checkNode = projNode.SelectSingleNode(ELEMENT_INDEX);
                // Matching again goes by exact ordinal text equality between the Index element and
                // projInfo.Index.
                if (checkNode.InnerText == projInfo.Index)
                {
                    XmlNode updateNode;

                    // IPAddressStr is written here, and GetProjectorList parses the element with
                    // IPAddress.Parse, which throws on empty or malformed text; the value stored
                    // here therefore has to be a parseable address for the next load to succeed.
                    updateNode = projNode.SelectSingleNode(ELEMENT_IPADDRESS);
                    updateNode.InnerText = projInfo.IPAddressStr;
                    updateNode = projNode.SelectSingleNode(ELEMENT_USER);
                    updateNode.InnerText = projInfo.User;
                    updateNode = projNode.SelectSingleNode(ELEMENT_PASSWORD);
                    updateNode.InnerText = projInfo.Password;

                    // When PJLinkPassword is absent, GetProjectorList falls back to the Password
                    // element; writing it here makes the two independent from then on.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PJLINKPASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PJLinkPassword;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PJLINKPASSWORD, "");
                        testnode.InnerText = projInfo.PJLinkPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Signage elements are written without a null check, as in
                    // UpdateProjectorInfo; GetProjectorList creates them for every Projector node
                    // it reads.
                    updateNode = projNode.SelectSingleNode(ELEMENT_USE_DEFAULT_SIGNAGE_SETTING);
                    updateNode.InnerText = projInfo.UseDefaultSignageSetting.ToString();
                    updateNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_USER_NAME);
                    updateNode.InnerText = projInfo.SignageUserName;
                    updateNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_PASSWORD);
                    updateNode.InnerText = projInfo.SignagePassword;

                    // Memo is written without a null check; Memo2 below is created when missing.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                    updateNode.InnerText = projInfo.Memo;

                    // Memo2 follows the create-if-missing pattern.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO2);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.Memo2;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO2, "");
                        testnode.InnerText = projInfo.Memo2;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // SerialNumber is written from the object; GetProjectorList does not read it
                    // back and sets it to null instead.
                    updateNode = projNode.SelectSingleNode(ELEMENT_SERIALNUMBER);
                    updateNode.InnerText = projInfo.SerialNumber;
                    // From here the network camera flag, credentials and judgment fields follow
                    // the same order and text formats as in UpdateProjectorInfo.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALIDNETWORKCAM);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.ValidNetworkCamera);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDNETWORKCAM, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.ValidNetworkCamera);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The camera address, user and password are plain strings with no validation
                    // here.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_IP);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraIP;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_IP, "");
                        testnode.InnerText = projInfo.NetworkCameraIP;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_USER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraUserName;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_USER, "");
                        testnode.InnerText = projInfo.NetworkCameraUserName;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_PASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.NetworkCameraPassword;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_PASSWORD, "");
                        testnode.InnerText = projInfo.NetworkCameraPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // NetworkCameraJudgment must not be null, because its members are read
                    // directly for every field below.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_VALID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ValidJudgment);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_VALID, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ValidJudgment);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Corner points use the X,Y text form; integer coordinates mean the text holds
                    // exactly one comma per corner, as GetProjectorList expects when it splits.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_TL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopLeft.X, projInfo.NetworkCameraJudgment.TopLeft.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TL, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopLeft.X, projInfo.NetworkCameraJudgment.TopLeft.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_TR);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopRight.X, projInfo.NetworkCameraJudgment.TopRight.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TR, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopRight.X, projInfo.NetworkCameraJudgment.TopRight.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_BL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomLeft.X, projInfo.NetworkCameraJudgment.BottomLeft.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BL, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomLeft.X, projInfo.NetworkCameraJudgment.BottomLeft.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_POS_BR);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomRight.X, projInfo.NetworkCameraJudgment.BottomRight.Y);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BR, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomRight.X, projInfo.NetworkCameraJudgment.BottomRight.Y);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // JudgmentLevel, Interval and the check flags are written as in
                    // UpdateProjectorInfo, so both methods produce identical text for the same
                    // object.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_LEVEL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.JudgmentLevel);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_LEVEL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.JudgmentLevel);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_POWER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PowerOnCheck);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POWER, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PowerOnCheck);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.NoSignalCheck);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.NoSignalCheck);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Interval stays an integer in text form; an empty element reads back as 1.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_INTERVAL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.Interval);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_INTERVAL, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.Interval);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PersonDetMask);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PersonDetMask);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PopupDet);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PopupDet);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ImageData is written as a string unchanged.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ImageData);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ImageData);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ImageSize is written as width and height separated by a comma.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.ImageSize.Width, projInfo.NetworkCameraJudgment.ImageSize.Height);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE, "");
                        testnode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.ImageSize.Width, projInfo.NetworkCameraJudgment.ImageSize.Height);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Digital link box flag and credentials follow, each created when missing.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALIDDIGITALLINKBOX);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.ValidDigitalLinkBox);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDDIGITALLINKBOX, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.ValidDigitalLinkBox);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_IP);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxIP;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_IP, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxIP;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_USER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxUserName;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_USER, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxUserName;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_DIGITALLINK_PASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.DigitalLinkBoxPassword;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_PASSWORD, "");
                        testnode.InnerText = projInfo.DigitalLinkBoxPassword;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // Map fields are strings and are copied straight through.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupID;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUPID, "");
                        testnode.InnerText = projInfo.MapGroupID;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEWIDTH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupBaseW;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEWIDTH, "");
                        testnode.InnerText = projInfo.MapGroupBaseW;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEHEIGHT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapGroupBaseH;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEHEIGHT, "");
                        testnode.InnerText = projInfo.MapGroupBaseH;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_X);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapPositionX;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_X, "");
                        testnode.InnerText = projInfo.MapPositionX;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_Y);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.MapPositionY;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_Y, "");
                        testnode.InnerText = projInfo.MapPositionY;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // MapDeviceSelect is written as True or False.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_DEVICE_SELECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.MapDeviceSelect);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_DEVICE_SELECT, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.MapDeviceSelect);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // EWS registration flag and device id follow, then the hotplug member name.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_REGIST);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.EWSRigistSupport);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_REGIST, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.EWSRigistSupport);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_PROJID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.EWSDeviceID;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_PROJID, "");
                        testnode.InnerText = projInfo.EWSDeviceID;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The hotplug setting is stored by enum member name, matching what
                    // GetProjectorList compares against.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_HOTPLUG_CONTROL);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.HotplugControl.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_HOTPLUG_CONTROL, "");
                        testnode.InnerText = projInfo.HotplugControl.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // Preview size and position strings, then the expansion integer.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_GROUP_BASEWIDTH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewGroupBaseW;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEWIDTH, "");
                        testnode.InnerText = projInfo.PreviewGroupBaseW;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_GROUP_BASEHEIGHT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewGroupBaseH;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEHEIGHT, "");
                        testnode.InnerText = projInfo.PreviewGroupBaseH;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_POSITION_X);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewPositionX;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_X, "");
                        testnode.InnerText = projInfo.PreviewPositionX;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_POSITION_Y);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.PreviewPositionY;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_Y, "");
                        testnode.InnerText = projInfo.PreviewPositionY;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // LANPreviewExpansion is written as an integer.
                    updateNode = projNode.SelectSingleNode(ELEMENT_PREVIEW_EXPANSION);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = projInfo.LANPreviewExpansion.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_EXPANSION, "");
                        testnode.InnerText = projInfo.LANPreviewExpansion.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // ModelName, Name and Category are written without a null check;
                    // CreateProjectorInfo writes all three, so elements it built have them.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MODELNAME);
                    updateNode.InnerText = projInfo.ModelName;

                    // Unlike UpdateProjectorInfo, this method also overwrites the stored Name with
                    // projInfo.Name.
                    updateNode = projNode.SelectSingleNode(ELEMENT_NAME);
                    updateNode.InnerText = projInfo.Name;

                    // CategoryStatus is an integer written with ToString. GetProjectorList reads
                    // it with Convert.ToInt32 and uses FlatPanel_Projector when the element's text
                    // is empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_CATEGORY);
                    updateNode.InnerText = projInfo.CategoryStatus.ToString();

                    // Push notification, hop count and route table come last, in the same formats
                    // as in UpdateProjectorInfo.
                    updateNode = projNode.SelectSingleNode(ELEMENT_VALID_PUSH_NOTIFICATION);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.PushNotification);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALID_PUSH_NOTIFICATION, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.PushNotification);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // RouteMaxHopID is stored as an integer and read back inside a try block.
                    updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_MAX_HOPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_MAX_HOPID, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // The route table is joined as HostIP,Hostname pairs separated by semicolons.
                    updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_ENTRY_TABLE);
                    if (updateNode != null)
                    {
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        updateNode.InnerText = setData;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_ENTRY_TABLE, "");
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        testnode.InnerText = setData;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }
                    // A single save after all the writes, then break so only the first matching
                    // element is changed.
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// プロジェクタ名を設定データファイルに記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorName(ClsProjectorInfo projInfo)
        {
            // Writes only the Name element of the matching Projector and saves. _projectorList is
            // not touched, so the caller's object is expected to hold the new name already.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                // Every Projector element visited must have an Index child; the comparison reads
                // its InnerText directly.
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == projInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_NAME);
                    updateNode.InnerText = projInfo.Name;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// プロジェクタモデル名を設定データファイルに記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorModelName(ClsProjectorInfo projInfo)
        {
            // Writes only ModelName for the matching projector and saves; nothing else in the
            // element changes.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == projInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_MODELNAME);
                    updateNode.InnerText = projInfo.ModelName;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// プロジェクタエラー情報を記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorErrorInfo(ClsProjectorInfo projInfo)
        {
            // Writes only ErrorInfo for the matching projector and saves; the element must already
            // exist, as CreateProjectorInfo writes it.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == projInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_ERRORINFO);
                    updateNode.InnerText = projInfo.ErrorInfo;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// グループ情報を設定データファイルに記録する
        /// </summary>
        /// <param name="groupInfo">グループ情報</param>
        public void UpdateGroupInfo(ClsGroupInfo groupInfo)
        {
            // Updates the Group element whose Index matches. Name must exist; Memo is written only
            // when present and never created; every other field is created when missing.
            // ParentGroupIndex is left alone, since UpdateGroupParentIndex handles it.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
            foreach (XmlNode projNode in projNodeList)
            {
                XmlNode checkNode = projNode.SelectSingleNode(ELEMENT_INDEX);
                XmlNode updateNode;

                if (checkNode.InnerText == groupInfo.Index)
                {
                    updateNode = projNode.SelectSingleNode(ELEMENT_NAME);
                    updateNode.InnerText = groupInfo.Name;

                    // A missing Memo is skipped rather than appended, so a Group element without a
                    // Memo child still lacks one after this call.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.Memo;
                    }

                    // MapGroupImagePath and the map fields below are strings written as the object
                    // holds them.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_IMAGEPATH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapGroupImagePath;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_IMAGEPATH, "");
                        testnode.InnerText = groupInfo.MapGroupImagePath;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapGroupID;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUPID, "");
                        testnode.InnerText = groupInfo.MapGroupID;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEWIDTH);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapGroupBaseW;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEWIDTH, "");
                        testnode.InnerText = groupInfo.MapGroupBaseW;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_GROUP_BASEHEIGHT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapGroupBaseH;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEHEIGHT, "");
                        testnode.InnerText = groupInfo.MapGroupBaseH;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_X);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapPositionX;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_X, "");
                        testnode.InnerText = groupInfo.MapPositionX;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_POSITION_Y);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.MapPositionY;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_Y, "");
                        testnode.InnerText = groupInfo.MapPositionY;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_MAP_DEVICE_SELECT);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = System.Convert.ToString(groupInfo.MapDeviceSelect);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_DEVICE_SELECT, "");
                        testnode.InnerText = System.Convert.ToString(groupInfo.MapDeviceSelect);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    // EwsGroupId is stored under the EWSGroupID element and read back by
                    // GetGroupList.
                    updateNode = projNode.SelectSingleNode(ELEMENT_EWS_GROUPID);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.EwsGroupId;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_GROUPID, "");
                        testnode.InnerText = groupInfo.EwsGroupId;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    // A null IPAddress is stored as an empty element, which GetGroupList reads
                    // back as null; a set address is written through IPAddress.ToString, in dotted
                    // form for IPv4.
                    updateNode = projNode.SelectSingleNode(ELEMENT_IPADDRESS);
                    if (updateNode != null)
                    {
                        if (groupInfo.IPAddress != null)
                        {
                            updateNode.InnerText = groupInfo.IPAddress.ToString();
                        }
                        else
                        {
                            updateNode.InnerText = string.Empty;
                        }
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_IPADDRESS, "");
                        if (groupInfo.IPAddress != null)
                        {
                            testnode.InnerText = groupInfo.IPAddress.ToString();
                        }
                        else
                        {
                            testnode.InnerText = string.Empty;
                        }
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    // UserName and Password are written under the same User and Password element
                    // names that Projector elements use.
                    updateNode = projNode.SelectSingleNode(ELEMENT_USER);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.UserName;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_USER, "");
                        testnode.InnerText = groupInfo.UserName;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_PASSWORD);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.Password;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PASSWORD, "");
                        testnode.InnerText = groupInfo.Password;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    // The group's Model value goes into the ModelName element.
                    updateNode = projNode.SelectSingleNode(ELEMENT_MODELNAME);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.Model;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MODELNAME, "");
                        testnode.InnerText = groupInfo.Model;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    // ErrorInfo is created when missing, unlike UpdateProjectorErrorInfo, which
                    // expects the element to exist.
                    updateNode = projNode.SelectSingleNode(ELEMENT_ERRORINFO);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.ErrorInfo;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ERRORINFO, "");
                        testnode.InnerText = groupInfo.ErrorInfo;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }
                    // CategoryStatus is written as an integer; GetGroupList uses Projector when
                    // the element's text is empty.
                    updateNode = projNode.SelectSingleNode(ELEMENT_CATEGORY);
                    if (updateNode != null)
                    {
                        updateNode.InnerText = groupInfo.CategoryStatus.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CATEGORY, "");
                        testnode.InnerText = groupInfo.CategoryStatus.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }
                    // Saves once for all group fields, then stops at the first matching group.
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }
        /// <summary>
        /// 一括輝度調整情報を設定データファイルに記録する
        /// </summary>
        /// <param name="brightnessControlInfo">一括輝度調整情報</param>
        public void UpdateBrightnessControlInfo(ClsBrightnessControlInfo brightnessControlInfo)
        {
            // Writes Name and Memo of the matching BrightnessControl element and saves. Both are
            // written without a null check; CreateBrightnessControlInfo writes both.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROL);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == brightnessControlInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_NAME);
                    updateNode.InnerText = brightnessControlInfo.Name;
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                    updateNode.InnerText = brightnessControlInfo.Memo;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Webカメラエラー情報を記録する
        /// </summary>
        /// <param name="cameraInfo">Webカメラ情報</param>
        public void UpdateCameraErrorInfo(ClsCameraInfo cameraInfo)
        {
            // Searches Camera elements under the root by their Index child and writes the
            // ErrorInfo element; the camera entry in _cameraList is not changed.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_CAMERA);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_CAMERA_INDEX).InnerText == cameraInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_CAMERA_ERRORINFO);
                    updateNode.InnerText = cameraInfo.ErrorInfo;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }
        /// <summary>
        /// Webカメラ名を設定データファイルに記録する
        /// </summary>
        /// <param name="cameraInfo">Webカメラ情報</param>
        public void UpdateCameraName(ClsCameraInfo cameraInfo)
        {
            // Writes the camera's Name element for the first Camera whose Index matches, then
            // saves.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_CAMERA);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_CAMERA_INDEX).InnerText == cameraInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_CAMERA_NAME);
                    updateNode.InnerText = cameraInfo.Name;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }
        /// <summary>
        /// Webカメラモデル名を設定データファイルに記録する
        /// </summary>
        /// <param name="cameraInfo">Webカメラ情報</param>
        public void UpdateCameraModelName(ClsCameraInfo cameraInfo)
        {
            // The camera's Model value goes into the ModelName element; the element must already
            // exist.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_CAMERA);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_CAMERA_INDEX).InnerText == cameraInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_CAMERA_MODELNAME);
                    updateNode.InnerText = cameraInfo.Model;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// プロジェクタカテゴリ情報を記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorCategory(ClsProjectorInfo projInfo)
        {
            // Writes Category for the matching projector, creating the element when missing, and
            // saves. It leaves the other fields untouched.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                XmlNode checkNode = projNode.SelectSingleNode(ELEMENT_INDEX);
                if (checkNode.InnerText == projInfo.Index)
                {
                    XmlNode updateNode = projNode.SelectSingleNode(ELEMENT_CATEGORY);
                    if (updateNode != null)
                    {
                        // The integer CategoryStatus is stored with ToString and read back by
                        // GetProjectorList with Convert.ToInt32.
                        updateNode.InnerText = projInfo.CategoryStatus.ToString();
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CATEGORY, "");
                        testnode.InnerText = projInfo.CategoryStatus.ToString();
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// ルーティングエントリ情報を記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void UpdateProjectorRouteEntry(ClsProjectorInfo projInfo)
        {
            // Writes only the hop count and the route table of the matching projector, creating
            // either element when missing, and saves once.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                XmlNode checkNode = projNode.SelectSingleNode(ELEMENT_INDEX);
                if (checkNode.InnerText == projInfo.Index)
                {
                    XmlNode updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_MAX_HOPID);
                    if (updateNode != null)
                    {
                        // RouteMaxHopID is stored as an integer in text form.
                        updateNode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_MAX_HOPID, "");
                        testnode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
                    }

                    updateNode = projNode.SelectSingleNode(ELEMENT_ROUTE_ENTRY_TABLE);
                    if (updateNode != null)
                    {
                        // Same HostIP,Hostname joining as the full updaters: two entries h1/n1 and
                        // h2/n2 produce h1,n1;h2,n2.
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        updateNode.InnerText = setData;
                    }
                    else
                    {
                        XmlNode targetnode = checkNode.ParentNode;
                        XmlNode testnode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_ENTRY_TABLE, "");
                        string setData = string.Empty;
                        for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
                        {
                            setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                            setData = setData + ",";
                            setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                            if (loop < projInfo.LstRouteEntry.Count - 1)
                            {
                                setData = setData + ";";
                            }
                        }
                        testnode.InnerText = setData;
                        targetnode.AppendChild(testnode);
                        projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
                    }

                    // One save after both route elements, then the search ends.
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// 設定データをXMLファイルにセーブする
        /// </summary>
        public void SaveBRIRORENData()
        {
            // Writes _xmlDocument as it stands, including edits from any method that changed nodes
            // without saving, through the same call every updater in this class uses.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// プロジェクタ情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public void CreateProjectorInfo(ClsProjectorInfo projInfo)
        {
            // Builds a complete Projector element with every field the update methods know and
            // inserts it next to the existing Projector elements. _projectorList is not changed
            // here, so the new projector appears in lookups only after it is added to the list or
            // GetProjectorList runs again.
            XmlNodeList tempNodeList;
            // The element is created detached; nothing is in the document until the insertion at
            // the end.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PROJECTOR, "");

            XmlNode indexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INDEX, "");
            // The Index text is what every lookup and updater compares against, so it should be
            // unique among Projector elements; GetUnusedProjIndex provides such a value from
            // _projectorList.
            indexNode.InnerText = projInfo.Index;
            rootNode.AppendChild(indexNode);
            XmlNode nameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NAME, "");
            nameNode.InnerText = projInfo.Name;
            rootNode.AppendChild(nameNode);
            XmlNode ipNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_IPADDRESS, "");
            ipNode.InnerText = projInfo.IPAddressStr;
            rootNode.AppendChild(ipNode);
            XmlNode userNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_USER, "");
            userNode.InnerText = projInfo.User;
            rootNode.AppendChild(userNode);
            XmlNode passwordNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PASSWORD, "");
            passwordNode.InnerText = projInfo.Password;
            rootNode.AppendChild(passwordNode);

            // With PJLinkPassword written, GetProjectorList reads it instead of falling back to
            // Password.
            XmlNode pjlPasswordNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PJLINKPASSWORD, "");
            pjlPasswordNode.InnerText = projInfo.PJLinkPassword;
            rootNode.AppendChild(pjlPasswordNode);

            // The three signage elements are written up front, so the updaters that expect them
            // without a null check can handle this element.
            XmlNode useDefaultSignageSettingNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_USE_DEFAULT_SIGNAGE_SETTING, "");
            useDefaultSignageSettingNode.InnerText = projInfo.UseDefaultSignageSetting.ToString();
            rootNode.AppendChild(useDefaultSignageSettingNode);
            XmlNode signageUserNameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SIGNAGE_USER_NAME, "");
            signageUserNameNode.InnerText = projInfo.SignageUserName;
            rootNode.AppendChild(signageUserNameNode);
            XmlNode signagePasswordNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SIGNAGE_PASSWORD, "");
            signagePasswordNode.InnerText = projInfo.SignagePassword;
            rootNode.AppendChild(signagePasswordNode);

            // Developer is written only here. No updater rewrites it, and GetProjectorList reads
            // it back.
            XmlNode developerNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVELOPER, "");
            developerNode.InnerText = projInfo.Developer;
            rootNode.AppendChild(developerNode);
            XmlNode modelnameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MODELNAME, "");
            modelnameNode.InnerText = projInfo.ModelName;
            rootNode.AppendChild(modelnameNode);
            XmlNode errorInfoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ERRORINFO, "");
            errorInfoNode.InnerText = projInfo.ErrorInfo;
            rootNode.AppendChild(errorInfoNode);
            // ParentGroupIndex is set here and afterwards only through UpdateProjectorParentIndex;
            // the general updaters leave it unchanged.
            XmlNode groupIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PARENTGROUPINDEX, "");
            groupIndexNode.InnerText = projInfo.ParentGroupIndex;
            rootNode.AppendChild(groupIndexNode);
            // SerialNumber is written from the object; GetProjectorList does not read it back.
            XmlNode srlNoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SERIALNUMBER, "");
            srlNoNode.InnerText = projInfo.SerialNumber;
            rootNode.AppendChild(srlNoNode);

            XmlNode memoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO, "");
            memoNode.InnerText = projInfo.Memo;
            rootNode.AppendChild(memoNode);

            XmlNode memo2Node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO2, "");
            memo2Node.InnerText = projInfo.Memo2;
            rootNode.AppendChild(memo2Node);

            // The network camera fields follow in the same text forms that UpdateProjectorInfo
            // uses, so later updates overwrite them in place.
            XmlNode validCamNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDNETWORKCAM, "");
            validCamNode.InnerText = System.Convert.ToString(projInfo.ValidNetworkCamera);
            rootNode.AppendChild(validCamNode);
            XmlNode camIPNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_IP, "");
            camIPNode.InnerText = projInfo.NetworkCameraIP;
            rootNode.AppendChild(camIPNode);
            XmlNode camUserNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_USER, "");
            camUserNode.InnerText = projInfo.NetworkCameraUserName;
            rootNode.AppendChild(camUserNode);
            XmlNode camPassNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_PASSWORD, "");
            camPassNode.InnerText = projInfo.NetworkCameraPassword;
            rootNode.AppendChild(camPassNode);
            XmlNode camJudgeValidNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_VALID, "");
            camJudgeValidNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.ValidJudgment);
            rootNode.AppendChild(camJudgeValidNode);
            // Corners are written as X,Y pairs; a Point of (0, 300) becomes 0,300.
            XmlNode camPosTLNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TL, "");
            camPosTLNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopLeft.X, projInfo.NetworkCameraJudgment.TopLeft.Y);
            rootNode.AppendChild(camPosTLNode);
            XmlNode camPosTRNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_TR, "");
            camPosTRNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.TopRight.X, projInfo.NetworkCameraJudgment.TopRight.Y);
            rootNode.AppendChild(camPosTRNode);
            XmlNode camPosBLNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BL, "");
            camPosBLNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomLeft.X, projInfo.NetworkCameraJudgment.BottomLeft.Y);
            rootNode.AppendChild(camPosBLNode);
            XmlNode camPosBRNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_POS_BR, "");
            camPosBRNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.BottomRight.X, projInfo.NetworkCameraJudgment.BottomRight.Y);
            rootNode.AppendChild(camPosBRNode);
            XmlNode camJudgeLevelNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_LEVEL, "");
            camJudgeLevelNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.JudgmentLevel);
            rootNode.AppendChild(camJudgeLevelNode);
            XmlNode camJudgePowerNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POWER, "");
            camJudgePowerNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PowerOnCheck);
            rootNode.AppendChild(camJudgePowerNode);
            XmlNode camJudgeNoSignalNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL, "");
            camJudgeNoSignalNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.NoSignalCheck);
            rootNode.AppendChild(camJudgeNoSignalNode);
            XmlNode camJudgeIntervalNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_INTERVAL, "");
            camJudgeIntervalNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.Interval);
            rootNode.AppendChild(camJudgeIntervalNode);
            XmlNode camJudgePersonDetNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT, "");
            camJudgePersonDetNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PersonDetMask);
            rootNode.AppendChild(camJudgePersonDetNode);
            XmlNode camJudgePopupDetNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT, "");
            camJudgePopupDetNode.InnerText = System.Convert.ToString(projInfo.NetworkCameraJudgment.PopupDet);
            rootNode.AppendChild(camJudgePopupDetNode);
            XmlNode camJudgeImageDataNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA, "");
            // The image data string is stored as given. The update methods write it through
            // System.Convert.ToString instead.
            camJudgeImageDataNode.InnerText = projInfo.NetworkCameraJudgment.ImageData;
            rootNode.AppendChild(camJudgeImageDataNode);
            // ImageSize is written as width and height separated by a comma.
            XmlNode camJudgeImageSizeNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE, "");
            camJudgeImageSizeNode.InnerText = string.Format("{0},{1}", projInfo.NetworkCameraJudgment.ImageSize.Width, projInfo.NetworkCameraJudgment.ImageSize.Height);
            rootNode.AppendChild(camJudgeImageSizeNode);

            // Digital link box flag as True or False, then its address and credentials as plain
            // strings.
            XmlNode validDigitalLinkBoxNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALIDDIGITALLINKBOX, "");
            validDigitalLinkBoxNode.InnerText = System.Convert.ToString(projInfo.ValidDigitalLinkBox);
            rootNode.AppendChild(validDigitalLinkBoxNode);
            XmlNode digitalLinkIPNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_IP, "");
            digitalLinkIPNode.InnerText = projInfo.DigitalLinkBoxIP;
            rootNode.AppendChild(digitalLinkIPNode);
            XmlNode digitalLinkUserNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_USER, "");
            digitalLinkUserNode.InnerText = projInfo.DigitalLinkBoxUserName;
            rootNode.AppendChild(digitalLinkUserNode);
            XmlNode digitalLinkPasswordNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DIGITALLINK_PASSWORD, "");
            digitalLinkPasswordNode.InnerText = projInfo.DigitalLinkBoxPassword;
            rootNode.AppendChild(digitalLinkPasswordNode);

            // Map placement strings and the device selection flag.
            XmlNode mapGroupIDNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUPID, "");
            mapGroupIDNode.InnerText = projInfo.MapGroupID;
            rootNode.AppendChild(mapGroupIDNode);
            XmlNode mapGroupBaseWNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEWIDTH, "");
            mapGroupBaseWNode.InnerText = projInfo.MapGroupBaseW;
            rootNode.AppendChild(mapGroupBaseWNode);
            XmlNode mapGroupBaseHNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_BASEHEIGHT, "");
            mapGroupBaseHNode.InnerText = projInfo.MapGroupBaseH;
            rootNode.AppendChild(mapGroupBaseHNode);
            XmlNode mapPositionXNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_X, "");
            mapPositionXNode.InnerText = projInfo.MapPositionX;
            rootNode.AppendChild(mapPositionXNode);
            XmlNode mapPositionYNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_POSITION_Y, "");
            mapPositionYNode.InnerText = projInfo.MapPositionY;
            rootNode.AppendChild(mapPositionYNode);
            XmlNode mapDeviceSelectNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_DEVICE_SELECT, "");
            mapDeviceSelectNode.InnerText = System.Convert.ToString(projInfo.MapDeviceSelect);
            rootNode.AppendChild(mapDeviceSelectNode);

            // EWS registration flag, device id and the hotplug member name.
            XmlNode ewsRegistSupportNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_REGIST, "");
            ewsRegistSupportNode.InnerText = System.Convert.ToString(projInfo.EWSRigistSupport);
            rootNode.AppendChild(ewsRegistSupportNode);
            XmlNode ewsDeviceIDNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_PROJID, "");
            ewsDeviceIDNode.InnerText = projInfo.EWSDeviceID;
            rootNode.AppendChild(ewsDeviceIDNode);
            XmlNode hotplugControlNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_HOTPLUG_CONTROL, "");
            hotplugControlNode.InnerText = projInfo.HotplugControl.ToString();
            rootNode.AppendChild(hotplugControlNode);
            // Preview size and position strings, then the expansion integer.
            XmlNode previewGroupBaseWNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEWIDTH, "");
            previewGroupBaseWNode.InnerText = projInfo.PreviewGroupBaseW;
            rootNode.AppendChild(previewGroupBaseWNode);
            XmlNode previewGroupBaseHNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_GROUP_BASEHEIGHT, "");
            previewGroupBaseHNode.InnerText = projInfo.PreviewGroupBaseH;
            rootNode.AppendChild(previewGroupBaseHNode);
            XmlNode previewPositionXNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_X, "");
            previewPositionXNode.InnerText = projInfo.PreviewPositionX;
            rootNode.AppendChild(previewPositionXNode);
            XmlNode previewPositionYNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_POSITION_Y, "");
            previewPositionYNode.InnerText = projInfo.PreviewPositionY;
            rootNode.AppendChild(previewPositionYNode);
            XmlNode previewExpansionNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREVIEW_EXPANSION, "");
            previewExpansionNode.InnerText = projInfo.LANPreviewExpansion.ToString();
            rootNode.AppendChild(previewExpansionNode);
            // Category is written near the end, after the preview fields. The order differs from
            // GetProjectorList's read order, which passes each element name separately, so the
            // order makes no difference there.
            XmlNode categoryNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CATEGORY, "");
            categoryNode.InnerText = projInfo.CategoryStatus.ToString();
            rootNode.AppendChild(categoryNode);
            // PushNotification is written as True or False.
            XmlNode pushNotificationNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_VALID_PUSH_NOTIFICATION, "");
            pushNotificationNode.InnerText = System.Convert.ToString(projInfo.PushNotification);
            rootNode.AppendChild(pushNotificationNode);

            // Hop count first, then the route table joined as HostIP,Hostname pairs separated by
            // semicolons.
            XmlNode routeMaxHopIDNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_MAX_HOPID, "");
            routeMaxHopIDNode.InnerText = System.Convert.ToString(projInfo.RouteMaxHopID);
            rootNode.AppendChild(routeMaxHopIDNode);
            XmlNode routeEntryTableNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ROUTE_ENTRY_TABLE, "");
            string setData = string.Empty;
            for (int loop = 0; loop < projInfo.LstRouteEntry.Count; loop++)
            {
                setData = setData + projInfo.LstRouteEntry[loop].HostIP;
                setData = setData + ",";
                setData = setData + projInfo.LstRouteEntry[loop].Hostname;
                // A semicolon follows every entry except the last, as in the updaters.
                if (loop < projInfo.LstRouteEntry.Count - 1)
                {
                    setData = setData + ";";
                }
            }
            routeEntryTableNode.InnerText = setData;
            rootNode.AppendChild(routeEntryTableNode);

            // Existing Projector elements decide the insertion point, keeping all projectors next
            // to each other.
            tempNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            if (tempNodeList.Count == 0)
            {
                // With no Projector yet, the new element becomes the root's first child, ahead of
                // ApplicationInfo if that block exists; UpdateApplicationInfomation later moves
                // ApplicationInfo back to the front.
                _xmlDocument.SelectSingleNode(XPATH_BRIROREN).PrependChild(rootNode);
            }
            else
            {
                // This method does not save the file. The caller has to save afterwards, for
                // example through SaveBRIRORENData.
                tempNodeList[0].ParentNode.InsertAfter(rootNode, tempNodeList[tempNodeList.Count - 1]);
            }
        }

        /// <summary>
        /// グループ情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="groupInfo">グループ情報</param>
        public void CreateGroupInfo(ClsGroupInfo groupInfo)
        {
            // Builds a Group element from groupInfo and inserts it right after the last existing
            // Group element, keeping groups next to each other, then saves.
            XmlNodeList tempNodeList;
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GROUP, "");

            XmlNode indexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INDEX, "");
            // The Index written here is the key that UpdateGroupInfo, UpdateGroupParentIndex and
            // DeleteGroupData search for.
            indexNode.InnerText = groupInfo.Index;
            rootNode.AppendChild(indexNode);
            XmlNode nameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NAME, "");
            nameNode.InnerText = groupInfo.Name;
            rootNode.AppendChild(nameNode);
            XmlNode groupIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PARENTGROUPINDEX, "");
            // ParentGroupIndex links the new group into the tree that GetGroupListByGroup and the
            // name and index walks follow.
            groupIndexNode.InnerText = groupInfo.ParentGroupIndex;
            rootNode.AppendChild(groupIndexNode);

            XmlNode memoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO, "");
            memoNode.InnerText = groupInfo.Memo;
            rootNode.AppendChild(memoNode);
            XmlNode mapImagePathNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MAP_GROUP_IMAGEPATH, "");
            mapImagePathNode.InnerText = groupInfo.MapGroupImagePath;
            rootNode.AppendChild(mapImagePathNode);
            XmlNode mapEwsGroupIdPNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWS_GROUPID, "");
            mapEwsGroupIdPNode.InnerText = groupInfo.EwsGroupId;
            rootNode.AppendChild(mapEwsGroupIdPNode);
            // The IPAddress element is written only for a non-null address, so a group without one
            // gets no IPAddress child here; UpdateGroupInfo adds it, with empty text, on its next
            // run.
            if (groupInfo.IPAddress != null)
            {
                XmlNode ipNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_IPADDRESS, "");
                ipNode.InnerText = groupInfo.IPAddress.ToString();
                rootNode.AppendChild(ipNode);
            }
            XmlNode userNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_USER, "");
            userNode.InnerText = groupInfo.UserName;
            rootNode.AppendChild(userNode);
            XmlNode passwordNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PASSWORD, "");
            passwordNode.InnerText = groupInfo.Password;
            rootNode.AppendChild(passwordNode);

            XmlNode modelnameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MODELNAME, "");
            modelnameNode.InnerText = groupInfo.Model;
            rootNode.AppendChild(modelnameNode);
            XmlNode errorInfoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ERRORINFO, "");
            errorInfoNode.InnerText = groupInfo.ErrorInfo;
            rootNode.AppendChild(errorInfoNode);
            // CategoryStatus is stored as an integer in text form.
            XmlNode categoryNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CATEGORY, "");
            categoryNode.InnerText = groupInfo.CategoryStatus.ToString();
            rootNode.AppendChild(categoryNode);

            // Existing Group elements decide the insertion point.
            tempNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
            if (tempNodeList.Count != 0)
            {
                tempNodeList[0].ParentNode.InsertAfter(rootNode, tempNodeList[tempNodeList.Count - 1]);
            }
            // Saves the document after the insertion.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// キーワード情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="keywordInfo">キーワード情報</param>
        public void CreateKeywordInfo(ClsKeywordInfo keywordInfo)
        {
            // Appends a Keyword element with Index, Name and Memo at the end of the root and
            // saves. No existing element with the same Index is checked for, so the caller must
            // pick a new Index; UpdateKeywordInfo and DeleteByKeyword act on the first match only.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_KEYWORD, "");

            XmlNode indexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INDEX, "");
            indexNode.InnerText = keywordInfo.Index;
            rootNode.AppendChild(indexNode);
            XmlNode nameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NAME, "");
            nameNode.InnerText = keywordInfo.Name;
            rootNode.AppendChild(nameNode);
            XmlNode memoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO, "");
            memoNode.InnerText = keywordInfo.Memo;
            rootNode.AppendChild(memoNode);

            // AppendChild places it after everything else under the root, unlike projectors and
            // groups, which are inserted next to their own kind.
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// 一括輝度調整情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="BrightnessControlInfo">一括輝度調整情報</param>
        public void CreateBrightnessControlInfo(ClsBrightnessControlInfo BrightnessControlInfo)
        {
            // Appends a BrightnessControl element with Index, Name and Memo at the end of the root
            // and saves; UpdateBrightnessControlInfo later expects both Name and Memo to exist.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_BRIGHTNESSCONTROL, "");

            XmlNode indexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INDEX, "");
            indexNode.InnerText = BrightnessControlInfo.Index;
            rootNode.AppendChild(indexNode);
            XmlNode nameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NAME, "");
            nameNode.InnerText = BrightnessControlInfo.Name;
            rootNode.AppendChild(nameNode);
            XmlNode memoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MEMO, "");
            memoNode.InnerText = BrightnessControlInfo.Memo;
            rootNode.AppendChild(memoNode);

            // The element goes to the end of the root; _brightnessControlList is not updated here.
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// EWSサーバー情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="ewsServerInfo">EWSサーバー情報</param>
        public void CreateEWSServerInfo(ClsEWSServerInfo ewsServerInfo)
        {
            // Replaces the single EWSServer block: a new element is built first, then every
            // existing EWSServer element is removed, then the new one is appended at the end of
            // the root and the file saved.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWSSERVER, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWSSERVER_IP, "");
            // The child element names here are IPAddress, UserName and Password, different from
            // the User element that Projector elements use.
            nodeChild.InnerText = ewsServerInfo.IPAddress;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWSSERVER_USER, "");
            nodeChild.InnerText = ewsServerInfo.User;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EWSSERVER_PASSWORD, "");
            nodeChild.InnerText = ewsServerInfo.Pass;
            rootNode.AppendChild(nodeChild);

            // Removal walks the list selected before the loop, and each RemoveChild is followed by
            // a save; with two old blocks the file is written three times in total, counting the
            // final save.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_EWSSERVERINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            // The new block is appended last under the root, so its position moves to the end on
            // every call.
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// EWSサーバー情報をクラスインスタンス化する
        /// </summary>
        public void GetEWSServerInfo()
        {
            //前の値クリア
            _ewsServerInfo.IPAddress = string.Empty;
            // The blanking acts on the object held at this moment, so anyone still holding it sees
            // empty strings once this runs.
            _ewsServerInfo.User = string.Empty;
            _ewsServerInfo.Pass = string.Empty;

            // Each EWSServer element replaces _ewsServerInfo with a new object. With several
            // blocks the last one in document order wins; with none, the blanked object stays.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_EWSSERVERINFO);
            foreach (XmlNode node in nodeList)
            {
                ClsEWSServerInfo ewsServer = new ClsEWSServerInfo();
                ewsServer.IPAddress = getNodeInnerText(node, ELEMENT_EWSSERVER_IP);
                ewsServer.User = getNodeInnerText(node, ELEMENT_EWSSERVER_USER);
                ewsServer.Pass = getNodeInnerText(node, ELEMENT_EWSSERVER_PASSWORD);
                // The new instance replaces the field reference, so EWSServerInfo returns it from
                // now on.
                _ewsServerInfo = ewsServer;
            }
        }




        /// <summary>
        /// 切換完了確認情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="activationConfirmInfo">切換完了確認情報</param>
        public void CreateActivationConfirmInfo(ClsActivationConfirmInfo activationConfirmInfo)
        {
            // Replaces the ActivationConfirm block the same way CreateEWSServerInfo does: build
            // the new block, remove every old one with a save after each removal, append, save.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ACTIVATION_CONFIRM, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ACTIVATION_CONFIRM_RETRYCOUNT, "");
            // RetryCount and the two date values are strings on the object and are written exactly
            // as given.
            nodeChild.InnerText = activationConfirmInfo.RetryCount;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ACTIVATION_CONFIRM_NGDETECTDATE, "");
            nodeChild.InnerText = activationConfirmInfo.NGDetectDate;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ACTIVATION_CONFIRM_CONFIRMDATE, "");
            nodeChild.InnerText = activationConfirmInfo.ConfirmDate;
            rootNode.AppendChild(nodeChild);


            // Old blocks are removed one at a time, each followed by a save.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_ACTIVATIONCONFIRMINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            // The new block is appended at the end of the root.
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// 切換完了確認情報をクラスインスタンス化する
        /// </summary>
        public void GetActivationConfirmInfo()
        {
            //前の値クリア
            _activationConfirmInfo.RetryCount = "0";
            // Defaults are set on the held object before reading. They survive only when no
            // ActivationConfirm element exists, because a block's values are copied into a new
            // instance that replaces the field.
            _activationConfirmInfo.NGDetectDate = "9999/12/31 23:59:59";
            _activationConfirmInfo.ConfirmDate = "9999/12/31 23:59:59";

            // With several blocks, the last one in document order is the one that ends up held.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_ACTIVATIONCONFIRMINFO);
            foreach (XmlNode node in nodeList)
            {
                ClsActivationConfirmInfo activationConfirmInfo = new ClsActivationConfirmInfo();
                activationConfirmInfo.RetryCount = getNodeInnerText(node, ELEMENT_ACTIVATION_CONFIRM_RETRYCOUNT);
                activationConfirmInfo.NGDetectDate = getNodeInnerText(node, ELEMENT_ACTIVATION_CONFIRM_NGDETECTDATE);
                activationConfirmInfo.ConfirmDate = getNodeInnerText(node, ELEMENT_ACTIVATION_CONFIRM_CONFIRMDATE);
                _activationConfirmInfo = activationConfirmInfo;
            }
        }


        /// <summary>
        /// コマンド情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="commandFunc">コマンド情報</param>
        public void CreateDirectCommandInfo(ClsCommandFuncInfo commandFunc)
        {
            // Writes Func1 to Func3 under a CommandFunction element. CreateCommandFunctionInfo
            // writes the same CommandFunction element with Func1 to Func20 children, and each of
            // them removes every CommandFunction element first, so whichever ran last decides the
            // block's contents.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFUNC, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFUNC_1, "");
            // Func1 to Func3 are stored as given; this method joins nothing.
            nodeChild.InnerText = commandFunc.Func1;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFUNC_2, "");
            nodeChild.InnerText = commandFunc.Func2;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFUNC_3, "");
            nodeChild.InnerText = commandFunc.Func3;
            rootNode.AppendChild(nodeChild);

            // Removes every existing CommandFunction block, saving after each removal, then
            // appends the new block and saves again.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFUNCINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コマンド情報をクラスインスタンス化する
        /// </summary>
        public void GetCommandFuncInfo()
        {
            //前の値クリア
            _commandFuncInfo.Func1 = string.Empty;
            // Func1 to Func3 are blanked on the held object before reading.
            _commandFuncInfo.Func2 = string.Empty;
            _commandFuncInfo.Func3 = string.Empty;

            // Reads Func1 to Func3 from each CommandFunction block. When the block was written by
            // CreateCommandFunctionInfo, each value holds command and memo joined by a comma, not
            // a bare command.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFUNCINFO);
            foreach (XmlNode node in nodeList)
            {
                ClsCommandFuncInfo commandFuncinfo = new ClsCommandFuncInfo();
                commandFuncinfo.Func1 = getNodeInnerText(node, ELEMENT_COMMANDFUNC_1);
                commandFuncinfo.Func2 = getNodeInnerText(node, ELEMENT_COMMANDFUNC_2);
                commandFuncinfo.Func3 = getNodeInnerText(node, ELEMENT_COMMANDFUNC_3);
                // The last block in document order ends up in _commandFuncInfo.
                _commandFuncInfo = commandFuncinfo;
            }
        }

        /// <summary>
        /// コマンド履歴情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="commandHist">コマンド履歴情報</param>
        public void CreateCommandHistoryInfo(List<String> commandHist)
        {
            // Stores the whole history as one History element whose text is the entries joined by
            // commas. An entry containing a comma would be split into two entries when
            // GetCommandHistoryInfo reads it back.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDHISTORY, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDHISTORY_SUB, "");

            string histories = string.Empty;

            // Three entries a, b and c give a,b,c; a single entry has no comma, and an empty list
            // gives an empty element.
            for (int i = 0; i < commandHist.Count; i++)
            {
                histories = histories + commandHist[i];
                // The comma goes only between entries, never after the last.
                if (i < commandHist.Count - 1)
                {
                    histories = histories + ",";
                }
            }

            nodeChild.InnerText = histories;
            rootNode.AppendChild(nodeChild);

            // Any old CommandHistory blocks are removed, each with a save, before the new one is
            // appended.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDHISTORYINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コマンド履歴情報をクラスインスタンス化する
        /// </summary>
        public void GetCommandHistoryInfo()
        {
            // A new list is assigned rather than clearing the old one, so a list obtained through
            // CommandHistoryInfo earlier keeps its contents.
            _commandHistoryInfo = new List<string>();

            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDHISTORYINFO);
            foreach (XmlNode node in nodeList)
            {
                // Splits on commas and drops empty pieces, so a,,b gives a and b, and an empty
                // element adds nothing.
                string[] histories = getNodeInnerText(node, ELEMENT_COMMANDHISTORY_SUB).Split(',');
                if (histories.Length != 0)
                {
                    for (int i = 0; i < histories.Length; i++)
                    {
                        // Only non-empty pieces are added, so blank entries never come back from
                        // the file.
                        if (histories[i] != string.Empty)
                        {
                            _commandHistoryInfo.Add(histories[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コマンド情報リストを作成して設定ファイルに記録する
        /// </summary>
        /// <param name="lstCommandFunc">コマンド情報リスト</param>
        public void CreateCommandFunctionInfo(List<ClsCommandFunctionListInfo> lstCommandFunc)
        {
            // Builds a new CommandFunction block with one FuncN child per entry, where N is
            // CommandFunctionNumber plus one, then replaces the old block and saves.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFUNC, "");

            foreach (ClsCommandFunctionListInfo commandFunc in lstCommandFunc)
            {
                string nodeInfo = string.Empty;

                // The number is zero-based: 0 maps to Func1 and 19 maps to Func20.
                switch (commandFunc.CommandFunctionNumber + 1)
                {
                    case 1:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_1;
                        break;
                    case 2:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_2;
                        break;
                    case 3:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_3;
                        break;
                    case 4:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_4;
                        break;
                    case 5:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_5;
                        break;
                    case 6:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_6;
                        break;
                    case 7:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_7;
                        break;
                    case 8:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_8;
                        break;
                    case 9:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_9;
                        break;
                    case 10:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_10;
                        break;
                    case 11:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_11;
                        break;
                    case 12:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_12;
                        break;
                    case 13:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_13;
                        break;
                    case 14:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_14;
                        break;
                    case 15:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_15;
                        break;
                    case 16:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_16;
                        break;
                    case 17:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_17;
                        break;
                    case 18:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_18;
                        break;
                    case 19:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_19;
                        break;
                    case 20:
                        nodeInfo = ELEMENT_COMMANDFUNCTION_20;
                        break;
                    default:
                        break;
                }
                // A number outside 0 to 19 returns at once: entries already built are dropped with
                // rootNode, the old CommandFunction block stays in place, and nothing is saved.
                if (nodeInfo == string.Empty)
                {
                    return;
                }
                // Two entries with the same number would create two elements with the same name;
                // GetCommandFunctionInfo reads one element per name for each slot.
                XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, nodeInfo, "");
                // The command and the memo are joined by a single comma; command PON with memo
                // power on becomes PON,power on. GetCommandFunctionInfo accepts only one or two
                // parts, so a comma inside either string causes that slot to be skipped when read.
                string Info = commandFunc.CommandFunctionStr + "," + commandFunc.CommandMemoStr;
                nodeChild.InnerText = Info;
                rootNode.AppendChild(nodeChild);
            }

            // Old CommandFunction blocks, including one written by CreateDirectCommandInfo, are
            // removed before the new block is appended.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFUNCINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コマンド情報リストをクラスインスタンス化する
        /// </summary>
        public void GetCommandFunctionInfo()
        {
            //クリアする
            _commandFunctionListInfo.Clear();

            // Clears the shared list in place, then reads every CommandFunction block and checks
            // twenty slots in each.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFUNCINFO);
            foreach (XmlNode node in nodeList)
            {
                string getData = string.Empty;

                // Slot i reads element Func(i+1) and records CommandFunctionNumber i, which
                // matches the plus-one mapping used when writing.
                for (int i = 0; i < 20; i++)
                {
                    ClsCommandFunctionListInfo commandFuncinfo = new ClsCommandFunctionListInfo();
                    string nodeInfo = string.Empty;

                    switch (i + 1)
                    {
                        case 1:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_1;
                            break;
                        case 2:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_2;
                            break;
                        case 3:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_3;
                            break;
                        case 4:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_4;
                            break;
                        case 5:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_5;
                            break;
                        case 6:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_6;
                            break;
                        case 7:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_7;
                            break;
                        case 8:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_8;
                            break;
                        case 9:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_9;
                            break;
                        case 10:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_10;
                            break;
                        case 11:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_11;
                            break;
                        case 12:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_12;
                            break;
                        case 13:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_13;
                            break;
                        case 14:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_14;
                            break;
                        case 15:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_15;
                            break;
                        case 16:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_16;
                            break;
                        case 17:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_17;
                            break;
                        case 18:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_18;
                            break;
                        case 19:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_19;
                            break;
                        case 20:
                            nodeInfo = ELEMENT_COMMANDFUNCTION_20;
                            break;
                        default:
                            break;
                    }
                    if (nodeInfo == string.Empty)
                    {
                        continue;
                    }
                    // The slot's text is fetched by element name, so missing or empty slots both
                    // fall to the check below.
                    getData = getNodeInnerText(node, nodeInfo);
                    // Empty slots are skipped, so list positions need not match slot numbers: with
                    // only Func1 and Func4 filled, the list holds two entries numbered 0 and 3.
                    if (getData == string.Empty)
                    {
                        continue;
                    }
                    // The number is set before splitting; an entry rejected below is still
                    // discarded as a whole.
                    commandFuncinfo.CommandFunctionNumber = i;

                    // One part gives a command with an empty memo, two parts give command and
                    // memo, and three or more parts make the slot be skipped.
                    string[] data = getData.Split(',');
                    if (data.Length == 2)
                    {
                        commandFuncinfo.CommandFunctionStr = data[0];
                        commandFuncinfo.CommandMemoStr = data[1];
                        _commandFunctionListInfo.Add(commandFuncinfo);
                    }
                    else if (data.Length == 1)
                    {
                        // A value without a comma is taken as the command alone.
                        commandFuncinfo.CommandFunctionStr = data[0];
                        commandFuncinfo.CommandMemoStr = string.Empty;
                        _commandFunctionListInfo.Add(commandFuncinfo);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// コマンドファイル情報を作成して設定ファイルに記録する
        /// </summary>
        /// <param name="commandFileInfo">コマンドファイル情報</param>
        public void CreateCommandFileListInfo(List<ClsCommandFunctionListInfo> commandFileInfo)
        {
            // Stores the file list as one FileInfo element. Each entry is command, a semicolon,
            // then memo, and entries are joined by commas, the reverse of the separators
            // CreateCommandFunctionInfo uses. Entries (c1, m1) and (c2, m2) become c1;m1,c2;m2.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFILELISTINFO, "");

            XmlNode commandFileInfoNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMANDFILELISTINFO_SUB, "");

            string Info = string.Empty;

            // A comma goes between entries and a semicolon inside each one; text in either field
            // containing these characters changes how GetCommandFileListInfo splits it.
            for (int i = 0; i < commandFileInfo.Count; i++)
            {
                Info = Info + commandFileInfo[i].CommandFunctionStr + ";" + commandFileInfo[i].CommandMemoStr;
                if (i < commandFileInfo.Count - 1)
                {
                    Info = Info + ",";
                }
            }

            commandFileInfoNode.InnerText = Info;
            rootNode.AppendChild(commandFileInfoNode);

            // Old CommandFileListInfo blocks are removed, each with a save, before the new one is
            // appended and saved.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFILELISTINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コマンドファイル情報をクラスインスタンス化する
        /// </summary>
        public void GetCommandFileListInfo()
        {
            // Clears the shared list in place and rebuilds it from every CommandFileListInfo
            // block.
            _commandFileListInfo.Clear();

            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_COMMANDFILELISTINFO);
            foreach (XmlNode node in nodeList)
            {
                string getData = string.Empty;

                getData = getNodeInnerText(node, ELEMENT_COMMANDFILELISTINFO_SUB);
                // An empty FileInfo text contributes nothing for that block.
                if (getData == string.Empty)
                {
                    continue;
                }

                // First split on commas into entries, then each entry on semicolons into command
                // and memo.
                string[] getFileDatas = getData.Split(',');

                for (int i = 0; i < getFileDatas.Length; i++)
                {
                    ClsCommandFunctionListInfo commandFuncinfo = new ClsCommandFunctionListInfo();
                    // One part gives a command with an empty memo, two parts give both, and more
                    // than two parts make the entry be skipped.
                    string[] getFileData = getFileDatas[i].Split(';');
                    if (getFileData.Length == 2)
                    {
                        // The number is the entry's position within this block's text, counted
                        // from zero; a skipped entry still uses up its position, so for
                        // c1;m1,x;y;z,c3 the kept entries get 0 and 2.
                        commandFuncinfo.CommandFunctionNumber = i;
                        commandFuncinfo.CommandFunctionStr = getFileData[0];
                        commandFuncinfo.CommandMemoStr = getFileData[1];
                        _commandFileListInfo.Add(commandFuncinfo);
                    }
                    else if (getFileData.Length == 1)
                    {
                        commandFuncinfo.CommandFunctionNumber = i;
                        commandFuncinfo.CommandFunctionStr = getFileData[0];
                        commandFuncinfo.CommandMemoStr = string.Empty;
                        _commandFileListInfo.Add(commandFuncinfo);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// チャンネル情報リストを作成して設定ファイルに記録する
        /// </summary>
        /// <param name="lstTVChannel">チャンネル情報リスト</param>
        public void CreateTVChannelInfo(List<TVChannelInfo> lstTVChannel)
        {
            // Builds a TVChannelInfo block with one ChannelN child per list entry, where N comes
            // from ChannelNo; ChannelNo 3 produces Channel3. The old block is then replaced and
            // the file saved.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_TVCHANNEL_INFO, "");

            foreach(TVChannelInfo TVChannelChanelInfo in lstTVChannel)
            {
                string nodeInfo = string.Empty;

                // int.Parse throws on a ChannelNo that is not a whole number. At that point
                // nothing has been attached or removed yet, so the document is left as it was.
                switch (int.Parse(TVChannelChanelInfo.ChannelNo))
                {
                    case 1:
                        nodeInfo = ELEMENT_TVCHANNEL1;
                        break;
                    case 2:
                        nodeInfo = ELEMENT_TVCHANNEL2;
                        break;
                    case 3:
                        nodeInfo = ELEMENT_TVCHANNEL3;
                        break;
                    case 4:
                        nodeInfo = ELEMENT_TVCHANNEL4;
                        break;
                    case 5:
                        nodeInfo = ELEMENT_TVCHANNEL5;
                        break;
                    case 6:
                        nodeInfo = ELEMENT_TVCHANNEL6;
                        break;
                    case 7:
                        nodeInfo = ELEMENT_TVCHANNEL7;
                        break;
                    case 8:
                        nodeInfo = ELEMENT_TVCHANNEL8;
                        break;
                    case 9:
                        nodeInfo = ELEMENT_TVCHANNEL9;
                        break;
                    case 10:
                        nodeInfo = ELEMENT_TVCHANNEL10;
                        break;
                    case 11:
                        nodeInfo = ELEMENT_TVCHANNEL11;
                        break;
                    case 12:
                        nodeInfo = ELEMENT_TVCHANNEL12;
                        break;
                    default:
                        break;
                }
                // A channel number outside 1 to 12 returns immediately: the old TVChannelInfo
                // block stays and nothing is saved.
                if (nodeInfo == string.Empty)
                {
                    return;
                }
                XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, nodeInfo, "");
                string Info;
 
                // Five fields joined by commas in a fixed order: name, analog info, air info,
                // major number, minor number. GetTVChannelInfo expects exactly five parts, so a
                // comma inside the name breaks that match.
                Info = TVChannelChanelInfo.ChName + "," + TVChannelChanelInfo.AnalogInfo + "," + TVChannelChanelInfo.AirInfo
                                                  + "," + TVChannelChanelInfo.ChNumMajor + "," + TVChannelChanelInfo.ChNumMinor;
               
                nodeChild.InnerText = Info;
                rootNode.AppendChild(nodeChild);
            }

            // Old TVChannelInfo blocks are removed, with a save after each, before the new one is
            // appended.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_TVCHANNELINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// チャンネル情報リストをクラスインスタンス化する
        /// </summary>
        public void GetTVChannelInfo()
        {
            //クリアする
            _tvChannelListInfo.Clear();
           
            // Clears the shared list and reads each TVChannelInfo block, checking Channel1 to
            // Channel12 in order.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_TVCHANNELINFO);
            foreach (XmlNode node in nodeList)
            {
                string getData = string.Empty;

                // Twelve slots; slot i reads element Channel(i+1).
                for (int i = 0; i < 12; i++)
                {
                    TVChannelInfo TVChannelChanelInfo = new TVChannelInfo();
                    string nodeInfo = string.Empty;

                    switch (i + 1)
                    {
                        case 1:
                            nodeInfo = ELEMENT_TVCHANNEL1;
                            break;
                        case 2:
                            nodeInfo = ELEMENT_TVCHANNEL2;
                            break;
                        case 3:
                            nodeInfo = ELEMENT_TVCHANNEL3;
                            break;
                        case 4:
                            nodeInfo = ELEMENT_TVCHANNEL4;
                            break;
                        case 5:
                            nodeInfo = ELEMENT_TVCHANNEL5;
                            break;
                        case 6:
                            nodeInfo = ELEMENT_TVCHANNEL6;
                            break;
                        case 7:
                            nodeInfo = ELEMENT_TVCHANNEL7;
                            break;
                        case 8:
                            nodeInfo = ELEMENT_TVCHANNEL8;
                            break;
                        case 9:
                            nodeInfo = ELEMENT_TVCHANNEL9;
                            break;
                        case 10:
                            nodeInfo = ELEMENT_TVCHANNEL10;
                            break;
                        case 11:
                            nodeInfo = ELEMENT_TVCHANNEL11;
                            break;
                        case 12:
                            nodeInfo = ELEMENT_TVCHANNEL12;
                            break;
                        default:
                            break;
                    }
                    if (nodeInfo == string.Empty)
                    {
                        continue;
                    }
                    // Fetches the slot's text by element name; empty text skips the slot.
                    getData = getNodeInnerText(node, nodeInfo);
                    if (getData == string.Empty)
                    {
                        continue;
                    }
                    // ChannelNo comes from the slot position, not from the stored text, so
                    // Channel5 always gives ChannelNo 5.
                    TVChannelChanelInfo.ChannelNo = (i + 1).ToString();

                    string[] data = getData.Split(',');
                    // Exactly five comma-separated parts fill the fields in the same order they
                    // were written in.
                    if (data.Length == 5)
                    {
                        TVChannelChanelInfo.ChName = data[0];
                        TVChannelChanelInfo.AnalogInfo = data[1];
                        TVChannelChanelInfo.AirInfo = data[2];
                        TVChannelChanelInfo.ChNumMajor = data[3];
                        TVChannelChanelInfo.ChNumMinor = data[4];
                        _tvChannelListInfo.Add(TVChannelChanelInfo);
                    }
                    else
                    {
                        // Any other part count still adds an entry, with a generated name from the
                        // format string and the slot number, so slot 7 gives Cahnnel7, and the
                        // other four fields are left empty.
                        TVChannelChanelInfo.ChName = string.Format("Cahnnel{0}", (i + 1).ToString());
                        TVChannelChanelInfo.AnalogInfo = string.Empty;
                        TVChannelChanelInfo.AirInfo = string.Empty;
                        TVChannelChanelInfo.ChNumMajor = string.Empty;
                        TVChannelChanelInfo.ChNumMinor = string.Empty;
                        _tvChannelListInfo.Add(TVChannelChanelInfo);
                    }
                }
            }
        }


        /// <summary>
        /// チャンネル情報リストを更新して設定ファイルに記録する
        /// </summary>
        /// <param name="lstTVChannel">チャンネル情報リスト</param>
        public void UpdateTVChannelInfo(List<TVChannelInfo> lstTVChannel)
        {
            // Same steps as CreateTVChannelInfo: the whole TVChannelInfo block is rebuilt from the
            // given list and replaces any existing one, so channels left out of lstTVChannel
            // disappear from the file.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_TVCHANNEL_INFO, "");

            foreach(TVChannelInfo TVChannelChanelInfo in lstTVChannel)
            {
                string nodeInfo = string.Empty;

                // ChannelNo must parse as an integer; a value outside 1 to 12 ends the call before
                // anything is removed or saved.
                switch (int.Parse(TVChannelChanelInfo.ChannelNo))
                {
                    case 1:
                        nodeInfo = ELEMENT_TVCHANNEL1;
                        break;
                    case 2:
                        nodeInfo = ELEMENT_TVCHANNEL2;
                        break;
                    case 3:
                        nodeInfo = ELEMENT_TVCHANNEL3;
                        break;
                    case 4:
                        nodeInfo = ELEMENT_TVCHANNEL4;
                        break;
                    case 5:
                        nodeInfo = ELEMENT_TVCHANNEL5;
                        break;
                    case 6:
                        nodeInfo = ELEMENT_TVCHANNEL6;
                        break;
                    case 7:
                        nodeInfo = ELEMENT_TVCHANNEL7;
                        break;
                    case 8:
                        nodeInfo = ELEMENT_TVCHANNEL8;
                        break;
                    case 9:
                        nodeInfo = ELEMENT_TVCHANNEL9;
                        break;
                    case 10:
                        nodeInfo = ELEMENT_TVCHANNEL10;
                        break;
                    case 11:
                        nodeInfo = ELEMENT_TVCHANNEL11;
                        break;
                    case 12:
                        nodeInfo = ELEMENT_TVCHANNEL12;
                        break;
                    default:
                        break;
                }
                if (nodeInfo == string.Empty)
                {
                    return;
                }
                XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, nodeInfo, "");
                string Info;
 
                // Fields are joined by commas in the order GetTVChannelInfo reads them back.
                Info = TVChannelChanelInfo.ChName + "," + TVChannelChanelInfo.AnalogInfo + "," + TVChannelChanelInfo.AirInfo
                                                  + "," + TVChannelChanelInfo.ChNumMajor + "," + TVChannelChanelInfo.ChNumMinor;
               
                nodeChild.InnerText = Info;
                rootNode.AppendChild(nodeChild);
            }

            // Old blocks are removed, each with a save, then the rebuilt block is appended and
            // saved.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_TVCHANNELINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }
        /// <summary>
        /// GeometryManagerProサービス情報を作成して設定ファイルに記録する
        /// </summary>
        public void CreateGMPServiceInfo(ClsGMPServiceInfo gmpServiceInfo)
        {
            // Replaces the single GMPService block, built with IPAddress, UserName and Password
            // children, in the same remove-then-append way as CreateEWSServerInfo.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GMPSERVICE, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GMPSERVICE_IP, "");
            nodeChild.InnerText = gmpServiceInfo.IPAddress;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GMPSERVICE_USER, "");
            nodeChild.InnerText = gmpServiceInfo.User;
            rootNode.AppendChild(nodeChild);

            nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GMPSERVICE_PASSWORD, "");
            nodeChild.InnerText = gmpServiceInfo.Pass;
            rootNode.AppendChild(nodeChild);

            // Every old GMPService element is removed, with a save after each removal.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_GMPSERVICEINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            // The new block goes to the end of the root, followed by a final save.
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }
        /// <summary>
        /// GeometryManagerProサービス情報をクラスインスタンス化する
        /// </summary>
        public void GetGMPServiceInfo()
        {
            //前の値クリア
            _geometryManagerProServiceInfo.IPAddress = string.Empty;
            // Blanks User and Pass, and IPAddress just above, on the held object before reading.
            _geometryManagerProServiceInfo.User = string.Empty;
            _geometryManagerProServiceInfo.Pass = string.Empty;

            // The last GMPService element in document order supplies the values held afterwards.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_GMPSERVICEINFO);
            foreach (XmlNode node in nodeList)
            {
                ClsGMPServiceInfo geometryManagerProInfo = new ClsGMPServiceInfo();
                geometryManagerProInfo.IPAddress = getNodeInnerText(node, ELEMENT_GMPSERVICE_IP);
                geometryManagerProInfo.User = getNodeInnerText(node, ELEMENT_GMPSERVICE_USER);
                geometryManagerProInfo.Pass = getNodeInnerText(node, ELEMENT_GMPSERVICE_PASSWORD);
                _geometryManagerProServiceInfo= geometryManagerProInfo;
            }
        }

        /// <summary>
        /// CUKサーバー接続プロジェクト情報を作成して設定ファイルに記録する
        /// </summary>
        public void CreateCUKProjectInfo(CUKWebProjectInfo projectInfo)
        {
            // Stores only projectName, under a Select child of a CUKProject element; lastResult,
            // lastTime and target are not written to the file.
            XmlNode rootNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CUK_PROJECT, "");

            XmlNode nodeChild = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SELECT_PROJECT, "");
            nodeChild.InnerText = projectInfo.projectName;
            rootNode.AppendChild(nodeChild);

            // Old CUKProject blocks are removed, each with a save, before the new one is appended
            // and saved.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_CUKPROJECTINFO);
            if (nodeList.Count != 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    node.ParentNode.RemoveChild(node);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                }
            }
            _xmlDocument.SelectSingleNode(XPATH_BRIROREN).AppendChild(rootNode);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }
        /// <summary>
        /// CUKサーバー接続プロジェクト情報をクラスインスタンス化する
        /// </summary>
        public void GetCUKProjectInfo()
        {
            //前の値クリア
            _cukProjectInfo.projectName = string.Empty;
            // All four fields are blanked on the held object, but a block in the file replaces
            // that object with a new one.
            _cukProjectInfo.lastResult = string.Empty;
            _cukProjectInfo.lastTime = string.Empty;
            _cukProjectInfo.target = string.Empty;

            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_CUKPROJECTINFO);
            foreach (XmlNode node in nodeList)
            {
                // The new instance gets only projectName from the file; its other three fields
                // keep whatever the CUKWebProjectInfo constructor gives them.
                CUKWebProjectInfo projectInfo = new CUKWebProjectInfo();
                projectInfo.projectName = getNodeInnerText(node, ELEMENT_SELECT_PROJECT);
                _cukProjectInfo = projectInfo;
            }
        }

        /// <summary>
        /// プロジェクタ情報リストを読み込む
        /// </summary>
        public void GetProjectorList()
        {
            // Clears the shared list and builds one ClsProjectorInfo per Projector element in
            // document order. Besides reading, it rewrites or adds the three signage elements on
            // every Projector node in memory, without saving.
            _projectorList.Clear();

            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                ClsProjectorInfo projInfo = new ClsProjectorInfo();
                projInfo.Index = getNodeInnerText(projNode, ELEMENT_INDEX);
                projInfo.Name = getNodeInnerText(projNode, ELEMENT_NAME);
                // IPAddress.Parse throws on empty or malformed text. That exception leaves this
                // method with _projectorList holding only the projectors read before the failing
                // one.
                projInfo.IPAddress = IPAddress.Parse(getNodeInnerText(projNode, ELEMENT_IPADDRESS));
                projInfo.User = getNodeInnerText(projNode, ELEMENT_USER);
                projInfo.Password = getNodeInnerText(projNode, ELEMENT_PASSWORD);
                // When PJLinkPassword is missing, the Password element's text is used for it as
                // well.
                if (projNode.SelectSingleNode(ELEMENT_PJLINKPASSWORD) != null)
                {
                    projInfo.PJLinkPassword = getNodeInnerText(projNode, ELEMENT_PJLINKPASSWORD);
                }
                else
                {
                    projInfo.PJLinkPassword = getNodeInnerText(projNode, ELEMENT_PASSWORD);
                }

                // Empty signage text, or text that bool.TryParse rejects such as yes, both apply
                // SetDefaultSignageSetting. Only parseable True or False loads the stored signage
                // user and password.
                string useDefaultSignageSetting = getNodeInnerText(projNode, ELEMENT_USE_DEFAULT_SIGNAGE_SETTING);
                if (string.IsNullOrEmpty(useDefaultSignageSetting))
                {
                    projInfo.SetDefaultSignageSetting();
                }
                else
                {
                    bool useDefaultSignageSettingValue;
                    if (bool.TryParse(useDefaultSignageSetting, out useDefaultSignageSettingValue))
                    {
                        projInfo.UseDefaultSignageSetting = useDefaultSignageSettingValue;
                        projInfo.SignageUserName = getNodeInnerText(projNode, ELEMENT_SIGNAGE_USER_NAME);
                        projInfo.SignagePassword = getNodeInnerText(projNode, ELEMENT_SIGNAGE_PASSWORD);
                    }
                    else
                    {
                        projInfo.SetDefaultSignageSetting();
                    }
                }

                XmlNode tempNode;

                // Writes the resolved signage values back into the node. Existing elements are
                // updated and missing ones created, and AppendChild moves an existing child to the
                // end, so after a load these three elements sit last in this order.
                tempNode = projNode.SelectSingleNode(ELEMENT_USE_DEFAULT_SIGNAGE_SETTING);
                if (tempNode == null)
                {
                    tempNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_USE_DEFAULT_SIGNAGE_SETTING, "");
                }
                tempNode.InnerText = projInfo.UseDefaultSignageSetting.ToString();
                // Appending an element that is already a child of projNode removes it from its old
                // place first, so the element is never duplicated.
                projNode.AppendChild(tempNode);

                tempNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_USER_NAME);
                if (tempNode == null)
                {
                    tempNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SIGNAGE_USER_NAME, "");
                }
                tempNode.InnerText = projInfo.SignageUserName;
                projNode.AppendChild(tempNode);

                tempNode = projNode.SelectSingleNode(ELEMENT_SIGNAGE_PASSWORD);
                if (tempNode == null)
                {
                    tempNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SIGNAGE_PASSWORD, "");
                }
                tempNode.InnerText = projInfo.SignagePassword;
                projNode.AppendChild(tempNode);

                // Developer, ModelName, ErrorInfo, ParentGroupIndex and the memos are copied as
                // plain text.
                projInfo.Developer = getNodeInnerText(projNode, ELEMENT_DEVELOPER);
                projInfo.ModelName = getNodeInnerText(projNode, ELEMENT_MODELNAME);
                projInfo.ErrorInfo = getNodeInnerText(projNode, ELEMENT_ERRORINFO);
                projInfo.ParentGroupIndex = getNodeInnerText(projNode, ELEMENT_PARENTGROUPINDEX);
                // The serial number is never read from the file; every loaded projector starts
                // with SerialNumber set to null.
                projInfo.SerialNumber = null;
                projInfo.Memo = getNodeInnerText(projNode, ELEMENT_MEMO);
                projInfo.Memo2 = getNodeInnerText(projNode, ELEMENT_MEMO2);
                string checkVal;

                //カメラ連携
                checkVal = getNodeInnerText(projNode, ELEMENT_VALIDNETWORKCAM);
                // Pattern for optional fields from here on: empty text selects a fixed default,
                // otherwise the text is converted. Convert.ToBoolean and Convert.ToInt32 throw on
                // text they cannot parse, and outside the try block below that ends the whole
                // load.
                if (checkVal != "")
                {
                    projInfo.ValidNetworkCamera = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_VALIDNETWORKCAM));
                }
                else
                {
                    projInfo.ValidNetworkCamera = false;
                }
                projInfo.NetworkCameraIP = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_IP);
                projInfo.NetworkCameraUserName = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_USER);
                projInfo.NetworkCameraPassword = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_PASSWORD);

                // ValidJudgment defaults to false when the element's text is empty.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_VALID);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.ValidJudgment = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_VALID));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.ValidJudgment = false;
                }

                // Corners are parsed from X,Y text. The empty-text defaults, (0, 0), (400, 0), (0,
                // 300) and (400, 300), form a rectangle from (0, 0) to (400, 300).
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_TL);
                if (checkVal != "")
                {
                    // Text 12,34 gives X 12 and Y 34; text without a comma has no second part, so
                    // reading tempString[1] throws.
                    string[] tempString = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_TL).Split(',');
                    Point tempPoint = new Point();
                    tempPoint.X = System.Convert.ToInt32(tempString[0]);
                    tempPoint.Y = System.Convert.ToInt32(tempString[1]);
                    projInfo.NetworkCameraJudgment.TopLeft = tempPoint;
                }
                else
                {
                    Point tempPoint = new Point();
                    tempPoint.X = 0;
                    tempPoint.Y = 0;
                    projInfo.NetworkCameraJudgment.TopLeft = tempPoint;
                }

                // Top-right corner, defaulting to (400, 0).
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_TR);
                if (checkVal != "")
                {
                    string[] tempString = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_TR).Split(',');
                    Point tempPoint = new Point();
                    tempPoint.X = System.Convert.ToInt32(tempString[0]);
                    tempPoint.Y = System.Convert.ToInt32(tempString[1]);
                    projInfo.NetworkCameraJudgment.TopRight = tempPoint;
                }
                else
                {
                    Point tempPoint = new Point();
                    tempPoint.X = 400;
                    tempPoint.Y = 0;
                    projInfo.NetworkCameraJudgment.TopRight = tempPoint;
                }

                // Bottom-left corner, defaulting to (0, 300).
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_BL);
                if (checkVal != "")
                {
                    string[] tempString = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_BL).Split(',');
                    Point tempPoint = new Point();
                    tempPoint.X = System.Convert.ToInt32(tempString[0]);
                    tempPoint.Y = System.Convert.ToInt32(tempString[1]);
                    projInfo.NetworkCameraJudgment.BottomLeft = tempPoint;
                }
                else
                {
                    Point tempPoint = new Point();
                    tempPoint.X = 0;
                    tempPoint.Y = 300;
                    projInfo.NetworkCameraJudgment.BottomLeft = tempPoint;
                }

                // Bottom-right corner, defaulting to (400, 300).
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_BR);
                if (checkVal != "")
                {
                    string[] tempString = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_POS_BR).Split(',');
                    Point tempPoint = new Point();
                    tempPoint.X = System.Convert.ToInt32(tempString[0]);
                    tempPoint.Y = System.Convert.ToInt32(tempString[1]);
                    projInfo.NetworkCameraJudgment.BottomRight = tempPoint;
                }
                else
                {
                    Point tempPoint = new Point();
                    tempPoint.X = 400;
                    tempPoint.Y = 300;
                    projInfo.NetworkCameraJudgment.BottomRight = tempPoint;
                }

                // JudgmentLevel defaults to 4 when the element's text is empty.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_LEVEL);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.JudgmentLevel = System.Convert.ToInt32(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_LEVEL));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.JudgmentLevel = 4;
                }
                // PowerOnCheck and NoSignalCheck default to false.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_POWER);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.PowerOnCheck = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_POWER));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.PowerOnCheck = false;
                }

                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.NoSignalCheck = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_NOSIGNAL));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.NoSignalCheck = false;
                }

                // Interval defaults to 1 when the element's text is empty.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_INTERVAL);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.Interval = System.Convert.ToInt32(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_INTERVAL));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.Interval = 1;
                }

                // PersonDetMask defaults to true, the only judgment flag whose empty default is
                // on.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.PersonDetMask = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_PERSON_DETECT));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.PersonDetMask = true;
                }

                // PopupDet defaults to false.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.PopupDet = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_POPUP_DETECT));
                }
                else
                {
                    projInfo.NetworkCameraJudgment.PopupDet = false;
                }

                // ImageData is copied as text; empty text simply gives an empty string.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA);
                if (checkVal != "")
                {
                    projInfo.NetworkCameraJudgment.ImageData = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_IMAGEDATA);
                }
                else
                {
                    projInfo.NetworkCameraJudgment.ImageData = "";
                }

                // ImageSize is parsed from width and height separated by a comma, with 0 by 0 when
                // empty; a value without a comma throws on the second part.
                checkVal = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE);
                if (checkVal != "")
                {
                    string[] tempString = getNodeInnerText(projNode, ELEMENT_NETWORKCAM_JUDGE_IMAGESIZE).Split(',');
                    Size tempPoint = new Size();
                    tempPoint.Width = System.Convert.ToInt32(tempString[0]);
                    tempPoint.Height = System.Convert.ToInt32(tempString[1]);
                    projInfo.NetworkCameraJudgment.ImageSize = tempPoint;
                }
                else
                {
                    Size tempPoint = new Size(0, 0);
                    projInfo.NetworkCameraJudgment.ImageSize = tempPoint;
                }

                //デジタルリンクボックス
                checkVal = getNodeInnerText(projNode, ELEMENT_VALIDDIGITALLINKBOX);
                // ValidDigitalLinkBox defaults to false; the box address and credentials are
                // copied as text.
                if (checkVal != "")
                {
                    projInfo.ValidDigitalLinkBox = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_VALIDDIGITALLINKBOX));
                }
                else
                {
                    projInfo.ValidDigitalLinkBox = false;
                }
                projInfo.DigitalLinkBoxIP = getNodeInnerText(projNode, ELEMENT_DIGITALLINK_IP);
                projInfo.DigitalLinkBoxUserName = getNodeInnerText(projNode, ELEMENT_DIGITALLINK_USER);
                projInfo.DigitalLinkBoxPassword = getNodeInnerText(projNode, ELEMENT_DIGITALLINK_PASSWORD);

                // Map placement fields stay strings; no parsing is done on them.
                projInfo.MapGroupID = getNodeInnerText(projNode, ELEMENT_MAP_GROUPID);
                projInfo.MapGroupBaseW = getNodeInnerText(projNode, ELEMENT_MAP_GROUP_BASEWIDTH);
                projInfo.MapGroupBaseH = getNodeInnerText(projNode, ELEMENT_MAP_GROUP_BASEHEIGHT);
                projInfo.MapPositionX = getNodeInnerText(projNode, ELEMENT_MAP_POSITION_X);
                projInfo.MapPositionY = getNodeInnerText(projNode, ELEMENT_MAP_POSITION_Y);
                // MapDeviceSelect defaults to true for projectors, while GetGroupList defaults the
                // same element to false for groups.
                checkVal = getNodeInnerText(projNode, ELEMENT_MAP_DEVICE_SELECT);
                if (checkVal != "")
                {
                    projInfo.MapDeviceSelect = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_MAP_DEVICE_SELECT));
                }
                else
                {
                    projInfo.MapDeviceSelect = true;
                }

                // EWSRigistSupport defaults to false; EWSDeviceID is copied as text.
                checkVal = getNodeInnerText(projNode, ELEMENT_EWS_REGIST);
                if (checkVal != "")
                {
                    projInfo.EWSRigistSupport = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_EWS_REGIST));
                }
                else
                {
                    projInfo.EWSRigistSupport = false;
                }
                projInfo.EWSDeviceID = getNodeInnerText(projNode, ELEMENT_EWS_PROJID);

                // Preview size and position are copied as strings; LANPreviewExpansion is parsed
                // as an integer and defaults to 1.
                projInfo.PreviewGroupBaseW = getNodeInnerText(projNode, ELEMENT_PREVIEW_GROUP_BASEWIDTH);
                projInfo.PreviewGroupBaseH = getNodeInnerText(projNode, ELEMENT_PREVIEW_GROUP_BASEHEIGHT);
                projInfo.PreviewPositionX = getNodeInnerText(projNode, ELEMENT_PREVIEW_POSITION_X);
                projInfo.PreviewPositionY = getNodeInnerText(projNode, ELEMENT_PREVIEW_POSITION_Y);
                checkVal = getNodeInnerText(projNode, ELEMENT_PREVIEW_EXPANSION);
                if (checkVal != "")
                {
                    string tempString = getNodeInnerText(projNode, ELEMENT_PREVIEW_EXPANSION);
                    projInfo.LANPreviewExpansion = System.Convert.ToInt32(tempString);
                }
                else
                {
                    projInfo.LANPreviewExpansion = 1;
                }

                // CategoryStatus defaults to FlatPanel_Projector for projectors, while
                // GetGroupList defaults groups to Projector.
                checkVal = getNodeInnerText(projNode, ELEMENT_CATEGORY);
                if (checkVal != "")
                {
                    projInfo.CategoryStatus = System.Convert.ToInt32(getNodeInnerText(projNode, ELEMENT_CATEGORY));
                }
                else
                {
                    projInfo.CategoryStatus = (int)EnuCategoryStatus.FlatPanel_Projector;
                }

                checkVal = getNodeInnerText(projNode, ELEMENT_EWS_HOTPLUG_CONTROL);
                if (checkVal != "")
                {
                    // The text is compared with enum member names: Hotplug and HotplugWithPower
                    // map to their members, and anything else, including a numeric value, maps to
                    // None.
                    if (checkVal == EnuHotPlugControlType.Hotplug.ToString())
                    {
                        projInfo.HotplugControl = EnuHotPlugControlType.Hotplug;
                    }
                    else if (checkVal == EnuHotPlugControlType.HotplugWithPower.ToString())
                    {
                        projInfo.HotplugControl = EnuHotPlugControlType.HotplugWithPower;
                    }
                    else
                    {
                        projInfo.HotplugControl = EnuHotPlugControlType.None;
                    }
                }
                else
                {
                    projInfo.HotplugControl = EnuHotPlugControlType.None;
                }

                // PushNotification defaults to false when empty.
                checkVal = getNodeInnerText(projNode, ELEMENT_VALID_PUSH_NOTIFICATION);
                if (checkVal != "")
                {
                    projInfo.PushNotification = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_VALID_PUSH_NOTIFICATION));
                }
                else
                {
                    projInfo.PushNotification = false;
                }

                // The route fields are the only ones read inside a try block: a malformed hop
                // count or table entry is caught, the values set before the failure stay, and the
                // projector is still added below.
                try
                {
                    checkVal = getNodeInnerText(projNode, ELEMENT_ROUTE_MAX_HOPID);
                    if (checkVal != "")
                    {
                        // A hop count that is not an integer throws here, jumps to the catch, and
                        // the route table is then not read at all.
                        projInfo.RouteMaxHopID = System.Convert.ToInt32(getNodeInnerText(projNode, ELEMENT_ROUTE_MAX_HOPID));
                    }
                    else
                    {
                        projInfo.RouteMaxHopID = 0;
                    }

                    checkVal = getNodeInnerText(projNode, ELEMENT_ROUTE_ENTRY_TABLE);
                    if (checkVal != "")
                    {
                        // Text h1,n1;h2,n2 gives two entries with HopID 1 and 2, each with the
                        // projector's own IPAddressStr as Address.
                        string[] tempString = getNodeInnerText(projNode, ELEMENT_ROUTE_ENTRY_TABLE).Split(';');
                        for (int loop = 0; loop < tempString.Length; loop++)
                        {
                            string[] infoString = tempString[loop].Split(',');
                            TracertEntry routeEntry = new TracertEntry();
                            routeEntry.Address = projInfo.IPAddressStr;
                            routeEntry.HopID = loop + 1;
                            routeEntry.HostIP = infoString[0];
                            // An entry without a comma has no second part, so this line throws and
                            // ends route parsing for this projector; entries added before it
                            // remain.
                            routeEntry.Hostname = infoString[1];
                            // Entries are added to the list the new ClsProjectorInfo already
                            // holds; the empty-text branch below assigns a new list instead.
                            projInfo.LstRouteEntry.Add(routeEntry);
                        }
                    }
                    else
                    {
                        projInfo.LstRouteEntry = new List<TracertEntry>();
                    }
                }
                catch
                {
                }

                // The projector is added even when route parsing failed in the try block.
                _projectorList.Add(projInfo);
            }
        }

        /// <summary>
        /// グループ情報リストを読み込む
        /// </summary>
        public void GetGroupList()
        {
            // Clears the shared group list and rebuilds one ClsGroupInfo per Group element in
            // document order.
            _groupList.Clear();

            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
            foreach (XmlNode projNode in projNodeList)
            {
                ClsGroupInfo groupInfo = new ClsGroupInfo();
                groupInfo.Index = getNodeInnerText(projNode, ELEMENT_INDEX);
                groupInfo.Name = getNodeInnerText(projNode, ELEMENT_NAME);

                 XmlNode tmpNode;

                 // ParentGroupIndex and Memo are set only when their elements exist; otherwise the
                 // values from the ClsGroupInfo constructor stay.
                 tmpNode = projNode.SelectSingleNode(ELEMENT_PARENTGROUPINDEX);
                 if (tmpNode != null)
                {
                    groupInfo.ParentGroupIndex = tmpNode.InnerText;
                }

                tmpNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                if (tmpNode != null)
                {
                    groupInfo.Memo = tmpNode.InnerText;
                }

                // Map fields are copied as strings.
                groupInfo.MapGroupImagePath = getNodeInnerText(projNode, ELEMENT_MAP_GROUP_IMAGEPATH);
                groupInfo.MapGroupID = getNodeInnerText(projNode, ELEMENT_MAP_GROUPID);
                groupInfo.MapGroupBaseW = getNodeInnerText(projNode, ELEMENT_MAP_GROUP_BASEWIDTH);
                groupInfo.MapGroupBaseH = getNodeInnerText(projNode, ELEMENT_MAP_GROUP_BASEHEIGHT);
                groupInfo.MapPositionX = getNodeInnerText(projNode, ELEMENT_MAP_POSITION_X);
                groupInfo.MapPositionY = getNodeInnerText(projNode, ELEMENT_MAP_POSITION_Y);
                // MapDeviceSelect is converted only when its text is non-empty, defaulting to
                // false for groups.
                if (getNodeInnerText(projNode, ELEMENT_MAP_DEVICE_SELECT)!="")
                {
                    groupInfo.MapDeviceSelect = System.Convert.ToBoolean(getNodeInnerText(projNode, ELEMENT_MAP_DEVICE_SELECT));
                }
                else
                {
                    groupInfo.MapDeviceSelect = false;
                }
                groupInfo.EwsGroupId = getNodeInnerText(projNode, ELEMENT_EWS_GROUPID);

                // Non-empty text is parsed with IPAddress.Parse, which throws on malformed text
                // and ends the load; empty text gives null, the same value UpdateGroupInfo writes
                // as empty.
                string ipAddress = getNodeInnerText(projNode, ELEMENT_IPADDRESS);
                if (ipAddress != string.Empty)
                {
                    groupInfo.IPAddress = IPAddress.Parse(ipAddress);
                }
                else
                {
                    groupInfo.IPAddress = null;
                }
                groupInfo.UserName = getNodeInnerText(projNode, ELEMENT_USER);
                groupInfo.Password = getNodeInnerText(projNode, ELEMENT_PASSWORD);
                groupInfo.Model = getNodeInnerText(projNode, ELEMENT_MODELNAME);
                groupInfo.ErrorInfo = getNodeInnerText(projNode, ELEMENT_ERRORINFO);
                // CategoryStatus is parsed as an integer and defaults to Projector when empty;
                // non-numeric text throws.
                string tempString =  getNodeInnerText(projNode, ELEMENT_CATEGORY);
                if (tempString != string.Empty)
                {
                    groupInfo.CategoryStatus = System.Convert.ToInt32(tempString);
                }
                else
                {
                    groupInfo.CategoryStatus = (int)EnuCategoryStatus.Projector;
                }
                _groupList.Add(groupInfo);
            }
        }

        /// <summary>
        /// 一括輝度調整情報リストを読み込む
        /// </summary>
        public void GetBrightnessControlList()
        {
            // Clears the brightness-control list and rebuilds it from every BrightnessControl
            // element, copying Index, Name and Memo as text.
            _brightnessControlList.Clear();

            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROL);
            foreach (XmlNode projNode in projNodeList)
            {
                ClsBrightnessControlInfo brightnessControlInfo = new ClsBrightnessControlInfo();
                brightnessControlInfo.Index = getNodeInnerText(projNode, ELEMENT_INDEX);
                brightnessControlInfo.Name = getNodeInnerText(projNode, ELEMENT_NAME);
                brightnessControlInfo.Memo = getNodeInnerText(projNode, ELEMENT_MEMO);
                _brightnessControlList.Add(brightnessControlInfo);
            }
        }

        /// <summary>
        /// 引数のグループインデックスに対応するグループ名を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ名</returns>
        public string GetGroupName(string groupIndex)
        {
            // Returns the name of the first group whose Index matches, or an empty string; used by
            // GetParentGroupName.
            string retVal = string.Empty;
            foreach (ClsGroupInfo tempGroupInfo in _groupList)
            {
                if (tempGroupInfo.Index == groupIndex)
                {
                    retVal = tempGroupInfo.Name;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 引数のグループインデックスのグループまでのグループ名リストを返す(再帰処理)
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ名</returns>
        private List<string> getGroupNamesSelectGroupToRootGroup(string groupIndex)
        {
            // Walks upward: finds the group with this index, records its name, then recurses on
            // its ParentGroupIndex. The walk ends at the group whose index is 20000, or when a
            // parent index matches no group. The parent links are expected to reach one of those
            // ends.
            List<string> retVal = new List<string>();
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].Index == groupIndex)
                {
                    retVal.Add(_groupList[i].Name);
                    // At index 20000 the name is recorded and the loop stops without recursing, so
                    // that group is the last name in the result.
                    if ("20000" == groupIndex)
                    {
                        break;
                    }
                    // Names come out lowest-first: a group A whose parent is 20000 gives A
                    // followed by the name of group 20000.
                    retVal.AddRange(getGroupNamesSelectGroupToRootGroup(_groupList[i].ParentGroupIndex));
                }
            }
            return retVal;
        }

        /// <summary>
        /// 選択グループのRootから選択グループへのグループ名配列を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ名配列</returns>
        public string[] GetGroupNamesRootGroupToSelectGroup(string groupIndex)
        {
            // Reverses the upward walk so the result runs from the topmost group reached down to
            // the selected one; A under 20000 gives the name of 20000, then A.
            List<string> returnValues = getGroupNamesSelectGroupToRootGroup(groupIndex);
            returnValues.Reverse();
            return returnValues.ToArray();
        }

        /// <summary>
        /// 引数のグループインデックスのグループまでのインデックスリストを返す(再帰処理)
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループインデックスリスト</returns>
        private List<string> getGroupIndexSelectGroupToRootGroup(string groupIndex)
        {
            // Same upward walk as the name version, but it records each group's Index; it stops at
            // 20000 or at a parent index that matches no group.
            List<string> retVal = new List<string>();
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].Index == groupIndex)
                {
                    retVal.Add(_groupList[i].Index);
                    if ("20000" == groupIndex)
                    {
                        break;
                    }
                    // Recurses on the parent index; the combined list runs from the selected group
                    // upward.
                    retVal.AddRange(getGroupIndexSelectGroupToRootGroup(_groupList[i].ParentGroupIndex));
                }
            }
            return retVal;
        }

        /// <summary>
        /// 選択グループのRootから選択グループへのグループインデックス配列を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループインデックス配列</returns>
        public string[] GetGroupIndexRootGroupToSelectGroup(string groupIndex)
        {
            // Reversed so the array starts at the topmost index reached; an unknown starting index
            // gives an empty array.
            List<string> returnValues = getGroupIndexSelectGroupToRootGroup(groupIndex);
            returnValues.Reverse();
            return returnValues.ToArray();
        }

        /// <summary>
        /// 引数の一括輝度調整インデックスに対応する一括輝度調整名を返す
        /// </summary>
        /// <param name="brightCtrlIndex">一括輝度調整インデックス</param>
        /// <returns>一括輝度調整名</returns>
        public string GetBrightnessControlName(string brightCtrlIndex)
        {
            // Returns the name of the first brightness-control entry with this index, or an empty
            // string.
            string retVal = string.Empty;
            foreach (ClsBrightnessControlInfo tempBrightnessControlInfo in _brightnessControlList)
            {
                if (tempBrightnessControlInfo.Index == brightCtrlIndex)
                {
                    retVal = tempBrightnessControlInfo.Name;
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// プロジェクタ情報の親グループインデックス情報を記録する
        /// </summary>
        /// <param name="parentNewIndex">紐付け先グループインデックス</param>
        /// <param name="srcIndex">移動対象プロジェクタインデックス</param>
        public void UpdateProjectorParentIndex(string parentNewIndex, string srcIndex)
        {
            // Updates the parent index in both places: first the in-memory projector, then the XML
            // element, which is saved. The Projector element must have a ParentGroupIndex child;
            // CreateProjectorInfo writes one.
            for (int i = 0; i < _projectorList.Count; i++)
            {
                if (_projectorList[i].Index == srcIndex)
                {
                    _projectorList[i].ParentGroupIndex = parentNewIndex;
                    break;
                }
            }
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                // Only the first Projector element with this Index is changed and saved; no save
                // happens when none matches.
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == srcIndex)
                {
                    projNode.SelectSingleNode(ELEMENT_PARENTGROUPINDEX).InnerText = parentNewIndex;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// 未使用プロジェクタインデックス情報を取得する
        /// </summary>
        /// <returns > 未使用プロジェクタインデックス情報</returns>
        public string GetUnusedProjIndex()
        {
            // Returns the smallest number from 10001 upward that is not used as a projector Index
            // in _projectorList, as a string. With indexes 10001, 10003 and 10002, matches are
            // removed one by one while the candidate climbs to 10004; with only 10002 present,
            // 10001 is returned at once.
            string retVal = String.Empty;
            List<string> tempIndex = new List<string>();
            int index = 10001;
            int tempLoop;

            for (int tempLen = 0; tempLen < _projectorList.Count; tempLen++)
            {
                // Works on a copy of the indexes, so the removals below leave _projectorList
                // itself untouched.
                tempIndex.Add(_projectorList[tempLen].Index);
            }
            for (tempLoop = 0; tempLoop < tempIndex.Count; tempLoop++)
            {
                if (tempIndex[tempLoop] == index.ToString())
                {
                    tempIndex.RemoveAt(tempLoop);
                    // Setting the counter to -1 makes the loop increment restart the scan at 0,
                    // because a later entry may equal the new candidate; each removal also shrinks
                    // the list, so the scans end.
                    tempLoop = -1;
                    index++;
                }
            }
            if (tempLoop == tempIndex.Count)
            {
                retVal = index.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// グループ情報の親グループインデックス情報を記録する
        /// </summary>
        /// <param name="parentNewIndex">紐付け先グループインデックス</param>
        /// <param name="srcIndex">移動対象グループインデックス</param>
        public void UpdateGroupParentIndex(string parentNewIndex, string srcIndex)
        {
            // Changes the group's parent in _groupList and then in the XML, saving after the
            // element is found. The Group element must already have a ParentGroupIndex child,
            // which CreateGroupInfo writes.
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].Index == srcIndex)
                {
                    _groupList[i].ParentGroupIndex = parentNewIndex;
                    break;
                }
            }
            XmlNodeList groupNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
            foreach (XmlNode groupNode in groupNodeList)
            {
                // Stops at the first Group with this Index and saves once.
                if (groupNode.SelectSingleNode(ELEMENT_INDEX).InnerText == srcIndex)
                {
                    groupNode.SelectSingleNode(ELEMENT_PARENTGROUPINDEX).InnerText = parentNewIndex;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// グループ情報を削除する
        /// </summary>
        /// <param name="deleteIndex">削除対象グループインデックス情報</param>
        public void DeleteGroupData(string deleteIndex)
        {
            // Removes the group from _groupList and its element from the XML, then saves.
            // Projectors and groups whose ParentGroupIndex pointed at it are left as they are.
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].Index == deleteIndex)
                {
                    _groupList.RemoveAt(i);
                    break;
                }
            }
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_GROUP);
            foreach (XmlNode projNode in projNodeList)
            {
                // Only the first matching Group element is removed; the save runs only when one is
                // found.
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == deleteIndex)
                {
                    projNode.ParentNode.RemoveChild(projNode);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// キーワード情報を記録する
        /// </summary>
        /// <param name="keywordInfo">キーワード情報</param>
        public void UpdateKeywordInfo(ClsKeywordInfo keywordInfo)
        {
            // Writes Name and Memo of the matching Keyword element and saves; both must exist, and
            // CreateKeywordInfo writes both.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_KEYWORD);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == keywordInfo.Index)
                {
                    XmlNode updateNode;

                    updateNode = projNode.SelectSingleNode(ELEMENT_NAME);
                    updateNode.InnerText = keywordInfo.Name;
                    updateNode = projNode.SelectSingleNode(ELEMENT_MEMO);
                    updateNode.InnerText = keywordInfo.Memo;
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// キーワード情報クラスのインスタンスを返す
        /// </summary>
        /// <param name="keywordIndex">キーワードインデックス</param>
        /// <returns>キーワード情報クラスのインスタンス</returns>
        public ClsKeywordInfo GetKeywordInfo(string keywordIndex)
        {
            // Returns the first keyword with this Index from the list loaded by GetKeywordList, or
            // null.
            ClsKeywordInfo keywordInfo = null;
            foreach (ClsKeywordInfo tempKeywordInfo in _keywordList)
            {
                if (tempKeywordInfo.Index == keywordIndex)
                {
                    keywordInfo = tempKeywordInfo;
                    break;
                }
            }
            return keywordInfo;
        }

        /// <summary>
        /// キーワード情報リストを読み込む
        /// </summary>
        public void GetKeywordList()
        {
            // Clears the keyword list and rebuilds it from every Keyword element, copying Index,
            // Name and Memo.
            _keywordList.Clear();

            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_KEYWORD);
            foreach (XmlNode projNode in projNodeList)
            {
                ClsKeywordInfo keywordInfo = new ClsKeywordInfo();
                keywordInfo.Index = getNodeInnerText(projNode, ELEMENT_INDEX);
                keywordInfo.Name = getNodeInnerText(projNode, ELEMENT_NAME);
                keywordInfo.Memo = getNodeInnerText(projNode, ELEMENT_MEMO);
                _keywordList.Add(keywordInfo);
            }
        }

        /// <summary>
        /// 一括輝度調整情報を削除する
        /// </summary>
        /// <param name="deleteIndex">削除対象一括輝度調整インデックス情報</param>
        public void SaveBrightnessCtrlToBRIRORENDataXml(string deleteIndex)
        {
            // Removes the first BrightnessControl element with this Index and saves;
            // _brightnessControlList keeps the entry until GetBrightnessControlList runs again.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROL);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == deleteIndex)
                {
                    projNode.ParentNode.RemoveChild(projNode);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// 親グループインデックス情報を変更する
        /// </summary>
        /// <param name="targetIndex">親グループインデックス情報</param>
        /// <param name="srcIndex">変更対象インデックス情報</param>
        public void UpdateParentIndex(string targetIndex, string srcIndex)
        {
            // Sends the change to the projector or group updater according to
            // ClsBRIRORENMisc.GetTreeKind for srcIndex; any other kind is ignored and nothing is
            // written.
            switch (ClsBRIRORENMisc.GetTreeKind(srcIndex))
            {
                case EnuTreeKind.PROJECTOR:
                    UpdateProjectorParentIndex(targetIndex, srcIndex);
                    break;
                case EnuTreeKind.GROUP:
                    UpdateGroupParentIndex(targetIndex, srcIndex);
                    break;
                default:break;
            }
        }
        /// <summary>
        /// 引数のキーワードインデックスに対応するキーワード名を返す
        /// </summary>
        /// <param name="keywordIndex">キーワードインデックス</param>
        /// <returns>キーワード名</returns>
        public string GetKeywordName(string keywordIndex)
        {
            // Returns the name of the first keyword with this index, or an empty string.
            string retVal = string.Empty;
            foreach (ClsKeywordInfo tempKeywordInfo in _keywordList)
            {
                if (tempKeywordInfo.Index == keywordIndex)
                {
                    retVal = tempKeywordInfo.Name;
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// 引数のグループインデックスに対する子グループ情報を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ情報リスト</returns>
        public List<ClsGroupInfo> GetGroupListByGroup(string groupIndex)
        {
            // Collects the direct child groups first, then appends each child's whole subtree. For
            // a group G with children A and B, where A has a child A1, the result is A, B, A1.
            List<ClsGroupInfo> targetGroupList = new List<ClsGroupInfo>();
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].ParentGroupIndex == groupIndex)
                {
                    targetGroupList.Add(_groupList[i]);
                }
            }

            // The second pass recurses into each direct child; the parent links must not loop back
            // to groupIndex, or the recursion would not end.
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].ParentGroupIndex == groupIndex)
                {
                    targetGroupList.AddRange(GetGroupListByGroup(_groupList[i].Index));
                }
            }
            return targetGroupList;
        }
        /// <summary>
        /// 引数のグループインデックスに対する子プロジェクタ情報を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>プロジェクタ情報リスト</returns>
        public List<ClsProjectorInfo> GetProjListByGroup(string groupIndex)
        {
            // Collects projectors directly under groupIndex, then the projectors in each child
            // group's subtree, in _groupList order.
            List<ClsProjectorInfo> targetProjectorList = new List<ClsProjectorInfo>();
            for (int i = 0; i < _projectorList.Count; i++)
            {
                if (_projectorList[i].ParentGroupIndex == groupIndex)
                {
                    targetProjectorList.Add(_projectorList[i]);
                }
            }
            for (int i = 0; i < _groupList.Count; i++)
            {
                if (_groupList[i].ParentGroupIndex == groupIndex)
                {
                    targetProjectorList.AddRange(GetProjListByGroup(_groupList[i].Index));
                }
            }
            return targetProjectorList;
        }
        /// <summary>
        /// 引数のグループインデックスに対する子プロジェクタ情報を返す
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <param name="excludeIndexList">除外インデックスリスト</param>
        /// <returns>プロジェクタ情報リスト</returns>
        public List<ClsProjectorInfo> GetProjListByGroup(string groupIndex, List<string> excludeIndexList)
        {
            // With no exclusion list this is the plain version. Otherwise an excluded groupIndex
            // returns an empty list, excluded projectors are skipped, and an excluded child group
            // drops its whole subtree, because the recursive call returns empty for it.
            List<ClsProjectorInfo> targetProjectorList = null;
            if (excludeIndexList == null)
            {
                targetProjectorList = GetProjListByGroup(groupIndex);
            }
            else
            {
                targetProjectorList = new List<ClsProjectorInfo>();
                if (!excludeIndexList.Contains(groupIndex))
                {
                    for (int i = 0; i < _projectorList.Count; i++)
                    {
                        // A projector is kept only when its parent is this group and its own Index
                        // is not excluded.
                        if (_projectorList[i].ParentGroupIndex == groupIndex && !excludeIndexList.Contains(_projectorList[i].Index))
                        {
                            targetProjectorList.Add(_projectorList[i]);
                        }
                    }
                    foreach (ClsGroupInfo groupInfo in _groupList)
                    {
                        if (groupInfo.ParentGroupIndex == groupIndex)
                        {
                            // The recursion checks the child group's index against the exclusion
                            // list at its start.
                            targetProjectorList.AddRange(GetProjListByGroup(groupInfo.Index, excludeIndexList));
                        }
                    }
                }
            }
            return targetProjectorList;
        }
        /// <summary>
        /// プロジェクタ情報を削除する
        /// </summary>
        /// <param name="projIndex">プロジェクタインデックス</param>
        internal void DeleteByProjector(string projIndex)
        {
            // Removes the first Projector element with this Index from the XML and saves;
            // _projectorList still holds the projector until it is removed there or
            // GetProjectorList runs again.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_PROJ);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == projIndex)
                {
                    projNode.ParentNode.RemoveChild(projNode);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }

        /// <summary>
        /// キーワード情報を削除する
        /// </summary>
        /// <param name="keyIndex">キーワードインデックス</param>
        internal void DeleteByKeyword(string keyIndex)
        {
            // Removes the first Keyword element with this Index and saves; _keywordList is not
            // changed here.
            XmlNodeList projNodeList = _xmlDocument.SelectNodes(XPATH_KEYWORD);
            foreach (XmlNode projNode in projNodeList)
            {
                if (projNode.SelectSingleNode(ELEMENT_INDEX).InnerText == keyIndex)
                {
                    projNode.ParentNode.RemoveChild(projNode);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }
        #endregion
    }
}
