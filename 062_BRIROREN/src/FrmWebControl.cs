/*
 * Hosts an embedded browser form that opens the page at Url and answers the browser's HTTP
 * authentication requests with the stored Username and Password. Callers set Title, Url and the
 * credentials before the form loads. Load then sets a user-agent string for the URL moniker
 * session, attaches the form as the browser's OLE client site, ends the WinINet browser session
 * and navigates to Url. As client site, the form is asked through QueryService for IAuthenticate,
 * and the browser then calls Authenticate to receive copies of the credentials. On closing, a
 * preview frame is redirected to a dummy page, the session is ended and authentication is cleared,
 * and the counter _browserCount decides whether that teardown runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BRIROREN.Properties;

namespace BRIROREN
{
    /// <summary>
    /// Webページの表示フォーム
    /// </summary>
    public class FrmWebControl : TALTEREL.Gui.Window.AdvanceWarningBaseForm, Privatra.Windows.Forms.WebBrowserEx.IOleClientSite, Privatra.Windows.Forms.WebBrowserEx.IAuthenticate, Privatra.Windows.Forms.WebBrowserEx.IServiceProvider
    {

        #region Public Property

        // プロジェクター情報
        public ClsProjectorInfo ProjectorInfo
        {
            get
            {
                return (_ProjectorInfo);
            }
            set
            {
                _ProjectorInfo = value;
            }
        }   // ProjectorInfo
        /// <summary>
        /// Null until a caller assigns ProjectorInfo.
        /// </summary>
        private ClsProjectorInfo _ProjectorInfo;

        // ブラウザカウンタ
        private int _browserCount;		//ブラウザ個数のカウンタ
        /// <summary>
        /// WinINet option number 42. Both Load and closing pass it to InternetSetOption with a zero
        /// handle and no buffer.
        /// </summary>
        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        //タイトル
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        /// <summary>
        /// Load copies this text into the window caption and searches it for "Web" to choose the
        /// icon.
        /// </summary>
        private string _title = string.Empty;								// コントロールタイトル
        //Url
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
        /// <summary>
        /// Used as given both as the navigation target and as the prefix of _dummyUrl.
        /// </summary>
        private string _url = string.Empty;									// アクセスするURL
        //User Name
        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }
        /// <summary>
        /// Username and Password are empty by default and are read only when Authenticate is
        /// called. A value set before the browser asks for credentials is the one it receives.
        /// </summary>
        private string _username = string.Empty;							// ユーザ名
        //PassWord
        public string Password
        {
            get
            {
                return (_password);
            }
            set
            {
                _password = value;
            }
        }
        private string _password = string.Empty;							// パスワード
        /// <summary>
        /// Filled in Load only when the client site was attached; otherwise it stays empty. Closing
        /// uses it only after a preview frame has been found.
        /// </summary>
        private string _dummyUrl = string.Empty;							// アクセスするURL

        #endregion //Public Property

        #region Private Field

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent and docked to fill the form. It is disposed in
        /// FrmWebControl_FormClosing when the counter check passes.
        /// </summary>
        private Privatra.Windows.Forms.WebBrowserEx WebBrowser_ProjWebControl;
        /// <summary>
        /// Returned by QueryService for every service other than IAuthenticate, so the browser
        /// falls back to its own default handling.
        /// </summary>
        private const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);
        private const int S_OK = unchecked((int)(0x00000000));
        /// <summary>
        /// The urlmon option number that selects the user-agent string. Load uses it with
        /// UrlMkSetSessionOption.
        /// </summary>
        private const int URLMON_OPTION_USERAGENT = 0x10000001;
        /// <summary>
        /// The length passed with this string is ua.Length. Because the P/Invoke marshals it as
        /// ANSI and the text is ASCII, the character count equals the byte count.
        /// </summary>
        private string ua = "Mozilla/5.0 (Windows NT 6.3; Trident/7.0; rv 11.0) like Gecko";		// INTERNET_OPTION_USER_AGENT

        #endregion

        #region Public Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmWebControl()
        {
            // デザイナ サポートに必要です。
            InitializeComponent();

            //各言語（ローカライズ）対応の文言を取得し、セットする
            SetLocalizeFont();

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// FrmWebControl_Load イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント元オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void FrmWebControl_Load(object sender, System.EventArgs e)
        {
            // Errors only set this flag; the form is closed after the try/catch instead of from
            // inside it.
            bool isError = false;
            // Load is wired to this form in InitializeComponent, so sender is this same instance.
            FrmWebControl frmWeb = (FrmWebControl)sender;

            try
            {
                // The user agent is set before any Navigate call, so every request this form makes
                // carries it.
                UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, ua, ua.Length, 0);

                // コントロールタイトルを設定
                this.Text = _title;

                // アイコン表示
                if (frmWeb.Title.IndexOf("Web") >= 0)
                {
                    // The match is case-sensitive and can occur anywhere in the title. "Web
                    // Control" gets the MultiControl icon, while "web control" falls to the else
                    // branch and gets EWS1.
                    this.Icon = BRIROREN.Properties.Resources.MultiControl;
                    this.ShowIcon = true;
                }
                else
                {
                    this.Icon = BRIROREN.Properties.Resources.EWS1;
                    this.ShowIcon = true;
                }

                // A blank page is loaded first, so the browser has a document and its ActiveX
                // object before the client site is replaced and the real URL is requested.
                WebBrowser_ProjWebControl.Navigate("about:blank");

                //クライアントサイトの設定
                Privatra.Windows.Forms.WebBrowserEx.IOleObject oleObj = this.WebBrowser_ProjWebControl.ActiveXInstance as Privatra.Windows.Forms.WebBrowserEx.IOleObject;
                // If ActiveXInstance is not an IOleObject, the form keeps the blank page. No
                // handlers are attached, _dummyUrl stays empty and _browserCount is not
                // incremented.
                if (oleObj != null)
                {
                    // With the form as client site, the browser can reach QueryService, and
                    // through it Authenticate, when the server asks for credentials.
                    oleObj.SetClientSite(this);

                    //Navigatingイベントに登録する
                    this.WebBrowser_ProjWebControl.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);
                    // These handlers are attached only here, after the client site is set, so each
                    // successful Load adds them once.
                    this.WebBrowser_ProjWebControl.NavigateError += new Privatra.Windows.Forms.WebBrowserEx.WebBrowserNavigateErrorEventHandler(webBrowser1_NavigateError);
                    this.WebBrowser_ProjWebControl.PreviewKeyDown += new PreviewKeyDownEventHandler(webBrowser1_PreviewKeyDown);

                    //画面更新を行う
                    this.WebBrowser_ProjWebControl.Refresh(WebBrowserRefreshOption.Completely);

                    // 指定されたURLを取得
                    string uriPath = string.Format("{0}", _url);
                    // The dummy address is Url with "/ixritec_dummy.htm" appended. Right after
                    // this, the WinINet browser session is ended, so the navigation below starts
                    // without the previous session's state.
                    _dummyUrl = string.Format("{0}/ixritec_dummy.htm", _url);
                    // 密セッションを使ってブラウザから切断
                    InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, System.IntPtr.Zero, 0);

                    // 指定するURLに接続
                    this.WebBrowser_ProjWebControl.Navigate(uriPath);

                    // Web画面が開いた為、画面カウンタに算定する
                    _browserCount++;
                }
            }
            catch (System.Exception)
            {
                // Any exception from the steps above lands here, including one thrown after the
                // counter was incremented.
                isError = true;
            }

            // Calling Close here raises FrmWebControl_FormClosing, so the teardown below also runs
            // for a failed Load whose browser already had a document.
            if (isError == true)
            {
                // 画面を閉じる
                this.Close();
            }

        }   // FrmWebControl_Load()

        /// <summary>
        /// FrmWebControl_FormClosing イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント元オブジェクト</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void FrmWebControl_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Set when any frame's URL names a preview page. It decides whether the frame named
            // mainFrame is redirected before teardown.
            bool isPreviewOpen = false;

            // A Load that failed before its first page closes the form with no document loaded and no
            // browser counted, so there is nothing to disconnect.
            if (WebBrowser_ProjWebControl.Document == null)
            {
                // Skipping here also leaves _browserCount unchanged.
                return;
            }

            // ブラウザの表示要素を取得
            System.Windows.Forms.HtmlElementCollection webDocEle = WebBrowser_ProjWebControl.Document.All;

            // フレーム内にPreview画面の存在しているか確認
            foreach (System.Windows.Forms.HtmlWindow frm in WebBrowser_ProjWebControl.Document.Window.Frames)
            {
                // The test is IndexOf > 0, so the marker must appear after the first character of
                // the frame URL; an address containing "MENU_PREVIEW" in its path matches. The
                // first matching frame ends the loop.
                if (frm.Url.ToString().IndexOf("PREVIEW_STATUS") > 0 || frm.Url.ToString().IndexOf("MENU_PREVIEW") > 0)
                {
                    isPreviewOpen = true;
                    break;
                }
            }

            // Previewが開いていた場合にWeb画面内のSubframeを切断する
            if (isPreviewOpen == true)
            {
                // Loads the dummy page into the frame named mainFrame, replacing what it showed,
                // before the session is ended below.
                WebBrowser_ProjWebControl.Navigate(_dummyUrl, "mainFrame");
            }

            // ブラウザカウンタを減数
            _browserCount--;
            //カウンタが０以上なら、リソースを解放する
            if (_browserCount >= 0)
            {
                // 密セッションを使ってブラウザから切断
                InternetSetOption(System.IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, System.IntPtr.Zero, 0);

                // 認証を解除
                WebBrowser_ProjWebControl.Document.ExecCommand("ClearAuthenticationCache", false, null);

                // ブラウザをキャンセル
                WebBrowser_ProjWebControl.Stop();

                // Webブラウザコンポーネント関連のリソースの破棄
                WebBrowser_ProjWebControl.Dispose();
            }
        }   // FrmWebControl_FormClosing

        /// <summary>
        /// Attached in Load. It does nothing, so navigation proceeds without change.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        /// <summary>
        /// ナビゲーション過程におけるエラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_NavigateError(object sender, Privatra.Windows.Forms.WebBrowserEx.WebBrowserNavigateErrorEventArgs e)
        {
        }

        /// <summary>
        /// webBrowser1_PreviewKeyDown イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }


        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        /// <param name="ppContainer"></param>
        public void GetContainer(object ppContainer)
        {
            ppContainer = this;
        }

        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        /// <param name="dwAssign"></param>
        /// <param name="dwWhichMoniker"></param>
        /// <param name="ppmk"></param>
        public void GetMoniker(uint dwAssign, uint dwWhichMoniker, object ppmk)
        {
        }

        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        /// <param name="fShow"></param>
        public void OnShowWindow(bool fShow)
        {
        }

        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        public void RequestNewObjectLayout()
        {
        }

        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        public void SaveObject()
        {
        }

        /// <summary>
        /// IOleClientSiteのメソッドを実装
        /// </summary>
        public void ShowObject()
        {
        }

        /// <summary>
        /// Web情報へのアクセスに使用するユーザー名＆パスワードを設定
        /// </summary>
        /// <param name="phwnd"></param>
        /// <param name="pszUsername"></param>
        /// <param name="pszPassword"></param>
        /// <returns></returns>
        public int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword)
        {
            // ユーザ名とパスワードをセットします
            IntPtr tempUsername = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAuto(_username);
            // Both strings are copied into COM task memory and not freed here, because the
            // pointers are handed out through the ref parameters to the COM caller.
            IntPtr tempPassword = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAuto(_password);
            // Only the username and password pointers are replaced; phwnd is returned as received.
            pszUsername = tempUsername;
            pszPassword = tempPassword;

            // S_OK tells the browser that the credentials were supplied.
            return (S_OK);
        }

        /// <summary>
        /// サービスへのポインタを返す
        /// </summary>
        /// <param name="guidService"></param>
        /// <param name="riid"></param>
        /// <param name="ppvObject"></param>
        /// <returns></returns>
        public int QueryService(ref Guid guidService, ref Guid riid, ref IntPtr ppvObject)
        {
            // Both GUIDs must equal IID_IAuthenticate (CompareTo == 0 means equal). A request for
            // a different interface on the same service takes the fallback path.
            if (guidService.CompareTo(IID_IAuthenticate) == 0 && riid.CompareTo(IID_IAuthenticate) == 0)
            {
                // IAuthenticate インターフェイスへのポインタを返す
                ppvObject = System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(this, typeof(Privatra.Windows.Forms.WebBrowserEx.IAuthenticate));
                // GetComInterfaceForObject returns the interface pointer with its reference count
                // already incremented, which is what the caller expects from QueryService.
                return (S_OK);
            }

            // The out pointer is cleared before the fallback code is returned, so the caller never
            // sees a stale value.
            ppvObject = IntPtr.Zero;
            return (INET_E_DEFAULT_ACTION);
        }

        /// <summary>
        /// Form Disposed イベント
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form then releases its own resources, including the controls added to it.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form InitializeComponent イベント
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWebControl));
            this.WebBrowser_ProjWebControl = new Privatra.Windows.Forms.WebBrowserEx();
            this.SuspendLayout();

            // WebBrowser_ProjWebControl
            this.WebBrowser_ProjWebControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser_ProjWebControl.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser_ProjWebControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser_ProjWebControl.Name = "WebBrowser_ProjWebControl";
            this.WebBrowser_ProjWebControl.Size = new System.Drawing.Size(1350, 730);
            this.WebBrowser_ProjWebControl.TabIndex = 0;

            // WebControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1350, 730);
            this.Controls.Add(this.WebBrowser_ProjWebControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmWebControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWebControl_FormClosing);
            this.Load += new System.EventHandler(this.FrmWebControl_Load);
            this.ResumeLayout(false);
        }   // InitializeComponent()

        // IID_IAuthenticateの定義
        private static Guid IID_IAuthenticate = new Guid("79eac9d0-baf9-11ce-8c82-00aa004ba90b");

        // URLSessionオプション
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        // ブラウザのオプション
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);
        #endregion

    }
}
