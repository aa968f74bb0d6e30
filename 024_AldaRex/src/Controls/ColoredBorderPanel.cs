/*
 * Draws a captioned frame from four one-pixel child panels and a label, with the caption sitting
 * on the top line, which runs at y 6 so that it crosses the text's middle. The color and
 * visibility properties write all four lines together and read back only the top one. The resize
 * handler keeps the lines on the panel's edges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldaRex.Controls
{
    public class ColoredBorderPanel : Panel
    {
        Panel _pnlBorderTop;
        Panel _pnlBorderLeft;
        Panel _pnlBorderBottom;
        Panel _pnlBorderRight;
        Label _lblText;

        public Color BorderColor
        {
            get { return _pnlBorderTop.BackColor; }
            set 
            {
                _pnlBorderTop.BackColor = value;
                _pnlBorderLeft.BackColor = value;
                _pnlBorderBottom.BackColor = value;
                _pnlBorderRight.BackColor = value;
            }
        }

        public bool BorderVisible
        {
            get { return _pnlBorderTop.Visible; }
            set 
            {
                _pnlBorderTop.Visible = value;
                _pnlBorderLeft.Visible = value;
                _pnlBorderBottom.Visible = value;
                _pnlBorderRight.Visible = value;
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return _lblText.Text; }
            set
            {
                _lblText.Text = value;

                // The label is sized by hand to the measured text plus 10 pixels, with the height
                // fixed at 13; for example, a 40.6-pixel string gives a width of 50.
                using (Graphics g = CreateGraphics())
                {
                    var size = g.MeasureString(_lblText.Text, this.Font);
                    _lblText.AutoSize = false;
                    _lblText.Size = new Size((int)size.Width + 10, 13);
                }
            }
        }


        public ColoredBorderPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _pnlBorderTop = new System.Windows.Forms.Panel();
            _pnlBorderLeft = new System.Windows.Forms.Panel();
            _pnlBorderBottom = new System.Windows.Forms.Panel();
            _pnlBorderRight = new System.Windows.Forms.Panel();
            _lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _pnlBorderTop
            // 
            _pnlBorderTop.BackColor = System.Drawing.Color.Red;
            _pnlBorderTop.Location = new System.Drawing.Point(1, 6);
            _pnlBorderTop.Name = "_pnlBorderTop";
            _pnlBorderTop.Size = new System.Drawing.Size(298, 1);
            _pnlBorderTop.TabIndex = 0;
            // 
            // _pnlBorderLeft
            // 
            _pnlBorderLeft.BackColor = System.Drawing.Color.Red;
            _pnlBorderLeft.Location = new System.Drawing.Point(1, 6);
            _pnlBorderLeft.Name = "_pnlBorderLeft";
            _pnlBorderLeft.Size = new System.Drawing.Size(1, 293);
            _pnlBorderLeft.TabIndex = 0;
            // 
            // _pnlBorderBottom
            // 
            _pnlBorderBottom.BackColor = System.Drawing.Color.Red;
            _pnlBorderBottom.Location = new System.Drawing.Point(1, 298);
            _pnlBorderBottom.Name = "_pnlBorderBottom";
            _pnlBorderBottom.Size = new System.Drawing.Size(298, 1);
            _pnlBorderBottom.TabIndex = 0;
            // 
            // _pnlBorderRight
            // 
            _pnlBorderRight.BackColor = System.Drawing.Color.Red;
            _pnlBorderRight.Location = new System.Drawing.Point(298, 6);
            _pnlBorderRight.Name = "_pnlBorderRight";
            _pnlBorderRight.Size = new System.Drawing.Size(1, 293);
            _pnlBorderRight.TabIndex = 0;
            // 
            // _lblText
            // 
            _lblText.AutoSize = true;
            _lblText.Location = new System.Drawing.Point(6, 0);
            _lblText.Name = "_lblText";
            _lblText.Size = new System.Drawing.Size(46, 13);
            _lblText.TabIndex = 1;
            _lblText.Text = "";
            // 
            // ColoredBorderPanel
            // 
            this.Size = new System.Drawing.Size(300, 300);
            this.Controls.Add(_lblText);
            this.Controls.Add(_pnlBorderTop);
            this.Controls.Add(_pnlBorderLeft);
            this.Controls.Add(_pnlBorderBottom);
            this.Controls.Add(_pnlBorderRight);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "ColoredBorderPanel";
            this.Resize += new System.EventHandler(this.ColorBorderPanel_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Event Proc
        private void ColorBorderPanel_Resize(object sender, EventArgs e)
        {
            //各ボーダーの調整
            _pnlBorderTop.Width = this.Width - 2;
            _pnlBorderBottom.Width = this.Width - 2;
            _pnlBorderBottom.Top = this.Height - 2;

            // At 300 by 300, the side lines are 293 high and run from y 6 to 298, where they meet
            // the bottom line placed at 298.
            _pnlBorderLeft.Height = this.Height - 7;
            _pnlBorderRight.Height = this.Height - 7;
            _pnlBorderRight.Left = this.Width - 2;
        }
        #endregion
    }
}
