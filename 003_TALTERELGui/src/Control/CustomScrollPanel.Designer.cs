namespace TALTEREL.Gui.Control {
    partial class CustomScrollPanel {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomScrollPanel));
            this._scrollBarPanel = new TALTEREL.Gui.Control.CustomScrollPanelScrollBar();
            this._targetPanel = new System.Windows.Forms.Panel();
            this._scrollBarPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // _scrollBarPanel
            //
            this._scrollBarPanel.Controls.Add(_targetPanel);
            this._scrollBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._scrollBarPanel.HorizontalScrollBarLargeChange = 1;
            this._scrollBarPanel.HorizontalScrollBarMaximum = 100;
            this._scrollBarPanel.HorizontalScrollBarSmallChange = 1;
            this._scrollBarPanel.HorizontalScrollBarVisible = true;
            this._scrollBarPanel.Location = new System.Drawing.Point(0, 0);
            this._scrollBarPanel.Name = "_scrollPanelEx";
            this._scrollBarPanel.Size = new System.Drawing.Size(300, 300);
            this._scrollBarPanel.TabIndex = 0;
            this._scrollBarPanel.VerticalScrollBarLargeChange = 1;
            this._scrollBarPanel.VerticalScrollBarMaximum = 100;
            this._scrollBarPanel.VerticalScrollBarSmallChange = 1;
            this._scrollBarPanel.VerticalScrollBarVisible = false;
            this._scrollBarPanel.Visible = false;
            //
            // _targetPanel
            //
            this._targetPanel.Location = new System.Drawing.Point(0, 0);
            this._targetPanel.Name = "_targetPanel";
            this._targetPanel.Size = new System.Drawing.Size(300, 300);
            this._targetPanel.TabIndex = 1;
            this._targetPanel.Visible = false;
            //
            // CustomScrollPanel
            //
            this.Controls.Add(this._scrollBarPanel);
            this.Size = new System.Drawing.Size(300, 300);
            this._scrollBarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CustomScrollPanelScrollBar _scrollBarPanel = null;
        private System.Windows.Forms.Panel _targetPanel;
    }
}
