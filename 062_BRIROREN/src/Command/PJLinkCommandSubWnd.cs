/*
 * Shows a small pop-up of up to eight stacked buttons, each labelled with a channel-group name,
 * and reports the position of the picked name in the model's defined-name list. The owner creates
 * it with its FrmPJLink and a schedule flag. It then calls SetParamater to place and size it, and
 * SetInput to label the buttons and show the right number of them; the Load handler tells the
 * owner the pop-up is open. A click either passes the index to the owner through the button's Tag
 * and SetDirectChannelNo, or, in schedule mode, stores the name and index in the shared
 * data-control instance. The pop-up also closes itself when the cursor nears its edge, and a
 * static three-second timer re-runs that edge check after the mouse stops moving over the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BradeFen;
using TALTEREL.Gui.Window;
using System.Runtime.InteropServices;

namespace BRIROREN.Command
{
    public class PJLinkCommandSubWnd : AdvanceWarningBaseForm
    {
        private Point      _initPos;
        private int        _buttonNum;
        /// <summary>
        /// Index found by the most recent click; if a button's text matches no list entry, it keeps
        /// its previous value, which is 0 on a new instance.
        /// </summary>
        private int        _chNo;
        /// <summary>
        /// Owner form that receives the chosen index and the open/closed notifications.
        /// </summary>
        private FrmPJLink  frmPJLink;
        private string     _inputName  = string.Empty;
        /// <summary>
        /// True sends clicks to the data control's schedule setters instead of to the owner's
        /// SetDirectChannelNo.
        /// </summary>
        private bool       _scheduleSetting;
        private System.ComponentModel.IContainer components = null;
        private Button     _btnSubButton1;
        private Button     _btnSubButton2;
        private Button     _btnSubButton3;
        private Button     _btnSubButton4;
        private Button     _btnSubButton5;
        private Button     _btnSubButton6;
        private Button     _btnSubButton7;
        private Button     _btnSubButton8;
        /// <summary>
        /// Static and reassigned from GetInstance by every constructor, so all instances use the
        /// same data-control object.
        /// </summary>
        private static ClsBRIRORENDataControl  _DataControl = null;
        /// <summary>
        /// Static, so one timer is shared by every instance; Load attaches the instance's tick
        /// handler and FormClosed detaches it.
        /// </summary>
        private static System.Windows.Forms.Timer checkTimer = new System.Windows.Forms.Timer();
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        
        /// <summary>
        /// InitializeComponent runs first so the buttons exist before the owner reference, mode and
        /// data control are stored and SetLocalizeFont is called.
        /// </summary>
        public PJLinkCommandSubWnd(FrmPJLink frmPJLinkBase, bool schedule)
        {
            InitializeComponent();
            frmPJLink              = frmPJLinkBase;
            _scheduleSetting       = schedule;
            _DataControl           = ClsBRIRORENDataControl.GetInstance();
            SetLocalizeFont();
        }

        /// <summary>
        /// Places the form at pos (Manual start position makes Location take effect when shown) and
        /// sizes it for num buttons. Buttons sit 30 pixels apart starting at y=6, so num=3 gives
        /// Height 102 while the third button ends at 66+22=88. Call this before SetInput, which
        /// reads _buttonNum.
        /// </summary>
        public void SetParamater(Point pos, string input, int num)
        {
            _initPos              = pos;
            _inputName            = input;
            _buttonNum            = num;
            StartPosition         = FormStartPosition.Manual;
            Location              = pos;
            Height                = num * (30) + 12;
        }
        
        /// <summary>
        /// Labels buttons from a comma-separated list in order, name i onto button i. With one to
        /// eight names, that many buttons get new text and the rest keep their earlier text. With
        /// more than eight names no branch matches and no label changes. An empty string splits
        /// into one empty name, and null throws on Split.
        /// </summary>
        public void SetInput(string name)
        {
            List<string> splitString = new List<string>();
            string[] poster = name.Split(',');
            foreach (string data in poster)
            {
                splitString.Add(data);                
            }
            if (splitString.Count == 1)
            {
                _btnSubButton1.Text = splitString[0];
            }
            else if(splitString.Count == 2)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
            }
            else if (splitString.Count == 3)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
            }
            else if (splitString.Count == 4)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
                _btnSubButton4.Text = splitString[3];
            }
            else if (splitString.Count == 5)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
                _btnSubButton4.Text = splitString[3];
                _btnSubButton5.Text = splitString[4];
            }
            else if (splitString.Count == 6)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
                _btnSubButton4.Text = splitString[3];
                _btnSubButton5.Text = splitString[4];
                _btnSubButton6.Text = splitString[5];
            }
            else if (splitString.Count == 7)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
                _btnSubButton4.Text = splitString[3];
                _btnSubButton5.Text = splitString[4];
                _btnSubButton6.Text = splitString[5];
                _btnSubButton7.Text = splitString[6];
            }
            else if (splitString.Count == 8)
            {
                _btnSubButton1.Text = splitString[0];
                _btnSubButton2.Text = splitString[1];
                _btnSubButton3.Text = splitString[2];
                _btnSubButton4.Text = splitString[3];
                _btnSubButton5.Text = splitString[4];
                _btnSubButton6.Text = splitString[5];
                _btnSubButton7.Text = splitString[6];
                _btnSubButton8.Text = splitString[7];
            }

            // Visibility follows _buttonNum, not the name count. For example, "A,B,C" with
            // _buttonNum 2 shows only A and B, while 0, a negative value or anything above 8 falls
            // to default and shows all eight.
            switch (_buttonNum)
            {
                case 8:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = true;
                    _btnSubButton6.Visible = true;
                    _btnSubButton7.Visible = true;
                    _btnSubButton8.Visible = true;
                    break;
                case 7:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = true;
                    _btnSubButton6.Visible = true;
                    _btnSubButton7.Visible = true;
                    _btnSubButton8.Visible = false;
                    break;
                case 6:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = true;
                    _btnSubButton6.Visible = true;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                case 5:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = true;
                    _btnSubButton6.Visible = false;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                case 4:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = false;
                    _btnSubButton6.Visible = false;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                case 3:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = false;
                    _btnSubButton5.Visible = false;
                    _btnSubButton6.Visible = false;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                case 2:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = false;
                    _btnSubButton4.Visible = false;
                    _btnSubButton5.Visible = false;
                    _btnSubButton6.Visible = false;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                case 1:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = false;
                    _btnSubButton3.Visible = false;
                    _btnSubButton4.Visible = false;
                    _btnSubButton5.Visible = false;
                    _btnSubButton6.Visible = false;
                    _btnSubButton7.Visible = false;
                    _btnSubButton8.Visible = false;
                    break;
                default:
                    _btnSubButton1.Visible = true;
                    _btnSubButton2.Visible = true;
                    _btnSubButton3.Visible = true;
                    _btnSubButton4.Visible = true;
                    _btnSubButton5.Visible = true;
                    _btnSubButton6.Visible = true;
                    _btnSubButton7.Visible = true;
                    _btnSubButton8.Visible = true;
                    break;
            }
        }

        private void _pnlSubWnd_MouseLeave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Takes the first index in ChCtrlGroupDefinedNameList whose entry equals this button's
        /// text; for a list [X, Y, Y] and text Y that is 1. With no match, _chNo keeps the index
        /// from the previous click.
        /// </summary>
        private void _btnSubButton1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton1.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                // The index is written to the clicked button's Tag before SetDirectChannelNo runs,
                // so the sender passed on already carries it as a string.
                _btnSubButton1.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                // Schedule mode leaves the owner's channel alone and records the name and index in
                // the data control.
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton1.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            // Both modes tell the owner the pop-up is closed before closing it.
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton2.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton2.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton2.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton3_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton3.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton3.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton3.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton4_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton4.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton4.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton4.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton5_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton5.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton5.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton5.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton6_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton6.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton6.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton6.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }
        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton7_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton7.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton7.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton7.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }

        /// <summary>
        /// Same lookup and dispatch as the first button's handler, using this button's text and
        /// Tag.
        /// </summary>
        private void _btnSubButton8_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList.Count; i++)
            {
                if (_btnSubButton8.Text == _DataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupDefinedNameList[i])
                {
                    _chNo = i;
                    break;
                }
            }
            if (!_scheduleSetting)
            {
                _btnSubButton8.Tag = _chNo.ToString();
                frmPJLink.SetDirectChannelNo(sender, e);
            }
            else
            {
                _DataControl.SetSchedulePJLinkButtonName(_btnSubButton8.Text);
                _DataControl.SetSchedulePJLinkButtonNo(_chNo);
            }
            frmPJLink.SetSubWndOpenClose(false);
            Close();
        }
        /// <summary>
        /// MouseLeave also fires when the cursor moves from the form onto one of its buttons. The
        /// cursor's screen position is therefore compared with the form's screen bounds, and the
        /// form closes only when the cursor is within 2 pixels of the left or top edge, within 5 of
        /// the right or bottom, or outside. With Left=100, X=101 closes because 101 &lt;= 102,
        /// while X=180 with Right=270 keeps the form open.
        /// </summary>
        private void SubWnd_MouseLeave(object sender, EventArgs e)
        {
            Point screenUpperLeft=new Point();
            Point screenLowerRight = new Point();
            Point mousePos=new Point();
            screenUpperLeft.X = Left;
            screenUpperLeft.Y = Top;
            screenLowerRight.X = Right;
            screenLowerRight.Y = Bottom;
            mousePos.X = Cursor.Position.X;
            mousePos.Y = Cursor.Position.Y;
            if (mousePos.X <= screenUpperLeft.X + 2 || mousePos.X >= screenLowerRight.X - 5 ||
                mousePos.Y <= screenUpperLeft.Y + 2 || mousePos.Y >= screenLowerRight.Y - 5)
            {
                // Clears the stored schedule name and index, so leaving without a click leaves no
                // selection behind.
                _DataControl.SetSchedulePJLinkButtonName(string.Empty);
                _DataControl.SetSchedulePJLinkButtonNo(0);
                Close();
            }
        }
        /// <summary>
        /// Fires while the cursor is over the form's own surface rather than over a button. It uses
        /// a wider margin than MouseLeave, 5 pixels at the left and top and 10 at the right and
        /// bottom, so the form closes as the cursor approaches an edge. This path also tells the
        /// owner the pop-up is closed.
        /// </summary>
        private void SubWnd_MouseMove(object sender, MouseEventArgs e)
        {
            Point screenUpperLeft=new Point();
            Point screenLowerRight = new Point();
            Point mousePos=new Point();
            screenUpperLeft.X = Left;
            screenUpperLeft.Y = Top;
            screenLowerRight.X = Right;
            screenLowerRight.Y = Bottom;
            mousePos.X = Cursor.Position.X;
            mousePos.Y = Cursor.Position.Y;
            // Stop followed by Start restarts the three-second count, so the tick only comes after
            // three seconds without movement over the form.
            checkTimer.Stop();
            checkTimer.Start();
            if (mousePos.X <= screenUpperLeft.X + 5 || mousePos.X >= screenLowerRight.X - 10 ||
                mousePos.Y <= screenUpperLeft.Y + 5 || mousePos.Y >= screenLowerRight.Y - 10)
            {
               _DataControl.SetSchedulePJLinkButtonName(string.Empty);
               _DataControl.SetSchedulePJLinkButtonNo(0);
               frmPJLink.SetSubWndOpenClose(false);
                Close();
            }
        }
        /// <summary>
        /// The tick handler is added on each load. FormClosed removes an equal delegate (same
        /// target and method), so the shared static timer stops calling into this instance once it
        /// is closed.
        /// </summary>
        private void SubWnd_Load(object sender, EventArgs e)
        {
            checkTimer.Tick += new EventHandler(OnTick_FormsTimer);
            FormClosed += delegate { checkTimer.Tick -= new EventHandler(OnTick_FormsTimer); };
            // 3000 ms; together with the restarts in MouseMove, this is the idle time before the
            // edge check runs from the timer.
            checkTimer.Interval = 3000;
            checkTimer.Stop();
            checkTimer.Start();
            // Marks the pop-up as open on the owner; every closing path except the bare MouseLeave
            // close sets it back to false.
            frmPJLink.SetSubWndOpenClose(true);
        }

        /// <summary>
        /// Stops the shared timer and tells the owner the pop-up is closed, then reuses the
        /// MouseLeave edge test, which closes the form only if the cursor is near an edge or
        /// outside. If the cursor is still well inside, the form stays up with the timer stopped
        /// until the next MouseMove restarts it.
        /// </summary>
        private void OnTick_FormsTimer(object sender, EventArgs e)
        {
            Point screenUpperLeft = new Point();
            Point screenLowerRight = new Point();
            Point mousePos = new Point();
            screenUpperLeft.X = Left;
            screenUpperLeft.Y = Top;
            screenLowerRight.X = Right;
            screenLowerRight.Y = Bottom;
            mousePos.X = Cursor.Position.X;
            mousePos.Y = Cursor.Position.Y;
            checkTimer.Stop();
            frmPJLink.SetSubWndOpenClose(false);
            SubWnd_MouseLeave(sender, e);
        }

        /// <summary>
        /// Releases the designer component container, if one was created, before the base form's
        /// own disposal.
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
        /// Lays out eight 150x22 buttons at x=15 and y=6+30·(n−1), that is 6, 36, … 216, which is
        /// the spacing the height formula in SetParamater assumes. The default ClientSize of
        /// 170x244 fits all eight (216+22=238). Each button's Click is wired to its own handler,
        /// and the form's Load, MouseLeave and MouseMove to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnSubButton1 = new System.Windows.Forms.Button();
            this._btnSubButton2 = new System.Windows.Forms.Button();
            this._btnSubButton3 = new System.Windows.Forms.Button();
            this._btnSubButton4 = new System.Windows.Forms.Button();
            this._btnSubButton5 = new System.Windows.Forms.Button();
            this._btnSubButton6 = new System.Windows.Forms.Button();
            this._btnSubButton7 = new System.Windows.Forms.Button();
            this._btnSubButton8 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnSubButton1
            // 
            this._btnSubButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton1.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton1.ForeColor = System.Drawing.Color.White;
            this._btnSubButton1.Location = new System.Drawing.Point(15, 6);
            this._btnSubButton1.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton1.Name = "_btnSubButton1";
            this._btnSubButton1.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton1.TabIndex = 0;
            this._btnSubButton1.Text = "***1";
            this._btnSubButton1.UseVisualStyleBackColor = false;
            this._btnSubButton1.Click += new System.EventHandler(this._btnSubButton1_Click);
            // 
            // _btnSubButton2
            // 
            this._btnSubButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton2.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton2.ForeColor = System.Drawing.Color.White;
            this._btnSubButton2.Location = new System.Drawing.Point(15, 36);
            this._btnSubButton2.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton2.Name = "_btnSubButton2";
            this._btnSubButton2.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton2.TabIndex = 1;
            this._btnSubButton2.Text = "***2";
            this._btnSubButton2.UseVisualStyleBackColor = false;
            this._btnSubButton2.Click += new System.EventHandler(this._btnSubButton2_Click);
            // 
            // _btnSubButton3
            // 
            this._btnSubButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton3.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton3.ForeColor = System.Drawing.Color.White;
            this._btnSubButton3.Location = new System.Drawing.Point(15, 66);
            this._btnSubButton3.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton3.Name = "_btnSubButton3";
            this._btnSubButton3.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton3.TabIndex = 2;
            this._btnSubButton3.Text = "***3";
            this._btnSubButton3.UseVisualStyleBackColor = false;
            this._btnSubButton3.Click += new System.EventHandler(this._btnSubButton3_Click);
            // 
            // _btnSubButton4
            // 
            this._btnSubButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton4.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton4.ForeColor = System.Drawing.Color.White;
            this._btnSubButton4.Location = new System.Drawing.Point(15, 96);
            this._btnSubButton4.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton4.Name = "_btnSubButton4";
            this._btnSubButton4.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton4.TabIndex = 3;
            this._btnSubButton4.Text = "***4";
            this._btnSubButton4.UseVisualStyleBackColor = false;
            this._btnSubButton4.Click += new System.EventHandler(this._btnSubButton4_Click);
            // 
            // _btnSubButton5
            // 
            this._btnSubButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton5.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton5.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnSubButton5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton5.ForeColor = System.Drawing.Color.White;
            this._btnSubButton5.Location = new System.Drawing.Point(15, 126);
            this._btnSubButton5.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton5.Name = "_btnSubButton5";
            this._btnSubButton5.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton5.TabIndex = 4;
            this._btnSubButton5.Text = "***5";
            this._btnSubButton5.UseVisualStyleBackColor = false;
            this._btnSubButton5.Click += new System.EventHandler(this._btnSubButton5_Click);
            // 
            // _btnSubButton6
            // 
            this._btnSubButton6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton6.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton6.ForeColor = System.Drawing.Color.White;
            this._btnSubButton6.Location = new System.Drawing.Point(15, 156);
            this._btnSubButton6.Margin = new System.Windows.Forms.Padding(4);
            this._btnSubButton6.Name = "_btnSubButton6";
            this._btnSubButton6.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton6.TabIndex = 5;
            this._btnSubButton6.Text = "***6";
            this._btnSubButton6.UseVisualStyleBackColor = false;
            this._btnSubButton6.Click += new System.EventHandler(this._btnSubButton6_Click);
            // 
            // _btnSubButton7
            // 
            this._btnSubButton7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton7.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton7.ForeColor = System.Drawing.Color.White;
            this._btnSubButton7.Location = new System.Drawing.Point(15, 186);
            this._btnSubButton7.Name = "_btnSubButton7";
            this._btnSubButton7.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton7.TabIndex = 6;
            this._btnSubButton7.Text = "***7";
            this._btnSubButton7.UseVisualStyleBackColor = false;
            this._btnSubButton7.Click += new System.EventHandler(this._btnSubButton7_Click);
            // 
            // _btnSubButton8
            // 
            this._btnSubButton8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this._btnSubButton8.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnSubButton8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnSubButton8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSubButton8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._btnSubButton8.ForeColor = System.Drawing.Color.White;
            this._btnSubButton8.Location = new System.Drawing.Point(15, 216);
            this._btnSubButton8.Name = "_btnSubButton8";
            this._btnSubButton8.Size = new System.Drawing.Size(150, 22);
            this._btnSubButton8.TabIndex = 7;
            this._btnSubButton8.Text = "***8";
            this._btnSubButton8.UseVisualStyleBackColor = false;
            this._btnSubButton8.Click += new System.EventHandler(this._btnSubButton8_Click);
            // 
            // PJLinkCommandSubWnd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(170, 244);
            this.ControlBox = false;
            this.Controls.Add(this._btnSubButton8);
            this.Controls.Add(this._btnSubButton7);
            this.Controls.Add(this._btnSubButton6);
            this.Controls.Add(this._btnSubButton5);
            this.Controls.Add(this._btnSubButton4);
            this.Controls.Add(this._btnSubButton3);
            this.Controls.Add(this._btnSubButton1);
            this.Controls.Add(this._btnSubButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PJLinkCommandSubWnd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.SubWnd_Load);
            this.MouseLeave += new System.EventHandler(this.SubWnd_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SubWnd_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
