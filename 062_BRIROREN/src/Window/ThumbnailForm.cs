using System;
using System.IO;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using BRIROREN.Resource;

namespace BRIROREN.Window
{
    /// <summary>
    /// 画像の選択ダイアログ: フォルダ内の画像（jpg/bmp）をサムネイルで並べ、選んだ1枚を返す。
    /// </summary>
    public class ThumbnailForm : Form
    {
        private static string _lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

        private ThumbnailView _thumbnailView;
        private TextBox _txtFolder;
        private Button _btnFolder;
        private Button _btnOK;
        private Button _btnCancel;

        public ThumbnailForm()
        {
            InitializeComponent();
        }

        /// <summary>選択された画像ファイルのパス</summary>
        public string SelectedImageFile { get; private set; } = string.Empty;

        private void ThumbnailForm_Load(object sender, EventArgs e)
        {
            showFolder(_lastDirectory);
        }

        private void showFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            _thumbnailView.AbortLoad();
            _txtFolder.Text = folder;
            _thumbnailView.TargetDirectory = folder;
            _thumbnailView.BeginLoad();
            _lastDirectory = folder;
        }

        private void _btnFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = _txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    showFolder(dialog.SelectedPath);
                }
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            ThumbnailViewItem item = _thumbnailView.SelectedItem;
            if (item == null || !File.Exists(item.FilePath))
            {
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ThumbnailForm.FailedFindImageOrDeleteImage"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SelectedImageFile = item.FilePath;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ThumbnailForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _thumbnailView.AbortLoad();
        }

        private void InitializeComponent()
        {
            this._thumbnailView = new ThumbnailView();
            this._txtFolder = new TextBox();
            this._btnFolder = new Button();
            this._btnOK = new Button();
            this._btnCancel = new Button();
            this.SuspendLayout();
            // 
            // _txtFolder
            // 
            this._txtFolder.Location = new System.Drawing.Point(10, 12);
            this._txtFolder.Name = "_txtFolder";
            this._txtFolder.ReadOnly = true;
            this._txtFolder.Size = new System.Drawing.Size(500, 20);
            // 
            // _btnFolder
            // 
            this._btnFolder.Location = new System.Drawing.Point(520, 10);
            this._btnFolder.Name = "_btnFolder";
            this._btnFolder.Size = new System.Drawing.Size(90, 24);
            this._btnFolder.Text = "...";
            this._btnFolder.Click += new EventHandler(this._btnFolder_Click);
            // 
            // _thumbnailView
            // 
            this._thumbnailView.Location = new System.Drawing.Point(10, 42);
            this._thumbnailView.MultiSelect = false;
            this._thumbnailView.Name = "_thumbnailView";
            this._thumbnailView.Size = new System.Drawing.Size(600, 380);
            this._thumbnailView.DoubleClick += new EventHandler(this._btnOK_Click);
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(360, 432);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(120, 28);
            this._btnOK.Text = ClsZendaRa.GetString("BRIROREN.Button_OK");
            this._btnOK.Click += new EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(490, 432);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(120, 28);
            this._btnCancel.Text = "Cancel";
            // 
            // ThumbnailForm
            // 
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 470);
            this.Controls.Add(this._txtFolder);
            this.Controls.Add(this._btnFolder);
            this.Controls.Add(this._thumbnailView);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThumbnailForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ClsZendaRa.GetString("BRIROREN.AppName");
            this.Load += new EventHandler(this.ThumbnailForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.ThumbnailForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
