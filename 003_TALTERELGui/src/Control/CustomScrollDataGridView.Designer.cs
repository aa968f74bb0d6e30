namespace TALTEREL.Gui.Control {
    partial class CustomScrollDataGridView {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            removeEventHandler();

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this._cornerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // _cornerPanel
            // 
            this._cornerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cornerPanel.Location = new System.Drawing.Point(0, 0);
            this._cornerPanel.Name = "_cornerPanel";
            this._cornerPanel.Size = new System.Drawing.Size(0, 0);
            this._cornerPanel.TabIndex = 0;
            // 
            // CustomScrollDataGridView
            // 
            this.Controls.Add(_cornerPanel);
            this.VisibleChanged += new System.EventHandler(this.CustomScrollDataGridView_VisibleChanged);
            this.ResumeLayout(false);

        }
        #endregion

        private CustomVScrollBar _vScrollBar = new CustomVScrollBar();
        private CustomHScrollBar _hScrollBar = new CustomHScrollBar();
        private System.Windows.Forms.DataGridView _dataGridView = null;
        private int _dataGridViewHeight;
        private int _dataGridViewWidth;
        private int _colHeaderHeight;
        private int _rowHeaderWidth;
        private System.Windows.Forms.Panel _cornerPanel;
        private System.Windows.Forms.ScrollBars _scrollBars;
        private bool _isUpdating = false;
        #region IF
        public System.Windows.Forms.DataGridView DataGridView {
            get {
                return this._dataGridView;
            }
            set {
                if (this._dataGridView != null) {
                    removeEventHandler();
                }
                this._dataGridView = value;
                if (this._dataGridView != null) {
                    initDataGridView();
                }
            }
        }

        public System.Windows.Forms.ScrollBars CustomScrollBars {
            get {
                return this._scrollBars;
            }
            set {
                this._scrollBars = value;
            }
        }
        #endregion
    }
}
