using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Privatra.Windows.Forms {
	public class AlignBox : UserControl {
		private System.ComponentModel.IContainer components;
		private ColorRadioButton _topLeftButton;
		private ColorRadioButton _topCenterButton;
		private ColorRadioButton _topRightButton;
		private ColorRadioButton _middleRightButton;
		private ColorRadioButton _middleCenterButton;
		private ColorRadioButton _middleLeftButton;
		private ColorRadioButton _bottomRightButton;
		private ColorRadioButton _bottomCenterButton;
		private ColorRadioButton _bottomLeftButton;

        public event System.EventHandler AlignChanged = (o, e) => {; };

		public AlignBox() {
			this.InitializeComponent();
			this._topLeftButton.Tag = ContentAlignment.TopLeft;
			this._topCenterButton.Tag = ContentAlignment.TopCenter;
			this._topRightButton.Tag = ContentAlignment.TopRight;

			this._middleLeftButton.Tag = ContentAlignment.MiddleLeft;
			this._middleCenterButton.Tag = ContentAlignment.MiddleCenter;
			this._middleRightButton.Tag = ContentAlignment.MiddleRight;

			this._bottomLeftButton.Tag = ContentAlignment.BottomLeft;
			this._bottomCenterButton.Tag = ContentAlignment.BottomCenter;
			this._bottomRightButton.Tag = ContentAlignment.BottomRight;

			this._buttons[0] = this._topLeftButton;
			this._buttons[1] = this._topCenterButton;
			this._buttons[2] = this._topRightButton;

			this._buttons[3] = this._middleLeftButton;
			this._buttons[4] = this._middleCenterButton;
			this._buttons[5] = this._middleRightButton;

			this._buttons[6] = this._bottomLeftButton;
			this._buttons[7] = this._bottomCenterButton;
			this._buttons[8] = this._bottomRightButton;

			this.Align = ContentAlignment.TopLeft;
		}

		private ColorRadioButton[] _buttons = new ColorRadioButton[9];

		private ContentAlignment _align = ContentAlignment.TopLeft;
		public ContentAlignment Align {
			get {
				return this._align;
			}
			set {
				foreach (var b in this._buttons) {
					if ((ContentAlignment)b.Tag == value) {
						b.Checked = true;
						break;
					}
                }
			}
		}

		private void _button_CheckedChanged(object sender, System.EventArgs e) {
			var btn = (RadioButton)sender;
			if (btn.Checked) {
				this._align = (ContentAlignment)btn.Tag;
				this.AlignChanged(this, System.EventArgs.Empty);
			}
		}

		public System.Drawing.Color ButtonColor {
			get {
				return this._buttons[0].BackColor;
			}
			set {
				foreach(var b in this._buttons) {
					b.BackColor = value;
				}
			}
		}

		public System.Drawing.Color CheckedColor {
			get {
				return this._buttons[0].CheckedColor;
			}
			set {
				foreach(var b in this._buttons) {
					b.CheckedColor = value;
				}
			}
		}

		public System.Drawing.Color UncheckedColor {
			get {
				return this._buttons[0].UncheckedColor;
			}
			set {
				foreach(var b in this._buttons) {
					b.UncheckedColor = value;
				}
			}
		}

		#region dispose処理
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this._topLeftButton = new ColorRadioButton();
			this._topCenterButton = new ColorRadioButton();
			this._topRightButton = new ColorRadioButton();
			this._middleRightButton = new ColorRadioButton();
			this._middleCenterButton = new ColorRadioButton();
			this._middleLeftButton = new ColorRadioButton();
			this._bottomRightButton = new ColorRadioButton();
			this._bottomCenterButton = new ColorRadioButton();
			this._bottomLeftButton = new ColorRadioButton();
			this.SuspendLayout();
			//
			// topLeftButton
			//
			this._topLeftButton.Appearance = Appearance.Button;
			this._topLeftButton.BackColor = SystemColors.ButtonFace;
			this._topLeftButton.CheckedColor = SystemColors.ButtonFace;
			this._topLeftButton.Location = new System.Drawing.Point(0, 0);
			this._topLeftButton.Name = "_topLeftButton";
			this._topLeftButton.Size = new System.Drawing.Size(22, 22);
			this._topLeftButton.TabIndex = 0;
			this._topLeftButton.UncheckedColor = SystemColors.ButtonFace;
			this._topLeftButton.UseVisualStyleBackColor = true;
			this._topLeftButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// topCenterButton
			//
			this._topCenterButton.Appearance = Appearance.Button;
			this._topCenterButton.BackColor = SystemColors.ButtonFace;
			this._topCenterButton.CheckedColor = SystemColors.ButtonFace;
			this._topCenterButton.Location = new System.Drawing.Point(22, 0);
			this._topCenterButton.Name = "_topCenterButton";
			this._topCenterButton.Size = new System.Drawing.Size(56, 22);
			this._topCenterButton.TabIndex = 1;
			this._topCenterButton.UncheckedColor = SystemColors.ButtonFace;
			this._topCenterButton.UseVisualStyleBackColor = true;
			this._topCenterButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// topRightButton
			//
			this._topRightButton.Appearance = Appearance.Button;
			this._topRightButton.BackColor = SystemColors.ButtonFace;
			this._topRightButton.CheckedColor = SystemColors.ButtonFace;
			this._topRightButton.Location = new System.Drawing.Point(78, 0);
			this._topRightButton.Name = "_topRightButton";
			this._topRightButton.Size = new System.Drawing.Size(22, 22);
			this._topRightButton.TabIndex = 2;
			this._topRightButton.UncheckedColor = SystemColors.ButtonFace;
			this._topRightButton.UseVisualStyleBackColor = true;
			this._topRightButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// middleRightButton
			//
			this._middleRightButton.Appearance = Appearance.Button;
			this._middleRightButton.BackColor = SystemColors.ButtonFace;
			this._middleRightButton.CheckedColor = SystemColors.ButtonFace;
			this._middleRightButton.Location = new System.Drawing.Point(78, 22);
			this._middleRightButton.Name = "_middleRightButton";
			this._middleRightButton.Size = new System.Drawing.Size(22, 22);
			this._middleRightButton.TabIndex = 5;
			this._middleRightButton.UncheckedColor = SystemColors.ButtonFace;
			this._middleRightButton.UseVisualStyleBackColor = true;
			this._middleRightButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// middleCenterButton
			//
			this._middleCenterButton.Appearance = Appearance.Button;
			this._middleCenterButton.BackColor = SystemColors.ButtonFace;
			this._middleCenterButton.CheckedColor = SystemColors.ButtonFace;
			this._middleCenterButton.Location = new System.Drawing.Point(22, 22);
			this._middleCenterButton.Name = "_middleCenterButton";
			this._middleCenterButton.Size = new System.Drawing.Size(56, 22);
			this._middleCenterButton.TabIndex = 4;
			this._middleCenterButton.UncheckedColor = SystemColors.ButtonFace;
			this._middleCenterButton.UseVisualStyleBackColor = true;
			this._middleCenterButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// middleLeftButton
			//
			this._middleLeftButton.Appearance = Appearance.Button;
			this._middleLeftButton.BackColor = SystemColors.ButtonFace;
			this._middleLeftButton.CheckedColor = SystemColors.ButtonFace;
			this._middleLeftButton.Location = new System.Drawing.Point(0, 22);
			this._middleLeftButton.Name = "_middleLeftButton";
			this._middleLeftButton.Size = new System.Drawing.Size(22, 22);
			this._middleLeftButton.TabIndex = 3;
			this._middleLeftButton.UncheckedColor = SystemColors.ButtonFace;
			this._middleLeftButton.UseVisualStyleBackColor = true;
			this._middleLeftButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// bottomRightButton
			//
			this._bottomRightButton.Appearance = Appearance.Button;
			this._bottomRightButton.BackColor = SystemColors.ButtonFace;
			this._bottomRightButton.CheckedColor = SystemColors.ButtonFace;
			this._bottomRightButton.Location = new System.Drawing.Point(78, 44);
			this._bottomRightButton.Name = "_bottomRightButton";
			this._bottomRightButton.Size = new System.Drawing.Size(22, 22);
			this._bottomRightButton.TabIndex = 8;
			this._bottomRightButton.UncheckedColor = SystemColors.ButtonFace;
			this._bottomRightButton.UseVisualStyleBackColor = true;
			this._bottomRightButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// bottomCenterButton
			//
			this._bottomCenterButton.Appearance = Appearance.Button;
			this._bottomCenterButton.BackColor = SystemColors.ButtonFace;
			this._bottomCenterButton.CheckedColor = SystemColors.ButtonFace;
			this._bottomCenterButton.Location = new System.Drawing.Point(22, 44);
			this._bottomCenterButton.Name = "_bottomCenterButton";
			this._bottomCenterButton.Size = new System.Drawing.Size(56, 22);
			this._bottomCenterButton.TabIndex = 7;
			this._bottomCenterButton.UncheckedColor = SystemColors.ButtonFace;
			this._bottomCenterButton.UseVisualStyleBackColor = true;
			this._bottomCenterButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// bottomLeftButton
			//
			this._bottomLeftButton.Appearance = Appearance.Button;
			this._bottomLeftButton.BackColor = SystemColors.ButtonFace;
            this._bottomLeftButton.CheckedColor = SystemColors.ButtonFace;
			this._bottomLeftButton.Location = new System.Drawing.Point(0, 44);
			this._bottomLeftButton.Name = "_bottomLeftButton";
			this._bottomLeftButton.Size = new System.Drawing.Size(22, 22);
			this._bottomLeftButton.TabIndex = 6;
			this._bottomLeftButton.UncheckedColor = SystemColors.ButtonFace;
			this._bottomLeftButton.UseVisualStyleBackColor = true;
			this._bottomLeftButton.CheckedChanged += new System.EventHandler(this._button_CheckedChanged);
			//
			// AlignBox
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this._bottomRightButton);
			this.Controls.Add(this._bottomCenterButton);
			this.Controls.Add(this._bottomLeftButton);
			this.Controls.Add(this._middleRightButton);
			this.Controls.Add(this._middleCenterButton);
			this.Controls.Add(this._middleLeftButton);
			this.Controls.Add(this._topRightButton);
			this.Controls.Add(this._topCenterButton);
			this.Controls.Add(this._topLeftButton);
			this.Name = "AlignBox";
			this.Size = new System.Drawing.Size(100, 66);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
