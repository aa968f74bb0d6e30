/*
 * Shows a grid of display devices, lets the user pick a telop content for each one, and saves
 * those picks both to a shared device-list store and to per-device setting and text files.
 * setFPTargetList or SetFPTelopScheduleDeviceList fills _FlatDeviceList and the grid's first
 * columns. The Load handler then fills the content combo column and restores saved picks from the
 * manual or schedule list that SetFPTelopOperationType loaded. Grid edits and the edit dialog
 * write a chosen "Telop_NN" key into the matching FPTelopDeviceInfo, and SaveDeviceInfoList checks
 * every row before it replaces stored entries and writes files. A content is keyed by "Telop_"
 * plus its ContentNo plus one in two digits, while the grid shows the content's changed name when
 * one is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BRIROREN.Resource;
using BRIROREN.Window;
using BRIROREN.Controls;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Properties;
using System.IO;
using System.Xml.Serialization;
using TelopDataManager;
using TelopXml.Info;

namespace BRIROREN.View
{
	public class TelopDistributionListView : UserControl
	{
		#region constant

		/// <summary>
		/// These folder names form the output path in SaveDeliveryManagementFile; PJMC_FOLDERNAME
		/// holds a backslash, so it adds two folder levels.
		/// </summary>
		private const string MANUAL_FOLDER = "Manual";
		private const string SCHEDULE_FOLDER = "Schedule";
		private const string LORVOLIN_FOLDERNAME = "Lorvolin";
		private const string PJMC_FOLDERNAME = "Advance Warning\\PJMC";
		private const string TEMP_FOLDERNAME = "Telop";

		#endregion constant

		#region member variable

		/// <summary>
		/// Both fields are static, so all instances share them, and each constructor assigns them
		/// again from GetInstance.
		/// </summary>
		private static ClsBRIRORENDataControl _BRIRORENDataControl;
		private static ClsBRIRORENThread _BRIRORENThread;

		/// <summary>
		/// Selects which stored list Load restores from, which stored entries SaveDeviceInfoList
		/// deletes, and whether files go under the manual folder or the schedule folder.
		/// </summary>
		private TelopOperationType _telopOpeType;
		/// <summary>
		/// Compared as text with each entry's ScheduleNo, so in schedule mode only entries whose
		/// ScheduleNo equals this number's ToString are restored, replaced or shown.
		/// </summary>
		private int _scheduleListNo;

		/// <summary>
		/// Holds the last combo editing control shown for the content column.
		/// </summary>
		private DataGridViewComboBoxEditingControl dataGridViewComboBox;

		#endregion member variable

		#region controls

		private System.ComponentModel.IContainer components = null;
		private BRIROREN.Controls.ColoredBorderPanel _pnlTelopDistributionList;
		private System.Windows.Forms.DataGridView _dataGridView_TelopDeviceList;
		private System.Windows.Forms.Button _btnTelopEditting;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_DeviceName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_CurrentStatus;
		private System.Windows.Forms.DataGridViewComboBoxColumn Column_TelopList;
		private System.Windows.Forms.DataGridViewButtonColumn Column_PositionCheck;

		#endregion controls

		#region public filed

		/// <summary>
		/// Set this before Load and before SaveDeviceInfoList, because both use it to pick the
		/// schedule entries they work on.
		/// </summary>
		public int ScheduleIndex
		{
			get
			{
				return this._scheduleListNo;
			}
			set
			{
				_scheduleListNo = value;
			}
		}

		/// <summary>
		/// Load reads the two lists fetched here, so this must run before the control loads for the
		/// restore to use current data; with no data control only the mode field changes.
		/// </summary>
		public void SetFPTelopOperationType(TelopOperationType type)
		{
			this._telopOpeType = type;

			if (_BRIRORENDataControl != null) 
			{
				_BRIRORENDataControl.FPTelopInfo.SetTelopOperationType(type);
				_flatDeviceList_Manual = _BRIRORENDataControl.FPTelopInfo.GetDeviceListInfo(TelopOperationType.Manual);
				_flatDeviceList_Schedule = _BRIRORENDataControl.FPTelopInfo.GetDeviceListInfo(TelopOperationType.Schedule);
			}
		}
		#endregion

		#region constant variable

		/// <summary>
		/// These are the two file names written into each device folder by
		/// SaveDeliveryManagementFile.
		/// </summary>
		private string TELOP_SETTING_NAME = "telop_set.info";
		private string TELOP_INFO_NAME = "telop_text.txt";
		/// <summary>
		/// CellContentClick sends RECALL_CAMMAND by default, RECALL_CAMMAND_EXT for flat panels
		/// with display recall support, and ID_ALL_CAMMAND for projectors.
		/// </summary>
		private string RECALL_CAMMAND = "DDS";
		private string RECALL_CAMMAND_EXT = "DDS:DID";
		private string ID_ALL_CAMMAND = "0200ad0103";

		#endregion constant

		/// <summary>
		/// Row i of the grid belongs to entry i of this list, because both fillers add a grid row
		/// and an entry together. Neither filler clears this list, so each call appends after
		/// earlier rows.
		/// </summary>
		FPTelopDeviceList _FlatDeviceList = new FPTelopDeviceList();
		FPTelopDeviceList _flatDeviceList_Manual = new FPTelopDeviceList();
		FPTelopDeviceList _flatDeviceList_Schedule = new FPTelopDeviceList();
		/// <summary>
		/// GetFPTelopDeviceDeliveryList clears and refills this field, so a list it returned
		/// changes on the next call.
		/// </summary>
		FPTelopDeviceDeliveryInfoList _flatDeviceDeliveryList = new FPTelopDeviceDeliveryInfoList();

		public TelopDistributionListView()
		{
			InitializeComponent();

			// Runs after InitializeComponent because it sets text on the controls created there.
			setLocalizeString();

			_BRIRORENDataControl = ClsBRIRORENDataControl.GetInstance();
			_BRIRORENThread = ClsBRIRORENThread.GetInstance();
		}

		/// <summary>
		/// Adds one grid row and one FPTelopDeviceInfo per projector. DeviceListNo is the 1-based
		/// position, which CellEndEdit uses to find a row's entry.
		/// </summary>
		public void setFPTargetList(List<ClsProjectorInfo> targetlist)
		{
			for (int i = 0; i < targetlist.Count; i++)
			{
				this._dataGridView_TelopDeviceList.Rows.Add();

				this._dataGridView_TelopDeviceList[0, i].Value = targetlist[i].Name;
				
				FPTelopDeviceInfo deviceInfo = new FPTelopDeviceInfo();
				deviceInfo.DeviceListNo = i + 1;
				deviceInfo.DeviceName = targetlist[i].Name;

				
				// The status is "---" when TelopStatus is empty or InfoStatus is not OK; it is
				// "Standby mode" when the info is OK but power is not on; otherwise it is
				// TelopStatus. For example, a nonempty status with OK info and power off shows
				// "Standby mode".
				string telopStatus = string.Empty;
				if (targetlist[i].TelopStatus != string.Empty)
				{
					if (targetlist[i].InfoStatus == EnuInfoStatus.OK)
					{
						if (targetlist[i].PowerInfo == EnmPowerInfos.POWER_ON)
						{
							telopStatus = targetlist[i].TelopStatus;
						}
						else
						{
							telopStatus = "Standby mode";
						}
					}
					else
					{
						telopStatus = "---";
					}
				}
				else
				{
					telopStatus = "---";
				}

				this._dataGridView_TelopDeviceList[1, i].Value = telopStatus;
				deviceInfo.CurrentStatus = string.Format("{0}", telopStatus);
				deviceInfo.DeviceIP = targetlist[i].IPAddressStr;
				// PJInfo is kept so the position-check button can send its command to this device.
				deviceInfo.PJInfo = targetlist[i];

				this._FlatDeviceList.Add(deviceInfo);
			}
		}

		/// <summary>
		/// Checks every device first and returns false before anything in the store is deleted or
		/// added, so one row without a valid content leaves all saved assignments as they were.
		/// After the check the order is delete old entries, add current ones, then write files; a
		/// file that cannot be written returns false.
		/// </summary>
		public bool SaveDeviceInfoList(bool bDelivery)
		{

			/// リスト上のコンテンツ情報が、テロップコンテンツリストに存在するかのチェック
			/// チェックNGの場合は、配信情報の保存をしない。
			foreach (FPTelopDeviceInfo deviceinfo in this._FlatDeviceList)
			{
				bool isContentConfirmOK = false;
				string contentName = deviceinfo.ContentListName;
				// The list starts empty, so with no data control every row fails the check below.
				TelopList telopContentList = new TelopList();
				if (_BRIRORENDataControl != null)
				{
					telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
				}

				foreach (TelopInfo telopInfo in telopContentList)
				{
					// The key for ContentNo 0 is "Telop_01", and for ContentNo 11 it is
					// "Telop_12".
					string templateName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));

					if (deviceinfo.ContentListName == templateName)
					{
						isContentConfirmOK = true;
						break;
					}
				}

				// 存在しなかった場合、メッセージダイアログを表示して、中断
				if (isContentConfirmOK == false)
				{
					string showMessage = string.Empty;

					bool isSelectedContent = false;

					// テロップリスト配信で、コンボボックスでコンテンツが選択されているかのチェック
					for (int i = 0; i < this.Column_TelopList.Items.Count; i++)
					{
						if (contentName == this.Column_TelopList.Items[i].ToString())
						{
							isSelectedContent = true;
							break;
						}
					}

					// With no name, no contents, or a name that is not a combo item, the "nothing
					// selected" message is shown. A name that is a combo item but matches no
					// content key gets the "does not exist" message with the name filled in.
					if (contentName == null || contentName == string.Empty || telopContentList.Count == 0 || isSelectedContent == false)
					{
						showMessage = string.Format(ClsZendaRa.GetString("TelopDistributionListView.NotSelectContents"));
					}
					else
					{
						showMessage = string.Format(ClsZendaRa.GetString("TelopDistributionListView.ContentsNotExist"), contentName);
					}
					IxritecMessageBox.Show(showMessage, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

					return false;

				}
			}


			// Sets the store's mode to match this view before the delete and add calls below.
			if (_telopOpeType == TelopOperationType.Manual)
			{
				_BRIRORENDataControl.FPTelopInfo.SetTelopOperationType(TelopOperationType.Manual);
			}
			else
			{
				_BRIRORENDataControl.FPTelopInfo.SetTelopOperationType(TelopOperationType.Schedule);
			}


			if (_telopOpeType == TelopOperationType.Manual)
			{
				// Manual mode removes the stored entry of each device shown. Schedule mode removes
				// every entry of the loaded schedule list whose ScheduleNo matches, including
				// devices that are no longer shown.
				foreach (FPTelopDeviceInfo deviceinfo in this._FlatDeviceList)
				{
					_BRIRORENDataControl.FPTelopInfo.DeleteDeviceList(deviceinfo);
				}
			}
			else
			{
				foreach (FPTelopDeviceInfo deviceinfo in this._flatDeviceList_Schedule)
				{
					if (deviceinfo.ScheduleNo == _scheduleListNo.ToString())
					{
						_BRIRORENDataControl.FPTelopInfo.DeleteDeviceList(deviceinfo);
					}
				}
			}

			foreach (FPTelopDeviceInfo deviceinfo in this._FlatDeviceList)
			{
				// The current schedule number is stamped on every row, in manual mode as well.
				deviceinfo.ScheduleNo = _scheduleListNo.ToString();
				_BRIRORENDataControl.FPTelopInfo.AddDeviceListInfo(deviceinfo);
			}

			// Files are written only after the store has been updated. A failed device returns
			// false at once, leaving the store changes and the files of earlier devices in place.
			foreach (FPTelopDeviceInfo deviceInfo in _FlatDeviceList)
			{
				if (!SaveDeliveryManagementFile(deviceInfo))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds one delivery entry per row, in row order, copying five fields from each row.
		/// </summary>
		public FPTelopDeviceDeliveryInfoList GetFPTelopDeviceDeliveryList()
		{
			_flatDeviceDeliveryList.Clear();

			foreach (FPTelopDeviceInfo deviceinfo in this._FlatDeviceList)
			{
				FPTelopDeviceDeliveryInfo deliveryInfo = new FPTelopDeviceDeliveryInfo();

				deliveryInfo.TelopListName = deviceinfo.ContentListName;
				deliveryInfo.DeviceIP = deviceinfo.DeviceIP;
				deliveryInfo.DeviceListNo = deviceinfo.DeviceListNo;
				deliveryInfo.DeviceName = deviceinfo.DeviceName;
				deliveryInfo.ScheduleNo = deviceinfo.ScheduleNo;

				_flatDeviceDeliveryList.Add(deliveryInfo);
			}

			return _flatDeviceDeliveryList;
		}

		/// <summary>
		/// Clears the grid rows, then adds a row for every entry and appends each entry to
		/// _FlatDeviceList. Only entries of the current schedule get a name, a status ("---" when
		/// TelopStatus is empty) and a content cell showing the changed or base name of the
		/// matching content.
		/// </summary>
		public void SetFPTelopScheduleDeviceList(FPTelopDeviceList deviceList)
		{
			this._dataGridView_TelopDeviceList.Rows.Clear();
			if (deviceList.Count > 0)
			{
				int i = 0;
				string currStatus = string.Empty;
				foreach (FPTelopDeviceInfo item in deviceList)
				{
					this._dataGridView_TelopDeviceList.Rows.Add();

					// Rows for other schedules stay blank but still take their index, so row i
					// keeps matching list index i.
					if (item.ScheduleNo == _scheduleListNo.ToString())
					{
						this._dataGridView_TelopDeviceList[0, i].Value = item.DeviceName;
						if (item.PJInfo.TelopStatus != string.Empty)
						{
							currStatus = item.PJInfo.TelopStatus;
						}
						else
						{
							currStatus = "---";
						}

						this._dataGridView_TelopDeviceList[1, i].Value = currStatus;
						item.CurrentStatus = currStatus;


						TelopList telopContentList = new TelopList();
						if (_BRIRORENDataControl != null)
						{
							telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
						}
						bool isRegist = false;
						string registName = string.Empty;

						foreach (TelopInfo telopInfo in telopContentList)
						{
							string templateName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));

							if (item.ContentListName == templateName)
							{
								isRegist = true;
								if (telopInfo.ContentListChangedName != string.Empty)
								{
									registName = telopInfo.ContentListChangedName;
									break;
								}
								else
								{
									registName = telopInfo.ContentListBaseName;
									break;
								}
							}
						}

						if (isRegist)
						{
							this._dataGridView_TelopDeviceList[2, i].Value = registName;
						}

					}
					_FlatDeviceList.Add(item);
					i++;
				}
			}
		}

		#region localize

		private void setLocalizeString()
		{
			this.Text = ClsZendaRa.GetString("TelopDistributionListView.Title");
			this._pnlTelopDistributionList.Text = ClsZendaRa.GetString("TelopDistributionListView.Title");

			this._btnTelopEditting.Text = ClsZendaRa.GetString("TelopDistributionListView.TelopEditting");


            Column_DeviceName.HeaderText = ClsZendaRa.GetString("TelopDistributionListView.Column_DeviceName");
            Column_CurrentStatus.HeaderText = ClsZendaRa.GetString("TelopDistributionListView.Column_Status");
            Column_TelopList.HeaderText = ClsZendaRa.GetString("TelopDistributionListView.Column_TelopList");
            Column_PositionCheck.HeaderText = ClsZendaRa.GetString("TelopDistributionListView.Column_PositionConfirm");
            Column_PositionCheck.Text = ClsZendaRa.GetString("TelopDistributionListView.Column_Confirm");

		}
		
		#endregion

		/// <summary>
		/// Builds the combo items first, because ConvertContentListRegistName checks its result
		/// against them, then restores each row's saved content.
		/// </summary>
		private void TelopDistributionListView_Load(object sender, EventArgs e)
		{
			this.Column_TelopList.Items.Clear();

			TelopList telopContentList = new TelopList();
			if (_BRIRORENDataControl != null)
			{
				telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
			}
			foreach (TelopInfo telopInfo in telopContentList)
			{
				// The shown name is the changed name when one is set, otherwise the key. A name
				// already present is skipped, so two contents with the same changed name share one
				// item.
				string templateName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));
				if (telopInfo.ContentListChangedName != null && telopInfo.ContentListChangedName != string.Empty)
				{
					templateName = telopInfo.ContentListChangedName;
				}

				bool flag = false;
				for (int j = 0; j < this.Column_TelopList.Items.Count; j++)
				{
					if (templateName == this.Column_TelopList.Items[j].ToString())
					{
						flag = true;
					}
				}

				if (!flag)
				{
					this.Column_TelopList.Items.Add(templateName);
				}
			}

			int gridRowIndex = 0;
			for (int rowIndex = 0; rowIndex < this._FlatDeviceList.Count; rowIndex++)
			{
				FPTelopDeviceInfo telopinfo = new FPTelopDeviceInfo();
				telopinfo = this._FlatDeviceList[rowIndex];

				// Restores each device's saved content by matching DeviceIP; in schedule mode the
				// schedule number must match too. gridRowIndex always equals rowIndex.
				if (this._telopOpeType == TelopOperationType.Manual)
				{
					foreach (FPTelopDeviceInfo migrationdeviceinfo in this._flatDeviceList_Manual)
					{
						if (migrationdeviceinfo.DeviceIP == telopinfo.DeviceIP)
						{
							telopinfo.ContentListName = migrationdeviceinfo.ContentListName;
							this._dataGridView_TelopDeviceList[2, gridRowIndex].Value = ConvertContentListRegistName(migrationdeviceinfo.ContentListName);
							break;
						}
					}
					gridRowIndex++;
				}
				else
				{
					foreach (FPTelopDeviceInfo migrationdeviceinfo in this._flatDeviceList_Schedule)
					{
						if (migrationdeviceinfo.ScheduleNo == this._scheduleListNo.ToString() && migrationdeviceinfo.DeviceIP == telopinfo.DeviceIP)
						{
							telopinfo.ContentListName = migrationdeviceinfo.ContentListName;
							this._dataGridView_TelopDeviceList[2, gridRowIndex].Value = ConvertContentListRegistName(migrationdeviceinfo.ContentListName);
							break;
						}
					}
					gridRowIndex++;
				}
			}
		}

		/// <summary>
		/// Maps a stored key to the text shown in the grid. For example, "Telop_03" whose content
		/// is renamed "Lobby" gives "Lobby". A key with no changed name stays "Telop_03", which
		/// Load also adds as an item. The result is "" when no contents exist or when it is not a
		/// combo item.
		/// </summary>
		private string ConvertContentListRegistName(string orignal)
		{
            string ret = orignal;
			TelopList telopContentList = new TelopList();
			if (_BRIRORENDataControl != null)
			{
				telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
			}
			foreach (TelopInfo telopInfo in telopContentList)
			{
				string templateName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));
				if (templateName == orignal &&
					telopInfo.ContentListChangedName != null && telopInfo.ContentListChangedName != string.Empty)
				{
					ret = telopInfo.ContentListChangedName;
					break;
				}
			}

			// When no contents exist, any nonempty result becomes empty. Otherwise the result must
			// equal a combo item or it is cleared.
			if (telopContentList.Count == 0 && ret != "" && ret != string.Empty)
			{
				ret = "";
			}
			else
			{
				bool flag = false;
				for (int i = 0; i < this.Column_TelopList.Items.Count; i++)
				{
					if (ret == this.Column_TelopList.Items[i].ToString())
					{
						flag = true;
						break;
					}
				}

				if (!flag)
				{
					ret = "";
				}
			}

			return ret;
		}

		/// <summary>
		/// Opens the edit dialog preset with the current row's shown content. On OK it rebuilds the
		/// combo items, clears every content cell, sets the current row from the index the dialog
		/// returns, and redraws the other rows from their stored keys.
		/// </summary>
		private void _btnTelopEditting_Click(object sender, EventArgs e)
		{
			string preSetTelopList = string.Empty;
			int idx = 0;
			int currentRow = 0;
			if (this._dataGridView_TelopDeviceList.CurrentCell != null)
			{
				currentRow = this._dataGridView_TelopDeviceList.CurrentCell.RowIndex;
				preSetTelopList = (string)this._dataGridView_TelopDeviceList[2, currentRow].Value;

				for (int i = 0; i < Column_TelopList.Items.Count; i++)
				{
					if (preSetTelopList == Column_TelopList.Items[i].ToString())
					{
						idx = i;
						break;
					}
				}
			}

			using (TelopDistributionForm distributionForm = new TelopDistributionForm(preSetTelopList))
            {
                if (distributionForm.ShowDialog() == DialogResult.OK)
				{
					idx = distributionForm.GetSelectedListIndex();
					List<string> DeviceTelopList = new List<string>();
					// Every content cell is cleared here before the combo items are rebuilt, so a
					// row whose key matches no content stays empty afterwards.
					for (int i = 0; i < _FlatDeviceList.Count; i++)
					{
						DeviceTelopList.Add((string)this._dataGridView_TelopDeviceList[2, i].Value);
						this._dataGridView_TelopDeviceList[2, i].Value = string.Empty;
					}

					this.Column_TelopList.Items.Clear();

					TelopList telopContentList = new TelopList();
					if (_BRIRORENDataControl != null)
					{
						telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
					}
					foreach (TelopInfo telopInfo in telopContentList)
					{
						string templateName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));
						if (telopInfo.ContentListChangedName != null && telopInfo.ContentListChangedName != string.Empty)
						{
							templateName = telopInfo.ContentListChangedName;
						}

						bool flag = false;
						for (int j = 0; j < this.Column_TelopList.Items.Count; j++)
						{
							if (templateName == this.Column_TelopList.Items[j].ToString())
							{
								flag = true;
							}
						}

						if (!flag)
						{
							this.Column_TelopList.Items.Add(templateName);
						}
					}

					// With a single device and no selection (-1), the method returns with that
					// row's cell already cleared.
					if (_FlatDeviceList.Count == 1 && idx == -1)
					{
						return;
					}

					for (int rowIndex = 0; rowIndex < this._FlatDeviceList.Count; rowIndex++)
					{
						// This is always true for idx -1. For an index past the end, for example 3
						// items and idx 3 (3 >= 4 is false), the else branch clears the current
						// row's cell instead.
						if (Column_TelopList.Items.Count >= idx + 1)
						{
							//点灯中の機器に、プッシュしたボタンの名前の
							// コンテンツを選択する
							if (rowIndex == currentRow)
							{
								if (idx != -1)
								{
									this._dataGridView_TelopDeviceList[2, currentRow].Value = Column_TelopList.Items[idx];
									string contentListName = string.Empty;
									// The key is looked up by the shown name, the changed name or the key
									// when none is set; when no content matches, ContentListName keeps its
									// earlier value.
									foreach (TelopInfo telopInfo in telopContentList)
									{
										contentListName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));
										if (telopInfo.ContentListChangedName == Column_TelopList.Items[idx].ToString() ||
											((telopInfo.ContentListChangedName == null || telopInfo.ContentListChangedName == string.Empty) &&
											 contentListName == Column_TelopList.Items[idx].ToString()))
										{
											this._FlatDeviceList[rowIndex].ContentListName = contentListName;
											break;
										}
									}
								}
								else
								{
									this._dataGridView_TelopDeviceList[2, currentRow].Value = string.Empty;
								}
							}
							//点灯中以外の機器は、既に設定されているコンテンツ名を再描画するだけ。
							else
							{
								// Telop_xxをFPTelopDeviceInfo.ContentListNameから取得し，
								// それをキーに今のContentListChangedNameを表示
								string contentName = "";
								foreach (TelopInfo telopinfo in telopContentList)
								{
									contentName = string.Format("Telop_{0}", (telopinfo.ContentNo + 1).ToString("D2"));
									if (contentName == _FlatDeviceList[rowIndex].ContentListName)
									{
										if (telopinfo.ContentListChangedName != null && telopinfo.ContentListChangedName != string.Empty)
										{
											contentName = telopinfo.ContentListChangedName;
										}
										this._dataGridView_TelopDeviceList[2, rowIndex].Value = contentName;
										break;
									}
								}
							}
						}
						else
						{
							this._dataGridView_TelopDeviceList[2, currentRow].Value = string.Empty;
						}
					}
				}
			}
		}

		private void _dataGridView_TelopDeviceList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{

		}

		/// <summary>
		/// Only combo editors shown in the content column get the SelectedIndexChanged handler.
		/// </summary>
		private void _dataGridView_TelopDeviceList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is DataGridViewComboBoxEditingControl)
			{

				if (((DataGridView)(sender)).CurrentCell.OwningColumn.Name == "Column_TelopList")
				{
					dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
					dataGridViewComboBox.SelectedIndexChanged += new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
				}
			}
		}

		private void _dataGridView_TelopDeviceList_SelectionChanged(object sender, EventArgs e)
		{
			if(this._dataGridView_TelopDeviceList.CurrentCell == null)
			{
				return;
			}

			// Starting the edit and sending F4 opens the combo's drop-down as soon as the user
			// moves to a cell.
			this._dataGridView_TelopDeviceList.BeginEdit(true);
			SendKeys.Send("{F4}");
		}

		/// <summary>
		/// Column 3 is the button column, and RowIndex &gt;= 0 skips header clicks. The row index
		/// is used directly as an index into _FlatDeviceList.
		/// </summary>
		private void _dataGridView_TelopDeviceList_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 3 && e.RowIndex >= 0)
			{
				//リコールコマンド生成
				string RecallCommand = this.RECALL_CAMMAND;
				ClsBRIRORENModelInfo modelInfo = 
					_BRIRORENDataControl.ModelInfo.GetModelInfo(_FlatDeviceList[e.RowIndex].PJInfo.ModelName);

				// An unknown model (null) or another category keeps the default recall command; a
				// flat panel without DisplayRecallCmdSupport equal to 1 keeps it too.
				if (modelInfo != null)
				{
					//フラットパネルかつ，モデル情報にフラットリコールがある
					if (modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
					{
						if (1 == modelInfo.DisplayRecallCmdSupport)
						{
							RecallCommand = this.RECALL_CAMMAND_EXT;
						}
					}
					//プロジェクタだったら
					else if (modelInfo.CategoryStatus == EnuCategoryStatus.Projector)
					{
						RecallCommand = this.ID_ALL_CAMMAND;
					}
				}

				OrderCommandSetting commandSetting = new OrderCommandSetting(
						new OneOrderCommandSetting(RecallCommand, false, false));

				ClsProjectorInfo[] telopRecallProjector = new ClsProjectorInfo[1];
				telopRecallProjector[0] = _FlatDeviceList[e.RowIndex].PJInfo;

				OrderCommandExecuteData data =
						new OrderCommandExecuteData(commandSetting, telopRecallProjector);

				// The command goes to the shared thread object for this one device; this handler
				// does not wait for a result.
				_BRIRORENThread.SendOrderCommand(data);
			}
		}

        /// <summary>
        /// Finds the entry whose DeviceListNo is the current row plus one and acts only on column
        /// 2. It takes the combo item equal to the cell text, then the content whose base or
        /// changed name equals that item, and stores its key. If no content matches,
        /// ContentListName keeps its earlier value.
        /// </summary>
        private void _dataGridView_TelopDeviceList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
            // Uses the current cell's row, not e.RowIndex.
            int selectedRowIndex = this._dataGridView_TelopDeviceList.CurrentCell.RowIndex;
            

            foreach (FPTelopDeviceInfo deviceInfo in _FlatDeviceList)
            {
                if (deviceInfo.DeviceListNo == selectedRowIndex + 1)
                {


                    if (e.ColumnIndex != 2)
                    {
                        return;
                    }

                    string contentListName = string.Empty;

                    for (int i = 0; i < Column_TelopList.Items.Count; i++)
                    {
                        contentListName = string.Format("Telop_{0}", (i + 1).ToString("D2"));

                        if ((string)this._dataGridView_TelopDeviceList[e.ColumnIndex, selectedRowIndex].Value
                            == Column_TelopList.Items[i].ToString())
                        {
                            string currentID = deviceInfo.ContentListName;

                            TelopList telopContentList = new TelopList();
                            if (_BRIRORENDataControl != null)
                            {
                                telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
                            }
                            foreach (TelopInfo telopInfo in telopContentList)
                            {
                                if (telopInfo.ContentListBaseName == Column_TelopList.Items[i].ToString() ||
                                    telopInfo.ContentListChangedName == Column_TelopList.Items[i].ToString())
                                {
                                    contentListName = string.Format("Telop_{0}", (telopInfo.ContentNo + 1).ToString("D2"));
                                    deviceInfo.ContentListName = contentListName;
                                    return;
                                }

                            }

                            //リストにコンテンツが登録されていないだけだった。
                            return;
                        }
                    }

                    return;
                }
            }
		}

        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ = (DataGridViewComboBoxEditingControl)sender;//定義してる変数が右辺左辺で使われてない
        }

		/// <summary>
		/// Commits as soon as the cell turns dirty, so a combo pick ends the edit and reaches
		/// CellEndEdit at once instead of when the user leaves the cell.
		/// </summary>
		private void _dataGridView_TelopDeviceList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
            _ = this._dataGridView_TelopDeviceList.CurrentCell.RowIndex;
            _ = this._dataGridView_TelopDeviceList.CurrentCell.ColumnIndex;

            if (this._dataGridView_TelopDeviceList.IsCurrentCellDirty)
            {
                this._dataGridView_TelopDeviceList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this._dataGridView_TelopDeviceList.EndEdit();
            }
		}


		#region telopMake

		/// <summary>
		/// Writes one device's files under CommonApplicationData\Lorvolin\Advance
		/// Warning\PJMC\Telop, then Manual\&lt;DeviceIP&gt; or Schedule\&lt;schedule number
		/// text&gt;\&lt;DeviceIP&gt;. Returns false only when building or writing the files throws.
		/// </summary>
		private bool SaveDeliveryManagementFile(FPTelopDeviceInfo info)
		{
			byte[] outByteArray = new byte[0];
			string strNo = string.Empty;

			string addPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
			if (_telopOpeType == TelopOperationType.Manual)
			{
				strNo = MANUAL_FOLDER + "\\" + info.DeviceIP;
			}
			else
			{
				strNo = (SCHEDULE_FOLDER + "\\" + string.Format("{0:000}", this._scheduleListNo.ToString()) + "\\" + info.DeviceIP);
			}
			string filePath = string.Format("{0}\\{1}\\{2}\\{3}", addPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, strNo);

			// 指定したフォルダが存在しない場合新規作成
			if (!Directory.Exists(filePath))
			{
				// 指定したパスに全てのフォルダが存在しない場合新規作成
				Directory.CreateDirectory(filePath);
			}
			else
			{
				// An existing folder loses its old .info and .txt files first, so a device whose
				// key matches no content ends with no files and the method still returns true.
				string sFolderPath = string.Format("{0}\\{1}\\{2}\\{3}", addPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, strNo);
				string[] fileInfos = null;
				fileInfos = System.IO.Directory.GetFiles(sFolderPath, "*.info");
				foreach (string fileName in fileInfos)
				{
					File.Delete(fileName);
				}
				fileInfos = null;
				fileInfos = System.IO.Directory.GetFiles(sFolderPath, "*.txt");
				foreach (string fileName in fileInfos)
				{
					File.Delete(fileName);
				}
			}

			string telopsetingName = TELOP_SETTING_NAME;
			string telopinfoName = TELOP_INFO_NAME;

			string outTelopSetFile = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", addPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, strNo, telopsetingName);
			string outTelopTextFile = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", addPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, strNo, telopinfoName);


			TelopList telopContentList = new TelopList();
			if (_BRIRORENDataControl != null)
			{
				telopContentList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();

				for (int idx = 0; idx < telopContentList.Count; idx++)
				{
					// Sets each content's base name to its key so the match below compares keys
					// with ContentListName.
					telopContentList[idx].ContentListBaseName = string.Format("Telop_{0}", (telopContentList[idx].ContentNo + 1).ToString("D2"));
				}

			}
			TelopInfo selectedTelopInfo = null;

			for (int idx = 0; idx < telopContentList.Count; idx++)
			{
				if (info.ContentListName == telopContentList[idx].ContentListBaseName)
				{
					selectedTelopInfo = telopContentList[idx];
					break;
				}
			}

			if (selectedTelopInfo != null)
			{
				try
				{

				TelopDataManager.TelopDataManager telopDataManager = new TelopDataManager.TelopDataManager();

				TelopDeliveryInfo deliveryInfo = new TelopDeliveryInfo();
				deliveryInfo.BackColor = selectedTelopInfo.TelopDistributionInfo.BackGroundColor;
				// True for BackGroundPosition_Under gives "bottom", otherwise "top";
				// CharSize_Large below gives "Large", otherwise "Small".
				deliveryInfo.BackPosition = selectedTelopInfo.TelopDistributionInfo.BackGroundPosition_Under ? "bottom" : "top";
				deliveryInfo.BackTransmission = selectedTelopInfo.TelopDistributionInfo.BackGroundTransmit;

				deliveryInfo.CharFont = selectedTelopInfo.TelopDistributionInfo.SelectedFont;

				deliveryInfo.CharFontSize = selectedTelopInfo.TelopDistributionInfo.CharSize_Large ? "Large" : "Small";
				deliveryInfo.FontColor = selectedTelopInfo.TelopDistributionInfo.CharColor;
				deliveryInfo.InputText = selectedTelopInfo.TelopDistributionInfo.InputText;
				deliveryInfo.ScrollDisplay = selectedTelopInfo.TelopDistributionInfo.ScrollDisplay;
				// Left maps to "head", Right to "tail", and any other position to "center".
				string scrollPosition = "center";
				if (selectedTelopInfo.TelopDistributionInfo.ScrollPosition == TelopScrollPosition.Left)
				{
					scrollPosition = "head";
				}
				else if (selectedTelopInfo.TelopDistributionInfo.ScrollPosition == TelopScrollPosition.Right)
				{
					scrollPosition = "tail";
				}
				deliveryInfo.ScrollPosition = scrollPosition;
				int scrollRepeatNum = 0;
				// Any repeat count except 999 is copied; 999 is written as 0.
				if (selectedTelopInfo.TelopDistributionInfo.ScrollRepeatNum != 999)
				{
					scrollRepeatNum = selectedTelopInfo.TelopDistributionInfo.ScrollRepeatNum;
				}
				deliveryInfo.ScrollRepeatCount = scrollRepeatNum;
				deliveryInfo.ScrollRepeatWaitTime = selectedTelopInfo.TelopDistributionInfo.ScrollRepeatWaitTime.ToString();
				deliveryInfo.ScrollSpeed = selectedTelopInfo.TelopDistributionInfo.ScrollSpeed.ToString();

				// Receives both output paths; the ContentInfo it returns is what is serialized
				// into the settings file.
				TelopDeliveryInfo deliveryTelopInfo = telopDataManager.CreateTelopDeliveryInformation(outTelopSetFile, outTelopTextFile, deliveryInfo);

				// テロップ設定情報ファイルへのシリアライズ
				XmlSerializer serializerInfo = new XmlSerializer(typeof(TelopInfoXml));

				// UTF8Encoding(false) writes no byte order mark, and the false passed to
				// StreamWriter overwrites any existing file.
				System.Text.Encoding uEnc = new System.Text.UTF8Encoding(false);
				using (TextWriter writer = new StreamWriter(outTelopSetFile, false, uEnc))
				{
					serializerInfo.Serialize(writer, deliveryTelopInfo.ContentInfo);
					if (writer != null)	writer.Close();
				}

				// テロップ情報(テキスト)ファイルへの書き込み
				string inputText = selectedTelopInfo.TelopDistributionInfo.InputText;
				uEnc = new System.Text.UTF8Encoding(false);
				using (StreamWriter writer = new StreamWriter(outTelopTextFile, false, uEnc))
				{
					// Writes InputText unchanged.
					writer.Write(inputText);
					if (writer != null) writer.Close();
				}

				}
				catch (Exception ex)
				{
					IxritecMessageBox.Show(ex.Message, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

			}
			return true;
		}

		#endregion

		#region designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The AddRange order sets the columns to 0 device name, 1 status, 2 content combo and 3
		/// button. The numeric cell indexes used in the handlers depend on that order.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this._pnlTelopDistributionList = new BRIROREN.Controls.ColoredBorderPanel();
			this._dataGridView_TelopDeviceList = new System.Windows.Forms.DataGridView();
			this.Column_DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_CurrentStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_TelopList = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Column_PositionCheck = new System.Windows.Forms.DataGridViewButtonColumn();
			this._btnTelopEditting = new System.Windows.Forms.Button();
			this._pnlTelopDistributionList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._dataGridView_TelopDeviceList)).BeginInit();
			this.SuspendLayout();
			// 
			// _pnlTelopDistributionList
			// 
			this._pnlTelopDistributionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._pnlTelopDistributionList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._pnlTelopDistributionList.BorderColor = System.Drawing.Color.White;
			this._pnlTelopDistributionList.BorderVisible = true;
			this._pnlTelopDistributionList.Controls.Add(this._dataGridView_TelopDeviceList);
			this._pnlTelopDistributionList.Controls.Add(this._btnTelopEditting);
			this._pnlTelopDistributionList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this._pnlTelopDistributionList.ForeColor = System.Drawing.Color.White;
			this._pnlTelopDistributionList.Location = new System.Drawing.Point(5, 5);
			this._pnlTelopDistributionList.Name = "_pnlTelopDistributionList";
			this._pnlTelopDistributionList.Size = new System.Drawing.Size(690, 340);
			this._pnlTelopDistributionList.TabIndex = 0;
			this._pnlTelopDistributionList.Text = "てろっぷはいしん";
			// 
			// _dataGridView_TelopDeviceList
			// 
			this._dataGridView_TelopDeviceList.AllowUserToAddRows = false;
			this._dataGridView_TelopDeviceList.AllowUserToDeleteRows = false;
			this._dataGridView_TelopDeviceList.AllowUserToResizeRows = false;
			this._dataGridView_TelopDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._dataGridView_TelopDeviceList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this._dataGridView_TelopDeviceList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this._dataGridView_TelopDeviceList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this._dataGridView_TelopDeviceList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this._dataGridView_TelopDeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this._dataGridView_TelopDeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._dataGridView_TelopDeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column_DeviceName,
			this.Column_CurrentStatus,
			this.Column_TelopList,
			this.Column_PositionCheck});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._dataGridView_TelopDeviceList.DefaultCellStyle = dataGridViewCellStyle2;
			this._dataGridView_TelopDeviceList.EnableHeadersVisualStyles = false;
			this._dataGridView_TelopDeviceList.Location = new System.Drawing.Point(31, 75);
			this._dataGridView_TelopDeviceList.MultiSelect = false;
			this._dataGridView_TelopDeviceList.Name = "_dataGridView_TelopDeviceList";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FloralWhite;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this._dataGridView_TelopDeviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this._dataGridView_TelopDeviceList.RowHeadersVisible = false;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FloralWhite;
			this._dataGridView_TelopDeviceList.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this._dataGridView_TelopDeviceList.RowTemplate.Height = 21;
			this._dataGridView_TelopDeviceList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._dataGridView_TelopDeviceList.Size = new System.Drawing.Size(628, 227);
			this._dataGridView_TelopDeviceList.TabIndex = 3;
			this._dataGridView_TelopDeviceList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._dataGridView_TelopDeviceList_CellContentClick);
			this._dataGridView_TelopDeviceList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._dataGridView_TelopDeviceList_CellEndEdit);
			this._dataGridView_TelopDeviceList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this._dataGridView_TelopDeviceList_CellValueChanged);
			this._dataGridView_TelopDeviceList.CurrentCellDirtyStateChanged += new System.EventHandler(this._dataGridView_TelopDeviceList_CurrentCellDirtyStateChanged);
			this._dataGridView_TelopDeviceList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this._dataGridView_TelopDeviceList_EditingControlShowing);
			this._dataGridView_TelopDeviceList.SelectionChanged += new System.EventHandler(this._dataGridView_TelopDeviceList_SelectionChanged);
			// 
			// Column_DeviceName
			// 
			this.Column_DeviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column_DeviceName.HeaderText = "";
			this.Column_DeviceName.MinimumWidth = 100;
			this.Column_DeviceName.Name = "Column_DeviceName";
			this.Column_DeviceName.ReadOnly = true;
			this.Column_DeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_CurrentStatus
			// 
			this.Column_CurrentStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column_CurrentStatus.HeaderText = "";
			this.Column_CurrentStatus.MinimumWidth = 100;
			this.Column_CurrentStatus.Name = "Column_CurrentStatus";
			this.Column_CurrentStatus.ReadOnly = true;
			this.Column_CurrentStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_TelopList
			// 
			this.Column_TelopList.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FloralWhite;
			this.Column_TelopList.DefaultCellStyle = dataGridViewCellStyle5;
			this.Column_TelopList.DropDownWidth = 300;
			this.Column_TelopList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Column_TelopList.HeaderText = "";
			this.Column_TelopList.MinimumWidth = 100;
			this.Column_TelopList.Name = "Column_TelopList";
			// 
			// Column_PositionCheck
			// 
			this.Column_PositionCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column_PositionCheck.HeaderText = "";
			this.Column_PositionCheck.MinimumWidth = 100;
			this.Column_PositionCheck.Name = "Column_PositionCheck";
			this.Column_PositionCheck.UseColumnTextForButtonValue = true;
			// 
			// _btnTelopEditting
			// 
			this._btnTelopEditting.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
			this._btnTelopEditting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this._btnTelopEditting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this._btnTelopEditting.Location = new System.Drawing.Point(31, 30);
			this._btnTelopEditting.Name = "_btnTelopEditting";
			this._btnTelopEditting.Size = new System.Drawing.Size(178, 28);
			this._btnTelopEditting.TabIndex = 2;
			this._btnTelopEditting.Text = "てろっぷはいしんへんしゅう";
			this._btnTelopEditting.UseVisualStyleBackColor = true;
			this._btnTelopEditting.Click += new System.EventHandler(this._btnTelopEditting_Click);
			// 
			// TelopDistributionListView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
			this.Controls.Add(this._pnlTelopDistributionList);
			this.Name = "TelopDistributionListView";
			this.Size = new System.Drawing.Size(700, 350);
			this.Load += new System.EventHandler(this.TelopDistributionListView_Load);
			this._pnlTelopDistributionList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._dataGridView_TelopDeviceList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion designer
	}
}
