using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace BRIROREN.Controls
{
	public class ComboBoxTimePicker : UserControl
	{
        private int _minhour;
        private int _minminute;
        private int _minsecond;
        private int _maxhour;
        private int _maxminute;
        private int _maxsecond;

		#region Componentデザイナで生成されたコード

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private IntegerComboBox _cmbHour;
		private Label _lblHour;
		private IntegerComboBox _cmbMinute;
		private Label _lblSecond;
		private IntegerComboBox _cmbSecond;
		private Label _lblMinute;

		#endregion

		public int MinHour
		{
			get { return _minhour; }
			set
			{
				_minhour = value;
				setMin(_minhour, _minminute, _minsecond);
			}
		}
		public int MinMinute
		{
			get { return _minminute; }
			set
			{
				_minminute = value;
				setMin(_minhour, _minminute, _minsecond);
			}
		}
		public int MinSecond
		{
			get { return _minsecond; }
			set
			{
				_minsecond = value;
				setMin(_minhour, _minminute, _minsecond);
			}
		}

		public int MaxHour
		{
			get { return _maxhour; }
			set
			{
				_maxhour = value;
				setMax(_maxhour, _maxminute, _maxsecond);
			}
		}
		public int MaxMinute
		{
			get { return _maxminute; }
			set
			{
				_maxminute = value;
				setMax(_maxhour, _maxminute, _maxsecond);
			}
		}
		public int MaxSecond
		{
			get { return _maxsecond; }
			set
			{
				_maxsecond = value;
				setMax(_maxhour, _maxminute, _maxsecond);
			}
		}
		public ComboBoxTimePicker()
		{
			InitializeComponent();
			_minhour = 0;
			_minminute = 0;
			_minsecond = 0;
			setMin(_minhour, _minminute, _minsecond);
			_maxhour = 23;
			_maxminute = 59;
			_maxsecond = 59;
			setMax(_maxhour, _maxminute, _maxsecond);
			SignageDataManager.SignageTimeSpan time = new SignageDataManager.SignageTimeSpan(_minhour, _minminute, _minsecond);
			SetTime(time);
		}
		public SignageDataManager.SignageTimeSpan GetTime()
		{
			return new SignageDataManager.SignageTimeSpan(_cmbHour.Value, _cmbMinute.Value, _cmbSecond.Value);
		}
		public void SetTime(SignageDataManager.SignageTimeSpan time)
		{
			_cmbHour.Value = time.Hours;
			_cmbMinute.Value = time.Minutes;
			_cmbSecond.Value = time.Seconds;
		}
		public void SetLabel(string hour, string minute, string second)
		{
			_lblHour.Text = hour;
			_lblMinute.Text = minute;
			_lblSecond.Text = second;
		}
		public void SetLabelEnable(bool enable)
		{
			_cmbHour.Enabled = enable;
			_cmbMinute.Enabled = enable;
			_cmbSecond.Enabled = enable;
			_lblHour.ForeColor = enable ? Color.White : Color.Gray;
			_lblMinute.ForeColor = enable ? Color.White : Color.Gray;
			_lblSecond.ForeColor = enable ? Color.White : Color.Gray;
		}
		private void setMin(int hour, int minute, int second)
		{
			_cmbHour.Min = hour;
			_cmbMinute.Min = minute;
			_cmbSecond.Min = second;
		}
		private void setMax(int hour, int minute, int second)
		{
			_cmbHour.Max = hour;
			_cmbMinute.Max = minute;
			_cmbSecond.Max = second;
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

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this._lblHour = new System.Windows.Forms.Label();
			this._lblSecond = new System.Windows.Forms.Label();
			this._lblMinute = new System.Windows.Forms.Label();
			this._cmbSecond = new IntegerComboBox();
			this._cmbMinute = new IntegerComboBox();
			this._cmbHour = new IntegerComboBox();
			this.SuspendLayout();
			// 
			// _lblHour
			// 
			this._lblHour.AutoSize = true;
			this._lblHour.ForeColor = System.Drawing.Color.White;
			this._lblHour.Location = new System.Drawing.Point(38, 5);
			this._lblHour.Name = "_lblHour";
			this._lblHour.Size = new System.Drawing.Size(14, 12);
			this._lblHour.TabIndex = 0;
			this._lblHour.Text = "じ";
			// 
			// _lblSecond
			// 
			this._lblSecond.AutoSize = true;
			this._lblSecond.ForeColor = System.Drawing.Color.White;
			this._lblSecond.Location = new System.Drawing.Point(165, 5);
			this._lblSecond.Name = "_lblSecond";
			this._lblSecond.Size = new System.Drawing.Size(23, 12);
			this._lblSecond.TabIndex = 0;
			this._lblSecond.Text = "sec";
			// 
			// _lblMinute
			// 
			this._lblMinute.AutoSize = true;
			this._lblMinute.ForeColor = System.Drawing.Color.White;
			this._lblMinute.Location = new System.Drawing.Point(100, 5);
			this._lblMinute.Name = "_lblMinute";
			this._lblMinute.Size = new System.Drawing.Size(25, 12);
			this._lblMinute.TabIndex = 0;
			this._lblMinute.Text = "ふん";
			// 
			// _cmbSecond
			// 
			this._cmbSecond.BackColor = System.Drawing.Color.Black;
			this._cmbSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbSecond.ForeColor = System.Drawing.Color.White;
			this._cmbSecond.FormattingEnabled = true;
			this._cmbSecond.Location = new System.Drawing.Point(129, 2);
			this._cmbSecond.Max = 23;
			this._cmbSecond.MaxDropDownItems = 30;
			this._cmbSecond.Min = 0;
			this._cmbSecond.Name = "_cmbSecond";
			this._cmbSecond.Size = new System.Drawing.Size(35, 20);
			this._cmbSecond.TabIndex = 2;
			this._cmbSecond.Value = 0;
			// 
			// _cmbMinute
			// 
			this._cmbMinute.BackColor = System.Drawing.Color.Black;
			this._cmbMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbMinute.ForeColor = System.Drawing.Color.White;
			this._cmbMinute.FormattingEnabled = true;
			this._cmbMinute.Location = new System.Drawing.Point(65, 2);
			this._cmbMinute.Max = 23;
			this._cmbMinute.MaxDropDownItems = 30;
			this._cmbMinute.Min = 0;
			this._cmbMinute.Name = "_cmbMinute";
			this._cmbMinute.Size = new System.Drawing.Size(35, 20);
			this._cmbMinute.TabIndex = 1;
			this._cmbMinute.Value = 0;
			// 
			// _cmbHour
			// 
			this._cmbHour.BackColor = System.Drawing.Color.Black;
			this._cmbHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbHour.ForeColor = System.Drawing.Color.White;
			this._cmbHour.FormattingEnabled = true;
			this._cmbHour.Location = new System.Drawing.Point(2, 2);
			this._cmbHour.Max = 23;
			this._cmbHour.MaxDropDownItems = 30;
			this._cmbHour.Min = 0;
			this._cmbHour.Name = "_cmbHour";
			this._cmbHour.Size = new System.Drawing.Size(35, 20);
			this._cmbHour.TabIndex = 0;
			this._cmbHour.Value = 0;
			// 
			// ComboBoxTimePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._cmbSecond);
			this.Controls.Add(this._cmbMinute);
			this.Controls.Add(this._cmbHour);
			this.Controls.Add(this._lblMinute);
			this.Controls.Add(this._lblSecond);
			this.Controls.Add(this._lblHour);
			this.Name = "ComboBoxTimePicker";
			this.Size = new System.Drawing.Size(195, 24);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
