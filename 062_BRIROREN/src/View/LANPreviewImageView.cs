/*
 * Shows one projector's LAN preview thumbnail in a small user control, with overlays for a status
 * icon, an information icon, a pre-show caption, a message caption, a loading spinner and two sets
 * of four coloured edge bars. The constructor measures display scaling, moves the overlay controls
 * into the preview picture box and forwards mouse events from every child to the control itself.
 * SetLANPreviewImageView lays the parts out for a size step and a normal or compact mode and
 * starts the spinner; SetLANPreviewStatus is then called on each status update to pick the icon,
 * decode a numeric status code into bars and captions, and show the image or a failure message.
 * ResetLANPreviewStatus puts the view back into its loading state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using BRIROREN.Resource;
using BRIROREN.Properties;

namespace BRIROREN.View
{
    /// <summary>
    /// プレビュー画像ビューワクラス
    /// </summary>
    public partial class LANPreviewImageView : UserControl
    {
        /// <summary>
        /// LANプレビュー画像取得集計回数
        /// </summary>
        private const int LANPREVIEWIMAGE_ERROR_COUNT_LIMIT = 2;

        /// <summary>
        /// 列挙型カテゴリステータス
        /// </summary>
        private int enuCategoryStatus = 0;

        /// <summary>
        /// プロパティ.カテゴリステータス
        /// </summary>
        public int CategoryStatus
        {
            // Stores and returns the value as given; no range check is made against
            // EnuCategoryStatus.
            get { return enuCategoryStatus; }
            set { this.enuCategoryStatus = value; }
        }

        /// <summary>
        /// 選択中のLANプレビューのインデックスを設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        public void SelectLANPreviewIndex(string index)
        {
            _selectIndex = index;
        }

        /// <summary>
        /// PCT共通データ制御オブジェクト
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl = null;

        // スケーリング用変数
        private float dpiX = 0.0f;
        /// <summary>
        /// dpiX and dpiY hold the DPI that the control's Graphics reports at construction.
        /// </summary>
        private float dpiY = 0.0f;
        /// <summary>
        /// Set once in the constructor to the larger of two display magnifications.
        /// SetLANPreviewImageView compares scaleX against 1.25, 1.5, the open range between 1.5 and
        /// 2, and 2.0 to size the corner icons; values such as 120 / 96 = 1.25 are exact in binary,
        /// so those equality tests can match.
        /// </summary>
        private float scaleX = 0.0f;
        private float scaleY = 0.0f;
        /// <summary>
        /// sizeX and sizeY are 120 by 26 scaled by the same factor, for example 180 by 39 at a
        /// factor of 1.5.
        /// </summary>
        private float sizeX = 0.0f;
        private float sizeY = 0.0f;
        /// <summary>
        /// Static, so it is read once per process and shared by every instance; 0 marks a value
        /// that has not been read yet.
        /// </summary>
        private static float _sysDpi = 0.0f;

        /// <summary>
        /// Set by SetLANPreviewStatus from the mode digit of the status code. A status code of
        /// other than three or four digits leaves it unchanged, so it keeps the value from the
        /// previous call.
        /// </summary>
        private bool _busyFlag = false;

        /// <summary>
        /// Gets the system DPI value.
        /// </summary>
        public float SystemDpi
        {
            get
            {
                // The first read on any instance opens a Graphics for this control and stores its
                // horizontal DPI; later reads return the cached value without touching GDI.
                if (0.0f == _sysDpi)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        _sysDpi = g.DpiX;
                    }
                }

                return _sysDpi;
            }
        }

        #region [Event]
        /// <summary>
        /// LANプレビュー画像取得イベントの委譲型
        /// </summary>
        public delegate void CheckLANPewviewImageInvoke();

        /// <summary>
        /// LANプレビュー画像取得イベント
        /// </summary>
        public event CheckLANPewviewImageInvoke CheckLANPewviewImage = new CheckLANPewviewImageInvoke(() => { return; });
        #endregion

        /// <summary>
        /// 選択値
        /// </summary>
        private string _selectIndex = string.Empty;

        /// <summary>
        /// ツールチップ用データ
        /// </summary>
        private ToolTip _tooltip = new ToolTip();

        #region [DLL Import]
        /// <summary>
        /// Used only by the constructor to read two device capabilities from the screen device
        /// context.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LANPreviewImageView()
        {
            // Double buffering makes this control paint through an off-screen buffer.
            this.DoubleBuffered = true;
            InitializeComponent();

            // Runs after InitializeComponent so that every designer child exists; each descendant
            // then forwards its mouse events to this control's own handlers, so a click on an
            // overlay reaches subscribers of this control.
            SetEventHandler(this);

            Graphics g = this.CreateGraphics();
            Graphics g2 = this.CreateGraphics();
            // g supplies the raw device context for GetDeviceCaps while g2 supplies the DpiX and
            // DpiY properties; the handle is released before the magnifications are compared.
            IntPtr hDC = g.GetHdc();
            int dpi = GetDeviceCaps(hDC, 10); // 度量衡 10:ピクセル
            // dpiMagnifyUpper is the ratio of device capability 117 to device capability 10 as
            // reported by gdi32, cast to float so the fraction is kept.
            float dpiMagnifyUpper = (float)(GetDeviceCaps(hDC, 117)) / (float)(dpi);

            // Only DpiX feeds the magnification, so both axes scale by the horizontal value.
            dpiX = g2.DpiX;
            dpiY = g2.DpiY;
            // Treats 96 DPI as 1.0, so 120 DPI gives 1.25 and 144 DPI gives 1.5.
            float dpiMagnify = dpiX / 96.0f;
            g.ReleaseHdc(hDC);

            // Both axes take whichever magnification is larger; for example a DPI ratio of 1.25
            // against a device ratio of 1.5 yields 1.5 for scaleX and scaleY.
            if (dpiMagnify < dpiMagnifyUpper)
            {
                scaleX = dpiMagnifyUpper;
                scaleY = dpiMagnifyUpper;
            }
            else
            {
                scaleX = dpiMagnify;
                scaleY = dpiMagnify;
            }
            sizeX = 120.0f * scaleX;
            sizeY = 26.0f * scaleY;

            g.Dispose();
            g2.Dispose();

            // Adding the overlays to pbxLANPreview's Controls moves them out of this control into
            // the preview box, so their Transparent back colour shows the preview image behind
            // them and their Location becomes relative to the preview box. The mouse forwarding
            // attached above stays on them.
            pbxLANPreview.Controls.Add(lblPreShow);
            pbxLANPreview.Controls.Add(pbxLANPreviewStatus);

            pbxLANPreview.Controls.Add(pbxLANPreviewInformation);
            pbxLANPreview.Controls.Add(lblHDCPMessage);
            // The message caption starts with the HDCP text but hidden; SetLANPreviewStatus
            // replaces the text and shows it when a status code needs it.
            lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreview_HDCP");
            lblHDCPMessage.Visible = false;

            // Tooltip timing in milliseconds: it appears 200 ms after hovering, waits 1000 ms
            // before reshowing and stays 5000 ms; ShowAlways lets it appear even when the parent
            // form is not active.
            _tooltip.InitialDelay = 200;
            _tooltip.ReshowDelay = 1000;
            _tooltip.AutoPopDelay = 5000;
            _tooltip.ShowAlways = true;
            // Binds the aspect warning text now; SetLANPreviewStatus binds it again, and
            // SetToolTip on the same control replaces the text rather than adding a second tip.
            _tooltip.SetToolTip(pbxLANPreviewInformation, string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.RemotoPreviewAspectWarning")));

            // The information icon starts hidden and disabled; only four-digit status codes with a
            // leading '2' turn it on.
            pbxLANPreviewInformation.Enabled = false;
            pbxLANPreviewInformation.Visible = false;
        }

        /// <summary>
        /// カメラ画像ビュー領域をマウスダウンしたとき
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void CameraImageView_MouseDown(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmCameraImageViewPoint = this.PointToClient(scPoint);
        }

        /// <summary>
        /// カメラ画像ビュー領域でマウスを移動したとき
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void CameraImageView_MouseMove(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmCameraImageViewPoint = this.PointToClient(scPoint);
        }

        /// <summary>
        /// カメラ画像ビュー領域でマウスアップしたとき
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        private void CameraImageView_MouseUp(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmPoint = this.PointToClient(scPoint);
        }

        #region [Set Event Handler]
        /// <summary>
        /// Walks the control tree recursively from objControl. Every descendant gets lambdas that
        /// raise this control's OnMouseDown, OnMouseMove, OnMouseUp, OnMouseWheel and OnMouseHover
        /// with the child's own event args, so handlers on this control also fire while the pointer
        /// is over a child. The forwarded coordinates stay relative to the child that raised the
        /// event.
        /// </summary>
        private void SetEventHandler(Control objControl)
        {
            // The root is skipped because its own events already reach its subscribers; forwarding
            // them too would raise each event twice.
            if (objControl != this)
            {
                objControl.MouseDown += (sender, e) => { OnMouseDown(e); };
                objControl.MouseMove += (sender, e) => { OnMouseMove(e); };
                objControl.MouseUp += (sender, e) => { OnMouseUp(e); };
                objControl.MouseWheel += (sender, e) => { OnMouseWheel(e); };
                objControl.MouseHover += (sender, e) => { OnMouseHover(e); };
            }

            if (objControl.Controls.Count  > 0)
            {
                foreach (Control objChild in objControl.Controls)
                    SetEventHandler(objChild);
            }
        }
        #endregion

        private void LANPreviewImageView_MouseDown(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmCameraImageViewPoint = this.PointToClient(scPoint);
        }

        private void LANPreviewImageView_MouseMove(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmCameraImageViewPoint = this.PointToClient(scPoint);
        }

        private void LANPreviewImageView_MouseUp(object sender, MouseEventArgs e)
        {
            Point scPoint = Control.MousePosition;
            Point fmCameraImageViewPoint = this.PointToClient(scPoint);
        }

        #region [Plotter]

        /// <summary>
        /// カメラ画像ビューを設定する
        /// </summary>
        /// <param name="info">PJプロパティクラスに定義したPJInfo情報</param>
        /// <param name="obj">制御の大本に定義するPCT共通データオブジェクト</param>
        public void SetLANPreviewImageView(ClsProjectorInfo info, object obj, bool normal)
        {
            // The shared data object is cast here, so an object of another type throws
            // InvalidCastException.
            _brirorenDataControl = (ClsBRIRORENDataControl)obj;

            // Each LANPreviewExpansion step above 1 adds 20 % to the 200 by 150 base, in integer
            // arithmetic: step 1 gives 200 by 150, step 2 gives 240 by 180, step 3 gives 280 by
            // 210.
            int baseWidth = 200 * (100 + (20 * (info.LANPreviewExpansion - 1))) / 100;
            int baseHeight = 150 * (100 + (20 * (info.LANPreviewExpansion - 1))) / 100;

            // Normal mode keeps the control at the base size and insets the preview by 6 pixels on
            // each side, leaving a 3-pixel outer ring for the active bars and a 3-pixel inner ring
            // for the status bars; at 200 by 150 the preview is 188 by 138 at (6, 6).
            if (normal)
            {
                this.Size = new Size(baseWidth, baseHeight);

                pbxLANPreviewStatus.Visible = true;

                pbxLANPreview.Location = new Point(6, 6);
                pbxLANPreview.Size = new Size(baseWidth - 12, baseHeight - 12);

                // Active bars line the outer edge and start hidden; ActiveSelect shows them.
                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new Size(baseWidth, 3);
                pbxActiveTop.Visible = false;
                pbxActiveBottom.Location = new Point(0, baseHeight - 3);
                pbxActiveBottom.Size = new Size(baseWidth, 3);
                pbxActiveBottom.Visible = false;
                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new Size(3, baseHeight - 3);
                pbxActiveLeft.Visible = false;
                pbxActiveRight.Location = new Point(baseWidth - 3, 0);
                pbxActiveRight.Size = new Size(3, baseHeight - 3);
                pbxActiveRight.Visible = false;

                // Status bars sit one ring inside, from (3, 3) to 6 pixels short of the far edges;
                // SetLANPreviewStatus colours and shows them.
                pbxStatusTop.Location = new Point(3, 3);
                pbxStatusTop.Size = new Size(baseWidth - 6, 3);
                pbxStatusTop.Visible = false;
                pbxStatusBottom.Location = new Point(3, baseHeight - 6);
                pbxStatusBottom.Size = new Size(baseWidth - 6, 3);
                pbxStatusBottom.Visible = false;
                pbxStatusLeft.Location = new Point(3, 3);
                pbxStatusLeft.Size = new Size(3, baseHeight - 6);
                pbxStatusLeft.Visible = false;
                pbxStatusRight.Location = new Point(baseWidth - 6, 3);
                pbxStatusRight.Size = new Size(3, baseHeight - 6);
                pbxStatusRight.Visible = false;

                // The pre-show caption text is refreshed from the localized string table but stays
                // hidden until a status code asks for it.
                lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                lblPreShow.Visible = false;
            }
            else
            {
                // Compact mode grows the control by 6 pixels, hides the status icon and lets the
                // preview fill the base size at (3, 3); the active and status bars then share the
                // same outer 3-pixel edge, so both sets overlap when shown.
                this.Size = new Size(baseWidth + 6, baseHeight + 6);

                pbxLANPreviewStatus.Visible = false;
                pbxLANPreview.Location = new Point(3, 3);
                pbxLANPreview.Size = new Size(baseWidth, baseHeight);

                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new Size(baseWidth, 3);
                pbxActiveTop.Visible = false;
                pbxActiveBottom.Location = new Point(0, baseHeight - 3);
                pbxActiveBottom.Size = new Size(baseWidth, 3);
                pbxActiveBottom.Visible = false;
                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new Size(3, baseHeight);
                pbxActiveLeft.Visible = false;
                pbxActiveRight.Location = new Point(baseWidth - 3, 0);
                pbxActiveRight.Size = new Size(3, baseHeight);
                pbxActiveRight.Visible = false;

                pbxStatusTop.Location = new Point(0, 0);
                pbxStatusTop.Size = new Size(baseWidth, 3);
                pbxStatusTop.Visible = false;
                pbxStatusBottom.Location = new Point(0, baseHeight - 3);
                pbxStatusBottom.Size = new Size(baseWidth, 3);
                pbxStatusBottom.Visible = false;
                pbxStatusLeft.Location = new Point(0, 0);
                pbxStatusLeft.Size = new Size(3, baseHeight);
                pbxStatusLeft.Visible = false;
                pbxStatusRight.Location = new Point(baseWidth - 3, 3);
                pbxStatusRight.Size = new Size(3, baseHeight);
                pbxStatusRight.Visible = false;

                lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                lblPreShow.Visible = false;
            }

            Font f = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
            var parentFontSize = f.Size * 96.0f / SystemDpi;

            // Corner icon size follows the scale picked in the constructor: 25 pixels at 1.25, at
            // 1.5 and for any unmatched value, 31 pixels strictly between 1.5 and 2, and 44 pixels
            // at exactly 2.0. The status icon is placed from this control's Width, and the
            // information icon sits the status icon's width plus 6 pixels to its left; for a Width
            // of 200 at 25 pixels the status icon is at X 163 and the information icon at X 132.
            if (scaleX == 1.25)
            {
                pbxLANPreviewStatus.Location = new Point(this.Width - 37, 0);
                pbxLANPreviewStatus.Size = new Size(25, 25);
                pbxLANPreviewInformation.Location = new Point(pbxLANPreviewStatus.Location.X - pbxLANPreviewStatus.Size.Width - 6, 0);
                pbxLANPreviewInformation.Size = new Size(25, 25);
            }
            else if (scaleX == 1.50)
            {
                pbxLANPreviewStatus.Location = new Point(this.Width - 37, 0);
                pbxLANPreviewStatus.Size = new Size(25, 25);
                pbxLANPreviewInformation.Location = new Point(pbxLANPreviewStatus.Location.X - pbxLANPreviewStatus.Size.Width - 6, 0);
                pbxLANPreviewInformation.Size = new Size(25, 25);
            }
            else if ((scaleX > 1.5) && (scaleX < 2))
            {
                pbxLANPreviewStatus.Location = new Point(this.Width - 44, 0);
                pbxLANPreviewStatus.Size = new Size(31, 31);
                pbxLANPreviewInformation.Location = new Point(pbxLANPreviewStatus.Location.X - pbxLANPreviewStatus.Size.Width - 6, 0);
                pbxLANPreviewInformation.Size = new Size(31, 31);
            }
            else if (scaleX == 2.0)
            {
                pbxLANPreviewStatus.Location = new Point(this.Width - 50, 0);
                pbxLANPreviewStatus.Size = new Size(44, 44);
                pbxLANPreviewInformation.Location = new Point(pbxLANPreviewStatus.Location.X - pbxLANPreviewStatus.Size.Width - 6, 0);
                pbxLANPreviewInformation.Size = new Size(44, 44);
            }
            else
            {
                pbxLANPreviewStatus.Location = new Point(this.Width - 37, 0);
                pbxLANPreviewStatus.Size = new Size(25, 25);
                pbxLANPreviewInformation.Location = new Point(pbxLANPreviewStatus.Location.X - pbxLANPreviewStatus.Size.Width - 6, 0);
                pbxLANPreviewInformation.Size = new Size(25, 25);
            }

            // With info present, the status icon is hidden until SetLANPreviewStatus decides on
            // it. For projector entries, both branches dispose and clear any previous preview
            // image, so the preview shows only its back colour until a status update supplies an
            // image.
            if (null != info)
            {
                pbxLANPreviewStatus.Visible = false;

                if (info.CategoryStatus == (int)EnuCategoryStatus.Projector)
                {
                    //画像データが取得できていたら
                    if (null != info.LANPreviewImage)
                    {
                        if (null != pbxLANPreview.BackgroundImage)
                        {
                            pbxLANPreview.BackgroundImage.Dispose();
                            pbxLANPreview.BackgroundImage = null;
                        }

                        pbxLANPreview.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                    //画像データが取得できなかったら
                    else
                    {
                        if (null != pbxLANPreview.BackgroundImage)
                        {
                            pbxLANPreview.BackgroundImage.Dispose();
                            pbxLANPreview.BackgroundImage = null;
                        }

                        pbxLANPreview.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                }
            }
            // Starts the loading spinner as a loop of three parts: ImageAnimator calls
            // Image_FrameChanged when the next frame is due, that invalidates the spinner box, and
            // the box's Paint handler advances the frame.
            pbxLANPreviewLoading.BackgroundImage = Resources.Loading;
            pbxLANPreviewLoading.Paint += new PaintEventHandler(pbxLANPreviewLoading_Paint);
            ImageAnimator.Animate(pbxLANPreviewLoading.BackgroundImage, new EventHandler(this.Image_FrameChanged));
            f.Dispose();
        }

        /// <summary>
        /// Callback from ImageAnimator; it only requests a repaint and leaves the frame change to
        /// the Paint handler.
        /// </summary>
        private void Image_FrameChanged(object o, EventArgs e)
        {
            //Force a call to the Paint event handler.
            this.pbxLANPreviewLoading.Invalidate();
        }

        /// <summary>
        /// Advances the spinner image to its current frame before the picture box draws it.
        /// </summary>
        private void pbxLANPreviewLoading_Paint(object sender, PaintEventArgs e)
        {
            //Advance the animation frame.
            ImageAnimator.UpdateFrames(pbxLANPreviewLoading.BackgroundImage);
        }

        /// <summary>
        /// 対象の水平線、垂信線の表示／非表示切り替え
        /// </summary>
        public void ActiveSelect(bool bActive)
        {
            // All four active bars change together, so the highlight is either a full frame or
            // nothing.
            if (bActive == true)
            {
                pbxActiveTop.Visible = true;
                pbxActiveBottom.Visible = true;
                pbxActiveLeft.Visible = true;
                pbxActiveRight.Visible = true;
            }
            else
            {
                pbxActiveTop.Visible = false;
                pbxActiveBottom.Visible = false;
                pbxActiveLeft.Visible = false;
                pbxActiveRight.Visible = false;
            }
        }

        /// <summary>
        /// カメラ画像ビューステータス状態
        /// </summary>
        /// <param name="projInfo"></param>
        public void SetLANPreviewStatus(ClsProjectorInfo projInfo, bool afterSelect)
        {
            // When afterSelect is true the view is left as it is: no icon, bar, caption or image
            // changes and no error count reset.
            if (afterSelect == true)
            {
                return;
            }

            // Set when a status code puts a blocking message (starting up, test pattern, no
            // signal) on the caption; later steps in the same call read it to decide whether to
            // hide the caption.
            bool pictureErrorMsg = false;

            //Error状態か
            if (projInfo.ErrorState == EnuErrorStates.Error || projInfo.ErrorState == EnuErrorStates.NetworkError)
            {
                // The first match in this chain wins: error or network error, warning, power off,
                // warm-up, cooling, audio-and-video mute, video mute; with none of them the icon
                // is hidden. Each match disposes the icon's previous image before assigning a
                // resource image.
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.thumbnail_error;
            }
            else if (projInfo.ErrorState == EnuErrorStates.Warning)
            {
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.thumbnail_warning;
            }
            else if (projInfo.PowerInfo == EnmPowerInfos.POWER_OFF)
            {
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.Power_Off;
            }
            else if (projInfo.PowerInfo == EnmPowerInfos.POWER_WARMUP)
            {
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }

                pbxLANPreviewStatus.BackgroundImage = Resources.Power_Warmup;
            }
            else if (projInfo.PowerInfo == EnmPowerInfos.POWER_COOLING)
            {
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.Power_Cooling;
            }
            else if (projInfo.AVMuteInfo == "CLOSE(ON)" || projInfo.AVMuteInfo == "31" || projInfo.AVMuteInfo == "AUDIO+VIDEO ON")
            {
                // Any of the three listed AVMuteInfo strings selects the combined mute icon; the
                // comparisons are exact and case-sensitive.
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.Mute_AVBoth;
            }
            else if (projInfo.AVMuteInfo == "11" || projInfo.AVMuteInfo == "VIDEO ON")
            {
                // Video-only mute is matched by either of two exact strings; any other AVMuteInfo
                // value reaches the final else and hides the icon.
                pbxLANPreviewStatus.Visible = true;
                if (null != pbxLANPreviewStatus.BackgroundImage)
                {
                    pbxLANPreviewStatus.BackgroundImage.Dispose();
                    pbxLANPreviewStatus.BackgroundImage = null;
                }
                pbxLANPreviewStatus.BackgroundImage = Resources.Mute_Video;
            }
            else
            {
                pbxLANPreviewStatus.Visible = false;
            }

            // The numeric status is turned into digits and left-padded with zeros to at least
            // three characters: 7 becomes "007", 42 becomes "042", and 1234 stays "1234". Three
            // digits are read as mode, border and message digits; four digits put one extra digit
            // in front of those.
            string strZeroLANPreviewStatus = projInfo.LANPreviewStatus.ToString();
            string strZeroLANPreviewStatus3 = string.Empty;

            if (strZeroLANPreviewStatus.Length < 3)
            {
                if (strZeroLANPreviewStatus.Length == 1)
                {
                    strZeroLANPreviewStatus3 = string.Format("00{0}", strZeroLANPreviewStatus);
                }
                else
                {
                    strZeroLANPreviewStatus3 = string.Format("0{0}", strZeroLANPreviewStatus);
                }
            }
            else
            {
                strZeroLANPreviewStatus3 = strZeroLANPreviewStatus;
            }

            char[] lanPreviewDigits = strZeroLANPreviewStatus3.ToCharArray();

            //3桁
            if (lanPreviewDigits.Length == 3)
            {
                #region [Lamp, Direct Power Off]
                // Busy applies only when PowerInfo differs from its default value and the mode
                // digit is '0'. While busy, the error count is reset and the image step at the end
                // of the method is skipped.
                if (projInfo.PowerInfo != default(EnmPowerInfos))
                {
                    if (lanPreviewDigits[0] == '0')
                    {
                        _busyFlag = true;
                    }
                    else
                    {
                        _busyFlag = false;
                    }
                }
                else
                {
                    _busyFlag = false;
                }

                if (_busyFlag == true)
                {
                    projInfo.LANPreviewErrCount = 0;
                }
                #endregion
                else if (lanPreviewDigits[0] == '4')
                {
                    // The region directive above does not break the if/else chain, so the mode
                    // branches here run only when not busy. Mode '4' shows the pre-show caption
                    // and hides the information icon.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                    lblPreShow.Visible = true;
                }
                else if (lanPreviewDigits[0] == '5')
                {
                    // Mode '5' clears the preview image and shows the starting-up message, marking
                    // it as blocking.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }

                    pictureErrorMsg = true;
                    // AutoSize is turned off so the caption keeps its fixed bounds and the centred
                    // text wraps inside them.
                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("FrmBRIRORENMain.RemotePreviewStartingUp");
                    lblHDCPMessage.Visible = true;
                    lblPreShow.Visible = false;
                }
                else
                {
                    // Any other mode hides the information icon and the pre-show caption.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    lblPreShow.Visible = false;
                }

                // Border digit '0' paints all four status bars red and any other digit paints them
                // green; both cases make the bars visible.
                if (lanPreviewDigits[1] == '0')
                {
                    pbxStatusTop.BackColor = System.Drawing.Color.Red;
                    pbxStatusTop.Visible = true;

                    pbxStatusRight.BackColor = System.Drawing.Color.Red;
                    pbxStatusRight.Visible = true;

                    pbxStatusLeft.BackColor = System.Drawing.Color.Red;
                    pbxStatusLeft.Visible = true;

                    pbxStatusBottom.BackColor = System.Drawing.Color.Red;
                    pbxStatusBottom.Visible = true;
                }
                else
                {
                    pbxStatusTop.BackColor = System.Drawing.Color.Green;
                    pbxStatusTop.Visible = true;

                    pbxStatusRight.BackColor = System.Drawing.Color.Green;
                    pbxStatusRight.Visible = true;

                    pbxStatusLeft.BackColor = System.Drawing.Color.Green;
                    pbxStatusLeft.Visible = true;

                    pbxStatusBottom.BackColor = System.Drawing.Color.Green;
                    pbxStatusBottom.Visible = true;
                }

                // Message digit '1' shows the HDCP text and '2' the HTTPS text; either resets the
                // error count, clears the image, hides the spinner and clears pictureErrorMsg, so
                // it replaces a starting-up message set above. Example: "541" with a non-default
                // PowerInfo is not busy, shows the starting-up text, turns the bars green, then
                // swaps the text for the HDCP one.
                if (lanPreviewDigits[2] == '1')
                {
                    projInfo.LANPreviewErrCount = 0;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }
                    pictureErrorMsg = false;

                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreview_HDCP");
                    lblHDCPMessage.Visible = true;
                    pbxLANPreviewLoading.Visible = false;
                }
                else if (lanPreviewDigits[2] == '2')
                {
                    projInfo.LANPreviewErrCount = 0;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }
                    pictureErrorMsg = false;

                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreview_HTTPS");
                    lblHDCPMessage.Visible = true;
                    pbxLANPreviewLoading.Visible = false;
                }
                else
                {
                    // Other message digits hide the caption unless a blocking message was set
                    // earlier in this call.
                    if (pictureErrorMsg == false)
                    {
                        lblHDCPMessage.Visible = false;
                    }
                }
            }
            //4桁
            else if (lanPreviewDigits.Length == 4)
            {
                #region [Lamp, Direct Power Off]
                // With four digits every role moves one place right: digit 1 is the mode, digit 2
                // the border and digit 3 the message, while digit 0 selects the extra cases below.
                if (projInfo.PowerInfo != default(EnmPowerInfos))
                {
                    if (lanPreviewDigits[1] == '0')
                    {
                        _busyFlag = true;
                    }
                    else
                    {
                        _busyFlag = false;
                    }
                }
                else
                {
                    _busyFlag = false;
                }

                if (_busyFlag == true)
                {
                    projInfo.LANPreviewErrCount = 0;
                }
                #endregion
                else if (lanPreviewDigits[1] == '4')
                {
                    // Mode '4' always shows the pre-show caption; a leading '2' also enables the
                    // information icon with the aspect warning tooltip and hides the message
                    // caption.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    // 先頭文字が2の場合
                    if (lanPreviewDigits[0] == '2')
                    {
                        pbxLANPreviewInformation.Enabled = true;
                        pbxLANPreviewInformation.Visible = true;
                        if (pbxLANPreviewInformation.BackgroundImage != null)
                        {
                            pbxLANPreviewInformation.BackgroundImage.Dispose();
                            pbxLANPreviewInformation.BackgroundImage = null;
                        }
                        pbxLANPreviewInformation.BackgroundImage = Resources.Information;
                        pictureErrorMsg = false;

                        _tooltip.SetToolTip(pbxLANPreviewInformation, string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.RemotoPreviewAspectWarning")));

                        lblHDCPMessage.Visible = false;
                        lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                        lblPreShow.Visible = true;
                    }
                    else
                    {
                        lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                        lblPreShow.Visible = true;
                    }
                }
                else if (lanPreviewDigits[1] == '5')
                {
                    // Mode '5' behaves as in the three-digit case: image cleared and the
                    // starting-up message shown as blocking.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }

                    pictureErrorMsg = true;
                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("FrmBRIRORENMain.RemotePreviewStartingUp");
                    lblHDCPMessage.Visible = true;
                    lblPreShow.Visible = false;
                }
                // 先頭文字が1、2桁目が1の場合
                else if ((lanPreviewDigits[0] == '1') && (lanPreviewDigits[1] == '1'))
                {
                    // A leading '1' with mode '1' clears the image and shows the test-pattern
                    // message as a blocking message.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }

                    pictureErrorMsg = true;
                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("FrmBRIRORENMain.RemotePreviewTestPattern");
                    lblHDCPMessage.Visible = true;
                    lblPreShow.Visible = false;
                }
                // 先頭文字が2の場合
                else if ((lanPreviewDigits[0] == '2') && (lanPreviewDigits[1] != '1'))
                {
                    // A leading '2' with a mode other than '1' (and, having passed the checks
                    // above, other than '4' and '5') shows the information icon with the aspect
                    // warning tooltip and hides both captions.
                    pbxLANPreviewInformation.Enabled = true;
                    pbxLANPreviewInformation.Visible = true;
                    if (pbxLANPreviewInformation.BackgroundImage != null)
                    {
                        pbxLANPreviewInformation.BackgroundImage.Dispose();
                        pbxLANPreviewInformation.BackgroundImage = null;
                    }
                    pbxLANPreviewInformation.BackgroundImage = Resources.Information;
                    pictureErrorMsg = false;
                    if (lanPreviewDigits[1] == '4')
                    {
                        _tooltip.SetToolTip(pbxLANPreviewInformation, string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.RemotoPreviewAspectWarning")));
                        lblHDCPMessage.Visible = false;
                        lblPreShow.Text = ClsZendaRa.GetString("FrmBRIRORENMain.PreShowMode");
                        lblPreShow.Visible = true;
                    }
                    else
                    {
                        _tooltip.SetToolTip(pbxLANPreviewInformation, string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.RemotoPreviewAspectWarning")));
                        lblHDCPMessage.Visible = false;
                        lblPreShow.Visible = false;
                    }
                }
                // 先頭文字が2、2桁目が1の場合
                else if ((lanPreviewDigits[0] == '2') && (lanPreviewDigits[1] == '1'))
                {
                    // A leading '2' with mode '1' shows the no-signal message as a blocking
                    // message. Example: "2110" shows no signal, turns the bars green, and since
                    // the last digit is '0' keeps the message, unless the image step at the end
                    // finds an image.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }

                    pictureErrorMsg = true;
                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("FrmBRIRORENMain.RemotePreviewNoSignal");
                    lblHDCPMessage.Visible = true;
                    lblPreShow.Visible = false;
                }
                else
                {
                    // Any other combination hides the information icon and the pre-show caption.
                    pbxLANPreviewInformation.Enabled = false;
                    pbxLANPreviewInformation.Visible = false;

                    lblPreShow.Visible = false;
                }

                // Border digit, handled as in the three-digit case.
                if (lanPreviewDigits[2] == '0')
                {
                    pbxStatusTop.BackColor = System.Drawing.Color.Red;
                    pbxStatusTop.Visible = true;

                    pbxStatusRight.BackColor = System.Drawing.Color.Red;
                    pbxStatusRight.Visible = true;

                    pbxStatusLeft.BackColor = System.Drawing.Color.Red;
                    pbxStatusLeft.Visible = true;

                    pbxStatusBottom.BackColor = System.Drawing.Color.Red;
                    pbxStatusBottom.Visible = true;
                }
                else
                {
                    pbxStatusTop.BackColor = System.Drawing.Color.Green;
                    pbxStatusTop.Visible = true;

                    pbxStatusRight.BackColor = System.Drawing.Color.Green;
                    pbxStatusRight.Visible = true;

                    pbxStatusLeft.BackColor = System.Drawing.Color.Green;
                    pbxStatusLeft.Visible = true;

                    pbxStatusBottom.BackColor = System.Drawing.Color.Green;
                    pbxStatusBottom.Visible = true;
                }

                // Message digit, handled as in the three-digit case: '1' for HDCP, '2' for HTTPS,
                // otherwise the caption hides unless it holds a blocking message.
                if (lanPreviewDigits[3] == '1')
                {
                    projInfo.LANPreviewErrCount = 0;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }
                    pictureErrorMsg = false;
                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreview_HDCP");
                    lblHDCPMessage.Visible = true;
                    pbxLANPreviewLoading.Visible = false;
                }
                else if (lanPreviewDigits[3] == '2')
                {
                    projInfo.LANPreviewErrCount = 0;

                    if (pbxLANPreview.BackgroundImage != null)
                    {
                        pbxLANPreview.BackgroundImage.Dispose();
                        pbxLANPreview.BackgroundImage = null;
                    }
                    pictureErrorMsg = false;

                    lblHDCPMessage.AutoSize = false;
                    lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreview_HTTPS");
                    lblHDCPMessage.Visible = true;
                    pbxLANPreviewLoading.Visible = false;
                }
                else
                {
                    if (pictureErrorMsg == false)
                    {
                        lblHDCPMessage.Visible = false;
                    }
                }
            }
            else
            {
                // A code of five or more digits paints all bars red and hides the information icon
                // and the pre-show caption; the busy flag and the message caption keep their
                // previous state.
                pbxStatusTop.BackColor = System.Drawing.Color.Red;
                pbxStatusTop.Visible = true;

                pbxStatusRight.BackColor = System.Drawing.Color.Red;
                pbxStatusRight.Visible = true;

                pbxStatusLeft.BackColor = System.Drawing.Color.Red;
                pbxStatusLeft.Visible = true;

                pbxStatusBottom.BackColor = System.Drawing.Color.Red;
                pbxStatusBottom.Visible = true;

                pbxLANPreviewInformation.Enabled = false;
                pbxLANPreviewInformation.Visible = false;

                lblPreShow.Visible = false;
            }

            // The image step runs only when not busy. A present image becomes the preview
            // background and hides the spinner and the message caption, overriding any message
            // chosen above. The picture box then holds the same Image instance as projInfo, so the
            // Dispose calls in this class act on that instance.
            if (_busyFlag == false)
            {
                //画像データが取得できていたら
                if (null != projInfo.LANPreviewImage)
                {
                    pbxLANPreview.BackgroundImage = projInfo.LANPreviewImage;
                    pbxLANPreviewLoading.Visible = false;
                    lblHDCPMessage.Visible = false;
                    pictureErrorMsg = false;
                }
                else
                {
                    // Without an image, failure is shown only when LANPreviewErrCount is above
                    // LANPREVIEWIMAGE_ERROR_COUNT_LIMIT, that is 3 or more; this method never
                    // raises the count and only sets it to zero in the busy, HDCP and HTTPS cases.
                    // Below the limit the view stays as set above.
                    if (projInfo.LANPreviewErrCount > LANPREVIEWIMAGE_ERROR_COUNT_LIMIT)
                    {
                        // The status icon's image is disposed, but its Visible state stays as the
                        // chain at the top of the method chose.
                        if (null != pbxLANPreviewStatus.BackgroundImage)
                        {
                            pbxLANPreviewStatus.BackgroundImage.Dispose();
                            pbxLANPreviewStatus.BackgroundImage = null;
                        }

                        if (null != pbxLANPreview.BackgroundImage)
                        {
                            pbxLANPreview.BackgroundImage.Dispose();
                            pbxLANPreview.BackgroundImage = null;
                        }

                        pictureErrorMsg = true;
                        lblHDCPMessage.AutoSize = false;
                        lblHDCPMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreviewGetImageFailed");
                        lblHDCPMessage.Visible = true;
                        pbxLANPreviewLoading.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// LANプレビュー画像ビューステータス状態のリセット設定
        /// </summary>
        /// <param name="projInfo">PJ情報クラス</param>
        public void ResetLANPreviewStatus(ClsProjectorInfo projInfo)
        {
            // Returns the view to its loading state: spinner shown, status icon and message
            // caption hidden, and both the status icon and preview images disposed and cleared so
            // the next status update starts from an empty preview.
            pbxLANPreviewLoading.Visible = true;
            pbxLANPreviewStatus.Visible = false;
            lblHDCPMessage.Visible = false;

            if (null != pbxLANPreviewStatus.BackgroundImage)
            {
                pbxLANPreviewStatus.BackgroundImage.Dispose();
                pbxLANPreviewStatus.BackgroundImage = null;
            }

            if (null != pbxLANPreview.BackgroundImage)
            {
                pbxLANPreview.BackgroundImage.Dispose();
                pbxLANPreview.BackgroundImage = null;
            }
        }

        #endregion
    }
}
