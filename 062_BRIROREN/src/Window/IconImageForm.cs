using System.Drawing;
using System.Windows.Forms;

namespace BRIROREN.Window
{
    /// <summary>
    /// 地図へ機器をドラッグするときにカーソル横に出す機器アイコン（枠なしの小窓）
    /// </summary>
    public class IconImageForm : Form
    {
        private PictureBox _pbxIcon;

        public IconImageForm()
        {
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>機器の種類（EnuCategoryStatus の番号）に合うアイコンを表示する</summary>
        public void setIconImage(int categoryStatus)
        {
            Image image;
            switch ((EnuCategoryStatus)categoryStatus)
            {
                case EnuCategoryStatus.FlatPanel:
                    image = Properties.Resources.FlatPanel_map;
                    break;
                case EnuCategoryStatus.InfoLite:
                    image = Properties.Resources.InfoLite_map;
                    break;
                case EnuCategoryStatus.Group:
                    image = Properties.Resources.Group_map;
                    break;
                default:
                    image = Properties.Resources.Projector_map;
                    break;
            }
            _pbxIcon.Image = image;
            if (image != null)
            {
                this.ClientSize = image.Size;
            }
        }

        private void InitializeComponent()
        {
            this._pbxIcon = new PictureBox();
            this.SuspendLayout();
            this._pbxIcon.Dock = DockStyle.Fill;
            this._pbxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this._pbxIcon.Name = "_pbxIcon";
            this.ClientSize = new Size(32, 32);
            this.Controls.Add(this._pbxIcon);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "IconImageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
