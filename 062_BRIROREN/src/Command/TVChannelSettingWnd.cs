/*
 * Edits a fixed table of twelve TV channels in a dialog, loading the stored list from the
 * projector data object and saving the grid back to it. The constructor builds the grid and adds
 * the twelve rows, so they exist before the Load handler fills cells by row position. Load fetches
 * the shared singletons, refreshes the channel list through GetTVChannelInfo, and copies each
 * entry's name, Analog/Digital choice, Air/Cable choice and two channel numbers into columns 0 to
 * 4. While the user edits, CellEndEdit clears or range-checks the number cells according to the
 * two choice columns. Set turns each row into a new TVChannelInfo, hands the whole list to
 * CreateTVChannelInfo and closes the dialog.
 */
using BRIROREN.Common;
using BRIROREN.Window;
using TALTEREL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BRIROREN.Command
{
	public class TVChannelSettingWnd : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// Singleton references, assigned in the Load handler and shared by every instance of this
		/// dialog.
		/// </summary>
		private static ClsBRIRORENDataControl _DataControl;
		private static ClsBRIRORENCommand _BRIRORENCommand;
		private ValroLor.ValroLor _valroLor;
		private static ClsBRIRORENThread _BRIRORENThread;
		private IContainer components;
		private DataGridView dataGridView_ChannelSetting;
		private DataGridViewTextBoxColumn Column_Name;
		private DataGridViewComboBoxColumn Column_Analog;
		private DataGridViewComboBoxColumn Column_Air;
		private DataGridViewTextBoxColumn Column_ChNumber;
		private DataGridViewTextBoxColumn Column_ChNumber_Minor;
		private List<TVChannelInfo> _lstTVChannelInfo = new List<TVChannelInfo>();
		private Button btnSetting;
		private Button btnCancel;
		public TVChannelSettingWnd()
		{
			this.InitializeComponent();
			this.InitSet();
		}
		private void InitSet()
		{
			this.dataGridView_ChannelSetting.Rows.Clear();
			// Twelve rows with default names "Channel1" to "Channel12"; Load overwrites the names
			// of rows that have a stored entry.
			for (int i = 0; i < 12; i++)
			{
				this.dataGridView_ChannelSetting.Rows.Add();
				this.dataGridView_ChannelSetting[0, i].Value = string.Format("Channel{0}", (i + 1).ToString());
			}
		}
		private void TVChannelSettingWnd_Load(object sender, EventArgs e)
		{
			TVChannelSettingWnd._DataControl = ClsBRIRORENDataControl.GetInstance();
			TVChannelSettingWnd._BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
			this._valroLor = new ValroLor.ValroLor();
			TVChannelSettingWnd._BRIRORENThread = ClsBRIRORENThread.GetInstance();
			// Refreshes TVChannelListInfo before it is read, so the grid shows the list as
			// reloaded here.
			TVChannelSettingWnd._DataControl.ProjectorInfo.GetTVChannelInfo();
			this._lstTVChannelInfo.Clear();
			for (int i = 0; i < TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo.Count; i++)
			{
				this.dataGridView_ChannelSetting[0, i].Value = TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].ChName;
				string cellText = string.Empty;
				// Stored values other than "Analog" or "Digital" become " ", the blank item in
				// this combo column's list.
				if (TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].AnalogInfo == "Analog")
				{
					cellText = "Analog";
				}
				else
				{
					if (TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].AnalogInfo == "Digital")
					{
						cellText = "Digital";
					}
					else
					{
						cellText = " ";
					}
				}
				this.dataGridView_ChannelSetting[1, i].Value = cellText;
				// Same mapping for the Air/Cable combo column, with " " for any other value.
				if (TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].AirInfo == "Air")
				{
					cellText = "Air";
				}
				else
				{
					if (TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].AirInfo == "Cable")
					{
						cellText = "Cable";
					}
					else
					{
						cellText = " ";
					}
				}
				this.dataGridView_ChannelSetting[2, i].Value = cellText;
				this.dataGridView_ChannelSetting[3, i].Value = TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].ChNumMajor;
				this.dataGridView_ChannelSetting[4, i].Value = TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i].ChNumMinor;
				this._lstTVChannelInfo.Add(TVChannelSettingWnd._DataControl.ProjectorInfo.TVChannelListInfo[i]);
			}
		}
		private void btnSetting_Click(object sender, EventArgs e)
		{
			List<TVChannelInfo> list = new List<TVChannelInfo>();
			for (int i = 0; i < this.dataGridView_ChannelSetting.Rows.Count; i++)
			{
				TVChannelInfo channelInfo = new TVChannelInfo();
				// The channel number comes from the row position, so row 0 is saved as "1" and row
				// 11 as "12".
				channelInfo.ChannelNo = (i + 1).ToString();
				// Each cell value is cast to string, so an empty cell is saved as null.
				channelInfo.ChName = (string)this.dataGridView_ChannelSetting[0, i].Value;
				channelInfo.AnalogInfo = (string)this.dataGridView_ChannelSetting[1, i].Value;
				channelInfo.AirInfo = (string)this.dataGridView_ChannelSetting[2, i].Value;
				channelInfo.ChNumMajor = (string)this.dataGridView_ChannelSetting[3, i].Value;
				channelInfo.ChNumMinor = (string)this.dataGridView_ChannelSetting[4, i].Value;
				list.Add(channelInfo);
			}
			TVChannelSettingWnd._DataControl.ProjectorInfo.CreateTVChannelInfo(list);
			base.Close();
		}
		private void dataGridView_ChannelSetting_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Ignores the event when the grid has no current row.
			bool noCurrentRow = this.dataGridView_ChannelSetting.CurrentCell.RowIndex < 0;
			if (!noCurrentRow)
			{
				// A new Analog/Digital or Air/Cable choice clears both number cells, because the
				// allowed ranges depend on those choices.
				bool isAnalogColumn = e.ColumnIndex == 1;
				if (isAnalogColumn)
				{
					this.dataGridView_ChannelSetting[3, e.RowIndex].Value = string.Empty;
					this.dataGridView_ChannelSetting[4, e.RowIndex].Value = string.Empty;
				}
				else
				{
					bool isAirColumn = e.ColumnIndex == 2;
					if (isAirColumn)
					{
						this.dataGridView_ChannelSetting[3, e.RowIndex].Value = string.Empty;
						this.dataGridView_ChannelSetting[4, e.RowIndex].Value = string.Empty;
					}
					else
					{
						bool isMajorColumn = e.ColumnIndex == 3;
						if (isMajorColumn)
						{
							// The major number's range depends on the row's choices: Analog with
							// Air allows 2 to 69, Analog with Cable or blank allows 1 to 135, and
							// Digital or blank allows 0 to 65535. For example, 70 on an Analog Air
							// row fails the check, shows the message and clears the cell. Text
							// that is empty or not a number also fails TryParse and is cleared the
							// same way.
							bool isAnalog = "Analog" == (string)this.dataGridView_ChannelSetting[1, e.RowIndex].Value;
							if (isAnalog)
							{
								bool isAir = "Air" == (string)this.dataGridView_ChannelSetting[2, e.RowIndex].Value;
								if (isAir)
								{
									int airNumber;
									bool isAirOutOfRange = !int.TryParse((string)this.dataGridView_ChannelSetting[3, e.RowIndex].Value, out airNumber) || airNumber < 2 || airNumber > 69;
									if (isAirOutOfRange)
									{
										IxritecMessageBox.Show(string.Format("Input number Error:(2-69)"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
										this.dataGridView_ChannelSetting[3, e.RowIndex].Value = string.Empty;
									}
								}
								else
								{
									int cableNumber;
									bool isCableOutOfRange = !int.TryParse((string)this.dataGridView_ChannelSetting[3, e.RowIndex].Value, out cableNumber) || cableNumber < 1 || cableNumber > 135;
									if (isCableOutOfRange)
									{
										IxritecMessageBox.Show(string.Format("Input number Error:(1-135)"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
										this.dataGridView_ChannelSetting[3, e.RowIndex].Value = string.Empty;
									}
								}
							}
							else
							{
								int majorNumber;
								bool isMajorOutOfRange = !int.TryParse((string)this.dataGridView_ChannelSetting[3, e.RowIndex].Value, out majorNumber) || majorNumber < 0 || majorNumber > 65535;
								if (isMajorOutOfRange)
								{
									IxritecMessageBox.Show(string.Format("Input number Error:(0-65535)"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
									this.dataGridView_ChannelSetting[3, e.RowIndex].Value = string.Empty;
								}
							}
						}
						else
						{
							bool isMinorColumn = e.ColumnIndex == 4;
							if (isMinorColumn)
							{
								// The minor number is kept only on Digital rows, where it must be
								// 1 to 9999; on any other row it is cleared.
								bool isDigital = "Digital" == (string)this.dataGridView_ChannelSetting[1, e.RowIndex].Value;
								if (isDigital)
								{
									int minorNumber;
									bool isMinorOutOfRange = !int.TryParse((string)this.dataGridView_ChannelSetting[4, e.RowIndex].Value, out minorNumber) || minorNumber < 1 || minorNumber > 9999;
									if (isMinorOutOfRange)
									{
										IxritecMessageBox.Show(string.Format("Input number Error:(1-9999)"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
										this.dataGridView_ChannelSetting[4, e.RowIndex].Value = string.Empty;
									}
								}
								else
								{
									this.dataGridView_ChannelSetting[4, e.RowIndex].Value = string.Empty;
								}
							}
						}
					}
				}
			}
		}
		private void dataGridView_ChannelSetting_KeyPress(object sender, KeyPressEventArgs e)
		{
			// When the current cell is in column 1, any key other than a digit or backspace is
			// marked handled and so discarded.
			bool isAnalogColumn = this.dataGridView_ChannelSetting.CurrentCell.ColumnIndex == 1;
			if (isAnalogColumn)
			{
				bool isNonDigit = Regex.IsMatch(e.KeyChar.ToString(), "[^0-9]") && e.KeyChar != '\b';
				if (isNonDigit)
				{
					e.Handled = true;
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only when disposing from code and after it has
			// been created.
			bool shouldDispose = disposing && this.components != null;
			if (shouldDispose)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The handlers address cells by column index, so the column order set here (Name,
		/// Analog/Digital, Air/Cable, major number, minor number) must match indexes 0 to 4. Cancel
		/// closes through DialogResult.Cancel and saves nothing, while Set saves through its Click
		/// handler. The Load handler is also attached here.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			this.dataGridView_ChannelSetting = new DataGridView();
			this.Column_Name = new DataGridViewTextBoxColumn();
			this.Column_Analog = new DataGridViewComboBoxColumn();
			this.Column_Air = new DataGridViewComboBoxColumn();
			this.Column_ChNumber = new DataGridViewTextBoxColumn();
			this.Column_ChNumber_Minor = new DataGridViewTextBoxColumn();
			this.btnSetting = new Button();
			this.btnCancel = new Button();
			((ISupportInitialize)this.dataGridView_ChannelSetting).BeginInit();
			base.SuspendLayout();
			this.dataGridView_ChannelSetting.AllowUserToAddRows = false;
			this.dataGridView_ChannelSetting.AllowUserToDeleteRows = false;
			this.dataGridView_ChannelSetting.AllowUserToResizeColumns = false;
			this.dataGridView_ChannelSetting.AllowUserToResizeRows = false;
			this.dataGridView_ChannelSetting.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dataGridView_ChannelSetting.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_ChannelSetting.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridView_ChannelSetting.BackgroundColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this.dataGridView_ChannelSetting.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView_ChannelSetting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridView_ChannelSetting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_ChannelSetting.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column_Name,
				this.Column_Analog,
				this.Column_Air,
				this.Column_ChNumber,
				this.Column_ChNumber_Minor
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridView_ChannelSetting.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_ChannelSetting.EnableHeadersVisualStyles = false;
			this.dataGridView_ChannelSetting.Location = new System.Drawing.Point(12, 30);
			this.dataGridView_ChannelSetting.MultiSelect = false;
			this.dataGridView_ChannelSetting.Name = "dataGridView_ChannelSetting";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75f);
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dataGridView_ChannelSetting.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView_ChannelSetting.RowHeadersVisible = false;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(109, 103, 33);
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FloralWhite;
			this.dataGridView_ChannelSetting.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView_ChannelSetting.RowTemplate.Height = 21;
			this.dataGridView_ChannelSetting.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_ChannelSetting.Size = new System.Drawing.Size(686, 280);
			this.dataGridView_ChannelSetting.TabIndex = 0;
			this.dataGridView_ChannelSetting.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_ChannelSetting_CellEndEdit);
			this.dataGridView_ChannelSetting.KeyPress += new KeyPressEventHandler(this.dataGridView_ChannelSetting_KeyPress);
			this.Column_Name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column_Name.FillWeight = 120f;
			this.Column_Name.HeaderText = "Name";
			this.Column_Name.MaxInputLength = 16;
			this.Column_Name.Name = "Column_Name";
			this.Column_Name.Resizable = DataGridViewTriState.False;
			this.Column_Analog.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column_Analog.FlatStyle = FlatStyle.Flat;
			this.Column_Analog.HeaderText = "Analog/Digital";
			this.Column_Analog.Items.AddRange(new object[]
			{
				" ",
				"Analog",
				"Digital"
			});
			this.Column_Analog.Name = "Column_Analog";
			this.Column_Analog.Resizable = DataGridViewTriState.False;
			this.Column_Air.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column_Air.FlatStyle = FlatStyle.Flat;
			this.Column_Air.HeaderText = "Air/Cable";
			this.Column_Air.Items.AddRange(new object[]
			{
				" ",
				"Air",
				"Cable"
			});
			this.Column_Air.Name = "Column_Air";
			this.Column_Air.Resizable = DataGridViewTriState.False;
			this.Column_ChNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column_ChNumber.FillWeight = 150f;
			this.Column_ChNumber.HeaderText = "CH Number (Analog/Digital)";
			this.Column_ChNumber.MaxInputLength = 32;
			this.Column_ChNumber.Name = "Column_ChNumber";
			this.Column_ChNumber.Resizable = DataGridViewTriState.False;
			this.Column_ChNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Column_ChNumber_Minor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column_ChNumber_Minor.FillWeight = 150f;
			this.Column_ChNumber_Minor.HeaderText = "CH Number (Digital)";
			this.Column_ChNumber_Minor.MaxInputLength = 32;
			this.Column_ChNumber_Minor.Name = "Column_ChNumber_Minor";
			this.Column_ChNumber_Minor.Resizable = DataGridViewTriState.False;
			this.Column_ChNumber_Minor.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.btnSetting.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
			this.btnSetting.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnSetting.FlatStyle = FlatStyle.Popup;
			this.btnSetting.Location = new System.Drawing.Point(456, 330);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(120, 28);
			this.btnSetting.TabIndex = 1;
			this.btnSetting.Text = "Set";
			this.btnSetting.UseVisualStyleBackColor = true;
			this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
			this.btnCancel.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
			this.btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.FlatStyle = FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(578, 330);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(120, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			base.ClientSize = new System.Drawing.Size(714, 372);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSetting);
			base.Controls.Add(this.dataGridView_ChannelSetting);
			this.ForeColor = System.Drawing.Color.White;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "TVChannelSettingWnd";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "TV Channel Setting";
			this.Load += new EventHandler(this.TVChannelSettingWnd_Load);
			((ISupportInitialize)this.dataGridView_ChannelSetting).EndInit();
			base.ResumeLayout(false);
		}
	}
}
