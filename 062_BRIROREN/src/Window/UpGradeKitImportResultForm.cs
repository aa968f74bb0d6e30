/*
 * Shows a dialog where the user picks a .ugk file, imports it on a background thread, and lists
 * each IP address with an OK or NG result plus totals. Clicking the file button sets _processing,
 * opens the file dialog, and starts UpGradeProcessThread. That thread calls the importer and posts
 * results or errors back to the UI thread with BeginInvoke. Progress comes from the importer's
 * UpgradeKitState event, which is also marshalled to the UI thread. While _processing is true,
 * both the OK button and closing the form are refused. SetEWSInfo and SetEWSRegistMaxNumber must
 * be called before a file is chosen, because the worker thread reads those fields.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;

using StatusIcon = System.Drawing.Icon;
using System.IO.Compression;
using System.Media;

using BRIROREN.Resource;
using TALTEREL;

namespace BRIROREN.Window
{
	public class UpGradeKitImportResultForm : TALTEREL.Gui.Window.AdvanceWarningBaseForm 
    {
		#region -- フィールド&コンストラクタ ------------------------------------

		/// <summary>
		/// Rows shown in the grid. The constructor resets it to an empty list, so Load renders no
		/// rows. UpGradeProcessCore later replaces it with the importer's list.
		/// </summary>
		private List<BRIROREN.Proc.UpGradeKitImporter.ClsUgkInfo> _importDataList = new List<Proc.UpGradeKitImporter.ClsUgkInfo>();

		private Thread _thread;
		/// <summary>
		/// Both this field and _upGradeImporter are static, so every instance of this form shares
		/// them. addEventHandler reassigns them on each Load.
		/// </summary>
		private static ClsBRIRORENDataControl _DataControl;
		private static Proc.UpGradeKitImporter _upGradeImporter;

		/// <summary>
		/// True from the moment the file button is clicked until the import succeeds, fails, is
		/// cancelled or reports completion. _btnOK_Click and FormClosing check it.
		/// </summary>
		private bool _processing;

		/// <summary>
		/// Threshold for the grid layout. With 9 or more rows the grid uses Left 56 and Width 194;
		/// with fewer it uses Left 64 and Width 178.
		/// </summary>
		private const int VIEW_ROWCOUNT = 9;
		/// <summary>
		/// Stays 0 until SetEWSRegistMaxNumber is called. It is passed unchanged to ImportFile.
		/// </summary>
		private int _iEWSRegistMax = 0;

        /// <summary>
        /// These three delegates let worker-thread code post UpgradeKitStateLabel, UpdateStatus and
        /// MakeUpGradeList to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void UpgradeKitStateLabelDelegate(bool bflag, int now, int max);
        private delegate void UpdateStatusDelegate(bool bStart, int val, int total);
        private delegate void MakeUpGradeListDelegate(List<BRIROREN.Proc.UpGradeKitImporter.ClsUgkInfo> list);

        /// <summary>
        /// Stores the info that UpGradeProcessCore passes to ImportFile on the worker thread, so it
        /// must be set before a file is selected.
        /// </summary>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            _ewsRegistInfo = info;
        }

        public void SetEWSRegistMaxNumber(int maxNum)
        {
            _iEWSRegistMax = maxNum;
        }
        #endregion


        #region -- フォーム初期化

        private string _filepath = string.Empty;
		private IxritecMessageBox _ixritecMessage = new IxritecMessageBox();
        private EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();




        /// <summary>
        /// The path stored here is overwritten by btnFileSelect_Click before any import runs. The
        /// importer stored here is replaced during Load by addEventHandler.
        /// </summary>
        public UpGradeKitImportResultForm(string path, Proc.UpGradeKitImporter importer)
		{
			InitializeComponent();

			// 文字列を多言語化
			this.setLocalizeString();
			this.SetLocalizeFont();

			_filepath = path;
            _upGradeImporter = importer;
			_importDataList = new List<Proc.UpGradeKitImporter.ClsUgkInfo>();
			_processing = false;

			btnFileSelect.Enabled = true;
			btnFileSelect.BackColor = Color.Black;
			btnFileSelect.ForeColor = Color.White;

		}


		/// <summary>
		/// 文字列を多言語化する。
		/// </summary>
		private void setLocalizeString()
		{
			this.Text = ClsZendaRa.GetString("UpGradeKitImportResultForm.ImportResult");
			_btnOK.Text = ClsZendaRa.GetString("BRIROREN.Button_OK");
			ColumnIpAddress.HeaderText = ClsZendaRa.GetString("FrmBRIRORENMain.Column_IPAddress");
			ColumnImportResult.HeaderText = ClsZendaRa.GetString("FrmPJLink.Column_Result");
			lblImportState.Text = ClsZendaRa.GetString("FrmBRIRORENMain.Label_UpGradeKitFileSelect");
			btnFileSelect.Text = ClsZendaRa.GetString("FrmBRIRORENMain.UpGradeKitFileSelect");
		}

		#endregion


		#region -- イベントハンドラ

		/// <summary>
		/// アップグレードキット読込処理用のイベントハンドラを追加する
		/// </summary>
		private void addEventHandler()
		{
			// Replaces the importer given to the constructor with a new one built on the shared
			// data control, then subscribes to its progress event. Because of this, progress only
			// reaches this form from the importer created here.
			_DataControl = ClsBRIRORENDataControl.GetInstance();
			_upGradeImporter = new Proc.UpGradeKitImporter(_DataControl);
			_upGradeImporter.UpgradeKitState += _UpgradeKitStateInvoke;
		}

		/// <summary>
		/// The importer may raise this event from the worker thread. BeginInvoke queues the label
		/// update on the UI thread without blocking the caller; on the UI thread the update runs
		/// directly.
		/// </summary>
		private void _UpgradeKitStateInvoke(bool bflag, int now, int max)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UpgradeKitStateLabelDelegate(UpgradeKitStateLabel), new object[] { bflag, now, max });
			}
			else
			{
				UpgradeKitStateLabel(bflag, now, max);
			}
		}

		/// <summary>
		/// For bflag true the label shows the DuringImport text followed by one "&gt;" for each
		/// step, restarting every 10 steps. For example, now = 13 resets at i = 0 and i = 10, then
		/// adds "&gt;" at i = 11 and 12, giving the text plus two "&gt;". For now = 0 the loop does
		/// not run and only the text is shown.
		/// </summary>
		private void UpgradeKitStateLabel(bool bflag, int now, int max)
		{
			if (bflag == true)
			{
				string state = ClsZendaRa.GetString("DuringImport");
				for (int i = 0; i < now; i++)
				{
					if (i % 10 == 0)
					{
						state = ClsZendaRa.GetString("DuringImport");
					}
					else
					{
						state += ">";
					}
				}

				lblImportState.Text = state;
			}
			else
			{
				// A false flag means the importer has finished, so input is allowed again.
				lblImportState.Text = ClsZendaRa.GetString("FrmBRIRORENMain.UpGradeKitProcessComplete");
				_processing = false;
			}

			// Forces an immediate repaint so each progress step is visible even while the UI
			// thread is busy.
			lblImportState.Update();
		}

		/// <summary>
		/// インポート状況表示
		/// </summary>
		private void _frmImportResult_Load(object sender, EventArgs e)
		{
			// イベントハンドラを追加
			addEventHandler();

			//インポート完了時　入力を可能にする
			_processing = false;

			//項目数によってx座標をずらして描画する。
			if (VIEW_ROWCOUNT <= _importDataList.Count)
			{
				// Load runs before any import, so _importDataList is empty here. The narrow layout
				// is chosen and the grid starts with no rows.
				_dgvImportResult.Left = 56;
				_dgvImportResult.Width = 194;
			}
			else
			{
				_dgvImportResult.Left = 64;
				_dgvImportResult.Width = 178;
			}

			_dgvImportResult.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			_dgvImportResult.Rows.Clear();

			foreach (DataGridViewColumn column in _dgvImportResult.Columns)
			{
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			}

			// The OK and NG texts are looked up once and reused for every row.
			string stOk = ClsZendaRa.GetString("FrmPJLink.Column_Result_OK");
			string stNg = ClsZendaRa.GetString("FrmPJLink.Column_Result_NG");

			int countOk = 0;

			for (int i = 0; i < _importDataList.Count; i++)
			{
				Proc.UpGradeKitImporter.ClsUgkInfo data = _importDataList[i];

				string importResult = string.Empty;

				if (data.ImportResult)
				{
					importResult = stOk;
					countOk++;
				}
				else
				{
					importResult = stNg;
				}

				object[] objs = new object[]
				{
					data.IPAddress.ToString(),
					importResult,
				};

				_dgvImportResult.Rows.Add(objs);
			}

			// The format receives {0} total, {1} OK count and {2} NG count. For example, 5 rows
			// with 3 OK gives 5, 3, 2; an empty list gives 0, 0, 0.
			_lblImportNum.Text = string.Format(ClsZendaRa.GetString("UpGradeKitImportResultForm.ImportNum"),
											   _importDataList.Count,
											   countOk,
											   _importDataList.Count - countOk);
		}

		private void UpGradeKitImportResultForm_Shown(object sender, EventArgs e)
		{
			// Plays the system asterisk sound once the form is first displayed.
			SystemSounds.Asterisk.Play();
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
            // While an import is running, shows a warning and leaves the form open instead of
            // closing.
            if (_processing)
            {
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.UpGradeKitProcess"), ApplicationInfo.GetAppName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            Close();
		}

		#endregion


		#region -- ファイル選択

        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            // The button is disabled and _processing is set before the dialog opens, so OK and
            // closing are refused from this point on.
            btnFileSelect.Enabled = false;
			btnFileSelect.BackColor = SystemColors.Control;
			btnFileSelect.ForeColor = Color.DimGray;
			_processing = true;

			string selectedPath = string.Empty;

            //常に「マイドキュメント」から開く
            string teacherFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string filter = createFilter(); 
            string filePath = string.Empty;
			string folderPath = string.Empty;

			// デフォルト拡張子は無し
			string defaultExtension = string.Empty;

			// The dialog is disposed when this block ends, before the worker thread starts.
			using (var dialog = new OpenFileDialog())
			{
				// selectedPath is still empty, so the dialog gets an empty title. The initial
				// folder is always the user's Personal folder.
				if (!fileDialog(
					   dialog, // ダイアログ
					   selectedPath, // ダイアログのタイトル
					   string.Empty, // 選択状態にしておくファイル名
					   teacherFolderPath, // 初期フォルダ
					   filter, // フィルタリング
					   out filePath,
					   out folderPath))
				{
					// Cancelling the dialog restores the button look and clears _processing, so
					// the form can be closed again.
					btnFileSelect.Enabled = true;
					btnFileSelect.BackColor = Color.Black;
					btnFileSelect.ForeColor = Color.White;
					_processing = false;
					return;
				}
			}

			_filepath = filePath;

			// A background thread does not keep the process alive if the application exits during
			// an import.
			_thread = new Thread(new ThreadStart(UpGradeProcessThread));
			_thread.IsBackground = true;
			_thread.Start();
        }

        /// <summary>
        /// On OK, returns true with the chosen file and its directory. Otherwise it returns false
        /// with an empty path and the initial folder unchanged.
        /// </summary>
        private static bool fileDialog(FileDialog dialog, string caption, string initFileName, string initFolderPath, string filter, out string filePath, out string folderPath)
        {
			bool res = false;
			filePath = string.Empty;
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            dialog.Filter = filter;

            if (DialogResult.OK == dialog.ShowDialog())
            {
                // ファイルパス
                filePath = dialog.FileName;

                // ファイルパスから、フォルダパスを取り出す
                folderPath = Path.GetDirectoryName(filePath);

				res = true;
				
			}
            else
			{
				filePath = string.Empty;
				folderPath = initFolderPath;
				res = false;
			}

			return res;
		}

		/// <summary>
		/// サポートされているファイル拡張子を取得する
		/// </summary>
		/// <returns></returns>
		public static string[] GetSupportFileExtensionList()
		{
			// Only ".ugk" is listed, so the file dialog filter offers that one pattern.
			List<string> list = new List<string>();

			list.Add(".ugk");
			return list.ToArray();
		}

		/// <summary>
		/// ファイルを開くダイアログで使用する
		/// 拡張子フィルタを作成する
		/// </summary>
		/// <returns></returns>
		private string createFilter()
		{
			string[] exts = GetSupportFileExtensionList();
			// Joins the extensions into a pattern: {".ugk"} gives "*.ugk", and two entries ".a"
			// and ".b" would give "*.a;*.b". The result is "<localized text> (*.ugk)|*.ugk", which
			// is display text and pattern separated by a pipe.
			string pattern = string.Format("*{0}", string.Join(";*", exts));
			return string.Format("{0} ({1})|{1}", ClsZendaRa.GetString("FrmBRIRORENMain.UpGradeKitOpenFileDialogFilter"), pattern);
		}

        /// <summary>
        /// Called only from the exception path with bStart false, so in practice it sets the
        /// completion text.
        /// </summary>
        private void UpdateStatus(bool bStart, int val, int total)
		{
            if (bStart)
			{
                lblImportState.Text = string.Format(ClsZendaRa.GetString("FrmPropertyFileRegistration.Process_Status"), val, total);
			}
			else
			{
                lblImportState.Text = ClsZendaRa.GetString("FrmPropertyFileRegistration.Process_Complete");
            }
        }

        /// <summary>
        /// Runs on the UI thread after a successful import and repeats Load's layout and row
        /// filling. The list passed in is the same reference stored in _importDataList, so rows are
        /// read from that field. The file button is not re-enabled here.
        /// </summary>
        private void MakeUpGradeList(List<BRIROREN.Proc.UpGradeKitImporter.ClsUgkInfo> list)
        {
            //項目数によってx座標をずらして描画する。
            if (VIEW_ROWCOUNT <= list.Count)
            {
                _dgvImportResult.Left = 56;
                _dgvImportResult.Width = 194;
            }
            else
            {
                _dgvImportResult.Left = 64;
                _dgvImportResult.Width = 178;
            }

            _dgvImportResult.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            _dgvImportResult.Rows.Clear();

            foreach (DataGridViewColumn column in _dgvImportResult.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            string stOk = ClsZendaRa.GetString("FrmPJLink.Column_Result_OK");
            string stNg = ClsZendaRa.GetString("FrmPJLink.Column_Result_NG");

            int countOk = 0;

            for (int i = 0; i < list.Count; i++)
            {
                Proc.UpGradeKitImporter.ClsUgkInfo data = _importDataList[i];

                string importResult = string.Empty;

                if (data.ImportResult)
                {
                    importResult = stOk;
                    countOk++;
                }
                else
                {
                    importResult = stNg;
                }

                object[] objs = new object[]
                {
                    data.IPAddress.ToString(),
                    importResult,
                };

                _dgvImportResult.Rows.Add(objs);
            }

            _lblImportNum.Text = string.Format(ClsZendaRa.GetString("UpGradeKitImportResultForm.ImportNum"),
                                               _importDataList.Count,
                                               countOk,
                                               _importDataList.Count - countOk);

            // Clearing _processing here allows OK and closing once the results are drawn.
            _processing = false;
        }

        /// <summary>
        /// Entry point of the worker thread. Any exception from the import is caught here, because
        /// an unhandled exception on this thread would end the process.
        /// </summary>
        private void UpGradeProcessThread()
		{
            try
            {
                UpGradeProcessCore();
            }
            catch (Exception ex)
            {
                // 読込処理におけるエラーはここで処理する
                BeginInvoke(new UpdateStatusDelegate(UpdateStatus), false, 0, 0);
                // Shows the message with the exception text and restores the file button on the UI
                // thread.
                BeginInvoke((MethodInvoker)delegate
                {
                    _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                    IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Failed_Import") + ex.Message,
                                        ApplicationInfo.GetAppName(),
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Error);

                    btnFileSelect.Enabled = true;
                    btnFileSelect.BackColor = Color.Black;
                    btnFileSelect.ForeColor = Color.White;
                    _processing = false;
                });
            }
        }

        private void UpGradeProcessCore()
		{
            Proc.UpGradeKitImporter.EnuUpGradeKitImportResult res;

            // ファイル取り込み開始
            res = _upGradeImporter.ImportFile(_filepath, _ewsRegistInfo, _iEWSRegistMax);
            // The importer's list is taken whatever the result, so _importDataList may change even
            // when the import fails.
            _importDataList = _upGradeImporter.GetImporterList;

            string errorMessage = string.Empty;

            // Maps each failure result to a localized detail message. The message box then shows
            // that detail after the common failure text.
            switch (res)
            {
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.FailDec:
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.ReadFailorBadIpAddress:
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.BufferOver:
                    errorMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.brokenFile");
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.RegisterOver:
                    // The message is formatted with the fixed value 2048, not with _iEWSRegistMax.
                    errorMessage = string.Format(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorRegisterOver"), 2048);
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.DuplicateIpAddressAll:
                    errorMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.DuplicateIpAddressAll");
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.AccessDenied:
                    errorMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorAccess");
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.PathTooLong:
                    errorMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.FileNotFound:
                    errorMessage = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPath");
                    break;
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.Other:
                    // Other uses the message of the importer's LastException.
                    errorMessage = _upGradeImporter.LastException.Message;
                    break;

                // UnknownError and any unlisted result show the common failure text with no
                // detail.
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.UnknownError:
                default:
                    errorMessage = string.Empty;
                    break;

                // On success, the grid build is posted to the UI thread and the method returns,
                // skipping the error dialog below.
                case Proc.UpGradeKitImporter.EnuUpGradeKitImportResult.Success:
                    // 読み込み成功
                    // リストを作成
                    BeginInvoke(new MakeUpGradeListDelegate(MakeUpGradeList), _importDataList);
                    return;
            }

            // For failures, the message box and button restore run on the UI thread.
            BeginInvoke((MethodInvoker)delegate
            {
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.Failed_Import") + errorMessage,
                                    ApplicationInfo.GetAppName(),
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);

                //読込出来なかったとき、ボタン操作を可能にする。
                btnFileSelect.Enabled = true;
                btnFileSelect.BackColor = Color.Black;
                btnFileSelect.ForeColor = Color.White;
                _processing = false;
                // BeginInvoke from inside a UI-thread delegate queues the label reset to run after
                // this delegate, and therefore after the message box is closed.
                BeginInvoke(new UpgradeKitStateLabelDelegate(UpgradeKitStateLabel), false, 0, 0);
            });
        }

		private void UpGradeKitImportResultForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancels the close during an import. This covers the title-bar close button and Close
			// calls as well as _btnOK_Click.
			if (_processing)
			{
				_ixritecMessage.StartPosition = FormStartPosition.CenterParent;
				IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.UpGradeKitProcess"), ApplicationInfo.GetAppName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		#endregion


		#region -- デザイナ

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button _btnOK;
		private System.Windows.Forms.Label _lblImportNum;
		private System.Windows.Forms.DataGridView _dgvImportResult;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIpAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnImportResult;
		private System.Windows.Forms.Label lblImportState;
		private System.Windows.Forms.Button btnFileSelect;

		/// <summary>
		/// Disposes the designer container when disposing; the base form then releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the Click, Load, Shown and FormClosing handlers. Only
		/// ColumnIpAddress and ColumnImportResult are added to the grid; dataGridViewTextBoxColumn1
		/// and dataGridViewTextBoxColumn2 are configured but not added to any control.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this._btnOK = new System.Windows.Forms.Button();
			this._lblImportNum = new System.Windows.Forms.Label();
			this._dgvImportResult = new System.Windows.Forms.DataGridView();
			this.ColumnIpAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnImportResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblImportState = new System.Windows.Forms.Label();
			this.btnFileSelect = new System.Windows.Forms.Button();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._dgvImportResult)).BeginInit();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this._btnOK.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
			this._btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this._btnOK.ForeColor = System.Drawing.Color.White;
			this._btnOK.Location = new System.Drawing.Point(89, 311);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new System.Drawing.Size(120, 28);
			this._btnOK.TabIndex = 3;
			this._btnOK.Text = "***";
			this._btnOK.UseVisualStyleBackColor = false;
			this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _lblImportNum
			// 
			this._lblImportNum.ForeColor = System.Drawing.Color.White;
			this._lblImportNum.Location = new System.Drawing.Point(12, 8);
			this._lblImportNum.Name = "_lblImportNum";
			this._lblImportNum.Size = new System.Drawing.Size(276, 21);
			this._lblImportNum.TabIndex = 5;
			this._lblImportNum.Text = "***";
			this._lblImportNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _dgvImportResult
			// 
			this._dgvImportResult.AllowUserToAddRows = false;
			this._dgvImportResult.AllowUserToDeleteRows = false;
			this._dgvImportResult.AllowUserToResizeColumns = false;
			this._dgvImportResult.AllowUserToResizeRows = false;
			this._dgvImportResult.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this._dgvImportResult.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this._dgvImportResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this._dgvImportResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dgvImportResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ColumnIpAddress,
				this.ColumnImportResult});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._dgvImportResult.DefaultCellStyle = dataGridViewCellStyle2;
			this._dgvImportResult.EnableHeadersVisualStyles = false;
			this._dgvImportResult.Location = new System.Drawing.Point(56, 33);
			this._dgvImportResult.MultiSelect = false;
			this._dgvImportResult.Name = "_dgvImportResult";
			this._dgvImportResult.ReadOnly = true;
			this._dgvImportResult.RowHeadersVisible = false;
			this._dgvImportResult.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this._dgvImportResult.RowTemplate.Height = 21;
			this._dgvImportResult.RowTemplate.ReadOnly = true;
			this._dgvImportResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._dgvImportResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dgvImportResult.ShowCellErrors = false;
			this._dgvImportResult.ShowCellToolTips = false;
			this._dgvImportResult.ShowEditingIcon = false;
			this._dgvImportResult.ShowRowErrors = false;
			this._dgvImportResult.Size = new System.Drawing.Size(194, 202);
			this._dgvImportResult.StandardTab = true;
			this._dgvImportResult.TabIndex = 6;
			// 
			// ColumnIpAddress
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.ColumnIpAddress.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColumnIpAddress.Frozen = true;
			this.ColumnIpAddress.HeaderText = "****";
			this.ColumnIpAddress.Name = "ColumnIpAddress";
			this.ColumnIpAddress.ReadOnly = true;
			this.ColumnIpAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnIpAddress.Width = 115;
			// 
			// ColumnImportResult
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.ColumnImportResult.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColumnImportResult.Frozen = true;
			this.ColumnImportResult.HeaderText = "***";
			this.ColumnImportResult.Name = "ColumnImportResult";
			this.ColumnImportResult.ReadOnly = true;
			this.ColumnImportResult.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnImportResult.Width = 60;
			// 
			// lblImportState
			// 
			this.lblImportState.ForeColor = System.Drawing.Color.White;
			this.lblImportState.Location = new System.Drawing.Point(56, 248);
			this.lblImportState.Name = "lblImportState";
			this.lblImportState.Size = new System.Drawing.Size(194, 19);
			this.lblImportState.TabIndex = 7;
			this.lblImportState.Text = "すてーたす";
			this.lblImportState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnFileSelect
			// 
			this.btnFileSelect.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
			this.btnFileSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFileSelect.ForeColor = System.Drawing.Color.White;
			this.btnFileSelect.Location = new System.Drawing.Point(89, 276);
			this.btnFileSelect.Name = "btnFileSelect";
			this.btnFileSelect.Size = new System.Drawing.Size(120, 28);
			this.btnFileSelect.TabIndex = 8;
			this.btnFileSelect.Text = "Select";
			this.btnFileSelect.UseVisualStyleBackColor = true;
			this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
			// 
			// dataGridViewTextBoxColumn1
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridViewTextBoxColumn1.Frozen = true;
			this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn1.Width = 90;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridViewTextBoxColumn2.Frozen = true;
			this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn2.Width = 36;
			// 
			// UpGradeKitImportResultForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this.ClientSize = new System.Drawing.Size(300, 357);
			this.Controls.Add(this.btnFileSelect);
			this.Controls.Add(this.lblImportState);
			this.Controls.Add(this._dgvImportResult);
			this.Controls.Add(this._lblImportNum);
			this.Controls.Add(this._btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpGradeKitImportResultForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "***";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpGradeKitImportResultForm_FormClosing);
			this.Load += new System.EventHandler(this._frmImportResult_Load);
			this.Shown += new System.EventHandler(this.UpGradeKitImportResultForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this._dgvImportResult)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
