/*
 * Draws one device or group tile on a map as a WinForms user control: a selection checkbox, a name
 * label, status and schedule pictures, a compact icon, and four orange bars that mark the active
 * tile. The constructor measures display scaling once. SetMapImageView or SetMapGroupImageView
 * then sizes the tile for normal or compact mode, moves parts for 125% and 150% scaling, and picks
 * images from the error state, the early-warning state and the data control's schedule. Any change
 * to the checkbox's checked value, from a click or from CheckImageIcon, updates Selected and
 * raises CheckMapImage. ActiveSelect shows or hides the bars, and mouse events from child controls
 * are forwarded to the tile itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace BRIROREN.View
{
    /// <summary>
    /// CcMiklg[hOt@bZA
    /// </summary>
    public partial class MapImageView : UserControl
    {
        /// <summary>_</summary>
        public delegate void CheckMapImageInvoke();
        /// <summary>I`Åæ³ü©Ô·CxgÌè¨é(bµÉßèÜ·)</summary>
        public event CheckMapImageInvoke CheckMapImage = () => { return; };

        /// <summary>
        /// Shared tile handed out by GetInstance. Tiles built with the public constructor are
        /// separate objects and never stored here.
        /// </summary>
        private static MapImageView _myInstance = null;
        /// <summary>
        /// Mirrors chkDeviceSelect.Checked and starts true because the designer creates the box
        /// checked. Only chkDeviceSelect_CheckedChanged writes it.
        /// </summary>
        private bool bSelected = true;

        private int enuCategoryStatus;

        //äæx
        private ClsBRIRORENDataControl _brirorenDataControl; 

        /// <summary>
        /// DPI values read from a Graphics in the constructor. Only dpiX feeds the scale
        /// calculation.
        /// </summary>
        float dpiX;
        float dpiY;
        /// <summary>
        /// The larger of the DPI ratio and the physical-to-logical ratio, set once in the
        /// constructor. Both SetMap methods compare scaleX exactly with 1.25 and 1.5 to choose a
        /// layout.
        /// </summary>
        float scaleX;
        float scaleY;
        /// <summary>
        /// Derived in the constructor as 120 and 26 times the scale. For example, at scale 1.25
        /// they are 150 and 32.5.
        /// </summary>
        float sizeX;
        float sizeY;
        /// <summary>
        /// Horizontal DPI cached for every MapImageView, because the field is static. A value of
        /// 0.0 means not measured yet, so the first SystemDpi read measures it and later reads
        /// reuse it.
        /// </summary>
        private static float _sysDpi = 0.0f;

        /// <summary>
        /// GDI call that the constructor uses to read two vertical resolutions from the screen's
        /// device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// CxgÌIð»è
        /// </summary>
        public bool Selected
        {
            // Returns the last checked value seen by chkDeviceSelect_CheckedChanged. An
            // Indeterminate box counts as selected, since Checked is true in that state.
            get { return bSelected; }
        }

        public int CategoryStatus
        {
            get
            {
                return enuCategoryStatus;
            }
            set
            {
                enuCategoryStatus = value;
            }
        }

        /// <summary>
        /// Both SetMap methods divide by this value to size the label font, so it must be nonzero.
        /// It is measured through this control's own Graphics the first time it is read.
        /// </summary>
        public float SystemDpi
        {
            get
            {
                // An exact comparison works as a sentinel here, because the field only ever holds
                // 0.0 or a measured DpiX.
                if(0.0f == _sysDpi)
                {
                    // The using block disposes the Graphics as soon as DpiX has been copied out.
                    using(Graphics g = this.CreateGraphics())
                    {
                        _sysDpi = g.DpiX;
                    }
                }
                return _sysDpi;
            }
        }

        /// <summary>
        /// Creates the shared tile on the first call and returns that same object on every later
        /// call.
        /// </summary>
        public static MapImageView GetInstance()
        {
            if (_myInstance == null)
            {
                _myInstance = new MapImageView();
            }

            return _myInstance;
        }

        /// <summary>
        /// Order matters: InitializeComponent must run first so that SetEventHandler finds the
        /// child controls to wire. The display scale is then measured once and stored for the
        /// SetMap methods.
        /// </summary>
        public MapImageView()
        {
            //Rpl gÉ
            InitializeComponent();

            //CxgR{j
            SetEventHandler(this);

            // Two Graphics objects are used: the HDC is taken from objGraphics_main, and DpiX/DpiY
            // are read from objGraphics. A Graphics whose HDC is held by GetHdc rejects other
            // calls until ReleaseHdc, so the DPI must come from the second object.
            Graphics objGraphics_main = this.CreateGraphics();
            Graphics objGraphics = this.CreateGraphics();

            IntPtr hdc_main = objGraphics_main.GetHdc();
      
            // \¦»ízïñæ¾
            int LogX = GetDeviceCaps(hdc_main, 10 /*VERTRES*/);
            // Ratio of the desktop's physical vertical resolution to the logical one. For example,
            // 2160 / 1440 gives 1.5 and 1080 / 1080 gives 1.0. The float casts matter: integer
            // division would turn 2160 / 1440 into 1.
            float scalePhysicalToLogical = (float)GetDeviceCaps(hdc_main, 117 /*DESKTOPVERTRES*/) / (float)LogX;

            // Read while hdc_main is still held, which is why objGraphics is used here and not
            // objGraphics_main.
            dpiX = objGraphics.DpiX;
            dpiY = objGraphics.DpiY;

            //DPI xÉäããZ»é (96DPI ÆÌä ðúß_ÊÜÅæèßé)
            float scaleDpi = (float)dpiX / 96F;

            // Releases the HDC before objGraphics_main is disposed further down, pairing the
            // earlier GetHdc.
            objGraphics_main.ReleaseHdc(hdc_main);

            // The larger ratio wins. For example, at 120 DPI scaleDpi is 1.25, and if the physical
            // ratio is 1.5 then 1.5 is used. At 144 DPI with a physical ratio of 1.0, scaleDpi's
            // 1.5 is used.
            if (scaleDpi < scalePhysicalToLogical)
            {
                scaleX = scalePhysicalToLogical;
                scaleY = scalePhysicalToLogical;
            }
            else
            {
                scaleX = scaleDpi;
                scaleY = scaleDpi;
            }

            // WÌTCYæ¾
            sizeX = 120 * scaleX;
            // At scale 1.5 this gives 39, and sizeX gives 180.
            sizeY = 26 * scaleY;

            // Both Graphics objects are disposed only after the HDC has been released above.
            objGraphics_main.Dispose();
            objGraphics.Dispose();
        }

        /// <summary>
        /// SetEventHandler routes child mouse events through OnMouseDown, OnMouseMove and
        /// OnMouseUp. These three handlers therefore run for presses over the checkbox, label or
        /// pictures as well as over the tile's own background.
        /// </summary>
        private void MapImageView_MouseDown(object sender, MouseEventArgs e)
        {
            Point objPt = Control.MousePosition;
            this.PointToClient(objPt);
        }

        private void MapImageView_MouseMove(object sender, MouseEventArgs e)
        {
            Point objPt = Control.MousePosition;
            this.PointToClient(objPt);
        }

        private void MapImageView_MouseUp(object sender, MouseEventArgs e)
        {
            Point objPt = Control.MousePosition;
            this.PointToClient(objPt);
        }

        /// <summary>
        /// R_loÌCxgnh[
        /// </summary>
        /// <param name="objControl">ÎÛÌR_l</param>
        private void SetEventHandler(Control objControl)
        {
            // The control itself is skipped. Forwarding this.MouseDown to this.OnMouseDown would
            // raise MouseDown again, and the lambda would keep calling itself.
            if (objControl != this)
            {
                // The child's MouseEventArgs are passed on unchanged, so e.X and e.Y are relative
                // to the child that was hit, not to the tile.
                objControl.MouseDown += (sender, e) =>
                {
                    this.OnMouseDown(e);
                };
                objControl.MouseMove += (sender, e) =>
                {
                    this.OnMouseMove(e);
                };
                objControl.MouseUp += (sender, e) =>
                {
                    this.OnMouseUp(e);
                };
            }

            // Recursion wires nested children at any depth. Only controls present at the time of
            // the call are wired; controls added later get no forwarding.
            if (objControl.Controls.Count > 0)
            {
                foreach (Control objContained in objControl.Controls)
                {
                    SetEventHandler(objContained);
                }
            }
        }

        /// <summary>
        /// vWFNgîñ(æêàA¥k\¦ÉKpíé)
        /// </summary>
        /// <param name="info">vWFNgîñ</param>
        public void SetMapImageView(ClsProjectorInfo info, object obj, bool normal)
        {
            // obj must be a ClsBRIRORENDataControl, or the cast throws. If info is not null, obj
            // must not be null either, because Schedule is read from it below.
            _brirorenDataControl = (ClsBRIRORENDataControl)obj;

            // With UseMnemonic on, a single & in the label text marks an access key and is not
            // drawn. Device names here are assigned as they are, while the group method doubles
            // each &.
            lblDeviceName.UseMnemonic = true;

            // Device tiles use a two-state box, so clicks only toggle between checked and
            // unchecked.
            chkDeviceSelect.ThreeState = false;

            // Normal mode makes a 100 by 50 tile with the label, status and schedule pictures and
            // hides the compact icon. The border bars are 2 pixels thick along each edge and start
            // hidden; for example, the right bar sits at x = 98, which is 100 - 2. ActiveSelect
            // shows them.
            if (normal)
            {
                Size = new Size(100, 50);

                chkDeviceSelect.Location = new Point(2, 2);

                pbxDeviceStatus.Visible = true;
                pbxDeviceSchedule.Visible = true;
                lblDeviceName.Visible = true;

                pbxIconInfo.Visible = false;

                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new System.Drawing.Size(100, 2);
                pbxActiveTop.Visible = false;

                pbxActiveBottom.Location = new Point(0, 48);
                pbxActiveBottom.Size = new System.Drawing.Size(100, 2);
                pbxActiveBottom.Visible = false;

                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new System.Drawing.Size(2, 50);
                pbxActiveLeft.Visible = false;

                pbxActiveRight.Location = new Point(98, 0);
                pbxActiveRight.Size = new System.Drawing.Size(2, 50);
                pbxActiveRight.Visible = false;
            }
            else
            {
                // Compact mode makes a 50 by 32 tile showing only the checkbox and the category
                // icon. The bars are resized to its edges; for example, the bottom bar sits at y =
                // 30, which is 32 - 2.
                Size = new Size(50, 32);

                chkDeviceSelect.Location = new Point(2, 2);

                pbxDeviceStatus.Visible = false;
                pbxDeviceSchedule.Visible = false;
                lblDeviceName.Visible = false;

                pbxIconInfo.Visible = true;
                pbxIconInfo.Location = new Point(18, 4);

                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new System.Drawing.Size(50, 2);
                pbxActiveTop.Visible = false;

                pbxActiveBottom.Location = new Point(0, 30);
                pbxActiveBottom.Size = new System.Drawing.Size(50, 2);
                pbxActiveBottom.Visible = false;

                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new System.Drawing.Size(2, 32);
                pbxActiveLeft.Visible = false;

                pbxActiveRight.Location = new Point(48, 0);
                pbxActiveRight.Size = new System.Drawing.Size(2, 32);
                pbxActiveRight.Visible = false;
            }

            // Label font is 9.75 * 96 / SystemDpi points: 9.75 at 96 DPI, 7.8 at 120 DPI, 6.5 at
            // 144 DPI. Points grow with DPI, so the text stays about 13 pixels high on any
            // display; 7.8 pt at 120 DPI is 7.8 * 120 / 72 = 13 px.
            Font objFont1 = new System.Drawing.Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

            float size = (float)((objFont1.Size * 96f) / SystemDpi);

            this.lblDeviceName.Font = new Font("MS UI Gothic", size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

            // Only an exact scale of 1.25 or 1.5 changes positions. Any other scale, such as 1.0
            // or 1.75, keeps the designer or mode-branch positions. This runs after the mode
            // branch, so it overrides pbxIconInfo's location in compact mode too.
            if (scaleX == 1.25F)
            {
                chkDeviceSelect.Location = new Point(2, 2);
                lblDeviceName.Location = new Point(0, 35);
                lblDeviceName.Size = new System.Drawing.Size(100, 15);

                pbxDeviceSchedule.Location = new Point(20, 3);
                pbxDeviceSchedule.Size = new System.Drawing.Size(20, 20);

                pbxDeviceStatus.Location = new Point(70, 10);
                pbxDeviceStatus.Size = new System.Drawing.Size(24, 24);

                pbxIconInfo.Location = new Point(18, 4);
            }
            else if(scaleX == 1.5F)
            {
                chkDeviceSelect.Location = new Point(2, 2);
                lblDeviceName.Location = new Point(0, 35);
                lblDeviceName.Size = new System.Drawing.Size(100, 15);

                pbxDeviceSchedule.Location = new Point(23, 0);
                pbxDeviceSchedule.Size = new System.Drawing.Size(24, 24);

                pbxDeviceStatus.Location = new Point(70, 10);
                pbxDeviceStatus.Size = new System.Drawing.Size(24, 24);

                pbxIconInfo.Location = new Point(22, 4);
            }

            // With a null info, the size, layout and font are still applied, but the name, images,
            // schedule picture and checkbox keep their previous values.
            if (info != null)
            {
                if (normal)
                {
                    // Normal mode only chooses the background per category; an unlisted category
                    // falls back to the projector image. The status picture is set after this
                    // block.
                    if (info.CategoryStatus == (byte)EnuCategoryStatus.Projector)
                    {
                        BackgroundImage = Properties.Resources.Projector_map;
                        lblDeviceName.Text = info.Name;
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.FlatPanel)
                    {
                        BackgroundImage = Properties.Resources.FlatPanel_map;
                        lblDeviceName.Text = info.Name;
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.InfoLite)
                    {
                        BackgroundImage = Properties.Resources.InfoLite_map;
                        lblDeviceName.Text = info.Name;
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.Group)
                    {
                        BackgroundImage = Properties.Resources.Group_map;
                        lblDeviceName.Text = info.Name;
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.FlatPanel_Projector)
                    {
                        BackgroundImage = Properties.Resources.FlatPanel_Projector_map;
                        lblDeviceName.Text = info.Name;
                    }
                    else
                    {
                        BackgroundImage = Properties.Resources.Projector_map;
                        lblDeviceName.Text = info.Name;
                    }
                }
                else
                {
                    // Compact mode always uses the small base background and shows the state in
                    // pbxIconInfo, which combines category and severity.
                    BackgroundImage = Properties.Resources.Base_small;

                    if (info.CategoryStatus == (byte)EnuCategoryStatus.Projector)
                    {
                        lblDeviceName.Text = info.Name;

                        // Severity order for every category: Error, then Warning, then
                        // Information, then NetworkError, then normal. Error, Warning and
                        // Information match on either ErrorState or EalyWarningStatus. For
                        // example, ErrorState NetworkError with EalyWarningStatus Warning shows
                        // the Warning icon.
                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            // The Information icon appears only when IsActiveEWS is true;
                            // otherwise the plain category icon is used. Because this test comes
                            // before NetworkError, EalyWarningStatus Information together with
                            // ErrorState NetworkError never shows the network icon.
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.Projector_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.Projector;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            // The network icon is shared by all categories, so the category is not
                            // visible in this state.
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector;
                        }
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.FlatPanel)
                    {
                        // Same severity order as the projector branch, with flat panel images.
                        lblDeviceName.Text = info.Name;

                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.FlatPanel_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.FlatPanel;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel;
                        }
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.InfoLite)
                    {
                        // Same severity order, with InfoLite images.
                        lblDeviceName.Text = info.Name;

                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.InfoLite_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.InfoLite_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.InfoLite_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.InfoLite;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.InfoLite;
                        }
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.Group)
                    {
                        // Same severity order, with group images, applied to a single info's own
                        // state rather than to a group's members.
                        lblDeviceName.Text = info.Name;

                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.Group_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.Group_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.Group_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.Group;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.Group;
                        }
                    }
                    else if (info.CategoryStatus == (byte)EnuCategoryStatus.FlatPanel_Projector)
                    {
                        // Same severity order, with the combined flat panel and projector images.
                        lblDeviceName.Text = info.Name;

                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel_Projector_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel_Projector_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.FlatPanel_Projector_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.FlatPanel_Projector;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.FlatPanel_Projector;
                        }
                    }
                    else
                    {
                        // An unlisted category gets the projector images with the same severity
                        // order.
                        lblDeviceName.Text = info.Name;

                        if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector_Error;
                        }
                        else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector_Warning;
                        }
                        else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                        {
                            if (_brirorenDataControl.IsActiveEWS == true)
                            {
                                pbxIconInfo.Image = Properties.Resources.Projector_Information;
                            }
                            else
                            {
                                pbxIconInfo.Image = Properties.Resources.Projector;
                            }
                        }
                        else if (info.ErrorState == EnuErrorStates.NetworkError)
                        {
                            pbxIconInfo.Image = Properties.Resources.Network_Error;
                        }
                        else
                        {
                            pbxIconInfo.Image = Properties.Resources.Projector;
                        }
                    }
                }

                // The status picture is set in both modes but is only visible in normal mode. It
                // uses the same order as the icon, with MapStatusBase as the neutral image.
                if (info.ErrorState == EnuErrorStates.Error || info.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                {
                    pbxDeviceStatus.Image = Properties.Resources.Error;
                }
                else if (info.ErrorState == EnuErrorStates.Warning || info.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                {
                    pbxDeviceStatus.Image = Properties.Resources.Warning;
                }
                else if (info.ErrorState == EnuErrorStates.Information || info.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                {
                    if (_brirorenDataControl.IsActiveEWS == true)
                    {
                        pbxDeviceStatus.Image = Properties.Resources.Information;
                    }
                    else
                    {
                        pbxDeviceStatus.Image = Properties.Resources.MapStatusBase;
                    }
                }
                else if (info.ErrorState == EnuErrorStates.NetworkError)
                {
                    pbxDeviceStatus.Image = Properties.Resources.Network_Error;
                }
                else
                {
                    pbxDeviceStatus.Image = Properties.Resources.MapStatusBase;
                }

                // The schedule is looked up by info.Index. This runs after the mode branch, so it
                // decides the final visibility of the schedule picture in both modes.
                if (_brirorenDataControl.Schedule.ContainsBySettingIndex(info.Index))
                {
                    pbxDeviceSchedule.Visible = true;
                }
                else
                {
                    pbxDeviceSchedule.Visible = false;
                }

                // This only ever clears the box. A true MapDeviceSelect leaves the current state
                // alone, so a fresh tile stays checked from the designer. Clearing a checked box
                // raises CheckedChanged, which sets Selected to false and fires CheckMapImage.
                if (!info.MapDeviceSelect)
                {
                    chkDeviceSelect.Checked = false;
                }
            }
            // The temporary font was only needed for its Size. The label holds a separate Font
            // object, so disposing this one does not affect it.
            objFont1.Dispose();
        }

        /// <summary>
        /// O[vî
        /// </summary>
        /// <param name="info">O[vîñ</param>
        public void SetMapGroupImageView(ClsGroupInfo info, object obj, bool normal)
        {
            // Same requirement on obj as in SetMapImageView. Here ProjectorInfo is also read from
            // it to find the group's members.
            _brirorenDataControl = (ClsBRIRORENDataControl)obj;

            lblDeviceName.UseMnemonic = true;

            // Group tiles allow the Indeterminate state, which CheckImageIcon(1) sets. With
            // ThreeState on, user clicks cycle through all three states.
            chkDeviceSelect.ThreeState = true;

            if (normal)
            {
                Size = new Size(100, 50);

                chkDeviceSelect.Location = new Point(2, 2);

                pbxDeviceStatus.Visible = true;
                pbxDeviceSchedule.Visible = true;
                lblDeviceName.Visible = true;

                pbxIconInfo.Visible = false;

                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new System.Drawing.Size(100, 2);
                pbxActiveTop.Visible = false;

                pbxActiveBottom.Location = new Point(0, 48);
                pbxActiveBottom.Size = new System.Drawing.Size(100, 2);
                pbxActiveBottom.Visible = false;

                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new System.Drawing.Size(2, 50);
                pbxActiveLeft.Visible = false;

                pbxActiveRight.Location = new Point(98, 0);
                pbxActiveRight.Size = new System.Drawing.Size(2, 50);
                pbxActiveRight.Visible = false;
            }
            else
            {
                Size = new Size(50, 32);

                chkDeviceSelect.Location = new Point(2, 2);

                pbxDeviceStatus.Visible = false;
                pbxDeviceSchedule.Visible = false;
                lblDeviceName.Visible = false;

                pbxIconInfo.Visible = true;
                pbxIconInfo.Location = new Point(18, 4);

                pbxActiveTop.Location = new Point(0, 0);
                pbxActiveTop.Size = new System.Drawing.Size(50, 2);
                pbxActiveTop.Visible = false;

                pbxActiveBottom.Location = new Point(0, 30);
                pbxActiveBottom.Size = new System.Drawing.Size(50, 2);
                pbxActiveBottom.Visible = false;

                pbxActiveLeft.Location = new Point(0, 0);
                pbxActiveLeft.Size = new System.Drawing.Size(2, 32);
                pbxActiveLeft.Visible = false;

                pbxActiveRight.Location = new Point(48, 0);
                pbxActiveRight.Size = new System.Drawing.Size(2, 32);
                pbxActiveRight.Visible = false;
            }

            // Same DPI-neutral label sizing as in SetMapImageView: 9.75 * 96 / SystemDpi points,
            // for example 7.8 pt at 120 DPI.
            Font objFont1 = new System.Drawing.Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

            float size = (float)((objFont1.Size * 96f) / SystemDpi);

            this.lblDeviceName.Font = new Font("MS UI Gothic", size, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

            // Same exact-match layouts for 1.25 and 1.5 as the device method; other scales keep
            // earlier positions.
            if (scaleX == 1.25F)
            {
                chkDeviceSelect.Location = new Point(2, 2);
                lblDeviceName.Location = new Point(0, 35);
                lblDeviceName.Size = new System.Drawing.Size(100, 15);

                pbxDeviceSchedule.Location = new Point(20, 3);
                pbxDeviceSchedule.Size = new System.Drawing.Size(20, 20);

                pbxDeviceStatus.Location = new Point(70, 10);
                pbxDeviceStatus.Size = new System.Drawing.Size(24, 24);

                pbxIconInfo.Location = new Point(18, 4);
            }
            else if (scaleX == 1.5F)
            {
                chkDeviceSelect.Location = new Point(2, 2);
                lblDeviceName.Location = new Point(0, 35);
                lblDeviceName.Size = new System.Drawing.Size(100, 15);

                pbxDeviceSchedule.Location = new Point(23, 0);
                pbxDeviceSchedule.Size = new System.Drawing.Size(24, 24);

                pbxDeviceStatus.Location = new Point(70, 10);
                pbxDeviceStatus.Size = new System.Drawing.Size(24, 24);

                pbxIconInfo.Location = new Point(22, 4);
            }

            // A null info leaves the name, images, schedule picture and checkbox as they were.
            if (info != null)
            {
                if (normal)
                {
                    // In normal mode the background is always the group image, whatever the group
                    // holds.
                    BackgroundImage = Properties.Resources.Group_map;
                    string sGroupName = info.Name;
                    // Doubling each & makes the label draw a literal ampersand while mnemonics are
                    // on. For example, "A&B" becomes "A&&B" and displays as A&B. A null Name would
                    // throw here.
                    lblDeviceName.Text = sGroupName.Replace("&", "&&");
                }
                else
                {
                    BackgroundImage = Properties.Resources.Base_small;
                    string sGroupName = info.Name;
                    lblDeviceName.Text = sGroupName.Replace("&", "&&");
                }

                // Schedule visibility is decided by the group's own index, not by its members.
                if (_brirorenDataControl.Schedule.ContainsBySettingIndex(info.Index))
                {
                    pbxDeviceSchedule.Visible = true;
                }
                else
                {
                    pbxDeviceSchedule.Visible = false;
                }

                // Members of the group, selected by the group's index. Their states are folded
                // into one rank below.
                List<ClsProjectorInfo> listProjectorInfo = _brirorenDataControl.ProjectorInfo.GetProjListByGroup(info.Index);

                // Ranks: 4 error, 3 warning, 2 information (only with EWS active), 1 network
                // error, 0 none. iErrorState keeps the highest rank seen and stays 0 for an empty
                // list.
                int iErrorState = 0;
                int iProj = 0;

                //XÔáxè
                foreach (ClsProjectorInfo projinfo in listProjectorInfo)
                {
                    if (projinfo.ErrorState == EnuErrorStates.Error || projinfo.EalyWarningStatus == EnuEarlyWarningStatus.Error)
                    {
                        iProj = 4;
                    }
                    else if (projinfo.ErrorState == EnuErrorStates.Warning || projinfo.EalyWarningStatus == EnuEarlyWarningStatus.Warning)
                    {
                        iProj = 3;
                    }
                    else if (projinfo.ErrorState == EnuErrorStates.Information || projinfo.EalyWarningStatus == EnuEarlyWarningStatus.Information)
                    {
                        // With EWS inactive, an information state ranks 0, the same as a healthy
                        // member.
                        if (_brirorenDataControl.IsActiveEWS == true)
                        {
                            iProj = 2;
                        }
                        else
                        {
                            iProj = 0;
                        }
                    }
                    else if (projinfo.ErrorState == EnuErrorStates.NetworkError)
                    {
                        iProj = 1;
                    }
                    else
                    {
                        iProj = 0;
                    }

                    // Keeps the maximum over all members. For example, members ranked 1, 3 and 0
                    // give 3, so the group shows Warning even though one member has a network
                    // error.
                    if (iErrorState < iProj)
                    {
                        iErrorState = iProj;
                    }
                }

                // Normal mode shows the rank in the status picture; compact mode shows it in the
                // group icon.
                if (normal)
                {
                    if (iErrorState == 4)
                    {
                        pbxDeviceStatus.Image = Properties.Resources.Error;
                    }
                    else if (iErrorState == 3)
                    {
                        pbxDeviceStatus.Image = Properties.Resources.Warning;
                    }
                    else if (iErrorState == 2)
                    {
                        // Rank 2 is only reached when EWS is active, so no further IsActiveEWS
                        // test is needed here.
                        pbxDeviceStatus.Image = Properties.Resources.Information;
                    }
                    else if (iErrorState == 1)
                    {
                        pbxDeviceStatus.Image = Properties.Resources.Network_Error;
                    }
                    else
                    {
                        pbxDeviceStatus.Image = Properties.Resources.MapStatusBase;
                    }
                }
                else
                {
                    if (iErrorState == 4)
                    {
                        pbxIconInfo.Image = Properties.Resources.Group_Error;
                    }
                    else if (iErrorState == 3)
                    {
                        pbxIconInfo.Image = Properties.Resources.Group_Warning;
                    }
                    else if (iErrorState == 2)
                    {
                        pbxIconInfo.Image = Properties.Resources.Group_Information;
                    }
                    else if (iErrorState == 1)
                    {
                        pbxIconInfo.Image = Properties.Resources.Network_Error;
                    }
                    else
                    {
                        pbxIconInfo.Image = Properties.Resources.Group;
                    }
                }

                // As for devices, this only clears the box, and clearing a checked box raises
                // CheckedChanged and CheckMapImage.
                if (!info.MapDeviceSelect)
                {
                    chkDeviceSelect.Checked = false;
                }
            }

            objFont1.Dispose();
        }

        /// <summary>
        /// Runs whenever Checked changes, whether from a click or from code. Setting CheckState
        /// alone raises it only when Checked flips; moving from Indeterminate to Checked keeps
        /// Checked true, so it does not run. CheckMapImage starts with an empty handler, so the
        /// call works with no subscribers.
        /// </summary>
        private void chkDeviceSelect_CheckedChanged(object sender, EventArgs e)
        {
            bSelected = chkDeviceSelect.Checked;
            CheckMapImage();
        }

        private void MapImageView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides all four bars together. Their positions and 2-pixel thickness come from
        /// the last SetMap call; before that, the bars keep their designer placement.
        /// </summary>
        public void ActiveSelect(bool bActive)
        {
            if (bActive)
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
        /// Maps 0 to Unchecked, 1 to Indeterminate and any other value to Checked. Setting Checked
        /// first raises CheckedChanged if the value flips. For example, calling with 0 on a checked
        /// box fires CheckMapImage with Selected false.
        /// </summary>
        public void CheckImageIcon(int check)
        {
            if (check == 0)
            {
                chkDeviceSelect.Checked = false;
                chkDeviceSelect.CheckState = CheckState.Unchecked;
            }
            else if (check == 1)
            {
                chkDeviceSelect.Checked = true;
                chkDeviceSelect.CheckState = CheckState.Indeterminate;
            }
            else
            {
                chkDeviceSelect.Checked = true;
                chkDeviceSelect.CheckState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Returns the box's three-way state. For groups this can be Indeterminate, which Selected
        /// reports as true.
        /// </summary>
        public CheckState GetCheckStateImageIcon()
        {
            return chkDeviceSelect.CheckState;
        }
    }
}
