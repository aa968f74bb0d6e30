/*
 * Lets the user pick a .ppt or .pptx file and shows a thumbnail of its first slide. Through
 * PowerPoint automation it converts that file into numbered JPEG files, one per slide, or into a
 * single WMV video, in a PPT_TEMP folder under the folder returned by the file dialog. The click
 * handlers drive the flow: selection opens PowerPoint briefly for the thumbnail, then the JPEG and
 * WMV handlers lock the buttons, call ConvertPPT2Image and unlock them. The methods here that
 * create _app and _ppt also close, release and null them in finally blocks. Output paths gather in
 * _lstConvertList, which GetConvertList hands out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FlatContentsDataManager.Data.SupportContents;
using Privatra.Drawing;
using BRIROREN.Resource;
using BRIROREN.Window;
using BRIROREN.Data;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Presentation = Microsoft.Office.Interop.PowerPoint.Presentation;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace BRIROREN.View
{
    public partial class PptTransformView : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// PowerPoint automation objects shared by the selection handler, ConvertPPT2Image,
        /// NewPPTFile and PptCloseCheck; the selection handler treats a non-null _ppt as a
        /// presentation still held by this view.
        /// </summary>
        private Application _app;
        /// <summary>
        /// NewPPTFile reads this field without opening anything itself, so it relies on a
        /// presentation already being open when it runs.
        /// </summary>
        private Presentation _ppt;

        //PPTファイルのフルパス
        private string _pptFilePath = string.Empty;

        //PPTファイルのフォルダパス
        private string _pptFileFolder = string.Empty;
        /// <summary>
        /// Full path of a presentation saved in PowerPoint, written by PresentationSave on the
        /// event thread and read by NewPPTFile after it has been marshalled to the UI thread.
        /// </summary>
        private String _pptNewFileName = string.Empty;
        /// <summary>
        /// True while NewPPTFile is running; NewPPTFileThread skips the Invoke while it is set, so
        /// overlapping save events do not re-enter it.
        /// </summary>
        private bool bNewFileThreadStart;
        /// <summary>
        /// PresentationClose sets it to true, and from then on PresentationSave no longer starts a
        /// new-file thread.
        /// </summary>
        private bool bPPTCloseEvent;  //PPTが閉じられるとき true:閉じるボタン　false:右上の×ボタン
        /// <summary>
        /// Signatures used to marshal NewPPTFile and NewPPTFileClose onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void NewPPTFileDelegate();
        private delegate void NewPPTFileCloseDelegate();
        /// <summary>
        /// Set for the whole run of ConvertPPT2Image; the select and clear handlers return at once
        /// while it is true.
        /// </summary>
        private bool bConvertStartFlag; // 変換処理中フラグ 2018/4/15
        /// <summary>
        /// Keeps NewPPTFileClose from being queued twice; it is set before the Invoke and cleared
        /// at the end of NewPPTFileClose after its one-second sleep.
        /// </summary>
        private bool bNewFileCloseThreadStart;

        //レイアウト画像の背景色
        private Color LAYOUT_IMAGE_BACK_COLOR = Color.Black;

        //前回選択時のフォルダ
        private string _oldSelectFolder = string.Empty;

        //変換対象蓄積リスト　2019/12/20
        private List<String> _lstConvertList = new List<String>();

        //JPEGコンバート時、解像度切り替え用マーク(2018/11/01)
        public static int[,] JPEG_COVERT_SIZE = new int[,] {
            {0, 0}, { 1024, 768 }, { 1280, 720 }, { 1280, 800 }, { 1366, 768 }, { 1920, 1080 }
        };

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PptTransformView()
        {
            //初期化
            InitializeComponent();
            // Replaces the designer placeholder texts with strings from ClsZendaRa.GetString, so
            // it must follow InitializeComponent, which creates the controls it writes to.
            // setLayoutImage(null) then gives the picture box its black background and Zoom mode
            // without an image.
            setLocalizeString();

            //レイアウト画像の初期化
            setLayoutImage(null);

            //新規ボタンの初期化
            this._btnPPTNew.Enabled = true;
            this._btnPPTNew.BackColor = Color.Black;
            this._btnPPTNew.ForeColor = Color.White;

            //選択ボタンの初期化
            this._btnPPTSelect.Enabled = true;
            this._btnPPTSelect.BackColor = Color.Black;
            this._btnPPTSelect.ForeColor = Color.White;

            //選択クリアボタンの初期化
            this._btnPPTSelectClear.Enabled = false;
            // In the start state New and Select are usable, while Clear, both convert buttons and
            // the size list stay disabled and grey until a file has been chosen.
            this._btnPPTSelectClear.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.DimGray;

            //JPGコンバートボタンの初期化
            this._btnPPT2Jpeg.Enabled = false;
            this._btnPPT2Jpeg.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.DimGray;

            //WMVコンバートボタンの初期化
            this._btnPPT2WMV.Enabled = false;
            this._btnPPT2WMV.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.DimGray;

            //サイズ指定ボタンの初期化(2018/11/01)
            this._cbxJPEGSize.Enabled = false;
            this._cbxJPEGSize.BackColor = SystemColors.Control;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.DimGray;

        }

        /// <summary>
        /// 画面表示に関する文字列の設定を行います。
        /// </summary>
        private void setLocalizeString()
        {
            //フォームタイトル
            this.Text = ClsZendaRa.GetString("PptTransformView.Title");
            //ファイル作成グループボックス
            this._gbxPPTContents.Text = ClsZendaRa.GetString("PptTransformView.Group");

            //選択されたファイルラベル
            _lblPPTSelect.Text = ClsZendaRa.GetString("PptTransformView.SelectedList");

            //レイアウト画像ラベル
            _lblPPTLayout.Text = ClsZendaRa.GetString("PptTransformView.SelectedImage");

            //こんてんつさくせいボタン
            _btnPPTNew.Text = ClsZendaRa.GetString("PptTransformView.New");
            
            //こんてんつせんたくボタン
            _btnPPTSelect.Text = ClsZendaRa.GetString("PptTransformView.Select");

            //せんたくかいじょボタン
            _btnPPTSelectClear.Text = ClsZendaRa.GetString("PptTransformView.SelectClear");

            //れいあうとつくるボタン
            this._btnPPT2Jpeg.Text = ClsZendaRa.GetString("PptTransformView.ConvertJPEG");

            //どうがつくるボタン
            this._btnPPT2WMV.Text = ClsZendaRa.GetString("PptTransformView.ConvertWMV");

            //ぷろせす表示ラベル
            this._lblProcess.Text = "";

        }
        #endregion


        #region イベント

        /// <summary>
        /// 選択ボタンをクリックしたときに走るイベントです。
        /// </summary>
        private void _btnPPTSelect_Click(object sender, EventArgs e)
        {
            //2019/12/23 : PPTが読み込まれている状態でのせんたくが複数回発生するバグへの対応 
            bool bReadFail = false;

            // Clears any completion or failure message left by an earlier conversion.
            _lblProcess.Text = "";

            // GetTypeFromProgID returns null when no COM class is registered under that ProgID,
            // which is taken here as PowerPoint not being installed; nothing else in the handler
            // runs then.
            if (Type.GetTypeFromProgID("Powerpoint.Application") == null)
            {
                IxritecMessageBox.Show(String.Format(ClsZendaRa.GetString("Msg.FlatContentsView.PowerPoint_notInstall")),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            else {
                // PPTプロセスが起動しているか
                Process[] pptProcess = Process.GetProcessesByName("POWERPNT");
                // Selection is refused while a POWERPNT process exists. If this view still holds a
                // presentation, the warning is shown at once. Otherwise the code waits 500 ms for
                // a closing instance to exit and looks again, and a process still present sets
                // bReadFail. Example: the user has one PowerPoint window open and _ppt is null;
                // after the half-second pause the second lookup still finds it, so the warning
                // appears and the dialog never opens.
                foreach (var pptPro in pptProcess)
                {
                    if (this._ppt != null)
                    {
                        // PPTが開いている状態でPPT作成を行った
                        ClsBRIRORENMisc.ShowMessage("Msg.TransformView.AlreadyPPT",
                            "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        //2019/12/23
                        bReadFail = true;

                        break;
                    }
                    else if (this._ppt == null)
                    {
                        // 残ったPPTのリソースを解放する
                        if (this._ppt != null)
                        {
                            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._ppt);
                            this._ppt = null;
                            if (this._app != null)
                            {
                                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._app);
                                this._app = null;
                            }

                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                            GC.Collect();
                        }

                        System.Threading.Thread.Sleep(500);  // ファイルクローズ待ち

                        // さらにもう一度調査する
                        pptProcess = Process.GetProcessesByName("POWERPNT");
                        foreach (var nthPPTPro in pptProcess)
                        {
                            ClsBRIRORENMisc.ShowMessage("Msg.TransformView.AlreadyPPT",
                              "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            //2019/12/23
                            bReadFail = true;

                            break;
                        }

                    }

                }
            }

            //2019/12/23
            if (bReadFail)
            {
                return;
            }


            // ダイアログ表示要素
            string caption = ClsZendaRa.GetString("PptTransformView.FileDialogCaption");
            // The Pictures folder is the starting folder unless an earlier selection stored
            // _oldSelectFolder.
            string initialFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            string filter = this.createFilter();

            // ダイアログから取得した値
            string filePath = string.Empty;

            //変換処理中フラグ
            if (this.bConvertStartFlag) // 2018/4/15 ファイル選択
            {
                return;
            }

            // 前回選択時のフォルダが設定されている場合は選択時のフォルダを開く
            if (this._oldSelectFolder != string.Empty)
            {
                initialFolder = this._oldSelectFolder;
            }

            // セレクトダイアログを開く
            if (!DialogFunctions.SelectFile(caption, initialFolder, filter, out filePath, out initialFolder))
            {
                // SelectFile returns false when the dialog yields no file. Its out value
                // initialFolder is what is later stored both as the conversion folder and as the
                // next starting folder.
                return;
            }

            // ダイアログで取得した値で初期化
            this.setLayoutImage(null);

            // 拡張子のチェック
            string extension = System.IO.Path.GetExtension(filePath);

            // Exact, case-sensitive comparison with the two extensions that
            // GetSupportContentsExtensionList puts in the dialog filter. Any other extension shows
            // a warning and returns before any field changes; only the thumbnail has already been
            // cleared.
            if (extension != ".ppt" && extension != ".pptx")
            {
                //対応していないファイルの場合はメッセージを表示して終了する
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.PptTransformView.CannotOpenFile"),
                    ClsZendaRa.GetString("BRIROREN.AppName"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    FormStartPosition.CenterScreen);
                return;
            }

            // From here the chosen file is recorded: _pptFileFolder decides where PPT_TEMP is
            // created later, and _oldSelectFolder decides where the next dialog opens.
            this._pptFilePath = filePath;
            this._pptFileFolder = initialFolder;
            this._txtPPTSelectList.Text = filePath;

            this._oldSelectFolder = initialFolder;

            try
            {
                //PPTの情報を取得
                this._app = new Application();
                // Opened read-write, not untitled and with a window (the fourth argument,
                // WithWindow, is msoTrue), only to export the first slide; the finally block below
                // closes it again.
                this._ppt = this._app.Presentations.Open(this._pptFilePath,
                    Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoTrue);
                //ApplicationにPPTファイルを開かせる　2019/12/19 ロードするときに表示するに変更

                //一時フォルダにJPGファイルのイメージを作り、レイアウト画像に表示させる
                string pptImgFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
                // PageSetup sizes are in points and are truncated to int, and the slide is
                // exported at that many pixels. For example, a 960 x 540 point slide becomes a 960
                // x 540 pixel JPEG.
                int PPTwidth = (int)this._ppt.PageSetup.SlideWidth;
                int PPTheight = (int)this._ppt.PageSetup.SlideHeight;

                // PowerPoint's Slides collection is 1-based, so Slides[1] is the first slide and
                // exists only when Count is non-zero.
                if (this._ppt.Slides.Count != 0) {
                    this._ppt.Slides[1].Export(pptImgFilePath, "jpg", PPTwidth, PPTheight);
                    // The JPEG is exported into the temp folder under a random GUID name and
                    // turned into a thumbnail through FPSupportContents. It is deleted after
                    // setLayoutImage has built its own scaled image from it, and the thumbnail is
                    // disposed by the using block.
                    FPContentsBase content = FPSupportContents.CreateContents(pptImgFilePath);
                    using (Image img = content.CreateThumbnail())
                    {
                        this.setLayoutImage(img);
                    }
                    //ファイル削除
                    File.Delete(pptImgFilePath);
                }
                else
                {
                    // With no slides the message is shown and both the stored path and the text
                    // box are emptied, so the convert handlers' empty-path check skips the
                    // conversion.
                    IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("PptTransformView.NotSlide")), ClsZendaRa.GetString("Msg.FlatContentsView.ConvertFailed"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // スライドが無い場合は選択したファイルを解除する
                    this._pptFilePath = this._txtPPTSelectList.Text = "";
                }


            }
            finally
            {
                // Runs whether or not Open or Export threw. There is no catch, so an exception
                // still reaches the caller after PowerPoint has been closed and quit. Close comes
                // before FinalReleaseComObject because the released wrapper cannot be called
                // afterwards.
                if (this._ppt != null)
                {
                    // https://msdn.microsoft.com/ja-jp/library/ms182409.aspx
                    // 開いているpresentationを閉じ、リソースを開放する
                    this._ppt.Close();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._ppt);
                    this._ppt = null;
                }
                if (this._app != null) {
                    this._app.Quit();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._app);
                    this._app = null;
                }
                // Collect, wait for finalizers, then collect again: the second pass picks up COM
                // wrappers whose finalizers ran during the first, so PowerPoint's reference counts
                // drop and its process can end.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            //3.4.6 ファイルが選択されたら変換できるように
            this._btnPPT2Jpeg.Enabled = true;
            // Reached only when no exception escaped the try block; the convert buttons, the size
            // list and Clear become usable.
            this._btnPPT2Jpeg.BackColor = System.Drawing.Color.Black;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.White;
            this._btnPPT2WMV.Enabled = true;
            this._btnPPT2WMV.BackColor = System.Drawing.Color.Black;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.White;
            this._cbxJPEGSize.Enabled = true;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.Black;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.White;

            //変換処理完了後に解放ボタンを押せるように
            this._btnPPTSelectClear.Enabled = true;
            this._btnPPTSelectClear.BackColor = System.Drawing.Color.Black;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.White;

        }

        /// <summary>
        /// 選択クリアボタンをクリックしたときに走るイベントです。
        /// </summary>
        private void _btnPPTSelectClear_Click(object sender, EventArgs e)
        {
            // Ignored during a conversion, so the path is not cleared while ConvertPPT2Image is
            // using it.
            if (this.bConvertStartFlag) // 2018/4/15
            {
                return;
            }

            _lblProcess.Text = "";

            // Returns the view to its start state: no thumbnail, empty path, and everything except
            // New and Select disabled again.
            this.setLayoutImage(null);

            this._pptFilePath = string.Empty;
            this._txtPPTSelectList.Text = string.Empty;

            //3.4.6 「解除」選択時　別選択されるまで変換、解除できないように
            this._btnPPT2Jpeg.Enabled = false;
            this._btnPPT2Jpeg.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPT2WMV.Enabled = false;
            this._btnPPT2WMV.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.DimGray;
            this._cbxJPEGSize.Enabled = false;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.LightGray;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.Gray;
            this._btnPPTSelectClear.Enabled = false;
            this._btnPPTSelectClear.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.DimGray;
        }


        /// <summary>
        /// 変換ボタン   2018/4/12追加
        /// </summary>
        private void _btnPPT2Jpeg_Click(object sender, EventArgs e)
        {

            //jpgコンバート完了したら経過情報初期化する
            _lstConvertList.Clear();
            // The list is emptied before every conversion, so it only holds the output of the
            // latest one. A list obtained earlier from GetConvertList also sees this change
            // because it is the same instance.
            this._lblProcess.Text = "";


            //変換中必要ないボタンを無効化する ４．１２
            this._btnPPTNew.Enabled = false;
            // Every button and the size list are disabled and greyed while the conversion runs
            // synchronously on the UI thread.
            this._btnPPTNew.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTNew.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPTSelect.Enabled = false;
            this._btnPPTSelect.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelect.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPTSelectClear.Enabled = false;
            this._btnPPTSelectClear.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPT2Jpeg.Enabled = false;
            this._btnPPT2Jpeg.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPT2WMV.Enabled = false;
            this._btnPPT2WMV.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.DimGray;
            this._cbxJPEGSize.Enabled = false;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.LightGray;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.Gray;

            //イベント無効化 4/12
            this._btnPPTNew.Click -= new EventHandler(_btnPPTNew_Click);
            // The Click handlers are detached as well. They are reattached only after Refresh and
            // DoEvents have processed the pending messages, so a click delivered in that span does
            // not start another operation.
            this._btnPPTSelect.Click -= new EventHandler(_btnPPTSelect_Click);
            this._btnPPTSelectClear.Click -= new EventHandler(_btnPPTSelectClear_Click);
            this._btnPPT2Jpeg.Click -= new EventHandler(_btnPPT2Jpeg_Click);
            this._btnPPT2WMV.Click -= new EventHandler(_btnPPT2WMV_Click);

            //パワーポイント→ｊｐｇに変換する
            if (this._pptFilePath != string.Empty)
            {
                // Skipped when no file is selected, but the buttons are still re-enabled below.
                ConvertPPT2Image(this._pptFilePath, "JPG");
            }

            //変換処理完了後に無効化したボタンを解除する
            this._btnPPTNew.Enabled = true;
            this._btnPPTNew.BackColor = System.Drawing.Color.Black;
            this._btnPPTNew.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelect.Enabled = true;
            this._btnPPTSelect.BackColor = System.Drawing.Color.Black;
            this._btnPPTSelect.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelectClear.Enabled = true;
            this._btnPPTSelectClear.BackColor = System.Drawing.Color.Black;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.White;
            this._btnPPT2Jpeg.Enabled = true;
            this._btnPPT2Jpeg.BackColor = System.Drawing.Color.Black;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.White;
            this._btnPPT2WMV.Enabled = true;
            this._btnPPT2WMV.BackColor = System.Drawing.Color.Black;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.White;
            this._cbxJPEGSize.Enabled = true;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.Black;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.White;

            //画面描画のゴーストを解除する
            this.Refresh();
            // DoEvents processes the messages that piled up while the UI thread was blocked,
            // including the repaint, before the handlers are attached again.
            System.Windows.Forms.Application.DoEvents();

            //イベント有効化 4/12
            this._btnPPTNew.Click += new EventHandler(_btnPPTNew_Click);
            this._btnPPTSelect.Click += new EventHandler(_btnPPTSelect_Click);
            this._btnPPTSelectClear.Click += new EventHandler(_btnPPTSelectClear_Click);
            this._btnPPT2Jpeg.Click += new EventHandler(_btnPPT2Jpeg_Click);
            this._btnPPT2WMV.Click += new EventHandler(_btnPPT2WMV_Click);
        }

        /// <summary>
        /// 変換ボタン   2018/4/12追加
        /// </summary>
        private void _btnPPT2WMV_Click(object sender, EventArgs e)
        {

            //jpgコンバート完了したら経過情報初期化する
            _lstConvertList.Clear();
            // Same lock, convert and unlock sequence as the JPEG handler; only the type string
            // passed to ConvertPPT2Image differs.
            this._lblProcess.Text = "";

            //変換中必要ないボタンを無効化する ４．１２
            this._btnPPTNew.Enabled = false;
            this._btnPPTNew.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTNew.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPTSelect.Enabled = false;
            this._btnPPTSelect.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelect.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPTSelectClear.Enabled = false;
            this._btnPPTSelectClear.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPT2Jpeg.Enabled = false;
            this._btnPPT2Jpeg.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.DimGray;
            this._btnPPT2WMV.Enabled = false;
            this._btnPPT2WMV.BackColor = System.Drawing.SystemColors.Control;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.DimGray;
            this._cbxJPEGSize.Enabled = false;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.LightGray;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.Gray;

            //イベント無効化 4/12
            this._btnPPTNew.Click -= new EventHandler(_btnPPTNew_Click);
            this._btnPPTSelect.Click -= new EventHandler(_btnPPTSelect_Click);
            this._btnPPTSelectClear.Click -= new EventHandler(_btnPPTSelectClear_Click);
            this._btnPPT2Jpeg.Click -= new EventHandler(_btnPPT2Jpeg_Click);
            this._btnPPT2WMV.Click -= new EventHandler(_btnPPT2WMV_Click);

            //パワーポイント→wmvに変換する
            if (this._pptFilePath != string.Empty)
            {
                // Any type other than JPG takes the WMV branch, which writes one video named after
                // the presentation into PPT_TEMP.
                ConvertPPT2Image(this._pptFilePath, "WMV");
            }

            //変換処理完了後に無効化したボタンを解除する
            this._btnPPTNew.Enabled = true;
            this._btnPPTNew.BackColor = System.Drawing.Color.Black;
            this._btnPPTNew.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelect.Enabled = true;
            this._btnPPTSelect.BackColor = System.Drawing.Color.Black;
            this._btnPPTSelect.ForeColor = System.Drawing.Color.White;
            this._btnPPTSelectClear.Enabled = true;
            this._btnPPTSelectClear.BackColor = System.Drawing.Color.Black;
            this._btnPPTSelectClear.ForeColor = System.Drawing.Color.White;
            this._btnPPT2Jpeg.Enabled = true;
            this._btnPPT2Jpeg.BackColor = System.Drawing.Color.Black;
            this._btnPPT2Jpeg.ForeColor = System.Drawing.Color.White;
            this._btnPPT2WMV.Enabled = true;
            this._btnPPT2WMV.BackColor = System.Drawing.Color.Black;
            this._btnPPT2WMV.ForeColor = System.Drawing.Color.White;
            this._cbxJPEGSize.Enabled = true;
            this._cbxJPEGSize.BackColor = System.Drawing.Color.Black;
            this._cbxJPEGSize.ForeColor = System.Drawing.Color.White;

            //画面描画のゴーストを解除する
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();

            //イベント有効化 4/12
            this._btnPPTNew.Click += new EventHandler(_btnPPTNew_Click);
            this._btnPPTSelect.Click += new EventHandler(_btnPPTSelect_Click);
            this._btnPPTSelectClear.Click += new EventHandler(_btnPPTSelectClear_Click);
            this._btnPPT2Jpeg.Click += new EventHandler(_btnPPT2Jpeg_Click);
            this._btnPPT2WMV.Click += new EventHandler(_btnPPT2WMV_Click);
        }

        #endregion

        #region メソッド
        /// <summary>
        /// ファイル選択ダイアログで使用するフィルタを作成します。
        /// </summary>
        /// <returns>フィルタの文字列</returns>
        private string createFilter()
        {

            // Builds a file-dialog filter of the form "title (patterns)|patterns", where the part
            // before the bar is shown to the user and the part after it is used for matching.
            string filterTitle = ClsZendaRa.GetString("PptTransformView.FileDialogFilterTitle");

            string[] supportExt = GetSupportContentsExtensionList();

            // With the two supported extensions, the join gives ".ppt;*.pptx" and the prefix makes
            // it "*.ppt;*.pptx", so a title T yields "T (*.ppt;*.pptx)|*.ppt;*.pptx".
            string exts = string.Format("*{0}", string.Join(";*", supportExt));

            return string.Format("{0} ({1})|{1}", filterTitle, exts);
        }

        /// <summary>
        /// サポートするPPTファイルの拡張子一覧を取得します
        /// 2019/10/31 : ワンタッチメニューハンダリング作成のためpublic化
        /// </summary>
        public static string[] GetSupportContentsExtensionList()
        {
            //ppsもDLLでは受けるが本体では受けないため非サポート(2024/10/24)
            List<string> supportExt = new List<string>() { ".ppt", ".pptx" };

            // A new array is built on each call, so a caller may change it without affecting later
            // calls.
            return supportExt.ToArray();
        }


        /// <summary>
        /// PPTからJPGを作りたい 2018/4/12 comboboxで選択された解像度に変更（2018/11/01）
        /// </summary>
        private bool ConvertPPT2Image(string filename, string type)
        {
            // Runs entirely on the UI thread and blocks it until PowerPoint finishes.
            // bConvertStartFlag stays set for the whole run, including the early return for a
            // missing file.
            bool ret = false;
            bConvertStartFlag = true;

            bool bConvert = false;

            System.Threading.Thread.Sleep(500);

            try
            {
                //ファイルチェック
                if (!File.Exists(filename))
                {
                    //指定した画像が削除されていた場合は画面にメッセージを出力して終了。
                    ClsBRIRORENMisc.ShowMessage("Msg.ThumbnailForm.FailedFindImageOrDeleteImage",
                        "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The flag must be cleared here because this return skips the reset after the
                    // finally block; the finally still runs and shows the failure text.
                    bConvertStartFlag = false;
                    return false;
                }

                //PPT変換作業用ディレクトリ("PPT_TEMP"の作成)
                string dirPPT = this._pptFileFolder + "\\PPT_TEMP\\";
                // PPT_TEMP sits under _pptFileFolder, so a folder F gives F\PPT_TEMP\ for every
                // conversion of files from that folder.
                if (!System.IO.Directory.Exists(dirPPT))
                {
                    System.IO.Directory.CreateDirectory(dirPPT);
                    System.Threading.Thread.Sleep(500);
                }


                //ファイル選択のと同じApplicationとPresentationのインスタンスを取得する
                this._app = new Application();
                // A fresh PowerPoint instance is started and the file is opened without a window
                // (WithWindow is msoFalse); the finally block closes and releases both, whatever
                // happens.
                this._ppt = this._app.Presentations.Open(
                        filename,
                        Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoFalse);

                if (type == "JPG")
                {

                    //スライドの数を取得する。
                    int cntSlide = this._ppt.Slides.Count;

                    //スライドのサイズを取得する
                    int wid = (int)this._ppt.PageSetup.SlideWidth;
                    // By default the JPEG size is the slide size in points truncated to int, as in
                    // the thumbnail export.
                    int hei = (int)this._ppt.PageSetup.SlideHeight;

                    //コンバートサイズが「Default」以外が選択されていたら解像度を反映 (2018/11/01)
                    if (_cbxJPEGSize.SelectedIndex != 0)
                    {
                        // JPEG_COVERT_SIZE rows follow the order of the size list items, so index
                        // 2 ("1280x720") gives wid 1280 and hei 720. Row 0 is not read because
                        // index 0 keeps the slide size. The list and the table must keep the same
                        // six entries in the same order.
                        wid = JPEG_COVERT_SIZE[_cbxJPEGSize.SelectedIndex, 0];
                        hei = JPEG_COVERT_SIZE[_cbxJPEGSize.SelectedIndex, 1];
                    }


                    //出力場所
                    var dstPath = this._pptFileFolder + "\\PPT_TEMP\\";
                    // Directory.CreateDirectory has no effect when the folder already exists, so
                    // repeating it after the check above changes nothing.
                    System.IO.Directory.CreateDirectory(dstPath);


                    //処理中表示
                    _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus");

                    // Slides are numbered from 1. Each output name is the presentation's base name
                    // plus the slide number padded to three digits, so slide 7 of deck.pptx gives
                    // deck007.jpg and slide 1000 gives deck1000.jpg. A file with no slides never
                    // sets bConvert and is reported as failed.
                    for (int i = 1; i <= cntSlide; i++)
                    {
                        //変換先ファイル名
                        string destImgFileName = dstPath + Path.GetFileNameWithoutExtension(this._pptFilePath) + i.ToString().PadLeft(3, '0') + ".jpg";

                        //ファイル保存
                        this._ppt.Slides[i].Export(destImgFileName, "jpg", wid, hei);

                        //リストに追加
                        _lstConvertList.Add(destImgFileName);

                        //変換成功！
                        bConvert = true;

                    }

                }
                else   //type == "WMV"
                {

                    //出力場所
                    var dstPath = this._pptFileFolder + "\\PPT_TEMP\\";
                    // SaveAs with ppSaveAsWMV starts a video export that PowerPoint encodes in the
                    // background, which is why CreateVideoStatus is polled below instead of
                    // relying on the call's return.
                    System.IO.Directory.CreateDirectory(dstPath);

                    // 変換先ファイル名
                    string destfilename = dstPath + Path.GetFileNameWithoutExtension(this._pptFilePath) + ".wmv";

                    // wmv保存
                    this._ppt.SaveAs(destfilename, PowerPoint.PpSaveAsFileType.ppSaveAsWMV, Microsoft.Office.Core.MsoTriState.msoTrue);
                    System.Threading.Thread.Sleep(500);         // 変換待ち

                    //変換開始まで待つ
                    Boolean tmp = false;
                    // Waits while the job is still queued: at most six checks 500 ms apart, about
                    // 3 s in total. After that the code moves on even if the job is still queued.
                    int waittime = 6; // 最大待ち回数
                    while (!tmp && waittime > 0)
                    {
                        //変換待ちの状態か確認する
                        if (this._ppt.CreateVideoStatus == PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusQueued)
                        {
                            waittime--;
                            System.Threading.Thread.Sleep(500);
                        }
                        else
                        {
                            tmp = true;
                        }
                    }

                    //変換中にプログレスバーを動かしたいが、現在不可能なので暫定的に速度調整した動きをするメッセージで対応
                    int counterForWaiting = 0;
                    // Polls every 100 ms while encoding is in progress and animates the label.
                    // Counter values 0-9 show the status text alone, 10-19 add " >", and so on up
                    // to five marks for 50-59. At 60 the else branch resets it to 0 and the
                    // increment makes it 1, so each stage lasts about a second and a full cycle
                    // about six.
                    while (this._ppt.CreateVideoStatus == PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusInProgress)
                    {
                        Thread.Sleep(100);

                        if (0 <= counterForWaiting && counterForWaiting < 10)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus");

                        }
                        else if (10 <= counterForWaiting && counterForWaiting < 20)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus") + " >";

                        }
                        else if (20 <= counterForWaiting && counterForWaiting < 30)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus") + " >>";

                        }
                        else if (30 <= counterForWaiting && counterForWaiting < 40)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus") + " >>>";

                        }
                        else if (40 <= counterForWaiting && counterForWaiting < 50)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus") + " >>>>";

                        }
                        else if (50 <= counterForWaiting && counterForWaiting < 60)
                        {
                            _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertStatus") + " >>>>>";

                        }
                        else
                        {
                            counterForWaiting = 0;
                        }

                        counterForWaiting++;
                    }


                    // Only a Done status counts as success; a failed or still-queued job leaves
                    // bConvert false and adds nothing to the list.
                    if (this._ppt.CreateVideoStatus == PowerPoint.PpMediaTaskStatus.ppMediaTaskStatusDone)
                    {
                        _lstConvertList.Add(destfilename);

                        //変換成功！
                        bConvert = true;

                    }

                }


            }
            catch
            {
                // Any exception from PowerPoint or the file system ends here and is reported only
                // through the failure label.
                bConvert = false;
            }
            finally
            {

                // Set in finally, so the label reflects every outcome, including the missing-file
                // return and a caught exception.
                if (bConvert)
                {
                    _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertComplete");

                }
                else
                {
                    _lblProcess.Text = ClsZendaRa.GetString("PptTransformView.ConvertFailed");

                }

                // https://msdn.microsoft.com/ja-jp/library/ms182409.aspx
                if (this._ppt != null)
                {
                    // Same close, release, quit and double-collection order as in the selection
                    // handler, so the instance started above is closed and released.
                    this._ppt.Close();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._ppt);

                    this._ppt = null;
                }

                if (this._app != null)
                {
                    this._app.Quit();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._app);

                    this._app = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            // Reached on every path except the missing-file return above, which clears the flag
            // itself.
            bConvertStartFlag = false;
            return ret;
        }

        /// <summary>
        /// レイアウト画像を設定します
        /// </summary>
        /// <param name="originalimage">オリジナルのレイアウト画像</param>
        private void setLayoutImage(Image originalimage)
        {
            //背景色を、レイアウト画像へ設定
            this._pbxPPTLayoutImage.BackColor = this.LAYOUT_IMAGE_BACK_COLOR;

            //画像のリサイズモードを設定
            this._pbxPPTLayoutImage.SizeMode = PictureBoxSizeMode.Zoom;

            //PictureBoxのImgeのDispose
            if (this._pbxPPTLayoutImage.Image != null)
            {
                // The previous image belongs to the picture box and is disposed before it is
                // replaced. The image passed in is not disposed here, because its caller owns it.
                // With null, the box stays empty with only the black background.
                this._pbxPPTLayoutImage.Image.Dispose();
                this._pbxPPTLayoutImage.Image = null;
            }

            //引数が設定されていない場合はnullを設定して終了
            if (originalimage == null)
            {
                return;
            }

            //ワイドサイズの背景色付き画像を作成する
            using (Image tempWide = Resizer.ScalingFixedAspect(originalimage, ImageDistSetting.WIDE_SIZE))
            {
                // Scaled in three steps: to ImageDistSetting.WIDE_SIZE by
                // Resizer.ScalingFixedAspect, onto a LAYOUT_IMAGE_BACK_COLOR background from
                // GetBackgoundImage, then to the box's client size by Resizer.ScalingAtOnec with
                // bicubic interpolation. The using blocks dispose the two intermediate images; the
                // picture box keeps only the last one until the next call.
                using (Image wideLayoutBase = ImageDistSetting.GetBackgoundImage(ImageDistSetting.WIDE_SIZE, tempWide, this.LAYOUT_IMAGE_BACK_COLOR))
                {

                    //ワイドサイズの背景色付き画像を特定サイズで縮小拡大して作成する
                    Image wideLayout =
                        Resizer.ScalingAtOnec(wideLayoutBase, this._pbxPPTLayoutImage.ClientSize,
                        System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);

                    //変換結果に設定
                    this._pbxPPTLayoutImage.Image = wideLayout;
                }
            }

        }

        // 変換対象蓄積リスト返却 2019/12/20
        public List<String> GetConvertList()
        {
            // Returns the live list, not a copy. It is cleared at the start of each conversion and
            // then filled with either the JPEG paths or the single WMV path.
            return _lstConvertList;
        }

        /// <summary>
        /// Handler taking a PowerPoint Presentation; it only writes a line to the console.
        /// </summary>
        private void PresentationOpen(PowerPoint.Presentation Wn)
        {
            Console.WriteLine("PresentationOpen\n");
        }

        /// <summary>
        /// Handler for a saved presentation: it stores Wn.FullName and starts a thread that hands
        /// NewPPTFile to the UI thread. Once a close has been seen (bPPTCloseEvent), saves no
        /// longer trigger it.
        /// </summary>
        private void PresentationSave(PowerPoint.Presentation Wn)
        {
            if (!bPPTCloseEvent)
            {
                this._pptNewFileName = Wn.FullName;
                Thread thread = new Thread(new ThreadStart(NewPPTFileThread));
                thread.Start();
            }

        }

        /// <summary>
        /// Handler for a closing presentation: it records the close and starts a thread that runs
        /// NewPPTFileClose on the UI thread.
        /// </summary>
        private void PresentationClose(PowerPoint.Presentation Wn)
        {
            bPPTCloseEvent = true;
            Thread thread = new Thread(new ThreadStart(NewPPTFileCloseThread));
            thread.Start();
        }

        /// <summary>
        /// Runs on a worker thread, and Invoke blocks it until NewPPTFile finishes on the UI
        /// thread. When InvokeRequired is false, nothing is done.
        /// </summary>
        private void NewPPTFileThread()
        {
            if (this.InvokeRequired && !bNewFileThreadStart)
            {
                this.Invoke(new NewPPTFileDelegate(NewPPTFile));
            }
        }

        /// <summary>
        /// The flag is set before the Invoke, so a second close event arriving meanwhile returns
        /// without queuing another call.
        /// </summary>
        private void NewPPTFileCloseThread()
        {
            if (this.InvokeRequired && !bNewFileCloseThreadStart)
            {
                bNewFileCloseThreadStart = true;
                this.Invoke(new NewPPTFileCloseDelegate(NewPPTFileClose));

            }
        }

        /// <summary>
        /// PowerPointで保存された新規ファイルを選択状態にします
        /// </summary>
        private void NewPPTFile()
        {
            // Runs on the UI thread. It adopts the saved file as the current selection, as the
            // file dialog does, but builds the thumbnail from the already open _ppt instead of
            // opening the file again.
            bNewFileThreadStart = true;
            this._pptFilePath = this._pptNewFileName;
            // The folder is taken from the saved path, e.g. D:\Work\deck.pptx gives D:\Work. It is
            // used for PPT_TEMP.
            this._pptFileFolder = Path.GetDirectoryName(this._pptFilePath);

            this._txtPPTSelectList.Text = this._pptFilePath;

            try
            {

                //一時フォルダにJPGファイルのイメージを作り、レイアウト画像に表示させる
                String pptImgFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
                // Slides[1] needs at least one slide. With none, or with _ppt null, the empty
                // catch absorbs the exception, the thumbnail stays as it was, and the rest of the
                // method still runs.
                int PPTwidth = (int)this._ppt.PageSetup.SlideWidth;
                int PPTheight = (int)this._ppt.PageSetup.SlideHeight;
                this._ppt.Slides[1].Export(pptImgFilePath, "jpg", PPTwidth, PPTheight);
                FPContentsBase content = FPSupportContents.CreateContents(pptImgFilePath);
                // Unlike the selection handler, this path checks CreateContents for a null result
                // before building the thumbnail.
                if (content != null)
                {
                    using (Image img = content.CreateThumbnail())
                    {
                        this.setLayoutImage(img);
                    }
                }

                //ファイル削除
                File.Delete(pptImgFilePath);
            }
            catch { }
            finally
            {
                // Closes and releases the presentation and application that this method used, the
                // same cleanup as the other paths.
                if (this._ppt != null)
                {
                    this._ppt.Close();                                                  // https://msdn.microsoft.com/ja-jp/library/ms182409.aspx
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._ppt);    // 開いているpresentationを閉じ、リソースを開放する
                    this._ppt = null;
                }
                if (this._app != null)
                {
                    this._app.Quit();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._app);
                    this._app = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            //3.4.6 ファイルが選択されたら変換ボタンを有効にする
            this._btnPPT2Jpeg.Enabled = true;
            // Enables every button and the size list; here the size list gets AliceBlue and Black
            // colours instead of the Black and White used elsewhere.
            this._btnPPT2Jpeg.BackColor = Color.Black;
            this._btnPPT2Jpeg.ForeColor = Color.White;
            this._btnPPT2WMV.Enabled = true;
            this._btnPPT2WMV.BackColor = Color.Black;
            this._btnPPT2WMV.ForeColor = Color.White;
            this._cbxJPEGSize.Enabled = true;
            this._cbxJPEGSize.BackColor = Color.AliceBlue;
            this._cbxJPEGSize.ForeColor = Color.Black;
            //お作成と削除は経過情報に関係なく動かすように
            this._btnPPTNew.Enabled = true;
            this._btnPPTNew.BackColor = Color.Black;
            this._btnPPTNew.ForeColor = Color.White;
            this._btnPPTSelect.Enabled = true;
            this._btnPPTSelect.BackColor = Color.Black;
            this._btnPPTSelect.ForeColor = Color.White;
            this._btnPPTSelectClear.Enabled = true;
            this._btnPPTSelectClear.BackColor = Color.Black;
            this._btnPPTSelectClear.ForeColor = Color.White;




            // Cleared last, so NewPPTFileThread can pass a later save to this method again.
            bNewFileThreadStart = false;

        }

        /// <summary>
        /// Runs on the UI thread and blocks it for about a second after the collections. Meanwhile
        /// bNewFileCloseThreadStart keeps further close events from queuing another run.
        /// </summary>
        private void NewPPTFileClose()
        {
            bNewFileCloseThreadStart = true;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Thread.Sleep(1000);
            bNewFileCloseThreadStart = false;
        }

        private void PptTransformView_Load(object sender, EventArgs e)
        {

            // Right-aligns the preview. With width 680 and image width 256, imageLeft is 424, so
            // the picture box sits at 389 and its label at 399, leaving 35 pixels on the right.
            // The size list also starts at index 0, which ConvertPPT2Image treats as the slide
            // size.
            int clientAreaWidth = this.Width;
            int imageWidth = this._pbxPPTLayoutImage.Width;

            int imageLeft = clientAreaWidth - imageWidth;
            this._pbxPPTLayoutImage.Left = imageLeft - 35;

            int labelPPTRight = imageLeft - 25;
            this._lblPPTLayout.Left = labelPPTRight;

            //デフォルトを選択 2018/11/01
            this._cbxJPEGSize.SelectedIndex = 0;
        }

        /// <summary>
        /// PPTを閉じる処理（mainformclose)
        /// </summary>
        public void PptCloseCheck()
        {
            // Releases any PowerPoint objects still held: the presentation is released without
            // Close, and the application is quit and released. If any step throws, the catch nulls
            // both fields anyway, so a later check of _ppt finds nothing open.
            try
            {
                if (this._ppt != null)
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._ppt);
                    this._ppt = null;
                }
                if (this._app != null)
                {
                    this._app.Quit();
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(this._app);
                    this._app = null;
                }

                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();

            }
            catch
            {
                this._ppt = null;
                this._app = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        #endregion
    }
}
