/*
 * Shows one camera group as a tile: a thumbnail, a name label, a status icon, a loading animation,
 * a failure message and four thin bars that frame the tile when it is selected. The constructor
 * reads the screen scale through GDI and GDI+, and forwards mouse events from every child control
 * to the control itself. A caller typically calls SetCameraImageView to lay out the tile and set
 * its name and thumbnail. ResetCameraStatus then shows the loading state while details are
 * fetched, and SetCameraStatus(…, false) replaces it with the result. The thumbnail and the status
 * icon images are disposed by whichever of these methods replaces or clears them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BRIROREN;
using BRIROREN.Common;
using BRIROREN.Data;
using BRIROREN.Resource;

namespace BRIROREN.View
{
    //----------------------------------------------------------------------------------
    // CameraViewImageクラス
    //----------------------------------------------------------------------------------
    /// <summary>
    /// カメラ・イメージ表示を行うクラスです。
    /// </summary>
    /// <remarks>
    /// カメラ・イメージ表示を行います。
    /// </remarks>
    public partial class CameraImageView : UserControl
    {
        /// <summary>
        /// Signature for the parameterless CheckMapImage event.
        /// </summary>
        public delegate void CheckCameraImageImageInvoke();
        /// <summary>
        /// Starting with an empty handler means the event can be raised without a null check, even
        /// when nobody has subscribed.
        /// </summary>
        public event CheckCameraImageImageInvoke CheckMapImage = () => { };

        /// <summary>
        /// Backing store for CategoryStatus; nothing in this control reads it.
        /// </summary>
        private int enuCategoryStatus = 0;
        /// <summary>
        /// Set from the untyped argument of SetCameraImageView.
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl;
        /// <summary>
        /// Pixels per inch reported by GDI+ in the constructor.
        /// </summary>
        private float dpiX;
        private float dpiY;
        /// <summary>
        /// Display scale factor, chosen in the constructor as the larger of the GDI resolution
        /// ratio and dpiX / 96.
        /// </summary>
        private float scaleX;
        private float scaleY;
        /// <summary>
        /// Base sizes 120 and 26 multiplied by the scale; at scale 1.25 they become 150 and 32.5.
        /// </summary>
        private float sizeX;
        private float sizeY;

        //
        // System DPI cache
        //
        private static float _sysDpi = 0;
        
        //
        // Get Device Capability
        //
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        // 現在の解像度
        private const int VERTRES = 10;
        // 標準の解像度
        private const int DESKTOPVERTRES = 0x75;

        /// <summary>
        /// Plain get/set wrapper around enuCategoryStatus, with no validation.
        /// </summary>
        public int CategoryStatus
        {
            get { return this.enuCategoryStatus; }
            set { this.enuCategoryStatus = value; }
        }
        
        //------------------------------------------------------------------------------
        // 選択グループの設定
        //------------------------------------------------------------------------------
        /// <summary>
        /// 選択グループINDEXの設定
        /// </summary>
        /// <remarks>
        /// ■選択されたグループのINDEXを保持します。<br />
        /// </remarks>
        public void SelectGroupIndex(string index)
        {
            // The value is only stored; nothing in this control acts on it.
            this._selectGroup = index;
        }

        /// <summary>
        /// Horizontal DPI of this control's Graphics, measured once and then shared by every
        /// instance through the static cache.
        /// </summary>
        public float SystemDpi
        {
            get
            {
                // Get the System DPI value
                if (0 == _sysDpi)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        _sysDpi = g.DpiX;
                    }
                }

                return _sysDpi;
            }
        }


        string _selectGroup = string.Empty;
        //------------------------------------------------------------------------------
        // コンストラクタ
        //------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>
        /// コンストラクタ。
        /// </remarks>
        public CameraImageView()
        {
            // Must run first, because SetEventHandler and the layout code below rely on the child
            // controls it creates.
            this.InitializeComponent();

            // マウスイベントのハンドラを追加
            SetEventHandler(this);

            //スクリーンのデバイスコンテキストを作る
            Graphics g = this.CreateGraphics();
            // A second Graphics is needed for the DPI read, because g cannot be used for other
            // GDI+ calls while its HDC is checked out by GetHdc.
            Graphics g2 = this.CreateGraphics();

            //このアドレスをデバイスのハンドルとして渡す
            IntPtr hdc = g.GetHdc();
            //現在の解像度を得る
            int srcWidth = GetDeviceCaps(hdc, VERTRES);
            //標準の解像度を得る
            int dstWidth = GetDeviceCaps(hdc, DESKTOPVERTRES);
            //標準に対して現在の解像度が何倍なのか 
            float scaleX1 = (float)dstWidth / (float)srcWidth;
            // 物理サイズあたりのピクセル数を取得
            this.dpiX = g2.DpiX;
            // Stored but not read anywhere else in this control.
            this.dpiY = g2.DpiY;
            // Ratio to the 96 DPI baseline; for example, 120 DPI gives 1.25.
            float fTmp = this.dpiX / 96f;

            // The HDC has to be handed back before g is disposed.
            g.ReleaseHdc(hdc);

            //どちらかに合わせる必要性があればどちらか大きい方に合わせる
            if (fTmp < scaleX1)
            {
                // The GDI ratio wins when it is larger. For example, a ratio of 1.5 against an
                // fTmp of 1.25 sets both scales to 1.5.
                this.scaleX = scaleX1;
                this.scaleY = scaleX1;
            }
            else
            {
                // 物理サイズあたりのピクセル数を取得し
                // 標準に対して現在の解像度が何倍なのか求める
                this.scaleX = fTmp;
                // When dpiX / 96 is at least the GDI ratio, it is used for both axes, so scaleX
                // and scaleY always match.
                this.scaleY = fTmp;
            }

            // 画面サイズの変更比率を計算
            this.sizeX = 120 * this.scaleX;
            // With a scale of 1.5 this gives sizeX 180 and sizeY 39.
            this.sizeY = 26 * this.scaleY;

            //　後始末
            g.Dispose();
            // Both Graphics objects are released here; g's HDC was already given back above.
            g2.Dispose();

            // Making the status icon a child of the image box places its Location relative to the
            // image. Its transparent background then shows the thumbnail rather than the tile. It
            // keeps the mouse forwarding set up above, because the handlers stay attached when the
            // control is moved.
            this.pbxCameraImage.Controls.Add(this.pbxCameraStatus);
            // The failure text stays hidden until SetCameraStatus finds no image.
            this.lblCameraMessage.Visible = false;
        }

        //------------------------------------------------------------------------------
        // マウスイベント
        //------------------------------------------------------------------------------
        private void CameraImageView_MouseDown(object sender, MouseEventArgs e)
        {
            // The cursor is read from Control.MousePosition, in screen coordinates, rather than
            // from the event arguments.
            Point p = Control.MousePosition;
            this.PointToClient(p);
        }
        
        private void CameraImageView_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = Control.MousePosition;
            this.PointToClient(p);
        }
        
        private void CameraImageView_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = Control.MousePosition;
            this.PointToClient(p);
        }

        
        /// <summary>
        /// Walks the control tree depth-first, so that mouse events on any nested control are
        /// raised as this control's own events. Code outside can then listen on the tile alone.
        /// </summary>
        private void SetEventHandler(Control objControl)
        {
            // 親ノードでない場合のみイベントのハンドラを追加
            if (objControl != this)
            {
                // The root is skipped so that the control does not re-raise its own events back to
                // itself.
                objControl.MouseDown += new MouseEventHandler((sender, e) =>
                {
                    OnMouseDown(e);
                });
                objControl.MouseMove += new MouseEventHandler((sender, e) =>
                {
                    OnMouseMove(e);
                });
                objControl.MouseUp += new MouseEventHandler((sender, e) =>
                {
                    OnMouseUp(e);
                });
            }

            // 子ノードがあれば再帰的に処理を行う
            if (objControl.Controls.Count > 0)
            {
                // Recursion covers grandchildren too; only controls present at the time of the
                // call get the forwarding.
                foreach (Control objChild in objControl.Controls)
                {
                    SetEventHandler(objChild);
                }
            }
        }
        
        // ==================================================================================
        //  パブリック メソッド
        // ----------------------------------------------------------------------------------
        /// <summary>
        /// カメラ・イメージ表示情報を設定
        /// </summary>
        /// <remarks>
        /// カメラ・イメージ表示情報設定を行います。<br />
        /// ※パラメータのグループ情報が空の場合表示情報は消されます。
        /// </remarks>
        /// <param name="info">表示情報(NULL可)</param>
        /// <param name="obj">データコントロールインスタンス</param>
        /// <param name="normal">本表示か</param>
        public void SetCameraImageView(ClsGroupInfo info, object obj, bool normal)
        {
            // A direct cast: null passes through, while an object of another type throws
            // InvalidCastException.
            this._brirorenDataControl = (ClsBRIRORENDataControl)obj;

            // 表示種類で表示形態を替える。
            if (normal)
            {
                // 本表示
                this.Size = new System.Drawing.Size(226, 208);
                // The full tile shows both the status icon and the name label; the other mode
                // hides them.
                this.pbxCameraStatus.Visible = true;
                this.lblCameraName.Visible = true;
                this.pbxCameraImage.Location = new System.Drawing.Point(4, 4);
                this.pbxCameraImage.Size = new System.Drawing.Size(220, 165);
                // The four bars form a 3-pixel frame around the image area (image at 4..224 by
                // 4..169; bars from 0 to 226 wide and 0 to 173 tall). They start hidden until
                // ActiveSelect(true).
                this.pbxActiveTop.Location = new System.Drawing.Point(0, 0);
                this.pbxActiveTop.Size = new System.Drawing.Size(226, 3);
                this.pbxActiveTop.Visible = false;
                this.pbxActiveBottom.Location = new System.Drawing.Point(0, 170);
                this.pbxActiveBottom.Size = new System.Drawing.Size(226, 3);
                this.pbxActiveBottom.Visible = false;
                this.pbxActiveLeft.Location = new System.Drawing.Point(0, 0);
                this.pbxActiveLeft.Size = new System.Drawing.Size(3, 173);
                this.pbxActiveLeft.Visible = false;
                this.pbxActiveRight.Location = new System.Drawing.Point(223, 0);
                this.pbxActiveRight.Size = new System.Drawing.Size(3, 173);
                this.pbxActiveRight.Visible = false;
            }
            else
            {
                // 低解像度は表示を変える
                this.Size = new System.Drawing.Size(226, 208);
                // Apart from these two Visible settings, the layout below is the same as in the
                // full mode.
                this.pbxCameraStatus.Visible = false;
                this.lblCameraName.Visible = false;
                this.pbxCameraImage.Location = new System.Drawing.Point(4, 4);
                this.pbxCameraImage.Size = new System.Drawing.Size(220, 165);
                this.pbxActiveTop.Location = new System.Drawing.Point(0, 0);
                this.pbxActiveTop.Size = new System.Drawing.Size(226, 3);
                this.pbxActiveTop.Visible = false;
                this.pbxActiveBottom.Location = new System.Drawing.Point(0, 170);
                this.pbxActiveBottom.Size = new System.Drawing.Size(226, 3);
                this.pbxActiveBottom.Visible = false;
                this.pbxActiveLeft.Location = new System.Drawing.Point(0, 0);
                this.pbxActiveLeft.Size = new System.Drawing.Size(3, 173);
                this.pbxActiveLeft.Visible = false;
                this.pbxActiveRight.Location = new System.Drawing.Point(223, 0);
                this.pbxActiveRight.Size = new System.Drawing.Size(3, 173);
                this.pbxActiveRight.Visible = false;
            }

            // Used only to take its point size; it is disposed at the end of the method.
            System.Drawing.Font defaultFont = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            // Scales the size down by the screen DPI, for example 9.75 × 96 / 120 = 7.8 points at
            // 120 DPI. At 96 DPI it stays 9.75.
            float size = defaultFont.Size * 96f / SystemDpi;

            // システムDPIに合わせてフォントサイズを変える
            this.lblCameraName.Font = new System.Drawing.Font("MS UI Gothic", size, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));

            // DPI 変更時の画像位置の調整
            if (this.scaleX == 1.25)
            {
                this.lblCameraName.Location = new System.Drawing.Point(4, 185);
                this.lblCameraName.Size = new System.Drawing.Size(219, 23);
                this.pbxCameraStatus.Location = new System.Drawing.Point(173, 4);
                this.pbxCameraStatus.Size = new System.Drawing.Size(50, 50);
            }
            else if (this.scaleX == 1.5)
            {
                this.lblCameraName.Location = new System.Drawing.Point(4, 185);
                this.lblCameraName.Size = new System.Drawing.Size(219, 23);
                this.pbxCameraStatus.Location = new System.Drawing.Point(173, 4);
                this.pbxCameraStatus.Size = new System.Drawing.Size(50, 50);
            }
            
            // With null info, the name, thumbnail and status icon are left as they were; only the
            // layout, font and animation are refreshed.
            if (info != null)
            {
                this.pbxCameraStatus.Visible = false;
                // グループ表示
                string str = info.Name;
                // A Label treats a single & as a mnemonic marker, so doubling it displays names
                // such as "A&B" literally.
                this.lblCameraName.Text = str.Replace("&", "&&");
                // サムネイル表示 他のステータスの場合はサムネイル表示はしない
                if (info.CategoryStatus == (int)EnuCategoryStatus.Camera)
                {
                    // イメージ情報
                    if (info.ImageData != null)
                    {
                        // This disposes whatever other image is shown, including one that
                        // SetCameraStatus took from groupInfo.ImageData, so that object is
                        // unusable afterwards. The image that is info.ImageData itself is kept.
                        if (this.pbxCameraImage.BackgroundImage != null && this.pbxCameraImage.BackgroundImage != info.ImageData)
                        {
                            this.pbxCameraImage.BackgroundImage.Dispose();
                            this.pbxCameraImage.BackgroundImage = null;
                        }
                        // The thumbnail is zoomed to fit the image box without distortion.
                        this.pbxCameraImage.BackgroundImage = info.ImageData;
                        this.pbxCameraImage.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                    else
                    {
                        // Without image data, any current thumbnail is disposed and cleared, so
                        // the dark image background shows.
                        if (this.pbxCameraImage.BackgroundImage != null)
                        {
                            this.pbxCameraImage.BackgroundImage.Dispose();
                            this.pbxCameraImage.BackgroundImage = null;
                        }
                        this.pbxCameraImage.BackgroundImageLayout = ImageLayout.Zoom;
                    }
                }

            }

            // Every call adds another Paint handler and another animator registration for the
            // loading image.
            this.pbxCameraLoading.BackgroundImage = Properties.Resources.Loading;
            this.pbxCameraLoading.Paint += new PaintEventHandler(this.pbxCameraLoading_Paint);
            // ImageAnimator raises FrameChanged whenever a frame is due. The handler invalidates
            // the box, and the resulting Paint advances the frame with UpdateFrames.
            ImageAnimator.Animate(this.pbxCameraLoading.BackgroundImage, new EventHandler(this.Image_FrameChanged));

            defaultFont.Dispose();
        }

        // FrameChangedイベントハンドラ
        private void Image_FrameChanged(object o, EventArgs e)
        {
            // Invalidating leads to a Paint, which in turn calls UpdateFrames.
            this.pbxCameraLoading.Invalidate();
        }

        private void pbxCameraLoading_Paint(object sender, PaintEventArgs e)
        {
            // Advances the animated image to its current frame before it is drawn.
            ImageAnimator.UpdateFrames(this.pbxCameraLoading.BackgroundImage);
        }

        // ----------------------------------------------------------------------------------
        /// <summary>
        /// カメラ・イメージ領域アクティブ表示
        /// </summary>
        /// <remarks>
        /// 選択された時にイメージ領域をアクティブ表示する<br />
        /// </remarks>
        /// <param name="bActive">選択状態フラグ</param>
        public void ActiveSelect(bool bActive)
        {
            // All four frame bars are shown or hidden together.
            if (bActive)
            {
                this.pbxActiveTop.Visible = true;
                this.pbxActiveBottom.Visible = true;
                this.pbxActiveLeft.Visible = true;
                this.pbxActiveRight.Visible = true;
            }
            else
            {
                this.pbxActiveTop.Visible = false;
                this.pbxActiveBottom.Visible = false;
                this.pbxActiveLeft.Visible = false;
                this.pbxActiveRight.Visible = false;
            }
        }
        // ==================================================================================
        //  パブリック メソッド
        // ----------------------------------------------------------------------------------
        /// <summary>
        /// 詳細取得後カメラステータスを設定
        /// </summary>
        /// <remarks>
        /// 詳細取得後カメラステータス設定を行います。<br />
        /// </remarks>
        /// <param name="groupInfo">グループ情報</param>
        /// <param name="afterSelect">選択した変更後かどうか</param>
        public void SetCameraStatus(ClsGroupInfo groupInfo, bool afterSelect)
        {
            // A refresh after a selection change leaves the tile untouched, including a loading
            // indicator that is still visible.
            if ( afterSelect )
            {
                return;
            }

            // Any completed fetch ends the loading animation, whether it succeeded or not.
            this.pbxCameraLoading.Visible = false;

            // An exact, case-sensitive string match; null or any other value falls through to
            // hiding the icon.
            if (groupInfo.ErrorInfo == "Error")
            {
                this.pbxCameraStatus.Visible = true;
                // 状態がエラーの場合は画像内にステータスを表示
                if (this.pbxCameraStatus.BackgroundImage != null)
                {
                    // The old icon is disposed before the resource image is assigned in its place.
                    this.pbxCameraStatus.BackgroundImage.Dispose();
                    this.pbxCameraStatus.BackgroundImage = null;
                }
                this.pbxCameraStatus.BackgroundImage = BRIROREN.Properties.Resources.thumbnail_error;
            }
            else if (groupInfo.ErrorInfo == "Warning")
            {
                this.pbxCameraStatus.Visible = true;
                // 状態が警告の場合は画像内にステータスを表示
                if (this.pbxCameraStatus.BackgroundImage != null)
                {
                    this.pbxCameraStatus.BackgroundImage.Dispose();
                    this.pbxCameraStatus.BackgroundImage = null;
                }
                this.pbxCameraStatus.BackgroundImage = BRIROREN.Properties.Resources.thumbnail_warning;
            }
            else
            {
                // With no error or warning the icon is hidden, but its image is kept.
                this.pbxCameraStatus.Visible = false;
            }
            
            // 詳細取得後、画像の作成情報を追加する
            if (groupInfo.ImageData != null)
            {
                // 画像イメージ
                this.pbxCameraImage.BackgroundImage = groupInfo.ImageData;
                // The previous thumbnail is replaced without being disposed here.
                this.lblCameraMessage.Visible = false;
            }
            else
            {
                if (this.pbxCameraStatus.BackgroundImage != null)
                {
                    // This also clears an error or warning icon set just above, so the status box
                    // can remain visible with no image.
                    this.pbxCameraStatus.BackgroundImage.Dispose();
                    this.pbxCameraStatus.BackgroundImage = null;
                }
                if (this.pbxCameraImage.BackgroundImage != null)
                {
                    this.pbxCameraImage.BackgroundImage.Dispose();
                    this.pbxCameraImage.BackgroundImage = null;
                }
                // The localized failure text is fetched by key and shown over the image area.
                this.lblCameraMessage.Text = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.RemotePreviewGetImageFailed");
                this.lblCameraMessage.Visible = true;
            }
        }

        // ==================================================================================
        //  パブリック メソッド
        // ----------------------------------------------------------------------------------
        /// <summary>
        /// ステータス　リセット
        /// </summary>
        /// <remarks>
        /// 詳細取得への変換設定を行います。<br />
        /// </remarks>
        /// <param name="groupInfo">グループ情報</param>
        public void ResetCameraStatus(ClsGroupInfo groupInfo)
        {
            // Returns the tile to its waiting state: the loading animation is shown, and both the
            // status icon and the thumbnail are disposed and cleared. SetCameraStatus can then
            // fill them anew.
            this.pbxCameraLoading.Visible = true;
            this.pbxCameraStatus.Visible = false;
            if (this.pbxCameraStatus.BackgroundImage != null)
            {
                this.pbxCameraStatus.BackgroundImage.Dispose();
                this.pbxCameraStatus.BackgroundImage = null;
            }
            if (this.pbxCameraImage.BackgroundImage != null)
            {
                this.pbxCameraImage.BackgroundImage.Dispose();
                this.pbxCameraImage.BackgroundImage = null;
            }
        }
    }
}
