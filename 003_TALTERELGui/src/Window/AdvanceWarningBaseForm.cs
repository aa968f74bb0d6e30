/*
 * Base dark form that, on construction, walks its whole control tree and gives each control a font
 * size rescaled from the screen DPI to 96. Container controls have auto-scaling turned off so the
 * new sizes are not scaled again. The DPI is read once and cached for all instances.
 */
namespace TALTEREL.Gui.Window
{
    using TALTEREL.Resource;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AdvanceWarningBaseForm : Form
    {
        private IContainer components;
        private const string NO_CHANGE_FONT_SIZE_TAG = "NoChangeFontSize";
        /// <summary>
        /// Shared by every instance; zero means the DPI has not been read yet.
        /// </summary>
        private static float _sysDpi;

        public AdvanceWarningBaseForm()
        {
            this.InitializeComponent();
            this.SetLocalizeFont();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.FromArgb(0x1a, 0x1a, 0x1a);
            base.ClientSize = new Size(0x11c, 0x106);
            base.Name = "AdvanceWarningBaseForm";
            this.Text = "ActivationBaseForm";
            base.ResumeLayout(false);
        }

        private void setLocalizeFont(Control control)
        {
            ContainerControl containerControl = control as ContainerControl;
            if (containerControl != null)
            {
                containerControl.AutoScaleMode = AutoScaleMode.None;
            }
            // Example: a 12-point localized font on a 120 DPI screen gives 12 * 96 / 120 = 9.6.
            float size = (ResourceManager.Instance.GetLocalizeFont().Size * 96f) / this.SystemDpi;
            // Tagged controls keep their own font size, still divided by the DPI ratio.
            if ((control.Tag != null) && (NO_CHANGE_FONT_SIZE_TAG == control.Tag.ToString()))
            {
                size = (control.Font.Size * 96f) / this.SystemDpi;
            }
            control.Font = new Font(control.Font.FontFamily, size, control.Font.Unit);
            // Recursion reaches nested controls at any depth.
            foreach (Control childControl in control.Controls)
            {
                this.setLocalizeFont(childControl);
            }
        }

        protected void SetLocalizeFont()
        {
            this.setLocalizeFont(this);
        }

        public float SystemDpi
        {
            get
            {
                if (0f == _sysDpi)
                {
                    using (Graphics graphics = base.CreateGraphics())
                    {
                        _sysDpi = graphics.DpiX;
                    }
                }
                return _sysDpi;
            }
        }
    }
}
