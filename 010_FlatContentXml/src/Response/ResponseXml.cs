/*
 * Maps the XML replies of login, logout, command and status-check calls onto objects through
 * XmlSerializer, each with a response root element. ResponseXmlBase supplies the shared result and
 * status children, and LoginIFResponseXml adds the login details and a session id. These objects
 * are filled through XmlBase.ReadStream or LoadFromFile, which parse a new instance and then copy
 * its public properties into the caller's object. Every field starts as an empty string or a new
 * child object, so an element missing from a reply leaves that default in place rather than null.
 */
using System.Xml.Serialization;

namespace FlatContentXml.Response
{
    /// <summary>
    /// ログインレスポンスXML
    /// </summary>
    [XmlRoot("response")]
    public class LoginIFResponseXml : ResponseXmlBase
    {
        /// <summary>
        /// Starts as a new element, so LoginInfo can be read without a null check even when the
        /// reply has no login_info element.
        /// </summary>
        private LoginInfoXmlElement _loginInfo = new LoginInfoXmlElement();
        private string _signageSessionId = string.Empty;

        #region プロパティ
        [XmlElement("login_info")]
        public LoginInfoXmlElement LoginInfo
        {
            get { return this._loginInfo; }
            set { this._loginInfo = value; }
        }

        /// <summary>
        /// The XML element name differs from the property name; only this attribute decides which
        /// element fills SignageSessionId, so both sides must change together.
        /// </summary>
        [XmlElement("FlatContentSessionId")]
        public string SignageSessionId
        {
            get { return this._signageSessionId; }
            set { this._signageSessionId = value; }
        }
        
        #endregion        

        #region コンストラクタ
        public LoginIFResponseXml() : base() { }
        #endregion
    }

    /// <summary>
    /// Nested in the login reply as login_info; the members inherited from XmlBase are XmlIgnore,
    /// so only the login name and login type appear in the XML.
    /// </summary>
    public class LoginInfoXmlElement : XmlBase
    {
        private string _loginName = string.Empty;
        private LoginType _loginType;

        #region プロパティ
        [XmlElement("login_name")]
        public string LoginName
        {
            get { return this._loginName; }
            set { this._loginName = value; }
        }

        /// <summary>
        /// The element name is matched exactly as spelled in this attribute. The element text must
        /// match a LoginType name or XmlEnum value, or XmlSerializer throws and ReadStream records
        /// the whole read as failed.
        /// </summary>
        [XmlElement("loguin_type")]
        public LoginType LoginType
        {
            get { return this._loginType; }
            set { this._loginType = value; }
        }
        #endregion        

        #region コンストラクタ
        public LoginInfoXmlElement() : base() { }
        #endregion
    }


    /// <summary>
    /// ログアウトレスポンスXML
    /// </summary>
    [XmlRoot("response")]
    public class LogoutIFResponseXml : ResponseXmlBase
    {
        #region プロパティ
        #endregion        

        #region コンストラクタ
        /// <summary>
        /// Adds no members; a logout reply is read only through the result and status children of
        /// ResponseXmlBase.
        /// </summary>
        public LogoutIFResponseXml() : base() { }
        #endregion
    }

    /// <summary>
    /// Signageコマンドレスポンスxmlクラス
    /// </summary>
    [XmlRoot("response")]
    public class FlatContentCommandIFResponseXml : ResponseXmlBase
    {

        private string _command_result = string.Empty;
        private string _error_code = string.Empty;

        #region コンストラクタ
        public FlatContentCommandIFResponseXml()
            : base()
        {
        }
        #endregion
    }

    /// <summary>
    /// コマンドレスポンスXML
    /// </summary>
    [XmlRoot("response")]
    public class ResponseXmlBase : XmlBase
    {
        /// <summary>
        /// Both children start as new instances, so Result and GetStatus are non-null after reading
        /// a reply that omits them.
        /// </summary>
        private Result _result = new Result();
        private GetStatus _getstatus = new GetStatus();

        #region プロパティ

        /// <summary>
        /// コマンド実施結果
        /// </summary>
        [XmlElement("result")]
        public Result Result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// フォルダステータス
        /// </summary>
        [XmlElement("status")]
        public GetStatus GetStatus
        {
            // Fills the status element, whose usb and target children are described by GetStatus.
            get { return this._getstatus; }
            set { this._getstatus = value; }
        }
        #endregion


        #region コンストラクタ
        public ResponseXmlBase() : base() { }
        #endregion
    }

    /// <summary>
    /// Read from the result element. Its bool members need XML Schema text (true, false, 1 or 0)
    /// and Remain needs a plain integer; any other text makes XmlSerializer throw, and the whole
    /// read fails rather than just this member.
    /// </summary>
    public class Result : XmlBase
    {
        bool _resultCode;
        /// <summary>
        /// The error_cd text must match an ErrorCode member as XmlSerializer maps it; an empty or
        /// unknown code fails the read.
        /// </summary>
        ErrorCode _errorCode;
        /// <summary>
        /// Kept as int here, while the remaining size in USBInfo is kept as text.
        /// </summary>
        int _remainsize;
        bool _protectflag;
        private string _signagedflag = string.Empty;
 
        /// <summary>
        /// 実行結果を取得
        /// </summary>
        [XmlElement("result_cd")]
        public bool ResultCode
        {
            get { return this._resultCode; }
            set { this._resultCode = value; }
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        [XmlElement("error_cd")]
        public ErrorCode ErrorCode
        {
            get { return this._errorCode; }
            set { this._errorCode = value; }
        }

        /// <summary>
        /// 残容量
        /// </summary>
        [XmlElement("remain")]
        public int Remain
        {
            get { return this._remainsize; }
            set { this._remainsize = value; }
        }

        /// <summary>
        /// プロテクト
        /// </summary>
        [XmlElement("protected")]
        public bool ProtectFlag
        {
            get { return this._protectflag; }
            set { this._protectflag = value; }
        }

        /// <summary>
        /// Signage状態
        /// </summary>
        [XmlElement("signage")]
        public string SignageFlag
        {
            get { return this._signagedflag; }
            set { this._signagedflag = value; }
        }
    }


    /// <summary>
    /// シグナージ機器状態確認IFレスポンスxmlクラス
    /// </summary>
    [XmlRoot("response")]
    public class FlatContentStatusCheckIFResponseXml : FlatContentXml.Response.ResponseXmlBase
    {
        #region コンストラクタ
        /// <summary>
        /// Adds no members; a status-check reply is read through the result and status elements of
        /// ResponseXmlBase.
        /// </summary>
        public FlatContentStatusCheckIFResponseXml()
            : base()
        {
        }
        #endregion
    }

    /// <summary>
    /// フォルダステータス情報格納クラス。
    /// ストレージ配下のフォルダステータスをGetStatuCommandから受領するデータ
    /// </summary>
    public class GetStatus
    {
        /// <summary>
        /// Both children start as new objects, so a status element without usb or target still
        /// yields empty strings.
        /// </summary>
        private USBInfo _usbinfo = new USBInfo();
        private Signage _signage = new Signage();

        #region プロパティ
        [XmlElement("usb")]
        public USBInfo UsbInfo
        {
            get { return this._usbinfo; }
            set { this._usbinfo = value; }
        }

        /// <summary>
        /// The target element carries the signage state in its own signage child, which sits at a
        /// different path from Result's signage element.
        /// </summary>
        [XmlElement("target")]
        public Signage SinageInfo
        {
            get { return this._signage; }
            set { this._signage = value; }
        }
        #endregion        

        #region コンストラクタ
        public GetStatus()
        {
        }
        #endregion

    }

    /// <summary>
     /// ストレージ配下情報格納クラス。
     /// ファイルシステム情報要素データ
    /// </summary>
    public class USBInfo
    {
        /// <summary>
        /// These are plain strings, so any text, including an empty element, reads without failing;
        /// interpreting values such as ready or noinsert is left to the caller.
        /// </summary>
        private string _ready = string.Empty;           //ファイルの有無を返却 (ready, noinsert)
        private string _ready_info = string.Empty;      //USBの準備状態を返却
        private string _remain = string.Empty;          //ストレージの残容量（MB）
        private string _protected = string.Empty;

        #region プロパティ
        [XmlElement("ready")]
        public string Ready
		{
            get { return this._ready; }
            set { this._ready = value; }
        }

        [XmlElement("ready_info")]
        public string Ready_Info
        {
            get { return this._ready_info; }
            set { this._ready_info = value; }
        }

        /// <summary>
        /// ストレージの残容量（MB）
        /// </summary>
        [XmlElement("remain")]
        public string Remain
        {
            get { return this._remain; }
            set { this._remain = value; }
        }

        [XmlElement("protected")]
        public string Protected
        {
            get { return this._protected; }
            set { this._protected = value; }
        }
        #endregion

    }

    /// <summary>
    /// Holds the text of the signage child of target, starting empty.
    /// </summary>
    public class Signage
    {
        private string _signage = string.Empty;     //Signageの状態

        #region プロパティ

        [XmlElement("signage")]
        public string SignageInfo
        {
            get { return this._signage; }
            set { this._signage = value; }
        }
        #endregion        

        #region コンストラクタ
        public Signage()
        {
        }
        #endregion

    }
}
