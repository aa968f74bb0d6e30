/*
 * Runs a modal dialog that configures camera-based judgement for one projector. It fetches a still
 * frame from the projector's network camera over HTTP and lets the user outline a judgement area
 * by dragging four corner markers over a 400x300 display area. The judgement level is then set by
 * hand or by a background BsLib2 run over seven thresholds. Corners are kept both in the marker
 * controls and in the shared _judgementSettings object. They are converted between display and
 * image pixels using the _P1Limit.._P4Limit bounds that SetPointLimitter derives from the frame's
 * aspect ratio. Load reads _projInfo, so SetProjInfo must be called before the form is shown. The
 * worker thread and the UI share state only through flags such as _abort and _bBsLibProcessStart
 * and through queued Invoke calls.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.AppCommunicator;
using TALTEREL.Controller;
using BRIROREN.Resource;
using BRIROREN.Window;
using BRIROREN.Proc;

namespace BRIROREN.Property
{
    /// <summary>
    /// pnlJudgementSetting の概要の説明です。
    /// </summary>
    public partial class pnlJudgementSetting : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary> リモート監視EWS用登録情報 </summary>
        EWSRegistInfo _ewsRegistInfo = new EWSRegistInfo();

        #region 変数の宣言
        /// <summary>
        /// Drag flags, one per corner marker. MouseDown sets the flag and MouseUp clears it. The
        /// matching MouseMove handler moves its marker only while its own flag is set.
        /// </summary>
        private bool _p1Selest;
        private bool _p2Selest;
        private bool _p3Selest;
        private bool _p4Selest;
        /// <summary>
        /// Only its StartPosition is touched in this class; the messages themselves go through the
        /// static IxritecMessageBox.Show.
        /// </summary>
        private IxritecMessageBox _ixritecMessage = new IxritecMessageBox();

        /// <summary>
        /// Projector whose camera is being configured. It is null until SetProjInfo runs, and Load,
        /// image capture, the web button and the OK path all dereference it.
        /// </summary>
        private ClsProjectorInfo _projInfo;                         // プロジェクター情報
        /// <summary>
        /// A new instance is created for each automatic run and each area detection. The worker
        /// thread and its cleanup use whichever instance was created last.
        /// </summary>
        private BsLib2Wrapper _bsLib2Wrapper;

        // エリア幅の限界値
        private int _widthLimit = 40;
        /// <summary>
        /// _heightLimit and _widthLimit above are the minimum spacing, in display pixels, that the
        /// drag handlers keep between opposite markers: 40 horizontally and 30 vertically.
        /// </summary>
        private int _heightLimit = 30;

        // 判定設定情報
        private CameraJudgmentSettings _judgementSettings = new CameraJudgmentSettings();

        // 範囲制限用設定値
        private Point _P1Limit = new Point(0, 0);
        /// <summary>
        /// Corners of the frame as drawn inside the 400x300 display area, in picture box client
        /// coordinates. SetPointLimitter recomputes them for each frame's aspect ratio. Every drag
        /// clamp and every display-to-image conversion reads them. These 400x300 defaults fit a 4:3
        /// frame exactly.
        /// </summary>
        private Point _P2Limit = new Point(400, 0);
        private Point _P3Limit = new Point(400, 300);
        private Point _P4Limit = new Point(0, 300);

        #region Thread 処理用変数
        /// <summary>
        /// Timeout in milliseconds for each camera HTTP request. The worker also reuses it as the
        /// pause after each scored pass.
        /// </summary>
        private const int DEFAULT_TIME_OUT = 5000;                  // タイムアウトデフォルト値
        /// <summary>
        /// Number of levels tried in an automatic run: thresholds 1 to 7, one ClsBsLib2Info each.
        /// It is also the column count of the weight table.
        /// </summary>
        private const int BSLIB_JUDGE_NUM = 7;                      // BsLib2判定回数

        /// <summary>
        /// Holds one entry per threshold. btnPreviewStartStop_Click rebuilds it, the worker fills
        /// it, and UpdateBsLibFinish scores it.
        /// </summary>
        private List<BsLib2Wrapper.ClsBsLib2Info> _lstBsLib2Info = new List<BsLib2Wrapper.ClsBsLib2Info>();
        /// <summary>
        /// Worker running BsLibProcessThread; UpdateBsLibFinish sets it back to null.
        /// </summary>
        private Thread _thread;                                     // スレッド
        /// <summary>
        /// Used here only through Abort, AbortForce and the _multiThreading_* handlers.
        /// </summary>
        private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
        /// <summary>
        /// Reset before each automatic run and set by _multiThreading_Finished.
        /// </summary>
        private AutoResetEvent _waitFinish = new AutoResetEvent(false);
        /// <summary>
        /// Passes the worker makes over fresh frames. Scoring starts from the third pass, so a
        /// level can collect at most eight hits.
        /// </summary>
        private const int THREAD_MAX = 10;                          // 画像判定回数
        private const int FAILSAFE_THREAD_TIMEOUT = 180000;         // スレッドシャットダウン強制タイムアウト時間:3分
        /// <summary>
        /// Maximum of the progress bar. The worker reports its pass index against it.
        /// </summary>
        private const int PROCESS_COUNT_MAX = 10;                   // 画像判定回数
        /// <summary>
        /// True while an automatic run is active. During a run the drag handlers refuse to move
        /// markers, the start button acts as a stop button, and OK and Cancel ask before stopping.
        /// </summary>
        private bool _bBsLibProcessStart = false;                   // BsLib起動状態
        /// <summary>
        /// Track bar value captured when a run starts.
        /// </summary>
        private int _trkbarInit = 4;                                // 初期判定レベル
        private Size _imageSize = new Size(800, 600);               // 画像サイズ
        /// <summary>
        /// Polled by the worker between passes and between levels. It is raised by the stop button,
        /// OK, Cancel, FormClosing or a worker exception.
        /// </summary>
        public bool _abort = false;                                 // 判定中止フラグ
        /// <summary>
        /// Cleared by the manual button and set again when an automatic run starts.
        /// UpdateBsLibFinish counts failed levels the same way in both modes.
        /// </summary>
        private bool _bAutoSetting = true;                          // 自動判定フラグ（true：自動、false：手動）
        /// <summary>
        /// Last captured camera frame. After a capture it is the same object as
        /// pbxImageData.BackgroundImage, and it becomes null when both request formats fail.
        /// </summary>
        public Image _imageData = null;                             // 画像データ
        /// <summary>
        /// Set to 1 when the image selection dialog returns No and to 0 when it returns Yes. The
        /// worker counts a hit when BsLib2 returns this value, and the scoring uses it to choose
        /// the limit and the weight rows.
        /// </summary>
        private int _bSelectImage;                                  // 判定対象画像
        /// <summary>
        /// True from the start of a run until UpdateBsLibFinish. FormClosing waits while it is set.
        /// </summary>
        private bool _bAutoJudgeStartFlag = false;                  // 自動判定処理中フラグ
        /// <summary>
        /// Second stop flag checked by the worker. It also selects the cancel wording of the
        /// failure message.
        /// </summary>
        private bool _bAutoJudgeCancelFlag = false;                 // 自動判定処理終了フラグ
        /// <summary>
        /// Set by interval edits and by track bar scrolls outside a run. When set, Cancel asks for
        /// confirmation.
        /// </summary>
        private bool _bAdjustmentChangeFlag = false;                // 設定変更フラグ
        /// <summary>
        /// Set when the user declines Cancel's confirmation. FormClosing turns it into a cancelled
        /// close.
        /// </summary>
        private bool _bWindowCloseCancelFlag = false;               // 画面を閉じるキャンセルフラグ
        /// <summary>
        /// This flag (set by OK) and the next one (set by Cancel) tell FormClosing that one of the
        /// buttons already handled the close.
        /// </summary>
        private bool _bJudgementSettingFlag = false;                // 判定設定実行フラグ
        private bool _bJudgementCancelFlag = false;                 // 判定設定キャンセルフラグ
        /// <summary>
        /// True only when the first request format failed and the second one returned a frame. The
        /// web button then opens the system browser instead of the in-app window.
        /// </summary>
        private bool _bAllowWEBBrowserFlag = false;                 // WEBブラウザ使用可否フラグ

        // ウエイト設定値
        private double[,] _weightFactor = new double[3, BSLIB_JUDGE_NUM]
        {
            {0.3, 0.4, 0.5, 0.7, 1.0, 0.7, 0.6},
            {0.4, 0.5, 0.7, 1.0, 0.7, 0.5, 0.4},
            {0.6, 0.7, 1.0, 0.7, 0.5, 0.4, 0.3}
        };
        #endregion // Thread 処理用変数

        #endregion // 変数の宣言

        /// <summary>
        /// Bounds for one coordinate, returned by the CheckOverPointRange helpers. Only the X3 and
        /// X4 helpers put the pair into ascending order, so callers apply each side separately.
        /// </summary>
        protected struct PointRange
        {
            public int minRange;
            public int maxRange;
        }

        /// <summary>
        /// Replaces the stored registration info with the caller's instance.
        /// </summary>
        public void SetEWSInfo(EWSRegistInfo info)
        {
            this._ewsRegistInfo = info;
        }

        /// <summary>
        /// 画像サイズ取得
        /// </summary>
        /// <returns>画像サイズ</returns>
        public Size GetImageSize()
        {
            // Size of the frame captured at Load. It stays 800x600 until Load has run with a
            // successful capture.
            return _imageSize;
        }

        /// <summary>
        /// Request formats tried in order, each filled with the camera IP and the configured access
        /// port. The second one adds a resolution parameter, and a success with it sets
        /// _bAllowWEBBrowserFlag.
        /// </summary>
        string[] CAMERA_COMMAND_FORMAT = new string[2]
        {
            "http://{0}:{1}/cgi-bin/camera?quality=3",
            "http://{0}:{1}/cgi-bin/camera?resolution=1280&quality=3",
        };


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public pnlJudgementSetting()
        {
            // The designer controls must exist before the localisation helpers assign their texts.
            InitializeComponent();
            setLocalizeString();
            SetLocalizeFont();

            // Defaults are interval 1, level 4, person detection on and popup detection off.
            // SetCameraJudgementSettings overwrites them when it is called.
            tbxInterval.Text = "1";                         // 判定間隔
            trkBarJudgmentLevel.Value = 4;                  // 判定レベル
            _judgementSettings.Interval = 1;
            _judgementSettings.JudgmentLevel = 4;
            _judgementSettings.PersonDetMask = true;        // 人物検出判定
            _judgementSettings.PopupDet = false;            // ポップアップ検出判定

            // 判定設定情報初期化
            List<Point> cutout = new List<Point>();
            // Full-frame cutout for an 800x600 image, in top-left, top-right, bottom-left,
            // bottom-right order. The last pixel is at 799 and 599.
            cutout.Add(new Point(0, 0));                    // 左上点
            cutout.Add(new Point(799, 0));                  // 右上点
            cutout.Add(new Point(0, 599));                  // 左下点
            cutout.Add(new Point(799, 599));                // 右下点
            // The track bar value is cast straight to DioLevel here, whereas the other methods map
            // 1 to 7 through explicit comparisons.
            _judgementSettings.CameraDioSetting = new DioSetting(
                (DioLevel)trkBarJudgmentLevel.Value,
                cutout,
                _judgementSettings.Interval,
                _judgementSettings.PersonDetMask,
                _judgementSettings.PopupDet
                );

            // 判定レベルイメージ初期化
            pbxImageIntense.Visible = false;
            // The level pictures and labels start hidden. SetPreviewDisplay(true), reached through
            // the manual button, shows them together with the track bar.
            pbxImageStandard.Visible = false;
            pbxImageCalm.Visible = false;
            lblImageIntense.Visible = false;
            lblImageStandard.Visible = false;
            lblImageCalm.Visible = false;
        }
        #endregion

        /// <summary>
        /// リソースから文言セットを行う
        /// </summary>
        private void setLocalizeString()
        {
            // 画面用
            this.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Title");
            // Each caption is looked up by resource key and replaces the designer text, so the
            // visible wording depends on the loaded resources rather than on the designer strings.
            btnImageCapture.Text = ClsZendaRa.GetString("CameraJudgmentSettings.ImageCapture");
            lblLevel.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level");
            lblJudgeSetting.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_JudgSetting");
            lblJudgmentInterval.Text = ClsZendaRa.GetString("CameraJudgmentSettings.JudgeInteval");
            lblMinute.Text = ClsZendaRa.GetString("CameraJudgmentSettings.JudgeInterval_Unit");
            btnOK.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Setting");
            btnCancel.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Close");
            btnPreviewStartStop.Text = ClsZendaRa.GetString("CameraJudgmentSettings.PreviewStart");
            btnPreviewManualSettings.Text = ClsZendaRa.GetString("CameraJudgmentSettings.PreviewManualSettings");
            lblLevel7.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level7");
            lblLevel4.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level4");
            lblLevel1.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level1");
            lblPreviewStart.Text = ClsZendaRa.GetString("CameraJudgmentSettings.NotPreviewJudgement");
            btnCameraWEB.Text = ClsZendaRa.GetString("CameraJudgmentSettings.CameraWEB");
            lblImageIntense.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_ImageIntense");
            lblImageStandard.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_ImageStandard");
            lblImageCalm.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_ImageCalm");
            lblJudgmentArea.Text = ClsZendaRa.GetString("CameraJudgmentSettings.Label_JudgmentArea");
            btnJudgmentArea.Text = ClsZendaRa.GetString("CameraJudgmentSettings.AutoJudgmentArea");
            lblJudgementOption.Text = ClsZendaRa.GetString("CameraJudgmentSettings.LabelOption");
            lblPersonDetect.Text = ClsZendaRa.GetString("CameraJudgmentSettings.LabelOptionHumanDetect");
            lblPopupDetect.Text = ClsZendaRa.GetString("CameraJudgmentSettings.LabelOptionPopupDetect");
         
        }

        /// <summary>
        /// カメラ設定画面読込み時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPropertyCameraImageSettings_Load(object sender, EventArgs e)
        {
            /// 必ず、画像を表示
            btnImageCapture_Click(sender, e);

            // The capture just above runs first, so the limits, the size check and _imageSize
            // below all see the new frame. The box is pinned to 401x301, one pixel more than the
            // 400x300 display area, as DrawRectangle also does.
            pbxImageData.Width = 401;
            pbxImageData.Height = 301;

            // The level controls stay hidden until the manual button is pressed.
            SetPreviewDisplay(false);               // プレビュー表示初期設定

            // Both flags are cleared after setup, so interval text written into the box before the
            // form loads does not count as a user edit.
            _bAdjustmentChangeFlag = false;         // カメラ設定画面設定値変更フラグ
            _bJudgementSettingFlag = false;         // カメラ設定画面判定値変更フラグ

            // IntPtr.Size is 8 only in a 64-bit process. There the person and popup options are
            // offered. Otherwise they are unchecked, greyed and made unclickable by turning off
            // AutoCheck.
            if (IntPtr.Size == 8)
            {
                // 人物検出判定する
                this.cbxPersonDetect.Checked = _judgementSettings.PersonDetMask;
                this.cbxPersonDetect.AutoCheck = true;
                this.cbxPersonDetect.ForeColor = Color.White;
                // ポップアップ画面表示検出判定する
                this.cbxPopupDetect.Checked = _judgementSettings.PopupDet;
                this.cbxPopupDetect.AutoCheck = true;
                this.cbxPopupDetect.ForeColor = Color.White;
                // ラベルの文字色を変更
                this.lblPersonDetect.ForeColor = Color.White;
                this.lblPopupDetect.ForeColor = Color.White;
               
            }
            else
            {
                // 人物検出判定する
                this.cbxPersonDetect.Checked = false;
                this.cbxPersonDetect.AutoCheck = false;
                this.cbxPersonDetect.ForeColor = Color.DimGray;
                // ラベルの文字色を変更
                this.lblPersonDetect.ForeColor = Color.DimGray;
                // ポップアップ画面表示検出判定する
                this.cbxPopupDetect.Checked = false;
                this.cbxPopupDetect.AutoCheck = false;
                this.cbxPopupDetect.ForeColor = Color.DimGray;
                // ラベルの文字色を変更
                this.lblPopupDetect.ForeColor = Color.DimGray;
                // The 32-bit branch clears both options in the dialog's settings and also in
                // _projInfo's CameraDioSetting. Nothing in this class sets them back on Cancel.
                _judgementSettings.PersonDetMask = false;   // 内部でもフラグＯＦＦにしておく
                _judgementSettings.PopupDet = false;
                
                _projInfo.NetworkCameraJudgment.CameraDioSetting.PersonDetMask = false;
                _projInfo.NetworkCameraJudgment.CameraDioSetting.PopupDet = false;
            }

            // Recomputes the display bounds for this frame's aspect ratio. Every later drag clamp
            // and conversion depends on them.
            this.SetPointLimitter();                    // 画像表示エリアのポイント制限の設定

            if (pbxImageData.BackgroundImage != null)
            {
                // If the new frame's pixel size differs from the size saved with the settings, the
                // saved marker positions would land in the wrong place. The markers are therefore
                // reset onto the displayed image and redrawn, for example when 800x600 was saved
                // and the camera now returns 1280x720.
                Size imageSize = pbxImageData.BackgroundImage.Size;
                if ((imageSize.Width != this._projInfo.NetworkCameraJudgment.ImageSize.Width) ||
                    (imageSize.Height != this._projInfo.NetworkCameraJudgment.ImageSize.Height))
                {
                    // 縦横比が異なる場合はデフォルトポイントに戻す
                    SetDefaultPoint(this._P1Limit, this._P2Limit, this._P3Limit, this._P4Limit, this.pbxImageData.BackgroundImage);
                    DrawRectangle(true);
                }
            }

            // The progress bar only appears during an automatic run.
            progressBar_Preview.Visible = false;        // プロセスバー表示初期設定

            // _imageSize follows the displayed frame and keeps its previous value when the capture
            // failed.
            if (pbxImageData.BackgroundImage != null)
            {
                // 外光画像のサイズを保持する。
                _imageSize.Width = pbxImageData.BackgroundImage.Width;
                _imageSize.Height = pbxImageData.BackgroundImage.Height;
            }
            // The level label's tooltip carries the localised explanation of the setting.
            string tipMessage = ClsZendaRa.GetString("CameraJudgmentSettings.LebelSettingMessage");
            toolTip1.SetToolTip(lblLevel, tipMessage);


        }

        #region 判定エリア設定
        /// <summary>
        /// P1ポイントの動作制御
        /// </summary>
        private void pbxP1_MouseDown(object sender, MouseEventArgs e)
        {
            // WinForms captures the mouse for a control on button down, so this marker keeps
            // receiving MouseMove even outside its 12x12 box until MouseUp clears the flag.
            _p1Selest = true;

        }

        /// <summary>
        /// Moves P1, the top-left marker, to the cursor while it is being dragged. The cursor is
        /// clamped so P1 stays at least 40 px left of P2 and P3 and 30 px above P4 and P3. It must
        /// also stay inside the displayed frame, above the P4–P2 diagonal and within the line
        /// bounds from CheckOverPointRangeX1 and Y1. The resulting centre is stored as TopLeft in
        /// display coordinates.
        /// </summary>
        private void pbxP1_MouseMove(object sender, MouseEventArgs e)
        {
            // This test comes before the drag flag, so during a run any mouse movement over the
            // marker shows the message and returns.
            if (_bBsLibProcessStart)
            {
                ClsBRIRORENMisc.ShowMessage(
                    "CameraJudgmentSettings.CannotMoveArea",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            if (_p1Selest)
            {
                Point now = new Point();
                Point point = new Point();
                // Cursor.Position is in screen coordinates. PointToClient puts the cursor in the
                // same picture box space as the _PnLimit bounds.
                now.X = Cursor.Position.X;
                now.Y = Cursor.Position.Y;
                Point current = pbxImageData.PointToClient(now);
                Point imageData = pbxImageData.Location;
                // Marker locations are form coordinates of a 12x12 box. Subtracting the picture
                // box location and adding half the marker size gives the marker centre. For
                // example, a marker at (20,15) with the box at (26,21) is centred on display point
                // (0,0).
                int leftX = imageData.X;
                int leftY = imageData.Y;

                // 最大値の初期値設定
                Point maxRange = new Point();
                // maxRange.X becomes the smaller of the P2 and P3 centre X values minus
                // _widthLimit. With P2 centred at 400 and P3 at 380 this gives 380 - 40 = 340, so
                // P1 cannot move past x = 340.
                if (pbxP2.Location.X - leftX + (pbxP1.Width / 2) - _widthLimit >
                   pbxP3.Location.X - leftX + (pbxP1.Width / 2) - _widthLimit)
                {
                    maxRange.X = pbxP3.Location.X - leftX + (pbxP1.Width / 2) - _widthLimit;
                }
                else
                {
                    maxRange.X = pbxP2.Location.X - leftX + (pbxP1.Width / 2) - _widthLimit;
                }

                // Keeps the bound inside the displayed frame. Past the right edge it becomes that
                // edge minus _widthLimit.
                if (maxRange.X < _P1Limit.X)
                {
                    maxRange.X = _P1Limit.X;
                }
                else if (maxRange.X > _P2Limit.X)
                {
                    maxRange.X = _P2Limit.X - _widthLimit;
                }

                // The same rule for Y: the smaller of the P4 and P3 centre Y values minus
                // _heightLimit, so P1 stays 30 px above both bottom markers.
                if (pbxP4.Location.Y - leftY + (pbxP1.Height / 2) - _heightLimit >
                    pbxP3.Location.Y - leftY + (pbxP1.Height / 2) - _heightLimit)
                {
                    maxRange.Y = pbxP3.Location.Y - leftY + (pbxP1.Height / 2) - _heightLimit;
                }
                else
                {
                    maxRange.Y = pbxP4.Location.Y - leftY + (pbxP1.Height / 2) - _heightLimit;
                }

                if (maxRange.Y < _P1Limit.Y)
                {
                    maxRange.Y = _P1Limit.Y;
                }
                else if (maxRange.Y > _P4Limit.Y)
                {
                    maxRange.Y = _P4Limit.Y - _heightLimit;
                }

                // 現在値の初期値設定
                point = current;

                // Y on the P4–P2 diagonal at the cursor's X, less a 10 px margin. With markers on
                // the corners of a 400x300 display (P4 at form location 20,315 and P2 at 420,15)
                // and the cursor at x = 100, the slope is -75 hundredths. The line gives 300 - 75
                // = 225, so the bound is 215.
                int checkOverDiagonalX = CheckOverDiagonal(pbxP4.Location, pbxP2.Location, current.X);

                // If the cursor is on or below that diagonal, the point is pulled up onto it. The
                // Y bound also shrinks to it, so the later clamps cannot push the point back down.
                if (current.Y >= checkOverDiagonalX)
                {
                    if (maxRange.Y > checkOverDiagonalX)
                    {
                        maxRange.Y = checkOverDiagonalX;
                    }
                    point.Y = checkOverDiagonalX;
                }

                // X,Y座標のオーバーチェック
                PointRange checkOverPointRangeX1 = CheckOverPointRangeX1(pbxP3.Location, pbxP4.Location, pbxP2.Location, current.X, current.Y);
                // X1 just above returns a Y range from the P3–P4 and P3–P2 edges. Y1 returns an X
                // range from the same edges, each 20 px inside. With markers on the display
                // corners, X1 gives 0..270 and Y1 gives 0..360.
                PointRange checkOverPointRangeY1 = CheckOverPointRangeY1(pbxP3.Location, pbxP4.Location, pbxP2.Location, current.Y, current.X);

                // The X bound takes the tighter of the marker spacing and the line bound.
                if (maxRange.X > checkOverPointRangeY1.maxRange)
                {
                    maxRange.X = checkOverPointRangeY1.maxRange;
                }

                // Only one adjustment applies per move, and the lower line bound is tested first.
                if (current.X < checkOverPointRangeY1.minRange)
                {
                    point.X = checkOverPointRangeY1.minRange;
                }
                else if (current.X > maxRange.X)
                {
                    point.X = maxRange.X;
                }
                else if (current.X > _P2Limit.X)
                {
                    point.X = _P2Limit.X - _widthLimit;
                }

                // The Y upper bound is tightened by the bottom-edge line bound.
                if (maxRange.Y > checkOverPointRangeX1.maxRange)
                {
                    maxRange.Y = checkOverPointRangeX1.maxRange;
                }

                // If the spacing bound lies above the line's lower bound, the lower bound is
                // lowered to it so the two cannot cross.
                if (maxRange.Y < checkOverPointRangeX1.minRange)
                {
                    checkOverPointRangeX1.minRange = maxRange.Y;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 START
                if (current.Y < checkOverPointRangeX1.minRange)
                {
                    // A cursor above the lower bound snaps down to it. A cursor below maxRange.Y
                    // snaps up to maxRange.Y.
                    point.Y = checkOverPointRangeX1.minRange;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 END
                else if (current.Y > maxRange.Y)
                {
                    point.Y = maxRange.Y;
                }
                else if (current.Y > _P4Limit.Y)
                {
                    point.Y = _P4Limit.Y - _heightLimit;
                }

                // Final guard against the top of the displayed frame.
                if (point.Y < _P1Limit.Y)
                {
                    point.Y = _P1Limit.Y;
                }

                // Converts the centre back to the marker's form location by undoing the offsets
                // taken earlier. DrawRectangle then redraws and rewrites all four corners, so the
                // TopLeft assignment below stores the same value again.
                this.pbxP1.Location = new Point(point.X + leftX - (pbxP1.Width / 2), point.Y + leftY - (pbxP1.Height / 2));
                DrawRectangle(true);

                // 選択領域ポイント設定
                _judgementSettings.TopLeft = point;
            }
        }

        private void pbxP1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so further mouse movement over the marker no longer moves it.
            _p1Selest = false;
        }

        /// <summary>
        /// P2ポイントの動作制御
        /// </summary>
        private void pbxP2_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag of P2, the top-right marker.
            _p2Selest = true;
        }

        /// <summary>
        /// Mirror of the P1 drag for the top-right corner. P2 stays at least 40 px right of P1 and
        /// P4 and 30 px above P3 and P4. It also stays above the P1–P3 diagonal and inside the
        /// X2/Y2 line bounds. The centre is stored as TopRight.
        /// </summary>
        private void pbxP2__MouseMove(object sender, MouseEventArgs e)
        {
            // The same refusal during a run as for the other markers, also raised before any drag
            // has started.
            if (_bBsLibProcessStart)
            {
                ClsBRIRORENMisc.ShowMessage(
                    "CameraJudgmentSettings.CannotMoveArea",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
                return;
            }

            if (_p2Selest)
            {
                Point now = new Point();
                Point point = new Point();
                now.X = Cursor.Position.X;
                now.Y = Cursor.Position.Y;
                Point current = pbxImageData.PointToClient(now);
                Point location = pbxImageData.Location;
                // Only the top offset gets its own variable; the X conversions use location.X
                // directly.
                int topY = location.Y;

                // 最大値の初期値設定
                Point maxRange = new Point();

                // Despite its name, maxRange.X here is the lowest X allowed: the larger of the P1
                // and P4 centre X values plus _widthLimit. For example, P1 at 10 and P4 at 30 give
                // 70.
                if (pbxP1.Location.X - location.X + (pbxP2.Width / 2) + _widthLimit >
                   pbxP4.Location.X - location.X + (pbxP2.Width / 2) + _widthLimit)
                {
                    maxRange.X = pbxP1.Location.X - location.X + (pbxP2.Width / 2) + _widthLimit;
                }
                else
                {
                    maxRange.X = pbxP4.Location.X - location.X + (pbxP2.Width / 2) + _widthLimit;
                }

                // Keeps that minimum inside the displayed frame.
                if (maxRange.X < _P1Limit.X)
                {
                    maxRange.X = _P1Limit.X;
                }
                else if (maxRange.X > _P2Limit.X)
                {
                    maxRange.X = _P2Limit.X;
                }

                // Highest Y for P2: the smaller of the P3 and P4 centre Y values minus
                // _heightLimit.
                if (pbxP3.Location.Y - topY + (pbxP2.Height / 2) - _heightLimit >
                    pbxP4.Location.Y - topY + (pbxP2.Height / 2) - _heightLimit)
                {
                    maxRange.Y = pbxP4.Location.Y - topY + (pbxP2.Height / 2) - _heightLimit;
                }
                else
                {
                    maxRange.Y = pbxP3.Location.Y - topY + (pbxP2.Height / 2) - _heightLimit;
                }

                // Past the bottom edge the bound becomes that edge minus _heightLimit.
                if (maxRange.Y < _P2Limit.Y)
                {
                    maxRange.Y = _P2Limit.Y;
                }
                else if (maxRange.Y > _P3Limit.Y)
                {
                    maxRange.Y = _P3Limit.Y - _heightLimit;
                }

                // 現在値の初期値設定
                point = current;


                // Y on the P1–P3 diagonal, less 10 px. With markers on the display corners and the
                // cursor at x = 300, the slope is 75 hundredths and the line gives 225, so P2 must
                // stay at or above y = 215.
                int checkOverDiagonalX = CheckOverDiagonal(pbxP1.Location, pbxP3.Location, current.X);

                if (current.Y >= checkOverDiagonalX)
                {
                    if (maxRange.Y > checkOverDiagonalX)
                    {
                        maxRange.Y = checkOverDiagonalX;
                    }
                    point.Y = checkOverDiagonalX;
                }


                // X,Y座標のオーバーチェック
                PointRange checkOverPointRangeX2 = CheckOverPointRangeX2(pbxP4.Location, pbxP1.Location, pbxP3.Location, current.X, current.Y);
                // X2 gives a Y range from the P4–P1 and P4–P3 edges, and Y2 an X range from the
                // same edges. With markers on the display corners the results are 0..270 and
                // 40..400.
                PointRange checkOverPointRangeY2 = CheckOverPointRangeY2(pbxP4.Location, pbxP1.Location, pbxP3.Location, current.Y, current.X);

                // Tightens the Y maximum with the bottom-edge line bound and keeps the minimum
                // from passing it.
                if (maxRange.Y > checkOverPointRangeX2.maxRange)
                {
                    maxRange.Y = checkOverPointRangeX2.maxRange;
                }

                if (maxRange.Y < checkOverPointRangeX2.minRange)
                {
                    checkOverPointRangeX2.minRange = maxRange.Y;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 START
                if (current.X < maxRange.X)
                {
                    // A cursor left of the spacing minimum is pushed right to it. Past the line's
                    // upper X bound it is pulled back.
                    point.X = maxRange.X;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 END
                else if (current.X > checkOverPointRangeY2.maxRange)
                {
                    point.X = checkOverPointRangeY2.maxRange;
                }
                else if (current.X > _P2Limit.X)
                {
                    point.X = _P2Limit.X;
                }

                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 START
                if (current.Y < checkOverPointRangeX2.minRange)
                {
                    // Y lies between the line's lower bound and maxRange.Y. The first test wins
                    // when the two bounds cross.
                    point.Y = checkOverPointRangeX2.minRange;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 END
                else if (current.Y > maxRange.Y)
                {
                    point.Y = maxRange.Y;
                }
                else if (current.Y > _P3Limit.Y)
                {
                    point.Y = _P3Limit.Y - _heightLimit;
                }

                // Final guard against the top of the displayed frame.
                if (point.Y < _P2Limit.Y)
                {
                    point.Y = _P2Limit.Y;
                }

                // Converts the centre back to a form location. DrawRectangle then rewrites
                // TopRight to the same value.
                pbxP2.Location = new Point(point.X + location.X - (pbxP2.Width / 2), point.Y + topY - (pbxP2.Height / 2));
                DrawRectangle(true);

                // 選択領域ポイント設定
                _judgementSettings.TopRight = point;
            }
        }

        private void pbxP2__MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the P2 drag.
            _p2Selest = false;
        }

        /// <summary>
        /// P3ポイントの動作制御
        /// </summary>
        private void pbxP3_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag of P3, the bottom-right marker.
            _p3Selest = true;
        }

        /// <summary>
        /// Mirror of the other drags for the bottom-right corner. P3 stays at least 40 px right of
        /// P4 and P1 and 30 px below P2 and P1. It also stays below the P4–P2 diagonal and inside
        /// the X3/Y3 bounds. The centre is stored as BottomRight.
        /// </summary>
        private void pbxP3_MouseMove(object sender, MouseEventArgs e)
        {
            // The same refusal during a run as for the other markers.
            if (_bBsLibProcessStart)
            {
                ClsBRIRORENMisc.ShowMessage(
                    "CameraJudgmentSettings.CannotMoveArea",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
                return;
            }

            if (_p3Selest)
            {

                Point now = new Point();
                Point point = new Point();
                now.X = Cursor.Position.X;
                now.Y = Cursor.Position.Y;
                Point current = pbxImageData.PointToClient(now);
                Point location = pbxImageData.Location;
                int leftX = location.X;
                int topY = location.Y;

                // 最大値の初期値設定
                Point maxRange = new Point();

                // Lowest X for P3: the larger of the P4 and P1 centre X values plus _widthLimit.
                if (pbxP4.Location.X - leftX + (pbxP3.Width / 2) + _widthLimit >
                   pbxP1.Location.X - leftX + (pbxP3.Width / 2) + _widthLimit)
                {
                    maxRange.X = pbxP4.Location.X - leftX + (pbxP3.Width / 2) + _widthLimit;
                }
                else
                {
                    maxRange.X = pbxP1.Location.X - leftX + (pbxP3.Width / 2) + _widthLimit;
                }


                // That minimum is clamped between _widthLimit and the right edge of the displayed
                // frame.
                if (maxRange.X < _widthLimit)
                {
                    maxRange.X = _widthLimit;
                }
                else if (maxRange.X > _P3Limit.X)
                {
                    maxRange.X = _P3Limit.X;
                }

                // Lowest Y for P3: the larger of the P2 and P1 centre Y values plus _heightLimit,
                // clamped below by _heightLimit and above by the bottom edge.
                if (pbxP2.Location.Y - topY + (pbxP3.Height / 2) + _heightLimit >
                    pbxP1.Location.Y - topY + (pbxP3.Height / 2) + _heightLimit)
                {
                    maxRange.Y = pbxP2.Location.Y - topY + (pbxP3.Height / 2) + _heightLimit;
                }
                else
                {
                    maxRange.Y = pbxP1.Location.Y - topY + (pbxP3.Height / 2) + _heightLimit;
                }

                if (maxRange.Y < _heightLimit)
                {
                    maxRange.Y = _heightLimit;
                }
                else if (maxRange.Y > _P3Limit.Y)
                {
                    maxRange.Y = _P3Limit.Y;
                }

                // 現在値の初期値設定
                point = current;

                // CheckOverDiagonal2 places its margin 10 px below the line. With markers on the
                // display corners and the cursor at x = 300, the P4–P2 line gives 75 and the bound
                // is 85. A cursor at or above 85 is pushed down to it, and the minimum Y rises
                // with it.
                int checkOverDiagonalX = CheckOverDiagonal2(pbxP4.Location, pbxP2.Location, current.X);

                if (current.Y <= checkOverDiagonalX)
                {
                    if (maxRange.Y < checkOverDiagonalX)
                    {
                        maxRange.Y = checkOverDiagonalX;
                    }
                    point.Y = checkOverDiagonalX;
                }

                // X,Y座標のオーバーチェック
                PointRange checkOverPointRangeX3 = CheckOverPointRangeX3(pbxP1.Location, pbxP2.Location, pbxP4.Location, current.X, current.Y);
                // X3 gives a Y range and Y3 an X range from the P1–P2 and P1–P4 edges. With
                // markers on the display corners these are 30..300 and 40..400.
                PointRange checkOverPointRangeY3 = CheckOverPointRangeY3(pbxP1.Location, pbxP2.Location, pbxP4.Location, current.Y, current.X);

                // A cursor left of the frame puts P3 40 px right of P4's centre. Otherwise it is
                // held at or right of the spacing minimum and inside the line's upper bound.
                if (current.X < _P4Limit.X)
                {
                    point.X = pbxP4.Location.X - leftX + (pbxP3.Width / 2) + _widthLimit;
                }
                else if (current.X < maxRange.X)
                {
                    point.X = maxRange.X;
                }
                else if (current.X > checkOverPointRangeY3.maxRange)
                {
                    point.X = checkOverPointRangeY3.maxRange;
                }
                else if (current.X > _P3Limit.X)
                {
                    point.X = _P3Limit.X;
                }

                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 START
                if (current.Y < maxRange.Y)
                {
                    // A cursor above the minimum Y is pushed down to it. Past the line's upper
                    // bound or the bottom edge it is pulled back.
                    point.Y = maxRange.Y;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 END
                else if (current.Y > checkOverPointRangeX3.maxRange)
                {
                    point.Y = checkOverPointRangeX3.maxRange;
                }
                else if (current.Y > _P3Limit.Y)
                {
                    point.Y = _P3Limit.Y;
                }

                // Final guard against the bottom of the displayed frame.
                if (point.Y > _P3Limit.Y)
                {
                    point.Y = _P3Limit.Y;
                }

                // Converts the centre back to a form location and redraws. DrawRectangle stores
                // the same point as BottomRight.
                pbxP3.Location = new Point(point.X + leftX - (pbxP3.Width / 2), point.Y + topY - (pbxP3.Height / 2));
                DrawRectangle(true);

                // 選択領域ポイント設定
                _judgementSettings.BottomRight = point;
            }
        }

        private void pbxP3_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the P3 drag.
            _p3Selest = false;
        }

        /// <summary>
        /// P4ポイントの動作制御
        /// </summary>
        private void pbxP4_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag of P4, the bottom-left marker.
            _p4Selest = true;
        }

        /// <summary>
        /// Mirror of the other drags for the bottom-left corner. P4 stays at least 40 px left of P3
        /// and P2 and 30 px below P1 and P2. It also stays below the P1–P3 diagonal and inside the
        /// X4/Y4 bounds. The centre is stored as BottomLeft.
        /// </summary>
        private void pbxP4_MouseMove(object sender, MouseEventArgs e)
        {
            // The same refusal during a run as for the other markers.
            if (_bBsLibProcessStart)
            {
                ClsBRIRORENMisc.ShowMessage(
                    "CameraJudgmentSettings.CannotMoveArea",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );
                return;
            }

            if (_p4Selest)
            {
                Point now = new Point();
                Point point = new Point();
                now.X = Cursor.Position.X;
                now.Y = Cursor.Position.Y;
                Point current = pbxImageData.PointToClient(now);
                Point location = pbxImageData.Location;
                int leftX = location.X;

                // 最大値の初期値設定
                Point maxRange = new Point();

                // Highest X for P4: the smaller of the P3 and P2 centre X values minus
                // _widthLimit.
                if (pbxP3.Location.X - leftX + (pbxP4.Width / 2) - _widthLimit >
                   pbxP2.Location.X - leftX + (pbxP4.Width / 2) - _widthLimit)
                {
                    maxRange.X = pbxP2.Location.X - leftX + (pbxP4.Width / 2) - _widthLimit;
                }
                else
                {
                    maxRange.X = pbxP3.Location.X - leftX + (pbxP4.Width / 2) - _widthLimit;
                }


                // Past the right edge the maximum becomes that edge minus _widthLimit.
                if (maxRange.X < _P4Limit.X)
                {
                    maxRange.X = _P4Limit.X;
                }
                else if (maxRange.X > _P3Limit.X)
                {
                    maxRange.X = _P3Limit.X - _widthLimit;
                }


                // Lowest Y for P4: the larger of the P1 and P2 centre Y values plus _heightLimit,
                // clamped to the frame's height limits.
                if (pbxP1.Location.Y - location.Y + (pbxP4.Height / 2) + _heightLimit >
                        pbxP2.Location.Y - location.Y + (pbxP4.Height / 2) + _heightLimit)
                {
                    maxRange.Y = pbxP1.Location.Y - location.Y + (pbxP4.Height / 2) + _heightLimit;
                }
                else
                {
                    maxRange.Y = pbxP2.Location.Y - location.Y + (pbxP4.Height / 2) + _heightLimit;
                }

                if (maxRange.Y < _heightLimit)
                {
                    maxRange.Y = _heightLimit;
                }
                else if (maxRange.Y > _P4Limit.Y)
                {
                    maxRange.Y = _P4Limit.Y;
                }

                // 現在値の初期値設定
                point = current;

                // Y on the P1–P3 diagonal plus 10 px. With markers on the display corners and the
                // cursor at x = 100, the line gives 75 and the bound is 85, so P4 cannot rise
                // above y = 85 there.
                int checkOverDiagonalX = CheckOverDiagonal2(pbxP1.Location, pbxP3.Location, current.X);

                if (current.Y <= checkOverDiagonalX)
                {
                    if (maxRange.Y < checkOverDiagonalX)
                    {
                        maxRange.Y = checkOverDiagonalX;
                    }
                    point.Y = checkOverDiagonalX;
                }

                // X4 gives a Y range from the P2–P1 and P2–P3 edges, and Y4 gives an X range from
                // them. With markers on the display corners these are 30..300 and 0..360.
                PointRange checkOverPointRangeX4 = CheckOverPointRangeX4(pbxP2.Location, pbxP1.Location, pbxP3.Location, current.X, current.Y);
                PointRange checkOverPointRangeY4 = CheckOverPointRangeY4(pbxP2.Location, pbxP1.Location, pbxP3.Location, current.Y, current.X);

                // X: below the line's lower bound the point snaps up to it, and beyond the spacing
                // maximum it snaps back.
                if (current.X < checkOverPointRangeY4.minRange)
                {
                    point.X = checkOverPointRangeY4.minRange;
                }
                else if (current.X > maxRange.X)
                {
                    point.X = maxRange.X;
                }
                else if (current.X > _P3Limit.X)
                {
                    point.X = _P3Limit.X - _widthLimit;
                }

                // Raises the minimum Y to the line's lower bound when that bound lies lower on
                // screen.
                if (maxRange.Y < checkOverPointRangeX4.minRange)
                {
                    maxRange.Y = checkOverPointRangeX4.minRange;
                }

                if (current.Y < _P1Limit.Y)
                {

                    // For a cursor above the frame, P4 takes the larger Y of "30 px below P1's
                    // centre" and the diagonal bound.
                    int heghtY = pbxP1.Location.Y - location.Y + (pbxP4.Height / 2) + _heightLimit;
                    if (heghtY < checkOverDiagonalX)
                    {
                        point.Y = checkOverDiagonalX;
                    }
                    else
                    {
                        point.Y = heghtY;
                    }
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 START
                else if (current.Y < maxRange.Y)
                {
                    point.Y = maxRange.Y;
                }
                // 2013.08.15 Excel579：問題：自動判定方式したサイズよりも大きくできる 対応 END
                else if (current.Y > checkOverPointRangeX4.maxRange)
                {
                    point.Y = checkOverPointRangeX4.maxRange;
                }
                else if (current.Y > _P4Limit.Y)
                {
                    point.Y = _P4Limit.Y;
                }

                // Final guard against the bottom of the displayed frame.
                if (point.Y > _P4Limit.Y)
                {
                    point.Y = _P4Limit.Y;
                }

                // Converts the centre back to a form location and redraws. DrawRectangle stores
                // the same point as BottomLeft.
                pbxP4.Location = new Point(point.X + leftX - (pbxP4.Width / 2), point.Y + location.Y - (pbxP4.Height / 2));
                DrawRectangle(true);

                // 選択領域ポイント設定
                _judgementSettings.BottomLeft = point;
            }
        }

        private void pbxP4_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the P4 drag.
            _p4Selest = false;
        }

        /// <summary>
        /// Redraws the yellow outline and writes all four corners into _judgementSettings in
        /// display coordinates. With bActive the outline joins the four marker centres. Otherwise
        /// it spans the whole display area and the markers are moved onto its corners, which resets
        /// the area to the full frame. The outline is drawn into a new bitmap set as Image, over
        /// BackgroundImage, so the camera frame itself is not drawn on.
        /// </summary>
        private void DrawRectangle(bool bActive)
        {

            // Pins the box to 401x301 so the display coordinates up to 400 and 300 fall inside it.
            pbxImageData.Width = 401;
            pbxImageData.Height = 301;

            Point objpoint = new Point();

            // The border labels sit 2 px outside the box: top and left start at (-2,-2), and right
            // and bottom start just past the last column and row.
            objpoint.X = pbxImageData.Location.X - 2;
            objpoint.Y = pbxImageData.Location.Y - 2;
            lblTop.Location = objpoint;
            lblTop.Size = new Size(404, 2);

            objpoint.X = pbxImageData.Location.X - 2;
            objpoint.Y = pbxImageData.Location.Y - 2;
            lblLeft.Location = objpoint;
            lblLeft.Size = new Size(2, 304);

            objpoint.X = pbxImageData.Location.X + pbxImageData.Size.Width;
            objpoint.Y = pbxImageData.Location.Y - 2;
            lblRight.Location = objpoint;
            lblRight.Size = new Size(2, 304);

            objpoint.X = pbxImageData.Location.X - 2;
            objpoint.Y = pbxImageData.Location.Y + pbxImageData.Height;
            lblBottom.Location = objpoint;
            lblBottom.Size = new Size(405, 2);

            //描画領域
            Bitmap bmp = new Bitmap(pbxImageData.Width, pbxImageData.Height);
            //bitmap に描く
            if (bActive)
            {
                Graphics gr = Graphics.FromImage(bmp);

                Point location = pbxImageData.Location;

                Point pbxP1loc = pbxP1.Location;
                Point pbxP2loc = pbxP2.Location;
                Point pbxP3loc = pbxP3.Location;
                Point pbxP4loc = pbxP4.Location;

                // Centre of each 12x12 marker in picture box coordinates: the marker location
                // minus the box location, plus half the marker size.
                Point squarePoint1 = new Point(pbxP1loc.X - location.X + pbxP1.Width / 2, pbxP1loc.Y - location.Y + pbxP1.Height / 2);
                Point squarePoint2 = new Point(pbxP2loc.X - location.X + pbxP2.Width / 2, pbxP2loc.Y - location.Y + pbxP2.Height / 2);
                Point squarePoint3 = new Point(pbxP3loc.X - location.X + pbxP3.Width / 2, pbxP3loc.Y - location.Y + pbxP3.Height / 2);
                Point squarePoint4 = new Point(pbxP4loc.X - location.X + pbxP4.Width / 2, pbxP4loc.Y - location.Y + pbxP4.Height / 2);
                Point[] points = { squarePoint1, squarePoint2, squarePoint3, squarePoint4 };
                // The polygon order P1, P2, P3, P4 is top-left, top-right, bottom-right,
                // bottom-left, so the outline runs round the area rather than across it.
                gr.DrawPolygon(Pens.Yellow, points);

                // Stored in display coordinates; GetCameraJudgementSettings scales them to image
                // pixels.
                _judgementSettings.TopLeft = points[0];
                _judgementSettings.TopRight = points[1];
                _judgementSettings.BottomRight = points[2];
                _judgementSettings.BottomLeft = points[3];

                gr.Dispose();
            }
            else
            {
                Graphics gr = Graphics.FromImage(bmp);

                Point location = pbxImageData.Location;

                Point pbxP1loc = new Point(location.X, location.Y);
                Point pbxP2loc = new Point(location.X + pbxImageData.Size.Width, location.Y);
                Point pbxP3loc = new Point(location.X + pbxImageData.Size.Width, location.Y + pbxImageData.Size.Height);
                Point pbxP4loc = new Point(location.X, location.Y + pbxImageData.Size.Height);

                // Full-box corners. The right and bottom ones are pulled in by 1, so in a 401x301
                // box they land at 400 and 300, the same edge values the limits use.
                Point squarePoint1 = new Point(pbxP1loc.X - location.X, pbxP1loc.Y - location.Y);
                Point squarePoint2 = new Point(pbxP2loc.X - location.X - 1, pbxP2loc.Y - location.Y);
                Point squarePoint3 = new Point(pbxP3loc.X - location.X - 1, pbxP3loc.Y - location.Y - 1);
                Point squarePoint4 = new Point(pbxP4loc.X - location.X, pbxP4loc.Y - location.Y - 1);
                Point[] points = { squarePoint1, squarePoint2, squarePoint3, squarePoint4 };
                gr.DrawPolygon(Pens.Yellow, points);

                _judgementSettings.TopLeft = points[0];
                _judgementSettings.TopRight = points[1];
                _judgementSettings.BottomRight = points[2];
                _judgementSettings.BottomLeft = points[3];

                gr.Dispose();

                // Moves each marker so that its centre sits on the new corner, for example P1 to
                // form location (20,15) when the box is at (26,21).
                pbxP1.Location = new Point(squarePoint1.X + location.X - pbxP1.Width / 2, squarePoint1.Y + location.Y - pbxP1.Height / 2);
                pbxP2.Location = new Point(squarePoint2.X + location.X - pbxP2.Width / 2, squarePoint2.Y + location.Y - pbxP2.Height / 2);
                pbxP3.Location = new Point(squarePoint3.X + location.X - pbxP3.Width / 2, squarePoint3.Y + location.Y - pbxP3.Height / 2);
                pbxP4.Location = new Point(squarePoint4.X + location.X - pbxP4.Width / 2, squarePoint4.Y + location.Y - pbxP4.Height / 2);
            }

            // The new bitmap replaces the overlay shown above the frame.
            pbxImageData.Image = bmp;

        }

        /// <summary>
        /// Returns the Y range for P1 at the cursor's X, from two lines through baseP1 (P3 in the
        /// caller). maxRange comes from the line to baseP2 (P4), 20 px above it. minRange comes
        /// from the line to baseP3 (P2), 20 px below it. With markers on the display corners the
        /// P3–P4 line is horizontal at 300, giving 300 - 30 = 270, and the P3–P2 line is vertical,
        /// giving 0.
        /// </summary>
        private PointRange CheckOverPointRangeX1(Point baseP1, Point baseP2, Point baseP3, int current, int currentY)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointY = currentY;

            // pointY is used only at the end, to loosen minRange to the cursor's own Y on a line
            // with negative slope.
            if (pointY < _P1Limit.Y)
            {
                pointY = _P1Limit.Y;
            }

            if (pointY > _P4Limit.Y)
            {
                pointY = _P4Limit.Y - _heightLimit;
            }

            // The X used on the lines is kept _widthLimit left of whichever of baseP1 and baseP3
            // lies further left, then clamped to the frame.
            if (baseP1.X > baseP3.X)
            {
                if (point > baseP3.X - _widthLimit)
                {
                    point = baseP3.X - _widthLimit;
                }
            }
            else
            {
                if (point > baseP1.X - _widthLimit)
                {
                    point = baseP1.X - _widthLimit;
                }
            }


            if (point < _P1Limit.X)
            {
                point = _P1Limit.X;
            }
            if (point > _P2Limit.X)
            {
                point = _P2Limit.X;
            }

            // 新たに追加したところ 2013.08.09
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p4P2pointX = 0;
            int p4P2pointY = 0;
            // Slopes are integers in hundredths, for example 300 px over 400 px gives 75. A
            // vertical pair (dx = 0) leaves the slope and intercept at zero. The intercept turns
            // baseP2's form location into its marker centre in display coordinates, so point *
            // slope / 100 + intercept is the line's Y at that X.
            if (twoPointX != 0)
            {
                p4P2pointX = (twoPointY * 100) / twoPointX;
                p4P2pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P2pointX / 100;

            }

            int p4P3pointX = 0;
            int p4P3pointY = 0;
            if (threePointX != 0)
            {
                p4P3pointX = (threePointY * 100) / threePointX;
                p4P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P3pointX / 100;
            }

            int point2_x1_y;
            if (p4P2pointX != 0)
            {
                point2_x1_y = point * p4P2pointX / 100 + p4P2pointY;
                // Moves the bound 20 px up from the line, then clamps it to the frame's height.
                point2_x1_y = point2_x1_y - 20;
                if (point2_x1_y < _P1Limit.Y)
                {
                    point2_x1_y = _P1Limit.Y;
                }
                else if (point2_x1_y > _P4Limit.Y)
                {
                    point2_x1_y = _P4Limit.Y;
                }
            }
            else
            {
                // With a zero slope the bound is the intercept less _heightLimit; a horizontal
                // bottom edge at 300 gives 270.
                point2_x1_y = (p4P2pointY - _heightLimit);
            }

            int point2_x4_y;
            if (p4P3pointX != 0)
            {
                point2_x4_y = point * p4P3pointX / 100 + p4P3pointY;
                point2_x4_y = point2_x4_y + 20;
                if (point2_x4_y < _P1Limit.Y)
                {
                    point2_x4_y = _P1Limit.Y;
                }
                else if (point2_x4_y > _P4Limit.Y)
                {
                    point2_x4_y = _P1Limit.Y;
                }

                // On a line with negative slope, a cursor Y inside the frame that is above the
                // computed bound lowers minRange to the cursor's Y.
                if ((p4P3pointX < 0) && (pointY >= _P1Limit.Y && pointY <= _P4Limit.Y) && (pointY < point2_x4_y))
                {
                    point2_x4_y = pointY;
                }
            }
            else
            {
                // A vertical right edge leaves no lower Y bound.
                point2_x4_y = 0;
            }

            pointRange.maxRange = point2_x1_y;
            pointRange.minRange = point2_x4_y;

            return pointRange;
        }

        /// <summary>
        /// Returns the X range for P1 at the cursor's Y from the same two lines, solved for X as (y
        /// - intercept) * 100 / slope. minRange lies 20 px right of the baseP1–baseP2 line and
        /// maxRange 20 px left of the baseP1–baseP3 line. With markers on the display corners the
        /// zero slopes give 0 and baseP1's centre less _widthLimit, 400 - 40 = 360.
        /// </summary>
        private PointRange CheckOverPointRangeY1(Point baseP1, Point baseP2, Point baseP3, int current, int currentX)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointX = currentX;

            if (pointX < _P1Limit.X)
            {
                pointX = _P1Limit.X;
            }

            if (pointX > _P2Limit.X)
            {
                pointX = _P2Limit.X;
            }

            // The Y used is kept _heightLimit above whichever of baseP1 and baseP2 is higher on
            // screen, then clamped to the frame.
            if (baseP1.Y < baseP2.Y)
            {
                if (point > baseP1.Y - _heightLimit)
                {
                    point = baseP1.Y - _heightLimit;
                }
            }
            else
            {
                if (point > baseP2.Y - _heightLimit)
                {
                    point = baseP2.Y - _heightLimit;
                }
            }

            if (point < _P1Limit.Y)
            {
                point = _P1Limit.Y;
            }
            if (point > _P4Limit.Y)
            {
                point = _P4Limit.Y;
            }

            // 新たに追加したところ 2013.08.09
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p4P2pointX = 0;
            int p4P2pointY = 0;
            if (twoPointX != 0)
            {
                p4P2pointX = (twoPointY * 100) / twoPointX;
                p4P2pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P2pointX / 100;

            }

            int p4P3pointX = 0;
            int p4P3pointY = 0;
            if (threePointX != 0)
            {
                p4P3pointX = (threePointY * 100) / threePointX;
                p4P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P3pointX / 100;
            }

            int point2_x1_x;
            if (p4P2pointX != 0)
            {
                // Inverse of the line equation. Integer division truncates toward zero.
                point2_x1_x = ((point - p4P2pointY) * 100 / p4P2pointX);
                point2_x1_x = point2_x1_x + 20;
                if (point2_x1_x < _P1Limit.X)
                {
                    point2_x1_x = _P1Limit.X;
                }
                else if (point2_x1_x > _P2Limit.X)
                {
                    point2_x1_x = _P1Limit.X;
                }

                // On a line with negative slope, a cursor X inside the frame that is left of the
                // bound lowers minRange to it.
                if ((p4P2pointX < 0) && (pointX >= _P1Limit.X && pointX <= _P2Limit.X) && (pointX < point2_x1_x))
                {
                    point2_x1_x = pointX;
                }
            }
            else
            {
                point2_x1_x = 0;
            }

            int point2_x4_x;
            if (p4P3pointX != 0)
            {
                point2_x4_x = ((point - p4P3pointY) * 100 / p4P3pointX);
                point2_x4_x = point2_x4_x - 20;
                if (point2_x4_x < _P1Limit.X)
                {
                    // When the result falls left of the frame, the bound becomes baseP3's centre X
                    // less _widthLimit.
                    point2_x4_x = baseP3.X - (pbxImageData.Location.X - (this.pbxP3.Width / 2)) - _widthLimit;
                }
                else if (point2_x4_x > _P2Limit.X)
                {
                    point2_x4_x = _P2Limit.X - _widthLimit;
                }
            }
            else
            {
                // A vertical right edge gives a maximum of its centre X less _widthLimit.
                point2_x4_x = baseP1.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2)) - _widthLimit;
            }

            pointRange.maxRange = point2_x4_x;
            pointRange.minRange = point2_x1_x;

            return pointRange;
        }

        /// <summary>
        /// Returns the Y range for P2 at the cursor's X from lines through baseP1 (P4). minRange
        /// comes from the line to baseP2 (P1) and maxRange from the line to baseP3 (P3), 20 px
        /// above it. With markers on the display corners the left edge is vertical, giving 0, and
        /// the bottom edge is horizontal, giving 300 - 30 = 270.
        /// </summary>
        private PointRange CheckOverPointRangeX2(Point baseP1, Point baseP2, Point baseP3, int current, int currentY)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointY = currentY;

            if (pointY < _P2Limit.Y)
            {
                pointY = _P2Limit.Y;
            }

            if (pointY > _P3Limit.Y)
            {
                pointY = _P3Limit.Y;
            }

            // The X used is kept at or right of whichever of baseP1 and baseP2 lies further right,
            // then clamped to the frame.
            if (baseP1.X < baseP2.X)
            {
                if (point < baseP2.X)
                {
                    point = baseP2.X;
                }
            }
            else
            {
                if (point < baseP1.X)
                {
                    point = baseP1.X;
                }
            }

            if (point < _P1Limit.X)
            {
                point = _P1Limit.X;
            }
            if (point > _P2Limit.X)
            {
                point = _P2Limit.X;
            }

            // 新たに追加したところ 2013.08.09
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p4P2pointX = 0;
            int p4P2pointY = 0;
            if (twoPointX != 0)
            {
                p4P2pointX = (twoPointY * 100) / twoPointX;
                p4P2pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P2pointX / 100;

            }

            int p4P3pointX = 0;
            int p4P3pointY = 0;
            if (threePointX != 0)
            {
                p4P3pointX = (threePointY * 100) / threePointX;
                p4P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P3pointX / 100;
            }

            int point2_x2_y;
            if (p4P2pointX != 0)
            {
                point2_x2_y = point * p4P2pointX / 100 + p4P2pointY;

                // A positive slope moves the bound 20 px up and a negative slope 20 px down. It is
                // then clamped to the frame's height.
                if (p4P2pointX > 0)
                {
                    point2_x2_y = point2_x2_y - 20;
                }
                else
                {
                    point2_x2_y = point2_x2_y + 20;
                }

                if (point2_x2_y < _P2Limit.Y)
                {
                    point2_x2_y = _P2Limit.Y;
                }
                else if (point2_x2_y > _P3Limit.Y)
                {
                    point2_x2_y = _P2Limit.Y;
                }

                // With a positive slope, a cursor Y inside the frame that is above the bound
                // lowers minRange to it.
                if ((p4P2pointX > 0) && (pointY >= _P2Limit.Y && pointY <= _P3Limit.Y) && (pointY < point2_x2_y))
                {
                    point2_x2_y = pointY;
                }
            }
            else
            {
                point2_x2_y = 0;
            }

            int point2_x3_y;
            if (p4P3pointX != 0)
            {
                point2_x3_y = point * p4P3pointX / 100 + p4P3pointY;

                point2_x3_y = point2_x3_y - 20;
                if (point2_x3_y < _P2Limit.Y)
                {
                    point2_x3_y = _P2Limit.Y;
                }
                else if (point2_x3_y > _P3Limit.Y)
                {
                    point2_x3_y = _P3Limit.Y - _heightLimit;
                }

            }
            else
            {
                // With a zero slope the maximum is the intercept less _heightLimit.
                point2_x3_y = (p4P3pointY - _heightLimit);
            }

            pointRange.maxRange = point2_x3_y;
            pointRange.minRange = point2_x2_y;

            return pointRange;
        }


        /// <summary>
        /// Returns the X range for P2 at the cursor's Y. minRange lies 20 px right of the P4–P1
        /// line and maxRange 20 px left of the P4–P3 line. A vertical left edge gives baseP2's
        /// centre plus _widthLimit, 0 + 40 = 40 with markers on the display corners. A horizontal
        /// bottom edge gives the right edge, 400.
        /// </summary>
        private PointRange CheckOverPointRangeY2(Point baseP1, Point baseP2, Point baseP3, int current, int currentX)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointX = currentX;

            if (pointX < _P1Limit.X)
            {
                pointX = _P1Limit.X;
            }

            if (pointX > _P2Limit.X)
            {
                pointX = _P2Limit.X;
            }

            if (point < _P2Limit.Y)
            {
                point = _P2Limit.Y;
            }

            if (point > _P3Limit.Y)
            {
                point = _P3Limit.Y;
            }

            // The Y used is kept at or above the higher of baseP1 and baseP2 on screen.
            if (baseP1.Y > baseP2.Y)
            {
                if (point > baseP2.Y)
                {
                    point = baseP2.Y;
                }
            }
            else
            {
                if (point > baseP1.Y)
                {
                    point = baseP1.Y;
                }
            }

            // 新たに追加したところ 2013.08.09
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p4P2pointX = 0;
            int p4P2pointY = 0;
            if (twoPointX != 0)
            {
                p4P2pointX = (twoPointY * 100) / twoPointX;
                p4P2pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P2pointX / 100;

            }

            int p4P3pointX = 0;
            int p4P3pointY = 0;
            if (threePointX != 0)
            {
                p4P3pointX = (threePointY * 100) / threePointX;
                p4P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P3pointX / 100;
            }

            int point2_x2_x;
            if (p4P2pointX != 0)
            {
                point2_x2_x = ((point - p4P2pointY) * 100 / p4P2pointX);

                point2_x2_x = point2_x2_x + 20;
                if (point2_x2_x < _P1Limit.X)
                {
                    // A result left of the frame is replaced by baseP2's centre X plus
                    // _widthLimit.
                    point2_x2_x = baseP2.X - (pbxImageData.Location.X - (this.pbxP2.Width / 2)) + _widthLimit;
                }
                else if (point2_x2_x > _P2Limit.X)
                {
                    point2_x2_x = _P2Limit.X;
                }

            }
            else
            {
                point2_x2_x = (baseP2.X - (pbxImageData.Location.X - (this.pbxP2.Width / 2)) + _widthLimit);
            }

            int point2_x3_x;
            if (p4P3pointX != 0)
            {
                point2_x3_x = ((point - p4P3pointY) * 100 / p4P3pointX);

                point2_x3_x = point2_x3_x - 20;
                if (point2_x3_x < _P1Limit.X)
                {
                    point2_x3_x = _P2Limit.X;
                }
                else if (point2_x3_x > _P2Limit.X)
                {
                    point2_x3_x = _P2Limit.X;
                }

                // With a positive slope, a cursor X inside the frame that is right of the bound
                // raises maxRange to it.
                if ((p4P3pointX > 0) && (pointX >= _P1Limit.X && pointX <= _P2Limit.X) && (pointX > point2_x3_x))
                {
                    point2_x3_x = pointX;
                }
            }
            else
            {
                point2_x3_x = _P2Limit.X;
            }

            pointRange.maxRange = point2_x3_x;
            pointRange.minRange = point2_x2_x;

            return pointRange;
        }

        /// <summary>
        /// Returns the Y range for P3 at the cursor's X from lines through baseP1 (P1) to baseP2
        /// (P2) and to baseP3 (P4). Non-vertical bounds are raised to pointHight, and the pair is
        /// returned in ascending order. With markers on the display corners the top edge is
        /// horizontal at 0, giving 0 + 30 = 30. The left edge is vertical, giving the bottom edge
        /// 300, so the range is 30 to 300.
        /// </summary>
        private PointRange CheckOverPointRangeX3(Point baseP1, Point baseP2, Point baseP3, int current, int currentY)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointHight = _heightLimit;
            int pointY = currentY;

            if (pointY < _P2Limit.Y)
            {
                pointY = _P2Limit.Y;
            }

            if (pointY > _P3Limit.Y)
            {
                pointY = _P3Limit.Y;
            }

            // pointHight is the larger Y of the baseP1 and baseP2 locations plus _heightLimit.
            if (baseP1.Y < baseP2.Y)
            {
                pointHight = baseP2.Y + _heightLimit;
            }
            else
            {
                pointHight = baseP1.Y + _heightLimit;
            }

            // The X used is kept at or right of whichever of baseP1 and baseP3 lies further right,
            // then clamped to the frame.
            if (baseP1.X < baseP3.X)
            {
                if (point < baseP3.X)
                {
                    point = baseP3.X;
                }
            }
            else
            {
                if (point < baseP1.X)
                {
                    point = baseP1.X;
                }
            }

            if (point < _P4Limit.X)
            {
                point = _P4Limit.X;
            }
            if (point > _P3Limit.X)
            {
                point = _P3Limit.X;
            }

            //計算をする
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p2P3pointX = 0;
            int p2P3pointY = 0;
            if (twoPointX != 0)
            {
                p2P3pointX = (twoPointY * 100) / twoPointX;
                p2P3pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p2P3pointX / 100;

            }

            int p1P3pointX = 0;
            int p1P3pointY = 0;
            if (threePointX != 0)
            {
                p1P3pointX = (threePointY * 100) / threePointX;
                p1P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p1P3pointX / 100;
            }

            int point2_x3_y;
            if (p2P3pointX != 0)
            {
                point2_x3_y = point * p2P3pointX / 100 + p2P3pointY;
                point2_x3_y = point2_x3_y + 20;
                if (point2_x3_y < _P2Limit.Y)
                {
                    // A result above the frame is replaced by baseP1's centre Y plus _heightLimit.
                    point2_x3_y = baseP1.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) + _heightLimit;
                }
                else if (point2_x3_y > _P3Limit.Y)
                {
                    point2_x3_y = _P3Limit.Y;
                }

                if (pointHight > point2_x3_y)
                {
                    point2_x3_y = pointHight;
                }
            }
            else
            {
                point2_x3_y = (p2P3pointY + _heightLimit);
            }

            int point2_x4_y;
            if (p1P3pointX != 0)
            {
                point2_x4_y = point * p1P3pointX / 100 + p1P3pointY;
                point2_x4_y = point2_x4_y - 20;
                if (point2_x4_y < _P2Limit.Y)
                {
                    point2_x4_y = _P2Limit.Y;
                }
                else if (point2_x4_y > _P3Limit.Y)
                {
                    point2_x4_y = _P3Limit.Y;
                }

                // With a negative slope, a cursor Y inside the frame that is below the bound
                // raises it to the cursor's Y.
                if ((p1P3pointX < 0) && (pointY >= _P2Limit.Y && pointY <= _P3Limit.Y) && (pointY > point2_x4_y))
                {
                    point2_x4_y = pointY;
                }
                if (pointHight > point2_x4_y)
                {
                    point2_x4_y = pointHight;
                }

            }
            else
            {
                point2_x4_y = _P3Limit.Y;
            }

            // Returned in ascending order, whichever line gives the larger value.
            if (point2_x3_y < point2_x4_y)
            {
                pointRange.maxRange = point2_x4_y;
                pointRange.minRange = point2_x3_y;
            }
            else
            {
                pointRange.maxRange = point2_x3_y;
                pointRange.minRange = point2_x4_y;
            }

            return pointRange;
        }

        /// <summary>
        /// Returns the X range for P3 at the cursor's Y. maxRange lies 20 px left of the P1–P2
        /// line, or is 400 when that line is horizontal. minRange lies 20 px right of the P1–P4
        /// line, or is baseP3's centre plus _widthLimit when that line is vertical (0 + 40 = 40
        /// with markers on the display corners).
        /// </summary>
        private PointRange CheckOverPointRangeY3(Point baseP1, Point baseP2, Point baseP3, int current, int currentX)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointX = currentX;

            if (pointX < _P4Limit.X)
            {
                pointX = _P4Limit.X;
            }

            if (pointX > _P3Limit.X)
            {
                pointX = _P3Limit.X;
            }

            // The Y used is kept at least as large as the larger Y of baseP1 and baseP2.
            if (baseP1.Y < baseP2.Y)
            {
                if (point < baseP2.Y)
                {
                    point = baseP2.Y;
                }
            }
            else
            {
                if (point < baseP1.Y)
                {
                    point = baseP1.Y;
                }
            }

            if (point < _P2Limit.Y)
            {
                point = _P2Limit.Y;
            }
            if (point > _P3Limit.Y)
            {
                point = _P3Limit.Y;
            }
            //計算をする
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p2P3pointX = 0;
            int p2P3pointY = 0;
            if (twoPointX != 0)
            {
                p2P3pointX = (twoPointY * 100) / twoPointX;
                p2P3pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p2P3pointX / 100;

            }

            int p1P3pointX = 0;
            int p1P3pointY = 0;
            if (threePointX != 0)
            {
                p1P3pointX = (threePointY * 100) / threePointX;
                p1P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p1P3pointX / 100;
            }

            int point2_x3_x;
            if (p2P3pointX != 0)
            {
                point2_x3_x = ((point - p2P3pointY) * 100 / p2P3pointX);

                point2_x3_x = point2_x3_x - 20;
                if (point2_x3_x < _P4Limit.X)
                {
                    point2_x3_x = 0;
                }
                else if (point2_x3_x > _P3Limit.X)
                {
                    point2_x3_x = _P3Limit.X;
                }

                // With a negative slope, a cursor X inside the frame that is right of the bound
                // raises maxRange to it.
                if ((p2P3pointX < 0) && (pointX >= _P4Limit.X && pointX <= _P3Limit.X) && (pointX > point2_x3_x))
                {
                    point2_x3_x = pointX;
                }
            }
            else
            {
                point2_x3_x = 400;
            }

            int point2_x4_x;
            if (p1P3pointX != 0)
            {

                point2_x4_x = ((point - p1P3pointY) * 100 / p1P3pointX);
                point2_x4_x = point2_x4_x + 20;
                if (point2_x4_x < _P4Limit.X)
                {
                    // A result left of the frame is replaced by baseP1's centre X plus
                    // _widthLimit.
                    point2_x4_x = baseP1.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2)) + _widthLimit;
                }
                else if (point2_x4_x > _P3Limit.X)
                {
                    point2_x4_x = _P3Limit.X - _widthLimit;
                }
            }
            else
            {
                point2_x4_x = (baseP3.X - (pbxImageData.Location.X - (this.pbxP3.Width / 2)) + _widthLimit);
            }

            pointRange.maxRange = point2_x3_x;
            pointRange.minRange = point2_x4_x;

            return pointRange;
        }

        /// <summary>
        /// Returns the Y range for P4 at the cursor's X from lines through baseP1 (P2) to baseP2
        /// (P1) and to baseP3 (P3). Bounds are raised to pointHight and returned in order. With
        /// markers on the display corners the top edge gives 0 + 30 = 30 and the vertical right
        /// edge gives the bottom edge 300.
        /// </summary>
        private PointRange CheckOverPointRangeX4(Point baseP1, Point baseP2, Point baseP3, int current, int currentY)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointHight = _heightLimit;
            int pointY = currentY;

            if (pointY < _P1Limit.Y)
            {
                pointY = _P1Limit.Y;
            }

            if (pointY > _P4Limit.Y)
            {
                pointY = _P4Limit.Y;
            }

            // pointHight is the larger Y of the baseP1 and baseP2 locations plus _heightLimit.
            if (baseP1.Y < baseP2.Y)
            {
                pointHight = baseP2.Y + _heightLimit;
            }
            else
            {
                pointHight = baseP1.Y + _heightLimit;
            }

            // The X used is kept at or left of whichever of baseP1 and baseP3 lies further left,
            // then clamped to the frame.
            if (baseP1.X > baseP3.X)
            {
                if (point > baseP3.X)
                {
                    point = baseP3.X;
                }
            }
            else
            {
                if (point > baseP1.X)
                {
                    point = baseP1.X;
                }
            }

            if (point < _P4Limit.X)
            {
                point = _P4Limit.X;
            }
            if (point > _P3Limit.X)
            {
                point = _P3Limit.X;
            }
            //計算をする
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p2P3pointX = 0;
            int p2P3pointY = 0;
            if (twoPointX != 0)
            {
                p2P3pointX = (twoPointY * 100) / twoPointX;
                p2P3pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p2P3pointX / 100;

            }

            int p1P3pointX = 0;
            int p1P3pointY = 0;
            if (threePointX != 0)
            {
                p1P3pointX = (threePointY * 100) / threePointX;
                p1P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p1P3pointX / 100;
            }

            int point2_x3_y;
            if (p2P3pointX != 0)
            {
                point2_x3_y = point * p2P3pointX / 100 + p2P3pointY;
                point2_x3_y = point2_x3_y + 20;
                if (point2_x3_y < _P1Limit.Y)
                {
                    point2_x3_y = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP2.Height / 2)) + _heightLimit;
                }
                else if (point2_x3_y > _P4Limit.Y)
                {
                    point2_x3_y = _P4Limit.Y;
                }

                if (pointHight > point2_x3_y)
                {
                    point2_x3_y = pointHight;
                }

            }
            else
            {
                point2_x3_y = (p2P3pointY + _heightLimit);
            }

            int point2_x4_y = 0;
            if (p1P3pointX != 0)
            {
                point2_x4_y = point * p1P3pointX / 100 + p1P3pointY;
                point2_x4_y = point2_x4_y - 20;
                if (point2_x4_y < _P1Limit.Y)
                {
                    point2_x4_y = 300;
                }
                else if (point2_x4_y > _P4Limit.Y)
                {
                    point2_x4_y = _P4Limit.Y;
                }

                // With a positive slope, a cursor Y inside the frame that is below the bound
                // raises it to the cursor's Y.
                if ((p1P3pointX > 0) && (pointY >= _P1Limit.Y && pointY <= _P4Limit.Y) && (pointY > point2_x4_y))
                {
                    point2_x4_y = pointY;
                }

                if (pointHight > point2_x4_y)
                {
                    point2_x4_y = pointHight;
                }

            }
            else
            {
                point2_x4_y = _P4Limit.Y;
            }

            // Returned in ascending order, whichever line gives the larger value.
            if (point2_x3_y < point2_x4_y)
            {
                pointRange.maxRange = point2_x4_y;
                pointRange.minRange = point2_x3_y;
            }
            else
            {
                pointRange.maxRange = point2_x3_y;
                pointRange.minRange = point2_x4_y;
            }


            return pointRange;
        }

        /// <summary>
        /// Returns the X range for P4 at the cursor's Y. minRange lies 20 px right of the P2–P1
        /// line and maxRange 20 px left of the P2–P3 line. With markers on the display corners the
        /// horizontal top edge gives 0 and the vertical right edge gives 400 - 40 = 360.
        /// </summary>
        private PointRange CheckOverPointRangeY4(Point baseP1, Point baseP2, Point baseP3, int current, int currentX)
        {
            PointRange pointRange = new PointRange();

            int point = current;
            int pointX = currentX;

            if (pointX < _P4Limit.X)
            {
                pointX = _P1Limit.X;
            }

            if (pointX > _P3Limit.X)
            {
                pointX = _P3Limit.X;
            }

            // The Y used is kept at least as large as the larger Y of baseP1 and baseP3.
            if (baseP1.Y < baseP3.Y)
            {
                if (point < baseP3.Y)
                {
                    point = baseP3.Y;
                }
            }
            else
            {
                if (point < baseP1.Y)
                {
                    point = baseP1.Y;
                }
            }

            if (point < _P1Limit.Y)
            {
                point = _P1Limit.Y;
            }
            if (point > _P4Limit.Y)
            {
                point = _P4Limit.Y;
            }

            // 新たに追加したところ 2013.08.09
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;

            int threePointX = baseP3.X - baseP1.X;
            int threePointY = baseP3.Y - baseP1.Y;

            int p4P2pointX = 0;
            int p4P2pointY = 0;
            if (twoPointX != 0)
            {
                p4P2pointX = (twoPointY * 100) / twoPointX;
                p4P2pointY = baseP2.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP2.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P2pointX / 100;
            }

            int p4P3pointX = 0;
            int p4P3pointY = 0;
            if (threePointX != 0)
            {
                p4P3pointX = (threePointY * 100) / threePointX;
                p4P3pointY = baseP3.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2)) - (baseP3.X - (pbxImageData.Location.X - (this.pbxP1.Width / 2))) * p4P3pointX / 100;
            }

            int point2_x4_x;
            if (p4P2pointX != 0)
            {
                point2_x4_x = ((point - p4P2pointY) * 100 / p4P2pointX);

                point2_x4_x = point2_x4_x + 20;
                if (point2_x4_x < _P4Limit.X)
                {
                    point2_x4_x = _P4Limit.X;
                }
                else if (point2_x4_x > _P3Limit.X)
                {
                    point2_x4_x = _P4Limit.X;
                }

                // With a positive slope, a cursor X inside the frame that is left of the bound
                // lowers minRange to it.
                if ((p4P2pointX > 0) && (pointX >= _P4Limit.X && pointX <= _P3Limit.X) && (pointX < point2_x4_x))
                {
                    point2_x4_x = pointX;
                }

            }
            else
            {
                point2_x4_x = 0;
            }

            int point2_x1_x;
            if (p4P3pointX != 0)
            {
                point2_x1_x = ((point - p4P3pointY) * 100 / p4P3pointX);

                point2_x1_x = point2_x1_x - 20;
                if (point2_x1_x < _P4Limit.X)
                {
                    point2_x1_x = 0;
                }
                else if (point2_x1_x > _P3Limit.X)
                {
                    point2_x1_x = _P3Limit.X - _widthLimit;
                }
            }
            else
            {
                // A vertical right edge gives baseP3's centre X less _widthLimit as the maximum.
                point2_x1_x = (baseP3.X - (pbxImageData.Location.X - (this.pbxP3.Width / 2)) - _widthLimit);
            }

            pointRange.maxRange = point2_x1_x;
            pointRange.minRange = point2_x4_x;

            return pointRange;
        }

        /// <summary>
        /// Returns the Y of the line from baseP1 to baseP2 at X = current, 10 px above it and
        /// clamped to the frame's height. current is first clamped between the two marker X values,
        /// then shifted by the picture box offset so that the slope is applied from baseP1. The P1
        /// and P2 drags use it to keep those markers above a diagonal.
        /// </summary>
        private int CheckOverDiagonal(Point baseP1, Point baseP2, int current)
        {
            int returnY = 0;
            int pointX = current;

            if (baseP1.X < baseP2.X)
            {
                if (pointX < baseP1.X)
                {
                    pointX = baseP1.X;
                }
                else if (pointX > baseP2.X)
                {
                    pointX = baseP2.X;
                }
            }
            else
            {
                if (pointX < baseP2.X)
                {
                    pointX = baseP2.X;
                }
                else if (pointX > baseP1.X)
                {
                    pointX = baseP1.X;
                }
            }


            // Offset from baseP1 along X. With the box at (26,21), a cursor at 100 and baseP1 at
            // form x 20 give 100 + 20 - 20 = 100.
            int point2AX1 = ((pointX + (pbxImageData.Location.X - (this.pbxP1.Width / 2)) - baseP1.X));

            if (point2AX1 < _P1Limit.X)
            {
                point2AX1 = _P1Limit.X;
            }
            if (point2AX1 > _P2Limit.X)
            {
                point2AX1 = _P2Limit.X;
            }

            // 計算する
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;
            // Slope in hundredths; for example, -300 px over 400 px gives -75.
            int p2X2point = twoPointY * 100 / twoPointX;
            returnY = point2AX1 * p2X2point / 100 + baseP1.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2));
            // Places the bound 10 px above the line.
            returnY = returnY - 10;

            if (returnY < _P1Limit.Y)
            {
                returnY = _P1Limit.Y;
            }
            else if (returnY > _P4Limit.Y)
            {
                returnY = _P4Limit.Y;
            }

            return returnY;
        }

        /// <summary>
        /// Same line evaluation as CheckOverDiagonal, but the bound is 10 px below the line and the
        /// shifted X is clamped to the bottom edge limits. The P3 and P4 drags use it to keep those
        /// markers below a diagonal.
        /// </summary>
        private int CheckOverDiagonal2(Point baseP1, Point baseP2, int current)
        {
            int returnY = 0;
            int pointX = current;

            if (baseP1.X < baseP2.X)
            {
                if (pointX < baseP1.X)
                {
                    pointX = baseP1.X;
                }
                else if (pointX > baseP2.X)
                {
                    pointX = baseP2.X;
                }
            }
            else
            {
                if (pointX < baseP2.X)
                {
                    pointX = baseP2.X;
                }
                else if (pointX > baseP1.X)
                {
                    pointX = baseP1.X;
                }
            }


            int point2AX1 = ((pointX + (pbxImageData.Location.X - (this.pbxP1.Width / 2)) - baseP1.X));

            if (point2AX1 < _P4Limit.X)
            {
                point2AX1 = _P4Limit.X;
            }
            if (point2AX1 > _P3Limit.X)
            {
                point2AX1 = _P3Limit.X;
            }

            // 計算する
            int twoPointX = baseP2.X - baseP1.X;
            int twoPointY = baseP2.Y - baseP1.Y;
            int p2X2point = twoPointY * 100 / twoPointX;
            returnY = point2AX1 * p2X2point / 100 + baseP1.Y - (pbxImageData.Location.Y - (this.pbxP1.Height / 2));
            // Places the bound 10 px below the line.
            returnY = returnY + 10;

            if (returnY < _P1Limit.Y)
            {
                returnY = _P1Limit.Y;
            }
            else if (returnY > _P4Limit.Y)
            {
                returnY = _P4Limit.Y;
            }

            return returnY;
        }

        #endregion // 判定エリア設定

        #region 画像判定
        /// <summary>
        /// 画像取得動作処理
        /// </summary>
        private void btnImageCapture_Click(object sender, EventArgs e)
        {
            // 設定プロジェクター情報を表示できるかチェック
            List<ProjectorListInfo> projList;
            // Captures a fresh frame only when this projector's IP appears, as an exact string
            // match, in the database's projector list. Otherwise the method returns at once and
            // the current image stays.
            PJAWDatabaseSender.GetProjectorList(out projList);
            bool ret = false;
            foreach (var item in projList)
            {
                if (item.IpAddress == _projInfo.IPAddressStr)
                {
                    ret = true;
                    break;
                }
            }

            if (ret)
            {
                // The previous frame is disposed before the request. _imageData refers to the same
                // object, so it stays a disposed image until a new frame arrives, and it becomes
                // null only when every request fails.
                if (pbxImageData.BackgroundImage != null)
                {
                    pbxImageData.BackgroundImage.Dispose();
                    pbxImageData.BackgroundImage = null;
                }
                // 追加 2013.08.05 START
                bool bImageOK = false;
                int commandCount = 0;

                int cameraAccessPort = TALTEREL.Controller.AppConfigManager.Instance.Config.CameraAccessPort;
                // Each format is tried in order. Any exception, such as a timeout after
                // DEFAULT_TIME_OUT or an undecodable response, moves on to the next format, and
                // the break after a success stops the loop.
                foreach (string command in CAMERA_COMMAND_FORMAT)
                {
                    commandCount++;

                    try
                    {
                        HttpWebRequest webReq = WebRequest.Create(string.Format(command,
                            _projInfo.NetworkCameraIP, cameraAccessPort)) as HttpWebRequest;

                        // The projector's camera credentials go with each request, and the
                        // response stream is decoded by Image.FromStream.
                        webReq.Credentials = new NetworkCredential(_projInfo.NetworkCameraUserName, _projInfo.NetworkCameraPassword);
                        webReq.Timeout = DEFAULT_TIME_OUT;

                        using (var response = webReq.GetResponse() as HttpWebResponse)
                        {
                            using (Stream ms = response.GetResponseStream())
                            {
                                Image cameraImage = Image.FromStream(ms);
                                _imageData = cameraImage;
                                Size imgSize = cameraImage.Size;
                                // The frame is kept, not disposed. It becomes both _imageData and
                                // the zoomed background behind the outline overlay.
                                pbxImageData.BackgroundImage = cameraImage;
                                pbxImageData.BackgroundImageLayout = ImageLayout.Zoom;
                                bImageOK = true;
                                // commandCount is 2 only when the first format failed, and only
                                // then is the browser mode enabled.
                                if (commandCount == 2)
                                {
                                    this._bAllowWEBBrowserFlag = true;
                                }
                                else
                                {
                                    this._bAllowWEBBrowserFlag = false;
                                }
                            }
                        }
                    }
                    catch
                    {
                        continue;
                    }

                    break;
                }

                // When both formats fail, _imageData is cleared, which makes area detection return
                // early, and a warning is shown.
                if (!bImageOK)
                {
                    _imageData = null;
                    _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString("CameraJudgmentSettings.NetworkCameraFailedToGetImage"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                }
            }
        }

        /// <summary>
        /// Builds an open-file filter from the supported extensions with an empty description. The
        /// result is " (*.jpg;*.png;*.bmp)|*.jpg;*.png;*.bmp", with a leading space before the
        /// bracket.
        /// </summary>
        private String createFilterMap()
        {
            string[] extensionList = GetSupportFileMapExtensionList();

            // Join puts ";*" between the entries, and the format adds the first "*".
            string allowExtensions = String.Format("*{0}", String.Join(";*", extensionList));

            return string.Format("{0} ({1})|{1}", string.Empty, allowExtensions);
        }

        public static string[] GetSupportFileMapExtensionList()
        {
            // The extensions keep their leading dot, as the filter pattern needs.
            return new List<string>()
            {
                ".jpg",
                ".png",
                ".bmp",
            }.ToArray();
        }

        /// <summary>
        /// Shows the dialog and returns true only on OK, giving the chosen file and its folder. On
        /// any other result filePath is empty and folderPath stays initFolderPath. Both outs are
        /// assigned before ShowDialog, so they are defined on every path.
        /// </summary>
        private static bool fileDialog(
            FileDialog dialog, string caption,
            string initFileName, string initFolderPath,
            string filter,
            out string filePath, out string folderPath)
        {
            bool complete = false;

            filePath = String.Empty;
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            dialog.Filter = filter;
            if (DialogResult.OK == dialog.ShowDialog())
            {
                filePath = dialog.FileName;
                folderPath = Path.GetDirectoryName(filePath);
                complete = true;
            }
            else
            {
                filePath = String.Empty;
                folderPath = initFolderPath;
                complete = false;
            }

            return complete;
        }

        #endregion // 画像判定 

        /// <summary>
        /// Opens the camera's web page. When _bAllowWEBBrowserFlag is false it shows the in-app
        /// FrmWebContolSignage window with the camera credentials and projector info. Otherwise it
        /// hands the plain address to the shell, which opens the default browser.
        /// </summary>
        private void btnCameraWEB_Click(object sender, EventArgs e)
        {
            StringBuilder urlInfo = new StringBuilder();
            StringBuilder Title = new StringBuilder();

            Title.Append("Camera Web Control - " + _projInfo.NetworkCameraIP);

            urlInfo.Append("http://");
            urlInfo.Append(_projInfo.NetworkCameraIP);

            // 2014/07/18
            // Issue対応 Excel ＃26
            if (!this._bAllowWEBBrowserFlag)
            {
                FrmWebContolSignage frmPanel = new FrmWebContolSignage();
                frmPanel.Title = Title.ToString(); ;
                frmPanel.Url = urlInfo.ToString();
                frmPanel.Username = this._projInfo.NetworkCameraUserName;
                frmPanel.Password = this._projInfo.NetworkCameraPassword;
                frmPanel.ProjectorInfo = this._projInfo;
                frmPanel.FormClosed += new FormClosedEventHandler(frmWebControl_FormClosed);
                frmPanel.Show();

                // The button stays disabled while the window is open, so only one window exists;
                // frmWebControl_FormClosed restores it.
                btnCameraWEB.Enabled = false;
                btnCameraWEB.BackColor = System.Drawing.SystemColors.Control;
                btnCameraWEB.ForeColor = System.Drawing.Color.DimGray;
            }
            else
            {
                System.Diagnostics.Process.Start(urlInfo.ToString());
            }
        }

        private void frmWebControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Re-enables the web button with its normal black and white colours once the in-app
            // window closes.
            btnCameraWEB.Enabled = true;
            btnCameraWEB.BackColor = System.Drawing.Color.Black;
            btnCameraWEB.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// 保存・・・設定されたプロパティを保存し、画面を閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 判定処理中ならば止める
            if (_bBsLibProcessStart)
            {
                // During a run the user must confirm. Declining leaves everything unchanged.
                // Confirming only raises the stop flags, which the worker reads at its next check,
                // and clears DefaultNetworkCameraSetting on the projector info.
                if (IxritecMessageBox.Show(
                    String.Format(ClsZendaRa.GetString("CameraJudgmentSettings.JudgmentCancel")),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information
                        ) != DialogResult.Yes) { return; }
                else
                {
                    _abort = true;
                    _bAutoJudgeCancelFlag = true;
                    _projInfo.DefaultNetworkCameraSetting = false;
                }
            }

            // These flags are set before the interval check, so they stay set even when an invalid
            // interval keeps the dialog open. _bJudgementSettingFlag being true then stops
            // FormClosing from running the Cancel path.
            _bWindowCloseCancelFlag = false;
            _bAdjustmentChangeFlag = false;         // カメラ設定画面設定値変更フラグ
            _bJudgementSettingFlag = true;          // カメラ設定画面判定値変更フラグ
            _bJudgementCancelFlag = false;

            // interval receives the parsed value, and CheckIntervalTime also writes it into
            // _judgementSettings.
            int interval = 1;
            if (!CheckIntervalTime(tbxInterval.Text, ref interval))
            {
                ClsBRIRORENMisc.ShowMessage(
                    "Msg.FrmPropertyCameraSettings.InvalidIntervalTime",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // On bad input the text box and the interval revert to the saved projector value
                // and the dialog stays open.
                tbxInterval.Text = _projInfo.NetworkCameraJudgment.Interval.ToString();
                _judgementSettings.Interval = _projInfo.NetworkCameraJudgment.Interval;
                return;
            }

            // 画像削除
            if (pbxImageData.BackgroundImage != null)
            {
                // The frame is disposed before closing. Callers read the corners and level from
                // the settings object, not from the picture.
                pbxImageData.BackgroundImage.Dispose();
                pbxImageData.BackgroundImage = null;
            }

            // Abort tells the caller that a running judgement was stopped; otherwise the result is
            // OK. Setting DialogResult on a modal form closes it, so FormClosing runs next.
            if (_bAutoJudgeCancelFlag)
            {
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 閉じる・・・動作中ならキャンセル、それ以外は変更せず画面を閉じる
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 判定処理中ならば止める
            if (_bBsLibProcessStart || _bAdjustmentChangeFlag)
            {

                // Asks first when a run is active or the interval or level was changed. Declining
                // sets _bWindowCloseCancelFlag, which FormClosing turns into a cancelled close
                // when Cancel was reached from there.
                if (IxritecMessageBox.Show(
                    String.Format(ClsZendaRa.GetString("CameraJudgmentSettings.JudgmentCancel")),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information
                        ) != DialogResult.Yes)
                {
                    _bWindowCloseCancelFlag = true;
                    return;
                }
                else
                {

                    // Confirmed: the worker is told to stop at its next check.
                    _abort = true;
                    _bAutoJudgeCancelFlag = true;
                    _bWindowCloseCancelFlag = false;
                }
            }

            _bWindowCloseCancelFlag = false;
            _bJudgementSettingFlag = false;
            _bJudgementSettingFlag = false;      // カメラ設定画面判定値変更フラグ
            // Tells FormClosing that the cancel handling already ran, so it is not repeated.
            _bJudgementCancelFlag = true;

            // 画像削除
            if (pbxImageData.BackgroundImage != null)
            {
                pbxImageData.BackgroundImage.Dispose();
                pbxImageData.BackgroundImage = null;
            }

            // Cancel closes the modal dialog, and FormClosing follows.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 判定間隔チェック
        /// </summary>
        /// <param name="intervalTime"></param>
        /// <returns></returns>
        private bool CheckIntervalTime(string intervalTime, ref int interval)
        {
            // Accepts whole numbers 1 to 10 inclusive. Null or empty text, values such as 0, 11 or
            // -1, and text int.Parse rejects all return false and leave interval unchanged. On
            // success the value goes both to the ref parameter and to _judgementSettings.Interval.
            bool check = true;

            if (String.IsNullOrEmpty(intervalTime))
            {
                check = false;
            }

            if (check)
            {
                try
                {
                    int intervalValue = int.Parse(intervalTime);
                    if (intervalValue <= 0 || intervalValue > 10)
                    {
                        check = false;
                    }
                    else
                    {
                        interval = intervalValue;
                        _judgementSettings.Interval = intervalValue;
                    }
                }
                catch
                {
                    check = false;
                }
            }

            return check;
        }

        private void tbxInterval_TextChanged(object sender, EventArgs e)
        {
            // Every text change counts as an edit, including text set by code, which is why Load
            // clears the flag again.
            _bAdjustmentChangeFlag = true;          // カメラ設定画面設定値変更フラグ
        }

        /// <summary>
        /// Copies the track bar value into the settings and its DioLevel. Scroll is raised only by
        /// user movement, not by setting Value in code, so code that sets the bar also assigns the
        /// level itself. The change flag is raised only outside a run. Values outside 1..7 map to
        /// Level4, although the designer limits the bar to that range.
        /// </summary>
        private void trkBarJudgmentLevel_Scroll(object sender, EventArgs e)
        {
            int trackValue = trkBarJudgmentLevel.Value;

            if (!_bBsLibProcessStart)
            {
                _bAdjustmentChangeFlag = true;          // カメラ設定画面設定値変更フラグ
            }

            _judgementSettings.JudgmentLevel = trackValue;

            if (trackValue == 1)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level1;
            }
            else if (trackValue == 2)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level2;
            }
            else if (trackValue == 3)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level3;
            }
            else if (trackValue == 4)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }
            else if (trackValue == 5)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level5;
            }
            else if (trackValue == 6)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level6;
            }
            else if (trackValue == 7)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level7;
            }
            else
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }
        }

        private void cbxPersonDetect_CheckedChanged(object sender, EventArgs e)
        {
            // In a 32-bit process the box is forced back off. Setting Checked to false raises this
            // handler once more, which finds it already false, and no further event follows.
            if (IntPtr.Size == 8)
            {
                _judgementSettings.PersonDetMask = cbxPersonDetect.Checked;
            }
            else
            {
                _judgementSettings.PersonDetMask = false;
                cbxPersonDetect.Checked = false;
            }
        }

        private void cbxPopupDetect_CheckedChanged(object sender, EventArgs e)
        {
            // Same 64-bit rule for the popup option.
            if (IntPtr.Size == 8)
            {
                _judgementSettings.PopupDet = cbxPopupDetect.Checked;
            }
            else
            {
                _judgementSettings.PopupDet = false;
                cbxPopupDetect.Checked = false;
            }
        }

        #region 判定設定情報
        /// <summary>
        /// カメラ判定設定を実サイズでの取得する
        /// </summary>
        /// <returns></returns>
        public CameraJudgmentSettings GetCameraJudgementSettings(Size imageSize)
        {
            // Converts the four display corners to image pixels for imageSize. It rebuilds the
            // cutout in top-left, top-right, bottom-left, bottom-right order, which differs from
            // the clockwise polygon order. Example for 1280x720, with y limits 37..263 and a span
            // of 226: a corner at (200,150) maps to x = 200 * 1280 / 400 = 640 and y = (150 - 37)
            // * 720 / 226 = 360.
            _judgementSettings.CameraDioSetting.CutoutList.Clear();

            Point point = new Point();
            // The limits hold the image's place in the display area, so a display point maps to
            // the image of imageSize whatever its width (an 800x600 image gives a factor of 2).
            int dspWidth = _P2Limit.X - _P1Limit.X;
            int dspHeight = _P4Limit.Y - _P1Limit.Y;

            point.X = (_judgementSettings.TopLeft.X - _P1Limit.X) * imageSize.Width / dspWidth;
            point.Y = (_judgementSettings.TopLeft.Y - _P1Limit.Y) * imageSize.Height / dspHeight;
            _judgementSettings.CameraDioSetting.CutoutList.Add(point);

            point.X = (_judgementSettings.TopRight.X - _P1Limit.X) * imageSize.Width / dspWidth;
            point.Y = (_judgementSettings.TopRight.Y - _P1Limit.Y) * imageSize.Height / dspHeight;
            _judgementSettings.CameraDioSetting.CutoutList.Add(point);

            point.X = (_judgementSettings.BottomLeft.X - _P1Limit.X) * imageSize.Width / dspWidth;
            point.Y = (_judgementSettings.BottomLeft.Y - _P1Limit.Y) * imageSize.Height / dspHeight;
            _judgementSettings.CameraDioSetting.CutoutList.Add(point);

            point.X = (_judgementSettings.BottomRight.X - _P1Limit.X) * imageSize.Width / dspWidth;
            point.Y = (_judgementSettings.BottomRight.Y - _P1Limit.Y) * imageSize.Height / dspHeight;
            _judgementSettings.CameraDioSetting.CutoutList.Add(point);

            // Only the cutout, interval and level are refreshed. The detection flags and ImageSize
            // keep whatever they hold.
            _judgementSettings.CameraDioSetting.Interval = _judgementSettings.Interval;

            // Levels 1 to 7 map to the matching DioLevel; any other value falls back to Level4.
            if (_judgementSettings.JudgmentLevel == 1)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level1;
            }
            else if (_judgementSettings.JudgmentLevel == 2)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level2;
            }
            else if (_judgementSettings.JudgmentLevel == 3)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level3;
            }
            else if (_judgementSettings.JudgmentLevel == 4)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }
            else if (_judgementSettings.JudgmentLevel == 5)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level5;
            }
            else if (_judgementSettings.JudgmentLevel == 6)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level6;
            }
            else if (_judgementSettings.JudgmentLevel == 7)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level7;
            }
            else
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }

            return _judgementSettings;
        }

        /// <summary>
        /// Like GetCameraJudgementSettings, but it reads the marker controls directly and maps them
        /// to imageSize pixels. It also copies interval, detection flags, level and ImageSize into
        /// the settings and returns the same shared object. The right and bottom corners subtract
        /// 1, so a marker on the far edge lands on the last pixel.
        /// </summary>
        public CameraJudgmentSettings SetPointToImageSize(Size imageSize)
        {
            List<Point> cutoutList = new List<Point>();
            Point location = pbxImageData.Location;                              // エリア情報
            // p1X and p1Y are the box location less half a marker, so a marker location minus them
            // gives its centre in display coordinates.
            int p1X = location.X - (pbxP1.Width / 2);
            int p1Y = location.Y - (pbxP1.Width / 2);
            int p3X = location.X - (pbxP1.Width / 2);
            int p3Y = location.Y - (pbxP1.Width / 2);

            int pointX, pointY;
            // The ratio is computed in integers before it becomes a float: 1280x720 gives 177 and
            // 800x600 gives 133, so 4:3 frames take the landscape branch.
            float iLandscape = imageSize.Width * 100 / imageSize.Height;
            int dspWidth = 400;
            int dspHeight = 300;

            if (iLandscape >= 133) // 横長の画像
            {
                // Wide frames fill 400 px across inside a vertically centred band. X scales by
                // width/400, and Y by the span between the top and bottom limits.
                dspWidth = 400;
                dspHeight = 400 * imageSize.Height / imageSize.Width;
                // Rounded up to even so that half of it is exact: 400 * 720 / 1280 = 225 becomes
                // 226.
                if (dspHeight % 2 == 1)
                {
                    dspHeight = dspHeight + 1;
                }
                p3Y = 150 - (dspHeight / 2) + location.Y - (pbxP1.Height / 2);

                // 画像上のP1
                pointX = (pbxP1.Location.X - p1X) * imageSize.Width / 400;
                pointY = (pbxP1.Location.Y - p1Y - _P1Limit.Y) * imageSize.Height / (_P4Limit.Y - _P1Limit.Y);
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP2
                pointX = (pbxP2.Location.X - p1X) * imageSize.Width / 400 - 1;
                // Example 1280x720: P3 centred at display (400,263) gives x = 1280 - 1 = 1279 and
                // y = (263 - 37) * 720 / 226 - 1 = 719.
                pointY = (pbxP2.Location.Y - p1Y - _P2Limit.Y) * imageSize.Height / (_P3Limit.Y - _P2Limit.Y);
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP3
                pointX = (pbxP3.Location.X - p1X) * imageSize.Width / 400 - 1;
                pointY = (pbxP3.Location.Y - p1Y - _P2Limit.Y) * imageSize.Height / (_P3Limit.Y - _P2Limit.Y) - 1;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP4
                pointX = (pbxP4.Location.X - p1X) * imageSize.Width / 400;
                pointY = (pbxP4.Location.Y - p1Y - _P1Limit.Y) * imageSize.Height / (_P4Limit.Y - _P1Limit.Y) - 1;
                cutoutList.Add(new Point(pointX, pointY));
            }
            else
            {
                // Tall frames fill 300 px down inside a horizontally centred column. Example
                // 600x800: ratio 75, dspWidth 225 rounded to 226, x limits 87..313, so a marker
                // centred at x = 313 maps to (313 - 87) * 600 / 226 - 1 = 599.
                dspWidth = 300 * imageSize.Width / imageSize.Height;
                dspHeight = 300;
                if (dspWidth % 2 == 1)
                {
                    dspWidth = dspWidth + 1;
                }

                // 画像上のP1
                pointX = (pbxP1.Location.X - p3X - _P1Limit.X) * imageSize.Width / (_P2Limit.X - _P1Limit.X);
                pointY = (pbxP1.Location.Y - p3Y) * imageSize.Height / 300;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP2
                pointX = (pbxP2.Location.X - p3X - _P1Limit.X) * imageSize.Width / (_P2Limit.X - _P1Limit.X) - 1;
                pointY = (pbxP2.Location.Y - p3Y) * imageSize.Height / 300;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP3
                pointX = (pbxP3.Location.X - p3X - _P4Limit.X) * imageSize.Width / (_P3Limit.X - _P4Limit.X) - 1;
                pointY = (pbxP3.Location.Y - p3Y) * imageSize.Height / 300 - 1;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP4
                pointX = (pbxP4.Location.X - p3X - _P4Limit.X) * imageSize.Width / (_P3Limit.X - _P4Limit.X);
                pointY = (pbxP4.Location.Y - p3Y) * imageSize.Height / 300 - 1;
                cutoutList.Add(new Point(pointX, pointY));
            }

            // 判定設定情報
            _judgementSettings.CameraDioSetting.CutoutList.Clear();
            // Settings get TL, TR, BL, BR, so index 3 (bottom-left) goes in before index 2
            // (bottom-right) from the clockwise list.
            _judgementSettings.TopLeft = cutoutList[0];
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutoutList[0]);
            _judgementSettings.TopRight = cutoutList[1];
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutoutList[1]);
            _judgementSettings.BottomLeft = cutoutList[3];
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutoutList[3]);
            _judgementSettings.BottomRight = cutoutList[2];
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutoutList[2]);
            _judgementSettings.CameraDioSetting.Interval = _judgementSettings.Interval;
            _judgementSettings.CameraDioSetting.PersonDetMask = _judgementSettings.PersonDetMask;
            _judgementSettings.CameraDioSetting.PopupDet = _judgementSettings.PopupDet;

            if (_judgementSettings.JudgmentLevel == 1)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level1;
            }
            else if (_judgementSettings.JudgmentLevel == 2)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level2;
            }
            else if (_judgementSettings.JudgmentLevel == 3)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level3;
            }
            else if (_judgementSettings.JudgmentLevel == 4)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }
            else if (_judgementSettings.JudgmentLevel == 5)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level5;
            }
            else if (_judgementSettings.JudgmentLevel == 6)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level6;
            }
            else if (_judgementSettings.JudgmentLevel == 7)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level7;
            }
            else
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
            }

            _judgementSettings.ImageSize = imageSize;

            return _judgementSettings;
        }

        // 判定設定情報を表示イメージでセットを行う
        public void SetCameraJudgementSettings(ClsProjectorInfo projInfo)
        {
            // 判定設定情報を取得
            _judgementSettings.ImageData = projInfo.NetworkCameraJudgment.ImageData;
            // Loads the saved settings from projInfo into _judgementSettings and the controls,
            // then places the markers. They go to the saved image-pixel corners when ValidJudgment
            // is true, otherwise onto the full display area. Writing tbxInterval.Text raises
            // TextChanged; when this runs before Load, Load clears the resulting change flag.
            _judgementSettings.Interval = projInfo.NetworkCameraJudgment.Interval;
            _judgementSettings.JudgmentLevel = projInfo.NetworkCameraJudgment.JudgmentLevel;
            _judgementSettings.NoSignalCheck = projInfo.NetworkCameraJudgment.NoSignalCheck;
            _judgementSettings.PowerOnCheck = projInfo.NetworkCameraJudgment.PowerOnCheck;
            _judgementSettings.ValidJudgment = projInfo.NetworkCameraJudgment.ValidJudgment;
            _judgementSettings.PersonDetMask = projInfo.NetworkCameraJudgment.PersonDetMask;
            _judgementSettings.PopupDet = projInfo.NetworkCameraJudgment.PopupDet;

            // 判定設定情報
            _judgementSettings.CameraDioSetting.Interval = projInfo.NetworkCameraJudgment.Interval;
            // The DioLevel mirror receives the same interval and detection flags.
            _judgementSettings.CameraDioSetting.PersonDetMask = projInfo.NetworkCameraJudgment.PersonDetMask;
            _judgementSettings.CameraDioSetting.PopupDet = projInfo.NetworkCameraJudgment.PopupDet;

            // Levels 1 to 7 select the matching DioLevel and bar position; any other value falls
            // back to level 4.
            if (projInfo.NetworkCameraJudgment.JudgmentLevel == 1)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level1;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 2)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level2;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 3)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level3;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 4)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 5)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level5;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 6)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level6;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 7)
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level7;
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else
            {
                _judgementSettings.CameraDioSetting.Level = DioLevel.Level4;    // 判定レベル：４（ひょうじゅん）
                trkBarJudgmentLevel.Value = 4;
            }

            // The cutout is rebuilt in TL, TR, BL, BR order from the saved corners, still in image
            // pixels here.
            _judgementSettings.CameraDioSetting.CutoutList.Clear();
            Point cutout;
            cutout = projInfo.NetworkCameraJudgment.TopLeft;                         // 左上点
            _judgementSettings.TopLeft = cutout;
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutout);
            cutout = projInfo.NetworkCameraJudgment.TopRight;                        // 右上点
            _judgementSettings.TopRight = cutout;
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutout);
            cutout = projInfo.NetworkCameraJudgment.BottomLeft;                      // 左下点
            _judgementSettings.BottomLeft = cutout;
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutout);
            cutout = projInfo.NetworkCameraJudgment.BottomRight;                     // 右下点
            _judgementSettings.BottomRight = cutout;
            _judgementSettings.CameraDioSetting.CutoutList.Add(cutout);

            // 判定間隔取得
            if ((projInfo.NetworkCameraJudgment.Interval >= 1) && (projInfo.NetworkCameraJudgment.Interval <= 10))
            {
                // Intervals outside 1 to 10 are replaced by 1 in both the box and the settings.
                tbxInterval.Text = projInfo.NetworkCameraJudgment.Interval.ToString();
                _judgementSettings.Interval = projInfo.NetworkCameraJudgment.Interval;
            }
            else
            {
                tbxInterval.Text = "1";
                _judgementSettings.Interval = 1;
            }

            // Setting Checked raises CheckedChanged, which forces both options off in a 32-bit
            // process.
            cbxPersonDetect.Checked = _judgementSettings.PersonDetMask;
            cbxPopupDetect.Checked = _judgementSettings.PopupDet;

            // 判定感度取得
            if ((projInfo.NetworkCameraJudgment.JudgmentLevel >= 1) && (projInfo.NetworkCameraJudgment.JudgmentLevel <= 7))
            {
                // The same level range check again, this time also updating JudgmentLevel.
                trkBarJudgmentLevel.Value = projInfo.NetworkCameraJudgment.JudgmentLevel;
                _judgementSettings.JudgmentLevel = projInfo.NetworkCameraJudgment.JudgmentLevel;
            }
            else
            {
                trkBarJudgmentLevel.Value = 4;
                _judgementSettings.JudgmentLevel = 4;
            }

            // 判定画像取得
            if (File.Exists(projInfo.NetworkCameraJudgment.ImageData))
            {
                // Shows the saved judgement image when its file exists. Image.FromFile keeps the
                // file open until the image is disposed.
                pbxImageData.BackgroundImage = Image.FromFile(projInfo.NetworkCameraJudgment.ImageData);
                pbxImageData.BackgroundImageLayout = ImageLayout.Zoom;
            }


            if (projInfo.NetworkCameraJudgment.ValidJudgment)
            {
                //現在の位置を代入
                int pointX;
                // This block maps the saved image-pixel corners onto the display.
                int pointY;

                List<Point> cutoutList = new List<Point>();
                Point location = pbxImageData.Location;                              // エリア情報
                Point point = new Point();
                Point point1 = new Point();
                Point offset = new Point();

                // initPoint is the box location less half a marker, so adding display coordinates
                // to it gives a marker location whose centre sits on them.
                Point initPoint = new Point((location.X - pbxP1.Width / 2), (location.Y - pbxP1.Width / 2));

                Size imageSize = projInfo.NetworkCameraJudgment.ImageSize;
                _judgementSettings.ImageSize = imageSize;

                // Without a stored size the camera is asked for one. When that call returns false,
                // 800x600 is assumed.
                if ((imageSize.Width == 0) || (imageSize.Height == 0))
                {
                    if (!GetCameraImage(projInfo, out imageSize))
                    {
                        imageSize.Width = 800;
                        imageSize.Height = 600;
                    }
                }
                // Excel No:#513 ネットワークカメラの選択位置を再設定できない
                if (projInfo.NetworkCameraJudgment.CameraDioSetting == null)
                {
                    // With no CameraDioSetting the corners reset to the full frame, ending at
                    // width - 1 and height - 1.
                    projInfo.NetworkCameraJudgment.TopLeft = new Point(0, 0);
                    projInfo.NetworkCameraJudgment.TopRight = new Point(imageSize.Width - 1, 0);
                    projInfo.NetworkCameraJudgment.BottomLeft = new Point(0, imageSize.Height - 1);
                    projInfo.NetworkCameraJudgment.BottomRight = new Point(imageSize.Width - 1, imageSize.Height - 1);
                }
                else
                {
                    // Otherwise each coordinate strictly greater than the frame size is clamped to
                    // size - 1. A value exactly equal to the size passes through unchanged.
                    Point tmpPoint=new Point();
                    if (projInfo.NetworkCameraJudgment.TopLeft.X > imageSize.Width)
                        tmpPoint.X = imageSize.Width - 1;
                    else
                        tmpPoint.X = projInfo.NetworkCameraJudgment.TopLeft.X;
                    if (projInfo.NetworkCameraJudgment.TopLeft.Y > imageSize.Height)
                        tmpPoint.Y = imageSize.Height - 1;
                    else
                        tmpPoint.Y = projInfo.NetworkCameraJudgment.TopLeft.Y;
                    projInfo.NetworkCameraJudgment.TopLeft = tmpPoint;

                    if (projInfo.NetworkCameraJudgment.TopRight.X > imageSize.Width)
                        tmpPoint.X = imageSize.Width - 1;
                    else
                        tmpPoint.X = projInfo.NetworkCameraJudgment.TopRight.X;
                    if (projInfo.NetworkCameraJudgment.TopRight.Y > imageSize.Height)
                        tmpPoint.Y = imageSize.Height - 1;
                    else
                        tmpPoint.Y = projInfo.NetworkCameraJudgment.TopRight.Y;
                    projInfo.NetworkCameraJudgment.TopRight = tmpPoint;

                    if (projInfo.NetworkCameraJudgment.BottomLeft.X > imageSize.Width)
                        tmpPoint.X = imageSize.Width - 1;
                    else
                        tmpPoint.X = projInfo.NetworkCameraJudgment.BottomLeft.X;
                    if (projInfo.NetworkCameraJudgment.BottomLeft.Y > imageSize.Height)
                        tmpPoint.Y = imageSize.Height - 1;
                    else
                        tmpPoint.Y = projInfo.NetworkCameraJudgment.BottomLeft.Y;
                    projInfo.NetworkCameraJudgment.BottomLeft = tmpPoint;

                    if (projInfo.NetworkCameraJudgment.BottomRight.X > imageSize.Width)
                        tmpPoint.X = imageSize.Width - 1;
                    else
                        tmpPoint.X = projInfo.NetworkCameraJudgment.BottomRight.X;
                    if (projInfo.NetworkCameraJudgment.BottomRight.Y > imageSize.Height)
                        tmpPoint.Y = imageSize.Height - 1;
                    else
                        tmpPoint.Y = projInfo.NetworkCameraJudgment.BottomRight.Y;
                    projInfo.NetworkCameraJudgment.BottomRight = tmpPoint;

                }

                // The same integer aspect test as the other conversions: 133 or more counts as
                // wide.
                float iLandscape = imageSize.Width * 100 / imageSize.Height;
                int dspWidth = 400;
                int dspHeight = 300;

                offset = new Point();

                if (iLandscape >= 133) // 横長の画像
                {
                    dspWidth = 400;
                    dspHeight = 400 * imageSize.Height / imageSize.Width;
                    if (dspHeight % 2 == 1)
                    {
                        dspHeight = dspHeight + 1;
                    }
                    // Centres the band vertically: for 1280x720, dspHeight 226 gives an offset of
                    // (300 - 226) / 2 = 37.
                    offset.Y = (300 - dspHeight) / 2;                                   // OffsetのY値

                    // P1
                    point1 = projInfo.NetworkCameraJudgment.TopLeft;                    // 左上点
                    // Odd coordinates are rounded up to even before scaling. The conversion back
                    // subtracts 1 at the far edges, so a stored 1279 becomes 1280 here and maps to
                    // display x 400.
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP1.Location = new Point(pointX, pointY);

                    // P2
                    point1 = projInfo.NetworkCameraJudgment.TopRight;                   // 右上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP2.Location = new Point(pointX, pointY);

                    // P3
                    point1 = projInfo.NetworkCameraJudgment.BottomRight;                // 右下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    // Example 1280x720, with BottomRight saved as (1279,719): rounded to
                    // (1280,720), it gives display (400, 226 + 37 = 263), which is the
                    // bottom-right limit.
                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP3.Location = new Point(pointX, pointY);

                    // P4
                    point1 = projInfo.NetworkCameraJudgment.BottomLeft;                 // 左下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP4.Location = new Point(pointX, pointY);
                }
                else
                {
                    dspWidth = 300 * imageSize.Width / imageSize.Height;
                    dspHeight = 300;
                    if (dspWidth % 2 == 1)
                    {
                        dspWidth = dspWidth + 1;
                    }
                    // Centres the column horizontally: for 600x800, (400 - 226) / 2 = 87.
                    offset.X = (400 - dspWidth) / 2;                                     // OffsetのX値

                    // P1
                    point1 = projInfo.NetworkCameraJudgment.TopLeft;                     // 左上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP1.Location = new Point(pointX, pointY);

                    // P2
                    point1 = projInfo.NetworkCameraJudgment.TopRight;                    // 右上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP2.Location = new Point(pointX, pointY);

                    // P3
                    point1 = projInfo.NetworkCameraJudgment.BottomRight;                // 右下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP3.Location = new Point(pointX, pointY);

                    // P4
                    point1 = projInfo.NetworkCameraJudgment.BottomLeft;                 // 左下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + initPoint.Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + initPoint.X);
                    cutoutList.Add(new Point(pointX, pointY));                          // 選択領域ポイント
                    pbxP4.Location = new Point(pointX, pointY);
                }

                // Writes display-coordinate corners back into _judgementSettings from the marker
                // centres.
                DrawRectangle(true);

            }
            else
            {
                // When ValidJudgment is false the outline covers the full display area, which also
                // moves the markers there.
                DrawRectangle(false);

            }

        }

        /// <summary>
        /// Asks the camera for a frame only to learn its size, then disposes it. It returns false
        /// when the frame is narrower than 640 or shorter than 360, and the size is still passed
        /// out. If every request throws, the flag keeps its initial true and the size stays
        /// 800x600.
        /// </summary>
        private bool GetCameraImage(ClsProjectorInfo proj, out Size size)
        {
            bool bImageOk = true;
            Size rtnSize = new Size(800, 600);

            int cameraAccessPort = TALTEREL.Controller.AppConfigManager.Instance.Config.CameraAccessPort;
            // The formats are tried in the same order and with the same fallback as the capture
            // button.
            foreach (string command in CAMERA_COMMAND_FORMAT)
            {
                try
                {
                    HttpWebRequest webReq = WebRequest.Create(string.Format(command,
                        proj.NetworkCameraIP, cameraAccessPort)) as HttpWebRequest;

                    webReq.Credentials = new NetworkCredential(proj.NetworkCameraUserName, proj.NetworkCameraPassword);
                    webReq.Timeout = DEFAULT_TIME_OUT;

                    using (var response = webReq.GetResponse() as HttpWebResponse)
                    {
                        using (Stream ms = response.GetResponseStream())
                        {
                            Image cameraImage = Image.FromStream(ms);
                            rtnSize = cameraImage.Size;
                            if ((rtnSize.Width < 640) || (rtnSize.Height < 360))
                            {
                                bImageOk = false;
                            }
                            else
                            {
                                bImageOk = true;
                            }
                            // The frame is needed only for its size, so it is released at once.
                            cameraImage.Dispose();
                        }
                    }
                }
                catch
                {
                    continue;
                }
                break;
            }

            size = rtnSize;

            return bImageOk;
        }

        #endregion // 判定設定情報

        /// <summary>
        /// Must run before the form is shown, because Load and the capture path read _projInfo
        /// without a null check.
        /// </summary>
        public void SetProjInfo(ClsProjectorInfo info)
        {
            _projInfo = info;
        }

        /// <summary>
        /// メッセージ表示結果を返す
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private DialogResult _ShowMessage(string msg, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Thin wrapper so the call can be bound to ShowMessageDelegate.
            return ClsBRIRORENMisc.ShowMessage(msg, title, buttons, icon);
        }

        /// <summary>
        /// メッセージ表示結果を返す
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private delegate DialogResult ShowMessageDelegate(string msg, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon);
        /// <summary>
        /// Shows a message from any thread. Off the UI thread, Invoke runs _ShowMessage on the UI
        /// thread and blocks until the dialog closes, then returns its result.
        /// </summary>
        private DialogResult _ShowMessageInvoke(string msg, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult result;

            if (InvokeRequired)
            {
                result = (DialogResult)Invoke(
                    new ShowMessageDelegate(_ShowMessage),
                    msg, title, buttons, icon);
            }
            else
            {
                result = _ShowMessage(msg, title, buttons, icon);
            }

            return result;
        }

        #region BsLib処理
        /// <summary>
        /// プレビュー開始停止動作処理
        /// </summary>
        private void btnPreviewStartStop_Click(object sender, EventArgs e)
        {
            // Add Start START 00010
            if (_bBsLibProcessStart)
            {
                // While a run is active the button works as stop: it only raises both stop flags
                // and returns. The worker notices them at its next check, and UpdateBsLibFinish
                // restores the UI.
                _abort = true;
                _bAutoJudgeCancelFlag = true;
                return;
            }
            // Add Start END 00010

            if (pbxImageData.BackgroundImage == null) { return; }

            // Starting a run needs a displayed frame. The user picks which kind of image is
            // judged, and the markers are converted to image pixels. Seven BsLib2 contexts are
            // created with thresholds 1 to 7, and BsLibProcessThread then runs them on a
            // background thread.
            _abort = false;
            _bAutoJudgeCancelFlag = false;


            // 自動判定実行（初期値設定）
            _bAutoSetting = true;

            // プレビュー表示の設定
            SetPreviewDisplay(false);       // プレビュー表示初期設定

            // 自動判定実行画像選択モード
            using (CameraJudgmentImageSelectForm judgmentSelectFrm = new CameraJudgmentImageSelectForm())
            {
                // No sets _bSelectImage to 1 and Yes sets it to 0. Closing the dialog any other
                // way abandons the start before the run flag and buttons change.
                DialogResult result = judgmentSelectFrm.ShowDialog();
                // 外光画像
                if (result == DialogResult.No)
                {
                    _bSelectImage = 1;  // 外光
                }
                // 投写画像
                else if (result == DialogResult.Yes)
                {
                    _bSelectImage = 0;  // 投写
                }
                else
                {
                    return;
                }
            }

            // FormClosing waits on this flag until UpdateBsLibFinish clears it.
            _bAutoJudgeStartFlag = true;

            // Manual, capture, web and area buttons are greyed out for the run; UpdateBsLibFinish
            // restores them.
            btnPreviewManualSettings.Enabled = false;
            this.btnPreviewManualSettings.BackColor = System.Drawing.SystemColors.Control;
            this.btnPreviewManualSettings.ForeColor = System.Drawing.Color.DimGray;

            this.btnImageCapture.Enabled = false;
            this.btnImageCapture.BackColor = System.Drawing.SystemColors.Control;
            this.btnImageCapture.ForeColor = System.Drawing.Color.DimGray;

            this.btnCameraWEB.Enabled = false;
            this.btnCameraWEB.BackColor = System.Drawing.SystemColors.Control;
            this.btnCameraWEB.ForeColor = System.Drawing.Color.DimGray;

            this.btnJudgmentArea.Enabled = false;
            this.btnJudgmentArea.BackColor = System.Drawing.SystemColors.Control;
            this.btnJudgmentArea.ForeColor = System.Drawing.Color.DimGray;

            _abort = false;

            // Progress runs from 0 to 10 in steps of one pass.
            progressBar_Preview.Maximum = PROCESS_COUNT_MAX;    // プロセスバー表示設定
            progressBar_Preview.Value = 0;
            progressBar_Preview.Visible = true;                 // プロセスバー表示設定
            lblPreviewProcess.Visible = true;                   // プロセスバー表示設定
            // The level shown when the run starts.
            _trkbarInit = trkBarJudgmentLevel.Value;            // 初期判定レベル取得

            // From here on the drag handlers refuse to move the markers.
            _bBsLibProcessStart = true;
            btnPreviewStartStop.Text = ClsZendaRa.GetString("CameraJudgmentSettings.PreviewStop");

            // Same display-to-image conversion as SetPointToImageSize, applied to the displayed
            // frame.
            List<Point> cutoutList = new List<Point>();
            Point location = pbxImageData.Location;                              // エリア情報
            int p1X = location.X - (pbxP1.Width / 2);
            int p1Y = location.Y - (pbxP1.Width / 2);
            int p3X = location.X - (pbxP1.Width / 2);
            int p3Y = location.Y - (pbxP1.Width / 2);

            int pointX, pointY;
            Image image = pbxImageData.BackgroundImage;
            float iLandscape = image.Width * 100 / image.Height;
            int dspWidth = 400;
            int dspHeight = 300;

            if (iLandscape >= 133) // 横長の画像
            {
                dspWidth = 400;
                dspHeight = 400 * image.Height / image.Width;
                if (dspHeight % 2 == 1)
                {
                    dspHeight = dspHeight + 1;
                }
                p3Y = 150 - (dspHeight / 2) + location.Y - (pbxP1.Height / 2);

                // 画像上のP1
                pointX = (pbxP1.Location.X - p1X) * image.Width / 400;
                pointY = (pbxP1.Location.Y - p1Y - _P1Limit.Y) * image.Height / (_P4Limit.Y - _P1Limit.Y);
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP2
                pointX = (pbxP2.Location.X - p1X) * image.Width / 400 - 1;
                pointY = (pbxP2.Location.Y - p1Y - _P2Limit.Y) * image.Height / (_P3Limit.Y - _P2Limit.Y);
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP3
                pointX = (pbxP3.Location.X - p1X) * image.Width / 400 - 1;
                pointY = (pbxP3.Location.Y - p1Y - _P2Limit.Y) * image.Height / (_P3Limit.Y - _P2Limit.Y) - 1;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP4
                pointX = (pbxP4.Location.X - p1X) * image.Width / 400;
                pointY = (pbxP4.Location.Y - p1Y - _P1Limit.Y) * image.Height / (_P4Limit.Y - _P1Limit.Y) - 1;
                cutoutList.Add(new Point(pointX, pointY));
            }
            else
            {
                dspWidth = 300 * image.Width / image.Height;
                dspHeight = 300;
                if (dspWidth % 2 == 1)
                {
                    dspWidth = dspWidth + 1;
                }

                // 画像上のP1
                pointX = (pbxP1.Location.X - p3X - _P1Limit.X) * image.Width / (_P2Limit.X - _P1Limit.X);
                pointY = (pbxP1.Location.Y - p3Y) * image.Height / 300;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP2
                pointX = (pbxP2.Location.X - p3X - _P1Limit.X) * image.Width / (_P2Limit.X - _P1Limit.X) - 1;
                pointY = (pbxP2.Location.Y - p3Y) * image.Height / 300;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP3
                pointX = (pbxP3.Location.X - p3X - _P4Limit.X) * image.Width / (_P3Limit.X - _P4Limit.X) - 1;
                pointY = (pbxP3.Location.Y - p3Y) * image.Height / 300 - 1;
                cutoutList.Add(new Point(pointX, pointY));
                // 画像上のP4
                pointX = (pbxP4.Location.X - p3X - _P4Limit.X) * image.Width / (_P3Limit.X - _P4Limit.X);
                pointY = (pbxP4.Location.Y - p3Y) * image.Height / 300 - 1;
                cutoutList.Add(new Point(pointX, pointY));
            }

            // 判定設定情報のポイントを取得した枠情報から取得する。
            _bsLib2Wrapper = new BsLib2Wrapper();
            // The list is reused across runs and cleared here. Each threshold gets its own native
            // context and the same frame and corners.
            _lstBsLib2Info.Clear();

            for (int i = 0; i < BSLIB_JUDGE_NUM; ++i)
            {
                BsLib2Wrapper.ClsBsLib2Info info = new BsLib2Wrapper.ClsBsLib2Info();
                info.Point = _bsLib2Wrapper.CreateBsLibPointer();
                // Thresholds run from 1 to 7 in list order, and JudgeResultCheck relies on list
                // index i matching weight column i.
                info.Threshold = i + 1;
                info.Image = pbxImageData.BackgroundImage;
                info.TopLeft = cutoutList[0];
                info.TopRight = cutoutList[1];
                info.BottomRight = cutoutList[2];
                info.BottomLeft = cutoutList[3];
                _lstBsLib2Info.Add(info);
            }

            // The finish event is reset before the run starts.
            _waitFinish.Reset();

            // スレッド作成
            _thread = new Thread(new ParameterizedThreadStart(BsLibProcessThread));
            // A background thread does not keep the process alive, so the application can exit
            // during a run.
            _thread.IsBackground = true;
            _thread.Start(_lstBsLib2Info);

        }

        /// <summary>
        /// プレビュー手動設定動作処理
        /// </summary>
        private void btnPreviewManualSettings_Click(object sender, EventArgs e)
        {

            // 自動判定前レベルから手動判定を行う。
            _bAutoSetting = false;

            // Switches to choosing the level by hand: shows the track bar and level pictures and
            // clears the cancel flag left by a stopped run.
            if (_bAutoJudgeCancelFlag)
                _bAutoJudgeCancelFlag = false;

            // プレビュー表示の設定
            SetPreviewDisplay(true);
        }

        /// <summary>
        /// BsLib2を使用して判定エリアを自動設定
        /// </summary>
        private void btnJudgmentArea_Click(object sender, EventArgs e)
        {
            // Needs a frame from an earlier capture. It captures again so that detection runs on
            // the latest frame, and returns if that capture failed.
            if (_imageData == null)
            {
                return;
            }

            // Any exception during detection or marker placement is swallowed, leaving the markers
            // where they were or partly moved.
            try
            {
                // 2013.09.05 START
                btnImageCapture_Click(null, null);
                // 2013.09.05 END
                _bsLib2Wrapper = new BsLib2Wrapper();
                BsLib2Wrapper.ClsBsLib2Info info = new BsLib2Wrapper.ClsBsLib2Info();
                // Native context for the detection call, released at the end of the try block.
                info.Point = _bsLib2Wrapper.CreateBsLibPointer();
                // 2013.09.05 START

                if (this._imageData == null)
                    return;

                // 現在画像を判定して、映像エリアの座標を取得する
                byte[] imgDatas = ImageToBinary(_imageData);
                // The BMP bytes are copied into CoTaskMem memory for the native call. The size is
                // the element size, 1 byte, times the length.
                int dataSize = Marshal.SizeOf(imgDatas[0]) * imgDatas.Length;
                IntPtr pnt = Marshal.AllocCoTaskMem(dataSize);
                Marshal.Copy(imgDatas, 0, pnt, imgDatas.Length);
                BsLib2Wrapper.BsAutoParam autoParam = new BsLib2Wrapper.BsAutoParam();
                int retValue = _bsLib2Wrapper.ExecuteAutoAreaSelectBsLib(info, pnt, imgDatas.Length, out autoParam);
                // A positive return means corners were found.
                if (retValue > 0)
                {
                    int ImageWidth = _imageData.Width;
                    int ImageHeight = _imageData.Height;
                    BsLib2Wrapper.BsAutoParam baseParam = new BsLib2Wrapper.BsAutoParam();
                    // CheckAutoParam orders the corners. A right or bottom coordinate beyond the
                    // frame rejects the result.
                    baseParam = this.CheckAutoParam(autoParam);
                    bool bIllegalData = false;
                    if (baseParam._x2 > ImageWidth) bIllegalData = true;
                    if (baseParam._x3 > ImageWidth) bIllegalData = true;
                    if (baseParam._y3 > ImageHeight) bIllegalData = true;
                    if (baseParam._y4 > ImageHeight) bIllegalData = true;

                    // Rejected detection: warns, then falls back to the saved corners with right
                    // and bottom values clamped to the frame. They are stored back in the
                    // projector info before the markers are placed.
                    if (bIllegalData)
                    {
                        // 警告画面
                        IxritecMessageBox.Show(ClsZendaRa.GetString("CameraJudgmentSettings.AutoJudgmentArea_NotDetect"),
                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning, FormStartPosition.CenterParent);

                        // 自動判定で不正な値が出たら、デフォルト値を使用する。
                        autoParam._x1 = this._projInfo.NetworkCameraJudgment.TopLeft.X;
                        autoParam._x2 = this._projInfo.NetworkCameraJudgment.TopRight.X;
                        autoParam._x3 = this._projInfo.NetworkCameraJudgment.BottomRight.X;
                        autoParam._x4 = this._projInfo.NetworkCameraJudgment.BottomLeft.X;
                        autoParam._y1 = this._projInfo.NetworkCameraJudgment.TopLeft.Y;
                        autoParam._y2 = this._projInfo.NetworkCameraJudgment.TopRight.Y;
                        autoParam._y3 = this._projInfo.NetworkCameraJudgment.BottomRight.Y;
                        autoParam._y4 = this._projInfo.NetworkCameraJudgment.BottomLeft.Y;

                        // ＃511 ＃512対応
                        if (_imageData.Width < (autoParam._x2 + 1))
                            autoParam._x2 = (this._imageSize.Width - 1);
                        if (_imageData.Width < (autoParam._x3 + 1))
                            autoParam._x3 = (this._imageSize.Width - 1);
                        if (_imageData.Height < (autoParam._y3 + 1))
                            autoParam._y3 = (this._imageSize.Height - 1);
                        if (_imageData.Height < (autoParam._y4 + 1))
                            autoParam._y4 = (this._imageSize.Height - 1);

                        this._projInfo.NetworkCameraJudgment.TopLeft = new Point(autoParam._x1, autoParam._y1);
                        this._projInfo.NetworkCameraJudgment.TopRight = new Point(autoParam._x2, autoParam._y2);
                        this._projInfo.NetworkCameraJudgment.BottomRight = new Point(autoParam._x3, autoParam._y3);
                        this._projInfo.NetworkCameraJudgment.BottomLeft = new Point(autoParam._x4, autoParam._y4);

                        SetAutoAreaPoint(autoParam, _imageData);
                    }
                    else
                    {
                        SetAutoAreaPoint(baseParam, _imageData);
                    }
                }
                else
                {
                    // Detection failed. With DefaultNetworkCameraSetting the full frame is used,
                    // otherwise the saved corners, clamped as above; both are written back to the
                    // projector info.
                    IxritecMessageBox.Show(ClsZendaRa.GetString("CameraJudgmentSettings.AutoJudgmentArea_NotDetect"),
                        ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning, FormStartPosition.CenterParent);

                    // 自動判定値が取得できない場合、デフォルト値を使用する。
                    int defaultTopLeftX;
                    int defaultTopLeftY;
                    int defaultTopRightX;
                    int defaultTopRightY;
                    int defaultBottomLeftX;
                    int defaultBottomLeftY;
                    int defaultBottomRightX;
                    int defaultBottomRightY;
                    if (this._projInfo.DefaultNetworkCameraSetting == true)
                    {
                        // 初期値の画角：0.0度のとき
                        defaultTopLeftX = 0;
                        defaultTopLeftY = 0;
                        // Last pixel, for example 799 for an 800-wide frame.
                        defaultTopRightX = this._imageSize.Width - 1;
                        defaultTopRightY = 0;
                        defaultBottomLeftX = 0;
                        defaultBottomLeftY = this._imageSize.Height - 1;
                        defaultBottomRightX = this._imageSize.Width - 1;
                        defaultBottomRightY = this._imageSize.Height - 1;
                    }
                    else
                    {
                        defaultTopLeftX = this._projInfo.NetworkCameraJudgment.TopLeft.X;
                        defaultTopLeftY = this._projInfo.NetworkCameraJudgment.TopLeft.Y;
                        defaultTopRightX = this._projInfo.NetworkCameraJudgment.TopRight.X;
                        defaultTopRightY = this._projInfo.NetworkCameraJudgment.TopRight.Y;
                        defaultBottomLeftX = this._projInfo.NetworkCameraJudgment.BottomLeft.X;
                        defaultBottomLeftY = this._projInfo.NetworkCameraJudgment.BottomLeft.Y;
                        defaultBottomRightX = this._projInfo.NetworkCameraJudgment.BottomRight.X;
                        defaultBottomRightY = this._projInfo.NetworkCameraJudgment.BottomRight.Y;

                        // ＃511 ＃512対応
                        if (_imageData.Width < (defaultTopRightX + 1))
                            defaultTopRightX = (this._imageSize.Width - 1);
                        if (_imageData.Width < (defaultBottomRightX + 1))
                            defaultBottomRightX = (this._imageSize.Width - 1);
                        if (_imageData.Height < (defaultBottomRightY + 1))
                            defaultBottomRightY = (this._imageSize.Height - 1);
                        if (_imageData.Height < (defaultBottomLeftY + 1))
                            defaultBottomLeftY = (this._imageSize.Height - 1);
                    }
                    this._projInfo.NetworkCameraJudgment.TopLeft = new Point(defaultTopLeftX, defaultTopLeftY);
                    this._projInfo.NetworkCameraJudgment.TopRight = new Point(defaultTopRightX, defaultTopRightY);
                    this._projInfo.NetworkCameraJudgment.BottomRight = new Point(defaultBottomRightX, defaultBottomRightY);
                    this._projInfo.NetworkCameraJudgment.BottomLeft = new Point(defaultBottomLeftX, defaultBottomLeftY);

                    BsLib2Wrapper.BsAutoParam defaultParam = new BsLib2Wrapper.BsAutoParam();
                    defaultParam._x1 = defaultTopLeftX;
                    defaultParam._x2 = defaultTopRightX;
                    defaultParam._x3 = defaultBottomRightX;
                    defaultParam._x4 = defaultBottomLeftX;
                    defaultParam._y1 = defaultTopLeftY;
                    defaultParam._y2 = defaultTopRightY;
                    defaultParam._y3 = defaultBottomRightY;
                    defaultParam._y4 = defaultBottomLeftY;

                    SetAutoAreaPoint(defaultParam, _imageData);
                }
                if (info != null)
                {
                    // Releases the native context created above.
                    _bsLib2Wrapper.ReleasePointer(info);
                }

            // 2013.09.05 END
            }
            catch
            {
            }

        }

        /// <summary>
        /// 自動判定設定結果情報チェック
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private BsLib2Wrapper.BsAutoParam CheckAutoParam(BsLib2Wrapper.BsAutoParam param)
        {
            // Puts detected corners into the order 1 top-left, 2 top-right, 3 bottom-right, 4
            // bottom-left. After the x2/x4 and y1/y3 exchanges, each point is classed as upper or
            // lower against the mean Y. When exactly two fall on each side, the one of a pair with
            // X below the mean becomes corner 1 or 4. Means are kept times 10 so integers keep one
            // decimal.
            BsLib2Wrapper.BsAutoParam bsParam = new BsLib2Wrapper.BsAutoParam();
            BsLib2Wrapper.BsAutoParam baseParam = new BsLib2Wrapper.BsAutoParam();
            List<Point> pointUpper = new List<Point>();
            List<Point> pointDown = new List<Point>();

            baseParam = param;

            // x2とx4が逆転しているかチェック
            if (param._x2 < param._x4)
            {
                // When x2 is less than x4, baseParam takes x4 as its x2 and x2 as its x4.
                baseParam._x2 = param._x4;
                baseParam._x4 = param._x2;
            }

            // y1とy3が逆転しているかチェック
            if (param._y1 > param._y3)
            {
                // When y1 is greater than y3, baseParam takes y3 as its y1 and y1 as its y3.
                baseParam._y1 = param._y3;
                baseParam._y3 = param._y1;
            }

            bsParam = baseParam;

            // 上下のチェック
            int totalX = (baseParam._x1 + baseParam._x2 + baseParam._x3 + baseParam._x4) * 10 / 4;
            // Example: Ys of 10, 12, 200 and 210 give 432 * 10 / 4 = 1080. The first two (100 and
            // 120 when scaled) are upper, and the others (2000 and 2100) are lower.
            int totalY = (baseParam._y1 + baseParam._y2 + baseParam._y3 + baseParam._y4) * 10 / 4;

            // Strictly below the mean counts as upper; a point exactly on the mean counts as
            // lower.
            if (totalY > baseParam._y1 * 10)
            {
                pointUpper.Add(new Point(baseParam._x1, baseParam._y1));
            }
            else
            {
                pointDown.Add(new Point(baseParam._x1, baseParam._y1));
            }

            if (totalY > baseParam._y2 * 10)
            {
                pointUpper.Add(new Point(baseParam._x2, baseParam._y2));
            }
            else
            {
                pointDown.Add(new Point(baseParam._x2, baseParam._y2));
            }

            if (totalY > baseParam._y3 * 10)
            {
                pointUpper.Add(new Point(baseParam._x3, baseParam._y3));
            }
            else
            {
                pointDown.Add(new Point(baseParam._x3, baseParam._y3));

            }

            if (totalY > baseParam._y4 * 10)
            {
                pointUpper.Add(new Point(baseParam._x4, baseParam._y4));
            }
            else
            {
                pointDown.Add(new Point(baseParam._x4, baseParam._y4));
            }

            // With any split other than two and two, the corners keep their order after the
            // exchanges.
            if (pointUpper.Count == 2)
            {
                if (totalX > pointUpper[0].X * 10)
                {
                    bsParam._x1 = pointUpper[0].X;
                    bsParam._y1 = pointUpper[0].Y;
                    bsParam._x2 = pointUpper[1].X;
                    bsParam._y2 = pointUpper[1].Y;
                }
                else
                {
                    bsParam._x1 = pointUpper[1].X;
                    bsParam._y1 = pointUpper[1].Y;
                    bsParam._x2 = pointUpper[0].X;
                    bsParam._y2 = pointUpper[0].Y;
                }
            }

            // Of the two lower points, the left one becomes corner 4 and the other corner 3.
            if (pointDown.Count == 2)
            {
                if (totalX > pointDown[0].X * 10)
                {
                    bsParam._x4 = pointDown[0].X;
                    bsParam._y4 = pointDown[0].Y;
                    bsParam._x3 = pointDown[1].X;
                    bsParam._y3 = pointDown[1].Y;
                }
                else
                {
                    bsParam._x4 = pointDown[1].X;
                    bsParam._y4 = pointDown[1].Y;
                    bsParam._x3 = pointDown[0].X;
                    bsParam._y3 = pointDown[0].Y;
                }
            }

            return bsParam;
        }



        #region 判定処理
        /// <summary>
        /// 画像取得
        /// </summary>
        /// <returns></returns>
        private Image GetImageData()
        {
            // Fetches a frame into the background without touching _imageData or the web flag. It
            // returns whatever background is set, which is the previous one when every request
            // fails.
            int cameraAccessPort = TALTEREL.Controller.AppConfigManager.Instance.Config.CameraAccessPort;
            foreach (string command in CAMERA_COMMAND_FORMAT)
            {
                try
                {
                    HttpWebRequest webReq = WebRequest.Create(string.Format(command,
                        _projInfo.NetworkCameraIP, cameraAccessPort)) as HttpWebRequest;

                    webReq.Credentials = new NetworkCredential(_projInfo.NetworkCameraUserName, _projInfo.NetworkCameraPassword);
                    webReq.Timeout = DEFAULT_TIME_OUT;

                    using (var response = webReq.GetResponse() as HttpWebResponse)
                    {
                        using (Stream ms = response.GetResponseStream())
                        {
                            Image cameraImage = Image.FromStream(ms);
                            Size imgSize = cameraImage.Size;
                            pbxImageData.BackgroundImage = cameraImage;
                            pbxImageData.BackgroundImageLayout = ImageLayout.Zoom;
                        }
                    }
                }
                catch
                {
                    continue;
                }

                break;
            }

            return pbxImageData.BackgroundImage;
        }

        /// <summary>
        /// 判定処理終了時の画面制御
        /// </summary>
        private delegate void UpdateBsLibFinishDelegate();
        /// <summary>
        /// Runs on the UI thread after the worker ends, whether it finished, was stopped or threw.
        /// It weights the per-level counts, picks the threshold with the best weighted score that
        /// reaches the limit, applies it to the bar and settings, and reports the outcome. Finally
        /// it restores the buttons and clears the run flags.
        /// </summary>
        private void UpdateBsLibFinish()
        {
            btnPreviewStartStop.Text = ClsZendaRa.GetString("CameraJudgmentSettings.PreviewStart");
            lblPreviewProcess.Text = string.Empty;
            lblPreviewProcess.Visible = true;                   // プロセスバー表示設定
            progressBar_Preview.Visible = false;                // プロセスバー表示設定

            // The worker has ended, so the reference is dropped.
            _thread = null;

            // 前回結果に重み付けを行う
            JudgeResultCheck(_lstBsLib2Info, _bSelectImage);

            // 自動判定が成功しているレベル探索
            bool bExecuteFlag = false;
            int iMinThreshold = 4;
            int iFailCount = 0;
            // limitScore is 4 when _bSelectImage is 0 and 7 otherwise. Weighted scores are 8 times
            // a weight, truncated, so with 4 any weight of at least 0.5 passes. With 7 only the
            // 1.0 column passes, since 8 * 0.7 = 5.6 truncates to 5.
            int limitScore = 4;     // 外光判定なら４、投影判定なら７
            if (_bSelectImage == 0)
            {
                limitScore = 4; //外光
            }
            else
            {
                limitScore = 7; //投射
            }

            int maxScore = -1;
            int threshold = -1;
            int NojudgeArea = 0;

            foreach (BsLib2Wrapper.ClsBsLib2Info iterate in _lstBsLib2Info)
            {
                if (iterate.PictureResult >= limitScore) // 外光>=最大判定回数、投影>=7の場合：有効
                {
                    bExecuteFlag = true;
                }
                else
                {
                    bExecuteFlag = false;
                }

                if (bExecuteFlag) // 外光4～7、投影7～8の場合：有効
                {
                    // A score only replaces the best when strictly greater, so ties keep the lower
                    // threshold.
                    if (maxScore == -1)
                    {
                        threshold = iterate.Threshold;
                        maxScore = iterate.PictureResult;

                    }
                    else if (maxScore < iterate.PictureResult)
                    {
                        threshold = iterate.Threshold;
                        maxScore = iterate.PictureResult;
                    }
                }

                //手動判定の場合は失敗回数をカウント
                if (!_bAutoSetting)
                {
                    // The manual and automatic branches count the same thing: levels whose
                    // weighted score is 0, for thresholds 1 to 7.
                    if (iterate.PictureResult == 0)
                    {
                        switch (iterate.Threshold)
                        {
                            case 1:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 2:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 3:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 4:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 5:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 6:
                                {
                                    iFailCount++;
                                    break;
                                }
                            case 7:
                                {
                                    iFailCount++;
                                    break;
                                }
                        }
                    }
                }

                //自動判定の場合も失敗回数をカウント
                else if (iterate.PictureResult == 0)
                {
                    switch (iterate.Threshold)
                    {
                        case 1:
                            {
                                iFailCount++;
                                break;
                            }
                        case 2:
                            {
                                iFailCount++;
                                break;
                            }
                        case 3:
                            {
                                iFailCount++;
                                break;
                            }
                        case 4:
                            {
                                iFailCount++;
                                break;
                            }
                        case 5:
                            {
                                iFailCount++;
                                break;
                            }
                        case 6:
                            {
                                iFailCount++;
                                break;
                            }
                        case 7:
                            {
                                iFailCount++;
                                break;
                            }
                    }
                }

                // Read from each entry's pass-0 data in turn, so the last level's value is the one
                // kept.
                NojudgeArea = iterate.GetBsPrevData(0)._NojudgeArea;
            }

            // When no level reached the limit, level 4 remains the result.
            if (maxScore != -1)
            {
                iMinThreshold = threshold;
            }

            //判定に成功したレベルがある場合
            if (iFailCount < BSLIB_JUDGE_NUM)
            {
                // At least one level scored above 0. Setting Value in code does not raise Scroll,
                // so the settings level is assigned here too.
                trkBarJudgmentLevel.Value = iMinThreshold;
                _judgementSettings.JudgmentLevel = iMinThreshold;

                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;

                // Localised name of the chosen level for the completion message, with level 4's
                // name as the fallback.
                string levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level4");
                switch (iMinThreshold)
                {
                    case 1:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level1");
                            break;
                        }
                    case 2:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level2");
                            break;
                        }
                    case 3:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level3");
                            break;
                        }
                    case 4:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level4");
                            break;
                        }
                    case 5:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level5");
                            break;
                        }
                    case 6:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level6");
                            break;
                        }
                    case 7:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level7");
                            break;
                        }
                    default:
                        {
                            levelText = ClsZendaRa.GetString("CameraJudgmentSettings.Label_Level4");
                            break;
                        }
                }
                // A no-judge value above 50 selects the warning wording of the completion message.
                if (NojudgeArea > 50)
                {
                    IxritecMessageBox.Show(
                        String.Format(
                        ClsZendaRa.GetString("CameraJudgmentSettings.Label_PreviewProcessCompleteWarning"), levelText),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
                else
                {
                    IxritecMessageBox.Show(
                        String.Format(
                        ClsZendaRa.GetString("CameraJudgmentSettings.Label_PreviewProcessComplete"), levelText),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                        );
                }
            }
            else
            {
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                // Every level scored 0. The message differs depending on whether the run was
                // stopped.
                if (_bAutoJudgeCancelFlag)
                {
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString("CameraJudgmentSettings.Label_CancelFailed"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    IxritecMessageBox.Show(
                        ClsZendaRa.GetString("CameraJudgmentSettings.Label_PreviewProcessFailed"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }

            progressBar_Preview.Visible = false;                // プロセスバー表示設定
            lblPreviewProcess.Visible = false;                  // プロセスバー表示設定


            btnPreviewManualSettings.Enabled = true;
            this.btnPreviewManualSettings.BackColor = System.Drawing.Color.Black;
            this.btnPreviewManualSettings.ForeColor = System.Drawing.Color.White;

            this.btnImageCapture.Enabled = true;
            this.btnImageCapture.BackColor = System.Drawing.Color.Black;
            this.btnImageCapture.ForeColor = System.Drawing.Color.White;

            this.btnCameraWEB.Enabled = true;
            this.btnCameraWEB.BackColor = System.Drawing.Color.Black;
            this.btnCameraWEB.ForeColor = System.Drawing.Color.White;

            this.btnJudgmentArea.Enabled = true;
            this.btnJudgmentArea.BackColor = System.Drawing.Color.Black;
            this.btnJudgmentArea.ForeColor = System.Drawing.Color.White;

            // Cleared last, which unlocks the markers and lets FormClosing's wait loop end.
            _bBsLibProcessStart = false;
            _bAutoJudgeStartFlag = false;
        }

        /// <summary>
        /// 前回判定結果情報重み付けを行う（画像内最大スコアを求める）
        /// </summary>
        /// <param name="lstBsLib">BsLibリスト</param>
        /// <param name="iMove">動作判定画像（0：外光、1：投影）</param>
        private void JudgeResultCheck(List<BsLib2Wrapper.ClsBsLib2Info> lstBsLib, int iMove)
        {
            // 補正ウエイト（0：外光、1：投影）
            int limitScore = 4;     // 外光判定なら４、投影判定なら７

            // Turns each level's raw hit count into a weighted score in place. A count reaching
            // the limit (4 when iMove is 0, else 7) becomes 8, and anything lower becomes 0. The
            // mean absolute change of BsPrevD._TValue across passes picks a weight row, and the
            // score becomes 8 or 0 times that level's weight, truncated.
            if (iMove == 0)
            {
                limitScore = 4; //外光
            }
            else
            {
                limitScore = 7; //投影
            }

            for (int i = 0; i < lstBsLib.Count; ++i)
            {

                if (lstBsLib[i].PictureResult >= limitScore) // 外光>=最大判定回数、投影>=7の場合：有効
                {
                    lstBsLib[i].PictureResult = 8;
                }
                else
                {
                    lstBsLib[i].PictureResult = 0;
                }


                // 連続した失敗回数チェック（ウエイトテーブル補正値＝σ(各レベル)1.0未満の場合、補正値が0.3より大きい場合：小、それ以外：中）
                float absValue = 0;

                // Passes 2 to 9 each add |T[n] - T[n-1]|, eight differences in all, hence the
                // division by 8.
                for (int num = 0; num < THREAD_MAX; ++num)
                {
                    if (num >= 2)
                    {
                        BsLib2Wrapper.BsPrevD beforePrevD = lstBsLib[i].GetBsPrevData(num - 1);
                        BsLib2Wrapper.BsPrevD alterPrevD = lstBsLib[i].GetBsPrevData(num);
                        absValue += Math.Abs(alterPrevD._TValue - beforePrevD._TValue);
                    }
                }

                float averageAbs = absValue / 8;

                // For iMove 0, a mean change below 1 uses row 0, which peaks at threshold 5;
                // otherwise row 1, peaking at threshold 4. For other iMove values, a mean change
                // above 0.3 uses row 2, peaking at threshold 3, otherwise row 1. Example: row 0 at
                // threshold 1 scores (int)(8 * 0.3) = 2.
                if (iMove == 0)
                {
                    // 外光
                    if (averageAbs < 1)
                    {
                        double score = (double)lstBsLib[i].PictureResult * _weightFactor[0, i];
                        lstBsLib[i].PictureResult = (int)score;
                    }
                    else
                    {
                        double score = (double)lstBsLib[i].PictureResult * _weightFactor[1, i];
                        lstBsLib[i].PictureResult = (int)score;
                    }

                }
                else
                {
                    // 投影
                    if (averageAbs > 0.3)
                    {

                        double score = (double)lstBsLib[i].PictureResult * _weightFactor[2, i];
                        lstBsLib[i].PictureResult = (int)score;
                    }
                    else
                    {
                        double score = (double)lstBsLib[i].PictureResult * _weightFactor[1, i];
                        lstBsLib[i].PictureResult = (int)score;
                    }
                }
            }
        }

        private delegate void UpdateBsLibStatusDelegate(BsLib2Wrapper.ClsBsLib2Info info);
        /// <summary>
        /// Has an empty body, so the worker's queued status calls complete without effect.
        /// </summary>
        private void UpdateBsLibStatus(BsLib2Wrapper.ClsBsLib2Info info)
        {

        }

        /// <summary>
        /// 画像判定ステータス情報の更新
        /// </summary>
        private delegate void UpdateImageDataDelegate(Image image, int count, int max);
        /// <summary>
        /// Queued by the worker at the start of each pass. It captures a new frame here on the UI
        /// thread, so the requests can block the form for up to their timeouts. Progress then shows
        /// as a percentage: pass 3 of 10 reads 30.
        /// </summary>
        private void UpdateImageData(Image image, int count, int max)
        {
            btnImageCapture_Click(null, null);
            // After a stop the capture still happens, but the progress display is left alone.
            if (_abort) return;
            lblPreviewProcess.Text = string.Format(ClsZendaRa.GetString("CameraJudgmentSettings.Label_PreviewProcess"), (((count * 100) / max).ToString()));
            lblPreviewProcess.Visible = true;                   // プロセスバー表示設定
            progressBar_Preview.Visible = true;                 // プロセスバー表示設定
            progressBar_Preview.Value = count;                  // プロセスバー表示値設定
        }

        /// <summary>
        /// Returns a private copy of the current snapshot for the worker thread, or null.
        /// </summary>
        private Image CloneImageData()
        {
            // Runs through Invoke on the UI thread, where captures replace _imageData, so the
            // clone cannot overlap a capture.
            return (_imageData == null) ? null : (Image)_imageData.Clone();
        }

        /// <summary>
        /// 判定処理スレッド
        /// </summary>
        /// <param name="obj">BsLibListオブジェクト（List<BsLib2Wrapper.ClsBsLib2Info>）</param>
        private void BsLibProcessThread(object obj)
        {
            // Makes ten passes. Each pass queues a capture, then takes a private copy of the frame
            // through Invoke; calls marshalled to the control run in the order posted, so the copy
            // follows the capture. The frame is BMP-encoded into unmanaged memory and run through
            // all seven contexts, 200 ms apart. A full run lasts about 2 * 1.4 s + 8 * 6.4 s,
            // close to a minute plus capture time.
            List<BsLib2Wrapper.ClsBsLib2Info> lstBsLib2Info = (List<BsLib2Wrapper.ClsBsLib2Info>)obj;

            try
            {
                for (int num = 0; num < THREAD_MAX; ++num)
                {
                    // 停止ボタン押下、または判定終了時の場合はスレッド処理を終了する
                    if (_abort || _bAutoJudgeCancelFlag)
                    {
                        break;
                    }

                    // 画像を切り替える
                    BeginInvoke(
                        new UpdateImageDataDelegate(UpdateImageData),
                        new object[] { _imageData, num, THREAD_MAX }
                        );
                    // Blocks until the UI thread returns the clone. A failed capture gives null,
                    // and that pass is skipped.
                    Image snapshot = (Image)Invoke(new Func<Image>(CloneImageData));

                    // 画像取得成功時のみ判定する

                    if (snapshot != null)
                    {
                        // 比較元画像
                        byte[] imgDatas = ImageToBinary(snapshot);

                        // 現在画像を判定して、判定結果を取得する
                        int dataSize = Marshal.SizeOf(imgDatas[0]) * imgDatas.Length;
                        // Freed after the level loop, including when a stop breaks out of it.
                        IntPtr dataSource = Marshal.AllocCoTaskMem(dataSize);
                        Marshal.Copy(imgDatas, 0, dataSource, imgDatas.Length);

                        for (int i = 0; i < lstBsLib2Info.Count; ++i)
                        {
                            // 停止ボタン押下、または判定終了時の場合はスレッド処理を終了する
                            if (_abort || _bAutoJudgeCancelFlag)
                            {
                                break;
                            }

                            BsLib2Wrapper.BsPrevD prevD = new BsLib2Wrapper.BsPrevD();
                            int retValue = _bsLib2Wrapper.ExecuteBsLib(lstBsLib2Info[i], dataSource, dataSize, out prevD);
                            // Every pass is stored, including the first two, because
                            // JudgeResultCheck reads TValue from pass 1 on.
                            lstBsLib2Info[i].SetBsPrevData(num, prevD);

                            // From the third pass on, a return of 0 or 1 counts as a judgement,
                            // and one equal to _bSelectImage counts as a hit, so there are at most
                            // eight hits per level.
                            if (num >= 2) // 動画判定回数の場合（３回目以降）
                            {
                                if (retValue == 0 || retValue == 1)
                                {
                                    lstBsLib2Info[i].JudgeCount += 1;
                                    if (retValue == _bSelectImage)
                                    {
                                        lstBsLib2Info[i].PictureResult += 1;
                                    }
                                }
                            }

                            // 比較結果のウィンドウへの通知を行う
                            BeginInvoke(
                                new UpdateBsLibStatusDelegate(UpdateBsLibStatus),
                                new object[] { lstBsLib2Info[i] }
                                );


                            // スレッドの経過時間を待ち合わせる
                            Thread.Sleep(200);
                        }

                        // メモリ割り当て解除
                        Marshal.FreeCoTaskMem(dataSource);
                        // 動画判定回数したら画像を更新する（Image）
                        for (int i = 0; i < lstBsLib2Info.Count; ++i)
                        {
                            // Each entry's previous image is disposed and replaced by this pass's
                            // snapshot, so after the loop all seven entries share one object.
                            if (lstBsLib2Info[i].Image != null)
                            {
                                lstBsLib2Info[i].Image.Dispose();
                                lstBsLib2Info[i].Image = null;
                            }
                            lstBsLib2Info[i].Image = snapshot;
                        }

                        // From the third pass on, the worker pauses 5 s after scoring.
                        if (num >= 2) // 動画判定回数の場合（３回目以降）
                        {
                            // 各レベルの判定確定値を決定するためのディレイ時間
                            Thread.Sleep(DEFAULT_TIME_OUT);
                        }
                    }

                }  // 繰り返し

                // Native contexts are released after the passes, also after a stop. An exception
                // skips this release.
                for (int i = 0; i < lstBsLib2Info.Count; ++i)
                {
                    BsLib2Wrapper.ClsBsLib2Info info = lstBsLib2Info[i];

                    _bsLib2Wrapper.ReleasePointer(info);
                }
            }
            catch
            {
                // Any exception ends the run with _abort set. UpdateBsLibFinish is queued after
                // the try block, so it runs in every case.
                _abort = true;
            }

            // 処理終了のウィンドウへの通知を行う
            BeginInvoke(new UpdateBsLibFinishDelegate(UpdateBsLibFinish)); // INVOKE

        }

        /// <summary>
        /// イメージ変換
        /// </summary>
        /// <param name="targetImage">対象画像</param>
        /// <returns>バイナリデータ</returns>
        private byte[] ImageToBinary(Image targetImage)
        {
            // 対象画像のコピー
            using (MemoryStream binaryData = new MemoryStream())
            {
                // Encodes the image as a complete BMP file, headers included, and returns its
                // bytes. Callers pass these bytes and their count to BsLib2.
                byte[] data;

                binaryData.Position = 0;
                targetImage.Save(binaryData, ImageFormat.Bmp);
                data = new byte[binaryData.Length];
                binaryData.Position = 0;
                binaryData.Read(data, 0, (int)binaryData.Length);
                binaryData.Close();

                return data;
            }
        }
        #endregion 判定処理

        /// <summary>
        /// プレビュー表示の設定
        /// </summary>
        /// <param name="bPreviewFlag">true：設定状態表示、false：未設定状態表示</param>
        private void SetPreviewDisplay(bool bPreviewFlag)
        {
            // true shows the level bar, its labels and the three level pictures, and hides the
            // not-judged notice; false does the reverse.
            if (bPreviewFlag)
            {
                lblPreviewStart.Visible = false;
                lblLevel.Visible = true;
                trkBarJudgmentLevel.Visible = true;
                lblLevel7.Visible = true;
                lblLevel4.Visible = true;
                lblLevel1.Visible = true;
                pbxImageIntense.Visible = true;
                pbxImageStandard.Visible = true;
                pbxImageCalm.Visible = true;
                lblImageIntense.Visible = true;
                lblImageStandard.Visible = true;
                lblImageCalm.Visible = true;
            }
            else
            {
                lblPreviewStart.Visible = true;
                lblLevel.Visible = false;
                trkBarJudgmentLevel.Visible = false;
                lblLevel7.Visible = false;
                lblLevel4.Visible = false;
                lblLevel1.Visible = false;
                pbxImageIntense.Visible = false;
                pbxImageStandard.Visible = false;
                pbxImageCalm.Visible = false;
                lblImageIntense.Visible = false;
                lblImageStandard.Visible = false;
                lblImageCalm.Visible = false;
            }
        }

        /// <summary>
        /// 画像表示エリアのデフォルトポイントの設定
        /// </summary>
        private void SetDefaultPoint(Point p1, Point p2, Point p3, Point p4, Image image)
        {
            // Places the markers on the corners of the displayed frame for its aspect ratio, and
            // returns without change when there is no image. With the designer placement at
            // (26,21), the landscape X positions 20 and 420 centre the markers on display x 0 and
            // 400.
            if (image == null) { return; }

            // 選択領域ポイント
            Point defaultP1 = new Point(0, 0);
            Point defaultP2 = new Point(400, 0);
            Point defaultP3 = new Point(400, 300);
            Point defaultP4 = new Point(0, 300);
            Point imageData = pbxImageData.Location;

            int iLandscape;
            int dspWidth = 400;
            int dspHeight = 300;
            iLandscape = image.Width * 100 / image.Height;
            if (iLandscape >= 133) // 横長の画像
            {
                dspWidth = 400;
                dspHeight = 400 * image.Height / image.Width;
                if (dspHeight % 2 == 1)
                {
                    dspHeight = dspHeight + 1;
                }
                // Example 1280x720: dspHeight is 226, so P1 goes to (20, 150 - 113 + 21 - 6 = 52),
                // which centres it on display y 37, the top limit.
                defaultP1 = new Point(20, 150 - (dspHeight / 2) + imageData.Y - (pbxP1.Height / 2));
                defaultP2 = new Point(420, 150 - (dspHeight / 2) + imageData.Y - (pbxP2.Height / 2));
                defaultP3 = new Point(420, 150 + (dspHeight / 2) + imageData.Y - (pbxP3.Height / 2));
                defaultP4 = new Point(20, 150 + (dspHeight / 2) + imageData.Y - (pbxP4.Height / 2));
            }
            else
            {
                dspWidth = 300 * image.Width / image.Height;
                dspHeight = 300;
                if (dspWidth % 2 == 1)
                {
                    dspWidth = dspWidth + 1;
                }
                // Portrait columns are centred on form x 220, which with the designer placement is
                // display x 200.
                defaultP1 = new Point(220 - (dspWidth / 2), 15 + imageData.Y - (pbxP1.Height / 2));
                defaultP2 = new Point(220 + (dspWidth / 2), 15 + imageData.Y - (pbxP2.Height / 2));
                defaultP3 = new Point(220 + (dspWidth / 2), 315 + imageData.Y - (pbxP3.Height / 2));
                defaultP4 = new Point(220 - (dspWidth / 2), 315 + imageData.Y - (pbxP4.Height / 2));
            }
            pbxP1.Location = defaultP1;
            pbxP2.Location = defaultP2;
            pbxP3.Location = defaultP3;
            pbxP4.Location = defaultP4;
        }

        /// <summary>
        /// 画像表示エリアのポイント制限の設定
        /// </summary>
        private void SetPointLimitter()
        {
            // With no image the limits cover the full 400x300 display. Otherwise wide frames
            // (width * 100 / height of at least 133) span 400 px inside a centred band of height
            // dspHeight. Narrower frames span 300 px inside a centred column of width dspWidth.
            // Both sizes are rounded up to even so the halves are exact.
            if (pbxImageData.BackgroundImage == null)
            {
                _P1Limit = new Point(0, 0);
                _P2Limit = new Point(400, 0);
                _P3Limit = new Point(400, 300);
                _P4Limit = new Point(0, 300);
            }
            else
            {
                int dspWidth = 400;
                int dspHeight = 300;
                Image image = pbxImageData.BackgroundImage;
                // 横長の画像
                if (((image.Width * 100) / image.Height) >= 133)
                {
                    dspWidth = 400;
                    dspHeight = 400 * image.Height / image.Width;
                    if (dspHeight % 2 == 1)
                    {
                        dspHeight = dspHeight + 1;
                    }
                    // Example 1280x720: the ratio is 177, so this is the landscape branch.
                    // dspHeight 225 is rounded to 226, giving y limits 37 and 263, while 800x600
                    // gives exactly 0 and 300.
                    _P1Limit = new Point(0, (150 - (dspHeight / 2)));
                    _P2Limit = new Point(400, (150 - (dspHeight / 2)));
                    _P3Limit = new Point(400, (150 + (dspHeight / 2)));
                    _P4Limit = new Point(0, (150 + (dspHeight / 2)));
                }
                else
                {
                    dspWidth = 300 * image.Width / image.Height;
                    dspHeight = 300;
                    if (dspWidth % 2 == 1)
                    {
                        dspWidth = dspWidth + 1;
                    }
                    // Example 600x800: dspWidth 225 is rounded to 226, giving x limits 87 and 313.
                    _P1Limit = new Point((200 - (dspWidth / 2)), 0);
                    _P2Limit = new Point((200 + (dspWidth / 2)), 0);
                    _P3Limit = new Point((200 + (dspWidth / 2)), 300);
                    _P4Limit = new Point((200 - (dspWidth / 2)), 300);
                }
            }
        }

        private void FrmPropertyCameraImageSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for OK, Cancel and the title-bar close alike. While a run is active it raises
            // _abort and pumps messages once a second for up to about 21 seconds. This lets the
            // worker's queued UI calls run, including UpdateBsLibFinish, which clears the flag.
            int n = 20;
            while (_bAutoJudgeStartFlag)
            {
                _abort = true;
                Application.DoEvents();
                Thread.Sleep(1000);
                if ((n = n - 1) < 0)
                    break;
            }

            // When neither OK nor Cancel handled this close, as with the title-bar button, the
            // Cancel path runs here and may ask for confirmation.
            if (!_bJudgementSettingFlag && !_bJudgementCancelFlag)
            {
                btnCancel_Click(sender, e);
            }


            // A declined confirmation keeps the form open.
            if (_bWindowCloseCancelFlag)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Moves the markers to detected image-pixel corners using the same odd-to-even rounding
        /// and scaling as SetCameraJudgementSettings, then redraws so the settings receive display
        /// corners. imageSize is the frame itself. A null or zero-sized frame leaves the markers
        /// alone, and any exception is swallowed.
        /// </summary>
        private void SetAutoAreaPoint(BsLib2Wrapper.BsAutoParam autoParam, Image imageSize)
        {
            if ((imageSize == null) || (imageSize.Width == 0) || (imageSize.Height == 0))
            {
                return;
            }

            try
            {
                // Integer aspect ratio, so 4:3 frames (133) take the landscape branch.
                float iLandscape = imageSize.Width * 100 / imageSize.Height;

                int pointX, pointY;
                int dspWidth = 400;
                int dspHeight = 300;

                Point offset;

                Point location;
                Point point;
                Point point1;
                location = pbxImageData.Location;                              // エリア情報
                point = new Point();
                point1 = new Point();
                offset = new Point();

                // p1X and p1Y are the box location less half a marker, so each scaled point
                // becomes a marker centre.
                int p1X = location.X - (pbxP1.Width / 2);
                int p1Y = location.Y - (pbxP1.Width / 2);

                if (iLandscape >= 133) // 横長の画像
                {
                    dspWidth = 400;
                    dspHeight = 400 * imageSize.Height / imageSize.Width;
                    if (dspHeight % 2 == 1)
                    {
                        dspHeight = dspHeight + 1;
                    }
                    // Vertical offset of the centred band, for example 37 for 1280x720.
                    offset.Y = (300 - dspHeight) / 2;                                   // OffsetのY値

                    // P1
                    point1 = new Point(autoParam._x1, autoParam._y1);
                    // 左上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + p1X);
                    pbxP1.Location = new Point(pointX, pointY);

                    // P2
                    point1 = new Point(autoParam._x2, autoParam._y2);
                    // 右上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + p1X);
                    pbxP2.Location = new Point(pointX, pointY);

                    // P3
                    point1 = new Point(autoParam._x3, autoParam._y3);
                    // 右下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + p1X);
                    pbxP3.Location = new Point(pointX, pointY);

                    // P4
                    point1 = new Point(autoParam._x4, autoParam._y4);
                    // 左下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + offset.Y + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + p1X);
                    pbxP4.Location = new Point(pointX, pointY);
                }
                else
                {
                    dspWidth = 300 * imageSize.Width / imageSize.Height;
                    dspHeight = 300;
                    if (dspWidth % 2 == 1)
                    {
                        dspWidth = dspWidth + 1;
                    }
                    // Horizontal offset of the centred column, for example 87 for 600x800.
                    offset.X = (400 - dspWidth) / 2;                                     // OffsetのX値

                    // P1
                    point1 = new Point(autoParam._x1, autoParam._y1);
                    // 左上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + p1X);
                    pbxP1.Location = new Point(pointX, pointY);

                    // P2
                    point1 = new Point(autoParam._x2, autoParam._y2);
                    // 右上点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + p1X);
                    pbxP2.Location = new Point(pointX, pointY);

                    // P3
                    point1 = new Point(autoParam._x3, autoParam._y3);
                    // 右下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + p1X);
                    pbxP3.Location = new Point(pointX, pointY);

                    // P4
                    point1 = new Point(autoParam._x4, autoParam._y4);
                    // 左下点
                    if (point1.X % 2 == 1)
                    {
                        point.X = point1.X + 1;
                    }
                    else
                    {
                        point.X = point1.X;
                    }
                    if (point1.Y % 2 == 1)
                    {
                        point.Y = point1.Y + 1;
                    }
                    else
                    {
                        point.Y = point1.Y;
                    }

                    pointY = ((dspHeight * point.Y) / imageSize.Height + p1Y);
                    pointX = ((dspWidth * point.X) / imageSize.Width + offset.X + p1X);
                    pbxP4.Location = new Point(pointX, pointY);
                }

                // Redraws the outline and stores the new corners in display coordinates.
                DrawRectangle(true);

            }
            catch
            {
            }
        }
        #endregion // BsLib処理

        /// <summary>
        /// スレッド処理
        /// </summary>
        /// <param name="obj">BsLib情報オブジェクト（BsLib2Wrapper.ClsBsLib2Info）</param>
        private void _multiThreading_ThreadStarted(object obj)
        {
            // Runs 30 judgements for one context with no image data (a zero pointer and length),
            // 500 ms apart, about 15 s in all. Returns of 0 or 1 count as judgements and 1 counts
            // as a hit. UpdateBsLibStatus is queued after each judgement.
            BsLib2Wrapper.ClsBsLib2Info info = (BsLib2Wrapper.ClsBsLib2Info)obj;

            for (int count = 0; count < 30; ++count)
            {
                BsLib2Wrapper.BsPrevD prevD = new BsLib2Wrapper.BsPrevD();
                int retValue = _bsLib2Wrapper.ExecuteBsLib(info, IntPtr.Zero, 0, out prevD);
                if (retValue == 0 || retValue == 1)
                {
                    info.JudgeCount += 1;
                    if (retValue == 1)
                    {
                        info.PictureResult += 1;
                    }
                }

                Thread.Sleep(500);

                // 比較結果のウィンドウへの通知を行う
                BeginInvoke(
                    new UpdateBsLibStatusDelegate(UpdateBsLibStatus),
                    new object[] { info }
                    );
            }
        }

        /// <summary>
        /// スレッド終了処理
        /// </summary>
        private void _multiThreading_Finished(object sender, EventArgs e)
        {
            // Signals _waitFinish, which btnPreviewStartStop_Click resets before each run.
            _waitFinish.Set();
        }

        public void Abort()
        {
            // Forwards to MultiThreadingProcess. The BsLibProcessThread worker is stopped only
            // through _abort.
            _multiThreading.Abort();
        }

        public void AbortForce()
        {
            // Forced variant of Abort, also forwarded to MultiThreadingProcess.
            _multiThreading.AbortForce();
        }
    }
}
