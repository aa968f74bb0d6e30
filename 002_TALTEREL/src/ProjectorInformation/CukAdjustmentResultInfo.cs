/*
 * Carries the outcome of an adjustment run. CukAdjustmentResultInfo pairs the mail-notification
 * details with a list of per-device error sets. Each DeviceErrorStatus groups one projector's
 * ErrorStatus entries with the time they occurred, and answers whether any error, warning or
 * information entry exists by scanning that list for the matching ErrorType bits. ErrorReadInfo is
 * a separate record, keyed by a Guid, of whether the whole error history has been read. All these
 * types are plain holders with no validation, and values pass through as given.
 */
namespace TALTEREL.ProjectorInformation
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Xml.Serialization;

    /// <summary>
    /// 調整結果情報クラスです。
    /// </summary>
    public class CukAdjustmentResultInfo
    {
        /// <summary>
        /// 調整完了メール通知情報
        /// </summary>
        private CukAdjustmentResultMailInfo _adjustmentResultMailInfo;

        /// <summary>
        /// デバイスとエラーステータスのセット一覧
        /// </summary>
        private List<DeviceErrorStatus> _deviceErrorStatusList;

        /// <summary>
        /// 調整完了メール通知情報を取得設定
        /// </summary>
        public CukAdjustmentResultMailInfo AdjustmentResultMailInfo
        {
            get { return _adjustmentResultMailInfo; }
            set { _adjustmentResultMailInfo = value; }
        }

        /// <summary>
        /// デバイスとエラーステータスのセット一覧を取得設定
        /// </summary>
        public List<DeviceErrorStatus> DeviceErrorStatusList
        {
            // The getter returns the stored list itself, not a copy, so adding to it changes this
            // object's content.
            get { return _deviceErrorStatusList; }
            set { _deviceErrorStatusList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="adjustmentResultMailInfo">調整完了メール通知情報</param>
        /// <param name="deviceErrorStatusList">デバイスとエラーステータスのセット一覧</param>
        public CukAdjustmentResultInfo(CukAdjustmentResultMailInfo adjustmentResultMailInfo, List<DeviceErrorStatus> deviceErrorStatusList)
        {
            // Both arguments are stored by reference, so the caller's list stays shared with this
            // object and later changes through either are seen by both; null is accepted and
            // stored.
            _adjustmentResultMailInfo = adjustmentResultMailInfo;
            _deviceErrorStatusList = deviceErrorStatusList;
        }
    }

    /// <summary>
    /// 調整完了メール通知情報クラスです。
    /// </summary>
    public class CukAdjustmentResultMailInfo
    {
        /// <summary>
        /// プロジェクト名
        /// </summary>
        private string _projectName = string.Empty;

        /// <summary>
        /// 調整完了日時
        /// </summary>
        private string _adjustmentDateTime = string.Empty;

        /// <summary>
        /// 実行種別
        /// </summary>
        private int _executionMenu = 0;

        /// <summary>
        /// 調整項目
        /// </summary>
        private int _adjustmentItems = 0;

        /// <summary>
        /// 調整結果
        /// </summary>
        private int _adjustmentResult = 0;

        /// <summary>
        /// 調整に割り当てられたエラーコード文字列
        /// </summary>
        private string _errorCode = string.Empty;

        /// <summary>
        /// 制限通知メッセージ
        /// </summary>
        private string _limitNotificationMsg = string.Empty;

        /// <summary>
        /// プロジェクト名を取得設定
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// 調整完了日時を取得設定
        /// </summary>
        public string AdjustmentDateTime
        {
            // The completion time is kept as an already formatted string; nothing here parses or
            // checks it.
            get { return _adjustmentDateTime; }
            set { _adjustmentDateTime = value; }
        }

        /// <summary>
        /// 実行種別
        /// </summary>
        public int ExecutionMenu
        {
            // ExecutionMenu, AdjustmentItems and AdjustmentResult are raw integers whose codes
            // this class does not interpret; each starts at 0.
            get { return _executionMenu; }
            set { _executionMenu = value; }
        }

        /// <summary>
        /// 調整項目
        /// </summary>
        public int AdjustmentItems
        {
            get { return _adjustmentItems; }
            set { _adjustmentItems = value; }
        }

        /// <summary>
        /// 調整結果
        /// </summary>
        public int AdjustmentResult
        {
            get { return _adjustmentResult; }
            set { _adjustmentResult = value; }
        }

        /// <summary>
        /// 調整に割り当てられたエラーコード文字列
        /// </summary>
        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// 制限通知メッセージ
        /// </summary>
        public string LimitNotificationMsg
        {
            get { return _limitNotificationMsg; }
            set { _limitNotificationMsg = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projectName">プロジェクト名</param>
        /// <param name="adjustmentDateTime">調整完了日時</param>
        /// <param name="executionMenu">実行種別</param>
        /// <param name="adjustmentItems">調整項目</param>
        /// <param name="adjustmentResult">調整結果</param>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="limitNotificationMsg">制限通知メッセージ</param>
        public CukAdjustmentResultMailInfo(string projectName, string adjustmentDateTime, int executionMenu, int adjustmentItems, int adjustmentResult, string errorCode, string limitNotificationMsg)
        {
            // Every value is stored as given, so a null argument replaces the string.Empty default
            // of that field.
            _projectName = projectName;
            _adjustmentDateTime = adjustmentDateTime;
            _executionMenu = executionMenu;
            _adjustmentItems = adjustmentItems;
            _adjustmentItems = adjustmentItems;
            _adjustmentResult = adjustmentResult;
            _errorCode = errorCode;
            _limitNotificationMsg = limitNotificationMsg;
        }
    }

    /// <summary>
    /// デバイスとエラーステータスのセットクラスです。
    /// </summary>
    public class DeviceErrorStatus
    {
        #region メンバー変数
        /// <summary>
        /// Stays null until a caller assigns the projector; nothing here requires it.
        /// </summary>
        private DeviceInfoBase _projector = null;
        /// <summary>
        /// Left at default(DateTime), which is DateTime.MinValue, until set.
        /// </summary>
        private DateTime _occurredDateTime;
        /// <summary>
        /// Starts as an empty list, so the IsExist properties return false before anything is
        /// added. The setter can still replace it with null, and after that those properties throw
        /// NullReferenceException when they enumerate it.
        /// </summary>
        private List<ErrorStatus> _errorStatusList = new List<ErrorStatus>();
        #endregion

        #region プロパティ

        /// <summary>
        /// 発生日時を取得または設定します。
        /// </summary>
        public DateTime OccurredDateTime
        {
            get { return _occurredDateTime; }
            set { _occurredDateTime = value; }
        }

        /// <summary>
        /// プロジェクター情報を取得します。
        /// </summary>
        /// <value>プロジェクター情報。</value>
        public DeviceInfoBase Projector
        {
            get { return _projector; }
            set { _projector = value; }
        }

        /// <summary>
        /// エラーステータス一覧情報を取得します。
        /// </summary>
        /// <value>エラーステータス一覧情報。</value>
        public List<ErrorStatus> ErrorStatusList
        {
            // As with the result list, the getter hands out the live list and the setter stores
            // the given reference.
            get { return _errorStatusList; }
            set { _errorStatusList = value; }
        }

        /// <summary>
        /// エラーが存在するかを取得します。
        /// </summary>
        /// <value>エラーが存在するかの正偽値 </value>
        public bool IsExistError
        {
            get
            {
                // Scans until the first entry whose Type contains every bit of ErrorType.Error and
                // stops there; an empty list yields false. This is a mask test rather than an
                // equality test, so an entry whose Type combines several kinds counts here and can
                // also count in IsExistWarning or IsExistInformation.
                bool exist = false;
                foreach (ErrorStatus error in ErrorStatusList)
                {
                    if ((error.Type & ErrorType.Error) == ErrorType.Error)
                    {
                        exist = true;
                        break;
                    }
                }
                return exist;
            }
        }

        /// <summary>
        /// 警告が存在するかを取得します。
        /// </summary>
        /// <value>警告が存在するかの正偽値 </value>
        public bool IsExistWarning
        {
            get
            {
                bool exist = false;
                foreach (ErrorStatus error in ErrorStatusList)
                {
                    // Same mask test as IsExistError, with ErrorType.Warning as the mask.
                    if ((error.Type & ErrorType.Warning) == ErrorType.Warning)
                    {
                        exist = true;
                        break;
                    }
                }
                return exist;
            }
        }

        /// <summary>
        /// 情報が存在するかを取得します。
        /// </summary>
        /// <value>情報が存在するかの正偽値</value>
        public bool IsExistInformation
        {
            get
            {
                bool exist = false;
                foreach (ErrorStatus error in ErrorStatusList)
                {
                    // Same mask test again, with ErrorType.Info; each of the three properties
                    // rescans the list on every read.
                    if ((error.Type & ErrorType.Info) == ErrorType.Info)
                    {
                        exist = true;
                        break;
                    }
                }
                return exist;
            }
        }
        #endregion
    }

    /// <summary>
    /// エラー履歴全体の読み状態を格納するクラス。
    /// </summary>
    [Serializable]
    public class ErrorReadInfo
    {
        #region パブリック列挙型
        /// <summary>
        /// エラー履歴の状態の列挙体
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// 初期値。
            /// </summary>
            Invalid,

            /// <summary>
            /// 未読がある。一つでも未読があればこの値。
            /// </summary>
            Unread,

            /// <summary>
            /// エラー履歴全てのIDを参照して既読である。
            /// </summary>
            ReadAlready,

            // The names the remote server (067) uses.
            None = Invalid,
            /// <summary>
            /// Each alias shares the integer value of its target. None equals Invalid (0), UnRead
            /// and UNREAD equal Unread (1), and Readed, Read and READ equal ReadAlready (2).
            /// Enum.Parse of "Readed" therefore gives the same value as ReadAlready, and no
            /// comparison can tell an alias from its target.
            /// </summary>
            UnRead = Unread,
            Readed = ReadAlready,
            Read = ReadAlready,
            UNREAD = Unread,
            READ = ReadAlready,
        }
        #endregion

        #region メンバー変数
        /// <summary>
        /// エラー履歴全体を識別するID
        /// </summary>
        private Guid _id = Guid.Empty;

        /// <summary>
        /// 読み状態
        /// </summary>
        private Status _read_status = Status.Invalid;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// エラー履歴全体を識別するIDを取得設定
        /// </summary>
        public Guid Id
        {
            // Guid.Empty until assigned; nothing here generates an id.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 読み状態を取得設定
        /// </summary>
        public Status ReadStatus
        {
            // Starts as Status.Invalid; the setter accepts any value, including an undefined
            // integer cast to Status.
            get { return _read_status; }
            set { _read_status = value; }
        }
        #endregion
    }
}
