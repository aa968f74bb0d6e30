/*
 * Shows a web page in its own window through an embedded browser and answers the page's login
 * requests with stored credentials. The caller sets Title, Url, Username and Password before the
 * form loads. On load the form sets the user agent, picks an icon from the title, and navigates to
 * about:blank so the ActiveX control exists. It then registers itself as the OLE client site and
 * navigates to Url. Through QueryService the browser can obtain the form's IAuthenticate, whose
 * Authenticate hands back the stored username and password. On closing, the browser is stopped and
 * disposed, and the WinINet session ends when the counter reaches zero.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using static Privatra.Windows.Forms.WebBrowserEx;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
    /// <summary>
    /// WEBページコントロールフォーム
    /// </summary>
    public partial class FrmWebContolSignage : AdvanceWarningBaseForm, IOleClientSite, IAuthenticate, WebBrowserEx.IServiceProvider
    {

        #region フィールド
        /// <summary>
        /// Returned from QueryService for every request other than IAuthenticate, so the browser
        /// falls back to its own handling.
        /// </summary>
        private const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);
        private const int S_OK = 0x00000000;
        /// <summary>
        /// Passed to InternetSetOption with a null handle on close to end the browser session for
        /// the whole process.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        private const int URLMON_OPTION_USERAGENT = 0x10000001;
        private string _title = string.Empty;
        private string _url = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private ClsProjectorInfo _ProjectorInfo;
        /// <summary>
        /// Per-instance counter, raised only when Load reaches the real navigation and lowered on
        /// every close.
        /// </summary>
        private int _browserCount;
        /// <summary>
        /// Applied through UrlMkSetSessionOption on load; the option affects urlmon requests of the
        /// whole process, not just this form.
        /// </summary>
        private string ua = "MSIE/10.0 (Windows NT 6.1; Trident/6.0)";
        #endregion


        /// <summary>
        /// プロジェクター情報
        /// </summary>
        public ClsProjectorInfo ProjectorInfo
        {
            get { return _ProjectorInfo; }
            set { _ProjectorInfo = value; }
        }

        /// <summary>
        /// ヘッダ項目文字列
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// web URL
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// ユーザー名
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }


        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(
            IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        /// <summary>
        /// QueryService hands out this form's IAuthenticate only when both the service and
        /// interface GUIDs equal this value.
        /// </summary>
        private static Guid IID_IAuthenticate = new Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b");

        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string str, int nLength, int dwReserved);

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmWebContolSignage()
        {
            InitializeComponent();
            SetLocalizeFont();
        }


        #endregion



        #region メソッド

        private void FrmWebControlSignage_Load(object sender, EventArgs e)
        {
            bool errorFlg = false;
            // Load is wired to this form's own event, so sender is this form.
            FrmWebContolSignage browserForm = (FrmWebContolSignage)sender;
            try
            {
                UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, ua, ua.Length, 0);
                this.Text = _title;
                // web名称がスケジュール実行結果ならば、その画像を表示
                if (browserForm.Title.IndexOf("Early") >= 0)
                {
                    // A title containing "Early" selects the first icon, and any other title,
                    // including an empty one, selects the second.
                    this.Icon = global::BRIROREN.Properties.Resources.EWS_publish;
                    this.ShowIcon = true;
                }
                else
                {
                    this.Icon = global::BRIROREN.Properties.Resources.IXRITEC_public_RM;
                    this.ShowIcon = true;

                }
                // Navigating first makes the underlying ActiveX control exist, so ActiveXInstance
                // can be cast below.
                WebBrowser_ProjWebControl.Navigate("about:blank");
                // COM領域にアクセスするためのオブジェクト型
                IOleObject oOleObject
                    = WebBrowser_ProjWebControl.ActiveXInstance as IOleObject;
                // If the cast fails, the page is never loaded and the counter stays unchanged; the
                // window stays blank.
                if (oOleObject != null)
                {
                    // バインド時にプロトコルに渡すバインドコンテキストを設定
                    oOleObject.SetClientSite(this);
                    // Javascriptエラーダイアログは抑制
                    WebBrowser_ProjWebControl.ScriptErrorsSuppressed = true;
                    // アクセス先URL
                    string userNamePass = string.Format(@"{0}", this._url);
                    // URLにアクセス
                    WebBrowser_ProjWebControl.Navigate(userNamePass);
                    _browserCount++;
                }
            }
            catch (Exception)
            {
                // Any exception during setup closes the form, which also runs the FormClosing
                // handler.
                errorFlg = true;
            }
            if (errorFlg)
            {
                Close();
            }
        }

        //フォーム終了時にブラウザを終了
        private void FrmWebControlSignage_FormClosing(object sender, FormClosingEventArgs e)
        {

            WebBrowser_ProjWebControl.Stop();
            WebBrowser_ProjWebControl.Dispose();

            // After one counted navigation the counter goes from 1 to 0 here, which triggers the
            // session end below.
            _browserCount--;
            if (_browserCount == 0)
            {
                // Ending the session discards WinINet's per-session data such as session cookies
                // for every browser in the process.
                InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION,
                    IntPtr.Zero, 0);
            }

        }



        /// <summary>
        /// COMから内容を引き出すためのメソッド
        /// </summary>
        /// <param name="ppContainer"></param>
        public void GetContainer(object ppContainer)
        {
            ppContainer = this;

        }

        /// <summary>
        /// These client-site members are required by IOleClientSite but need no behaviour here, so
        /// they return without action.
        /// </summary>
        public void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk)
        {
        }

        public void OnShowWindow(bool fShow)
        {
        }

        public void RequestNewObjectLayout()
        {
        }

        public void SaveObject()
        {
        }

        public void ShowObject()
        {
        }

        #region IAuthenticate メンバ

        /// <summary>
        /// Every request gets the same stored credentials, and phwnd is left unchanged.
        /// </summary>
        public int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword)
        {

            // The strings are allocated with CoTaskMem because, under COM out-parameter rules, the
            // calling browser frees them.
            IntPtr puser = Marshal.StringToCoTaskMemAuto(_username);
            IntPtr pwd = Marshal.StringToCoTaskMemAuto(_password);
            pszUsername = puser;
            pszPassword = pwd;
            return S_OK;
        }

        #endregion

        #region IServiceProvider メンバ

        public int QueryService(ref Guid guidService, ref Guid riid, ref IntPtr ppvObject)
        {
            // CompareTo returns 0 only for equal GUIDs, so both the service and the requested
            // interface must be IAuthenticate.
            if (guidService.CompareTo(IID_IAuthenticate) == 0 &&
                riid.CompareTo(IID_IAuthenticate) == 0)
            {
                // Returns a COM pointer to this object's IAuthenticate implementation for the
                // browser to call.
                ppvObject = Marshal.GetComInterfaceForObject(this,
                    typeof(IAuthenticate));
                return S_OK;

            }
            // A zero pointer tells the caller that no interface was returned.
            ppvObject = new IntPtr();
            return INET_E_DEFAULT_ACTION;
        }


        #endregion





        #endregion


    }
}
