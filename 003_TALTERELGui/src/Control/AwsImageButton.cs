/*
 * Gives an ImageButton a fixed dark look when it is constructed. Both constructors run the
 * designer initialization and then defaultSetting, which turns off auto-sizing, removes the flat
 * border and loads the normal, focus, push and disable backgrounds from the project resources. The
 * container constructor first registers the button with that container, so disposing the container
 * also disposes the button.
 */
using TALTEREL.Gui.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// アドバンスウオーニング用 ImageButton
    /// </summary>
    public partial class AwsImageButton : ImageButton
    {
        #region コンストラクタ
        /// <summary>
        /// 既定
        /// </summary>
        public AwsImageButton()
        {
            InitializeComponent();
            defaultSetting();
        }

        /// <summary>
        /// 既定
        /// </summary>
        /// <param name="container"></param>
        public AwsImageButton(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            // These defaults run after InitializeComponent, but a form designer that sets the
            // button's properties after constructing it overrides them, as AwsMessageBox does.
            defaultSetting();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 既定値に設定
        /// </summary>
        private void defaultSetting()
        {
            // With AutoSize off, the 75 x 23 size set below stays as it is whatever the text
            // length.
            AutoSize = false;
            //背景
            BackgroundImage = Resources.btn_normal;
            BackgroundImageLayout = ImageLayout.Stretch;
            FlatAppearance.BorderSize = 0;
            FlatStyle = FlatStyle.Flat;

            ForeColor = Color.WhiteSmoke;
            ImgBG_Disable = Resources.btn_disable;
            ImgBG_Focus = Resources.btn_focus;
            ImgBG_Normal = Resources.btn_normal;
            ImgBG_Push = Resources.btn_push;

            Size = new Size(75, 23);
            UseVisualStyleBackColor = true;
        }
        #endregion
    }
}
