/*
 * A user control that shows one network diagram node as a rounded panel with an icon and a name,
 * plus a connector line to its left. SetNetworkDiagIcon takes a NetworkDiagJson record and picks
 * the icon and fill from its Type, the border colour from its device and line statuses, and the
 * connector's colour from the line status. The constructor builds the designer layout and then
 * forwards mouse events from every child control to the control itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace BRIROREN.View
{
    public partial class NetworkDiagIconView : UserControl
    {
        public NetworkDiagIconView()
        {
            InitializeComponent();
            // Must run after InitializeComponent: only child controls that exist at this point get
            // their mouse events forwarded.
            SetEventHandler(this);
        }

        public void SetNetworkDiagIcon(NetworkDiagJson info, Object obj, bool normal)
        {
            lblName.Text = info.Name;

            // Releases the image currently shown before a new one is assigned, so repeated calls
            // on the same control do not pile up bitmaps.
            if (this.pbxIcon.BackgroundImage != null)
            {
                this.pbxIcon.BackgroundImage.Dispose();
                this.pbxIcon.BackgroundImage = null;
            }

            // Type is matched exactly and is case sensitive. Root and Hub get the lighter fill
            // (55,55,55) and the listed device types get (26,26,26); any other value, null
            // included, falls through to the combined FlatPanel_Projector icon.
            if (info.Type == "Root")
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.Pc_Router;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(55, 55, 55);
            }
            else if (info.Type == "Hub")
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.Hub;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(55, 55, 55);
            }
            else if (info.Type == "Projector")
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.Projector;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            }
            else if (info.Type == "FlatPanel")
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.FlatPanel;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            }
            else if (info.Type == "InfoLite")
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.InfoLite;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            }
            else
            {
                this.pbxIcon.BackgroundImage = BRIROREN.Properties.Resources.FlatPanel_Projector;
                this.rndPanel.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
            }
            
            // Error outranks warning, and either status can set the border. For example, DevStatus
            // "warning" with LineStatus "error" gives red, and two statuses that are neither give
            // gray.
            if (info.DevStatus == "error" || info.LineStatus == "error")
            {
                this.rndPanel.BorderColor = System.Drawing.Color.Red;
            }
            else if (info.DevStatus == "warning" || info.LineStatus == "warning")
            {
                this.rndPanel.BorderColor = System.Drawing.Color.Yellow;
            }
            else
            {
                this.rndPanel.BorderColor = System.Drawing.Color.Gray;
            }

            // Root nodes get no connector. For other types, a horizontal line is drawn at mid
            // height from x = 0 to the rounded panel's left edge. With the designer sizes that is
            // y = 40 / 2 = 20, from x 0 to 30.
            if (info.Type != "Root")
            {
                Bitmap bitmap = new Bitmap(pnlNetworkDiag.Width, pnlNetworkDiag.Height);
                Graphics gr = Graphics.FromImage(bitmap);
                Point p1 = new Point(0, pnlNetworkDiag.Height / 2);
                Point p2 = new Point(rndPanel.Location.X, pnlNetworkDiag.Height / 2);
                Pen pen =  new System.Drawing.Pen(System.Drawing.Color.Green, 1.0f);
                Pen pen2 = new System.Drawing.Pen(System.Drawing.Color.Yellow, 2.0f);
                Pen pen3 = new System.Drawing.Pen(System.Drawing.Color.Red, 2.0f);

                // Only LineStatus picks the pen: a red 2px pen on error, a yellow 2px pen on
                // warning, and otherwise a green 1px pen.
                Pen line = pen;
                if (info.LineStatus == "error")
                {
                    line = pen3;
                }
                else if (info.LineStatus == "warning")
                {
                    line = pen2;
                }
                gr.DrawLine(line, p1.X, p1.Y, p2.X, p2.Y);
                gr.Dispose();
                this.pnlNetworkDiag.BackgroundImage = bitmap;
                pen.Dispose();
                pen2.Dispose();
                pen3.Dispose();
            }
        }

        private void NetworkDiagIconView_Load(object sender, EventArgs e)
        {

        }

        private void pnlNetworkDiag_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePTable = System.Windows.Forms.Control.MousePosition;
            this.PointToClient(mousePTable);
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        private void pnlNetworkDiag_MouseDown(object sender, MouseEventArgs e)
        {
            Point mousePTable = System.Windows.Forms.Control.MousePosition;
            this.PointToClient(mousePTable);
        }

        private void pnlNetworkDiag_MouseUp(object sender, MouseEventArgs e)
        {
            Point mousePTable = System.Windows.Forms.Control.MousePosition;
            this.PointToClient(mousePTable);
        }

        /// <summary>
        /// Walks the control tree recursively. The control itself is skipped so its own events are
        /// not raised twice.
        /// </summary>
        private void SetEventHandler(Control objControl)
        {
            if (objControl != this)
            {
                // Passes the child's MouseEventArgs on unchanged, so X and Y stay relative to the
                // child that received the event. Because the handlers are lambdas, they cannot be
                // detached later.
                objControl.MouseDown += (sender, e) => OnMouseDown(e);

                objControl.MouseMove += (sender, e) => OnMouseMove(e);

                objControl.MouseUp += (sender, e) => OnMouseUp(e);
            }

            if (objControl.Controls.Count > 0)
            {
                foreach (Control c in objControl.Controls)
                {
                    SetEventHandler(c);
                }
            }
        }
    }
}
