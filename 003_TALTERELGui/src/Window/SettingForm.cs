using TALTEREL.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Window
{
    /// <summary>
    /// 設定画面
    /// </summary>
    public partial class SettingForm : AdvanceWarningBaseForm
    {
        /// <summary>
        /// 種別
        /// </summary>
        public enum SettingKind
        {
            /// <summary>
            /// SNMP通知設定
            /// </summary>
            Snmp = 0,
            /// <summary>
            /// メール通知設定
            /// </summary>
            Mail,
            /// <summary>
            /// 警測情報設定
            /// </summary>
            ErrorWarning,
            /// <summary>
            /// 運転情報設定
            /// </summary>
            Information,
            /// <summary>
            /// DIO設定
            /// </summary>
            Dio,
            /// <summary>
            /// ユーザーアカウント設定
            /// </summary>
            UserAccount,
            /// <summary>
            /// 有効期間
            /// </summary>
            Rmpf_License,
            /// <summary>
            /// ダウンロード
            /// </summary>
            Rmpf_Download,
            /// <summary>
            /// 警告/警戒
            /// </summary>
            Rmpf_ErrorWarning,
            /// <summary>
            /// メンテナンス時間帯
            /// </summary>
            Rmpf_MaintePeriod,
        }

        #region フィールド定数

        /// <summary>
        /// This path is relative to the base URL given to the constructor.
        /// </summary>
        private const string SETTING_PAGE = "Page/configForIXRITEC.html";
        #region メンバ変数

        private string _sessionId;
        private SettingKind _kind;
        private string _downloadPath;
        private string _projId;
        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 既定
        /// </summary>
        /// <param name="url"></param>
        /// <param name="sessionId"></param>
        /// <param name="kind"></param>
        public SettingForm(string url, string sessionId, SettingKind kind, string projId = "")
        {
            InitializeComponent();

            // Only Rmpf_Download gets a folder; every other kind passes an empty string to the
            // page.
            string downloadPath = "";

            // アーカイブダウンロードのため、フォルダパスを取得
            if (kind == SettingKind.Rmpf_Download)
            {
                // ユーザーのディレクトリパスを取得
                string userFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                // The Downloads folder is under the user profile, as "<profile>\Downloads"; its
                // existence is not checked here.
                downloadPath = userFolderPath + "\\Downloads";
            }


            // A slash is inserted only when missing, so "base" and "base/" both give
            // "base/Page/configForIXRITEC.html". The fields set below are read in DocumentCompleted,
            // which is raised after this constructor returns.
            _webBrowser.Url = new System.Uri(url + (url.EndsWith(@"/") ? "" : "/") + SETTING_PAGE);

            _sessionId = sessionId;
            _kind = kind;
            _downloadPath = downloadPath;
            _projId = projId;

            // The resource key is built from the enum name, for example
            // "SettingForm.Rmpf_License". Renaming a member needs a new resource key, and the same
            // name is also passed to the page.
            Text = ResourceManager.Instance.ResourceInfo.GetString("SettingForm." + kind.ToString());
            _btnClose.Text = ResourceManager.Instance.GetString("SettingForm.Close");

            if (kind == SettingKind.Rmpf_License)
            {
                // Size is the outer window size. The Close button is placed 160 px from the right
                // edge, with its right edge at 730 + 120 = 850.
                this.Size = new Size(890, 650);
                _lblSeparator.Size = new Size(890, 1);
                _lblSeparator.Location = new Point(0, 551);
                _btnClose.Location = new Point(730, 564);
            }
            else if (kind == SettingKind.Rmpf_MaintePeriod)
            {
                // Same rule as the license page: 775 + 120 = 895, again 40 px short of the width.
                this.Size = new Size(935, 650);
                _lblSeparator.Size = new Size(935, 1);
                _lblSeparator.Location = new Point(0, 551);
                _btnClose.Location = new Point(775, 564);
            }
        }

        #endregion

        #region メソッド
        /// <summary>
        /// ページ読み込み完了時に設定情報を渡します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // ブラウザで開いたページにセッションを渡します。
            _webBrowser.Document.InvokeScript("setConfigInfo", new object[] { _sessionId, (int)ResourceManager.Instance.ResourceInfo.GetLanguage(), _kind.ToString(), _projId, _downloadPath });
        }
        #endregion
    }
}
