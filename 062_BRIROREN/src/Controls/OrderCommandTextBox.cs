/*
 * A text box for commands of up to 64 characters whose Enabled setter also colors the background
 * white or light gray. Enabled hides the base property rather than overriding it, so the color
 * changes only when it is set through an OrderCommandTextBox reference.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BRIROREN.Controls
{
    /// <summary>
    /// コマンド送信用テキストボックスクラス
    /// </summary>
    public class OrderCommandTextBox : System.Windows.Forms.TextBox
    {
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// 使用可能であるかどうかを設定する
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                // true gives ENABLED_COLOR and false gives DISABLED_COLOR.
                this.BackColor = (value == true) ? ENABLED_COLOR : DISABLED_COLOR;
            }
        }

        // 色コード
        private Color ENABLED_COLOR = Color.White;
        private Color DISABLED_COLOR = Color.LightGray;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OrderCommandTextBox()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so its ShortcutsEnabled = true replaces the false
            // set there and shortcuts end up enabled.
            initialize();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        private void initialize()
        {
            this.MaxLength = 64;
            // Normal keeps letters as typed, without forcing upper or lower case.
            CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ShortcutsEnabled = true;
        }
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OrderCommandTextBox
            // 
            this.ShortcutsEnabled = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
