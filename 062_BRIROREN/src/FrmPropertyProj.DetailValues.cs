/*
 * Validates the projector property form's connection fields, probes the device and either
 * re-checks an existing entry or registers a new one, and formats the detail-information rows the
 * form shows. RenewProjInfo copies form input into _TestProjInfo through SetProjInfo and probes
 * the device. It then walks the brightness-group and schedule checks, each of which may ask the
 * user to confirm, and finally starts RenewProjInfoThread on a background thread.
 * RegistNewProjInfo appends a new entry, saves it and rebuilds its keyword relations through
 * UpdateKeyRelationList. GetProjValue maps a resource key to display text and raises a warning
 * level passed by reference. The signage helpers move settings between projector objects and the
 * controls, marshalling to the UI thread through BeginInvoke when needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BRIROREN.Properties;
using SyvaLin;
using TALTEREL.Gui.Window;



namespace BRIROREN
{
	public partial class FrmPropertyProj : AdvanceWarningBaseForm
	{
		/// <summary>
		/// Works on _TestProjInfo rather than _ProjInfo, so the stored entry's connection fields
		/// are not rewritten here. Every cancelled confirmation returns before the thread starts,
		/// leaving set only the flags and lists recorded so far. The answers gathered here are
		/// stored in fields; nothing in this method acts on them.
		/// </summary>
		private void RenewProjInfo()
		{
			// Both flags are cleared first so that answers from an earlier attempt on this form do
			// not carry into this one.
			this._isBrightnessControlReset = false;
			this._isImageDistScheduleDelete = false;
			// Copying the index keeps SetProjInfo from allocating a fresh one, since it only
			// assigns an index when Index is empty, so the test object stays tied to the existing
			// entry.
			this._TestProjInfo.Index = this._ProjInfo.Index;
			this._TestProjInfo.ModelName = this._ProjInfo.ModelName;
			// SetProjInfo shows its own error message and returns false on an unparsable or
			// already-used IP address, so a false result just ends the method.
			bool flag = !this.SetProjInfo(this._TestProjInfo);
			if (!flag)
			{
				// First probe of the device; zero means success. On any other code the model query
				// below is tried as a second route.
				int num = FrmPropertyProj._BRIRORENCommand.TryGetNTControlInfo(this._TestProjInfo, false);
				if (num != 0)
				{
					num = FrmPropertyProj._BRIRORENCommand.GetModelInfo(this._TestProjInfo);
					if (num != 0)
					{
						// A -13 code gets a credentials-specific message and any other nonzero
						// code gets the generic network message. Both end the method before the
						// brightness or schedule checks run.
						if (num == -13)
						{
							this._ShowMessageInvoke("Msg.FrmPropertyProj.FailedUserNameOrPassWordUpdateRenewProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
						this._ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_UpdateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					else
					{
						// On this fallback route num now holds the developer query's result, so a
						// failure here skips loadModelInfo below but does not stop the method.
						num = FrmPropertyProj._BRIRORENCommand.GetDeveloperInfo(this._TestProjInfo);
						ClsBRIRORENModelInfo modelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._TestProjInfo.ModelName);
						// The model lookup uses the test object's model name, while the category
						// test reads the form's current _ModelInfo.
						bool flag2 = num == 0 && this._TestProjInfo.Developer == "Lorvolin" && modelInfo != null && this._ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel;
						if (flag2)
						{
							// Forcing num to a nonzero code makes the num == 0 test below fail, so
							// loadModelInfo is skipped for this device.
							num = -25;
						}
					}
				}
				// num is zero here only when the first probe succeeded, or when the fallback route
				// passed both queries and the override above did not apply.
				bool flag3 = num == 0;
				if (flag3)
				{
					bool flag4 = true;
					int num2 = 0;
					this.loadModelInfo(this._TestProjInfo, flag4, out num2);
				}
				// Looked up after loadModelInfo so it reflects any model name the probes set. It
				// is null when the model is unknown, and the later checks treat null as lacking
				// every feature.
				ClsBRIRORENModelInfo modelInfo2 = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(this._TestProjInfo.ModelName);
				// An empty result means the device belongs to no brightness group, and the whole
				// confirmation chain below is skipped.
				string brightnessControlIndexByProjIndex = FrmPropertyProj._DataControl.BrightnessRelation.GetBrightnessControlIndexByProjIndex(this._TestProjInfo.Index);
				bool flag5 = !string.IsNullOrEmpty(brightnessControlIndexByProjIndex);
				if (flag5)
				{
					List<ClsProjectorInfo> projInfoListByBrightness = FrmPropertyProj._DataControl.GetProjInfoListByBrightness(brightnessControlIndexByProjIndex);
					ClsBRIRORENModelInfo clsBRIRORENModelInfo = null;
					// This picks the model of the first other member of the brightness group. It
					// compares against _ProjInfo.Index, which matches _TestProjInfo.Index because
					// of the copy above. clsBRIRORENModelInfo stays null if this device is the only
					// member or the other model is unknown.
					foreach (ClsProjectorInfo clsProjectorInfo in projInfoListByBrightness)
					{
						bool flag6 = this._ProjInfo.Index != clsProjectorInfo.Index;
						if (flag6)
						{
							clsBRIRORENModelInfo = FrmPropertyProj._DataControl.ModelInfo.GetModelInfo(clsProjectorInfo.ModelName);
							break;
						}
					}
					// The group checks run in a fixed order and stop at the first that applies:
					// developer not among the maker names, unknown model, model without brightness
					// control, other member's model unknown, differing BrightnessControl values,
					// then adjustment mode. Each asks OK/Cancel with Cancel as the default; OK
					// sets _isBrightnessControlReset and Cancel aborts the whole renew.
					bool flag7 = Array.IndexOf<string>(FrmPropertyProj._DataControl.LORVOLIN_MAKER_NAMES, this._TestProjInfo.Developer) < 0;
					if (flag7)
					{
						DialogResult dialogResult = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByNotCorrespond", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						bool flag8 = DialogResult.Cancel == dialogResult;
						if (flag8)
						{
							return;
						}
						this._isBrightnessControlReset = true;
					}
					else
					{
						bool flag9 = modelInfo2 == null;
						if (flag9)
						{
							DialogResult dialogResult2 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByModelInfo", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							bool flag10 = DialogResult.Cancel == dialogResult2;
							if (flag10)
							{
								return;
							}
							this._isBrightnessControlReset = true;
						}
						else
						{
							// A BrightnessControl value of zero is treated as no
							// brightness-control support, which uses the same prompt as an
							// unlisted developer.
							bool flag11 = modelInfo2.BrightnessControl == 0;
							if (flag11)
							{
								DialogResult dialogResult3 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByNotCorrespond", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
								bool flag12 = DialogResult.Cancel == dialogResult3;
								if (flag12)
								{
									return;
								}
								this._isBrightnessControlReset = true;
							}
							else
							{
								// The group checks only apply when there is more than one member.
								// With a single member, clsBRIRORENModelInfo is null but the Count test
								// comes first, so flag15 never dereferences it.
								bool flag13 = 1 < projInfoListByBrightness.Count && clsBRIRORENModelInfo == null;
								if (flag13)
								{
									DialogResult dialogResult4 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByModelInfo", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
									bool flag14 = DialogResult.Cancel == dialogResult4;
									if (flag14)
									{
										return;
									}
									this._isBrightnessControlReset = true;
								}
								else
								{
									// Example: this model has BrightnessControl 2 and the other
									// member's model has 1. The values differ, so the series
									// prompt appears. With equal values the adjustment-mode check
									// runs instead.
									bool flag15 = 1 < projInfoListByBrightness.Count && clsBRIRORENModelInfo.BrightnessControl != modelInfo2.BrightnessControl;
									if (flag15)
									{
										DialogResult dialogResult5 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByBCSeries", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
										bool flag16 = DialogResult.Cancel == dialogResult5;
										if (flag16)
										{
											return;
										}
										this._isBrightnessControlReset = true;
									}
									else
									{
										// A mode of "PC" keeps the group. "---" or an empty string
										// means the mode could not be read, so the NT control
										// query is asked instead, and only a non-"PC" answer there
										// prompts. Any other reported mode sets the reset flag
										// without asking the user.
										string adjustmentMode = FrmPropertyProj._BRIRORENCommand.GetAdjustmentMode(this._TestProjInfo, modelInfo2);
										bool flag17 = "PC" != adjustmentMode;
										if (flag17)
										{
											bool flag18 = adjustmentMode == "---" || adjustmentMode == string.Empty;
											if (flag18)
											{
												bool flag19 = "PC" != FrmPropertyProj._BRIRORENCommand.GetNTControlAdjustmentMode(this._TestProjInfo, false);
												if (flag19)
												{
													DialogResult dialogResult6 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseBrightnessControlByPCMode", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
													bool flag20 = DialogResult.Cancel == dialogResult6;
													if (flag20)
													{
														return;
													}
													this._isBrightnessControlReset = true;
												}
											}
											else
											{
												this._isBrightnessControlReset = true;
											}
										}
									}
								}
							}
						}
					}
				}
				// Schedules are found by the stored entry's index, which equals the test object's
				// index because of the copy at the start.
				List<ScheduleInfo> scheduleInfoListBySettingIndex = FrmPropertyProj._DataControl.Schedule.GetScheduleInfoListBySettingIndex(this._ProjInfo.Index);
				List<ScheduleInfo> imageDistScheduleList = new List<ScheduleInfo>();
				List<ScheduleInfo> sendContentsScheduleList = new List<ScheduleInfo>();
				List<ScheduleInfo> telopDistScheduleList = new List<ScheduleInfo>();
				foreach (ScheduleInfo scheduleInfo in scheduleInfoListBySettingIndex)
				{
					// Only the first command of each schedule decides its kind, and the three
					// command sets are disjoint, so a schedule joins at most one list. Each
					// schedule needs at least one command, since index 0 is read directly.
					EnuPJLinkCommand enuPJLinkCommand = ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[0].CmdStr);
					bool flag21 = enuPJLinkCommand == EnuPJLinkCommand.MLD_ON || enuPJLinkCommand == EnuPJLinkCommand.MLD_OFF;
					if (flag21)
					{
						imageDistScheduleList.Add(scheduleInfo);
					}
					bool flag22 = EnuPJLinkCommand.SEND_CONTENTS == enuPJLinkCommand;
					if (flag22)
					{
						sendContentsScheduleList.Add(scheduleInfo);
					}
					bool flag23 = EnuPJLinkCommand.TELOP_COMMAND == enuPJLinkCommand || EnuPJLinkCommand.TELOP_COMMAND_CLEAR == enuPJLinkCommand;
					if (flag23)
					{
						telopDistScheduleList.Add(scheduleInfo);
					}
				}
				// Each non-empty list is checked against the model: an unknown model or one
				// lacking the feature prompts the user. OK stores the whole list for deletion and
				// sets its flag, and Cancel aborts before the thread starts. Example: two MLD_ON
				// schedules on a model with ImageDistSupport 0 produce one prompt, and OK puts
				// both into _deleteImageDistScheduleList.
				bool flag24 = 0 < imageDistScheduleList.Count;
				if (flag24)
				{
					bool flag25 = modelInfo2 == null || modelInfo2.ImageDistSupport == 0;
					if (flag25)
					{
						bool flag26 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseImageDist", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel;
						if (flag26)
						{
							return;
						}
						this._deleteImageDistScheduleList = imageDistScheduleList;
						this._isImageDistScheduleDelete = true;
					}
				}
				bool flag27 = 0 < sendContentsScheduleList.Count;
				if (flag27)
				{
					// Signage support is compared against the NotSupporting enum value, while the
					// image and telop checks compare against zero.
					bool flag28 = modelInfo2 == null || modelInfo2.SignageSupport == (int)EnuSignageSupport.NotSupporting;
					if (flag28)
					{
						bool flag29 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseSendContents", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel;
						if (flag29)
						{
							return;
						}
						this._deleteSendContentsScheduleList = sendContentsScheduleList;
						this._isSendContentsScheduleDelete = true;
					}
				}
				bool flag30 = 0 < telopDistScheduleList.Count;
				if (flag30)
				{
					bool flag31 = modelInfo2 == null || modelInfo2.TelopSupport == 0;
					if (flag31)
					{
						bool flag32 = ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Ask_ReleaseImageDist", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel;
						if (flag32)
						{
							return;
						}
						this._deleteTelopDistScheduleList = telopDistScheduleList;
						this._isTelopDistScheduleDelete = true;
					}
				}
				// Any nonzero SignageSupport counts as supported, and a null model counts as not
				// supported.
				this._isSignageSupport = (modelInfo2 != null && modelInfo2.SignageSupport != 0);
				// The device update continues off the UI thread. IsBackground means the process
				// can exit without waiting for it.
				this._thread = new Thread(new ThreadStart(this.RenewProjInfoThread));
				this._thread.IsBackground = true;
				this._thread.Start();
			}
		}

		/// <summary>
		/// Order matters here. The entry is added to the shared list before CreateProjectorInfo and
		/// the save. UpdateKeyRelationList must run before UpdateKeyRelationInfo because it refills
		/// _KeyIndexList, which that call receives.
		/// </summary>
		private void RegistNewProjInfo()
		{
			// The new entry is placed under the group index the form was opened with.
			this._ProjInfo.ParentGroupIndex = this._ParentIndex;
			FrmPropertyProj._DataControl.ProjectorInfo.ProjectorList.Add(this._ProjInfo);
			FrmPropertyProj._DataControl.ProjectorInfo.CreateProjectorInfo(this._ProjInfo);
			FrmPropertyProj._DataControl.ProjectorInfo.SaveBRIRORENData();
			this.UpdateKeyRelationList();
			FrmPropertyProj._DataControl.KeyRelation.UpdateKeyRelationInfo(this._ProjInfo.Index, this._KeyIndexList);
			// Stores the address of the most recently registered projector in the application
			// config and saves the config at once.
			ClsAppConfig.RegisteredIPAddress = this._ProjInfo.IPAddressStr;
			ClsAppConfig.SaveConfig();
		}

		/// <summary>
		/// Returns true when no other entry holds the address. _ProjInfo is skipped by reference,
		/// so the entry being edited never collides with itself. object.Equals tolerates a null
		/// stored address and compares IPAddress values rather than references. Example: re-saving
		/// an entry with its own unchanged address returns true, while typing an address held by
		/// another entry returns false.
		/// </summary>
		private bool CheckIPRegistered(IPAddress ipAddress)
		{
			bool result = true;
			foreach (ClsProjectorInfo clsProjectorInfo in FrmPropertyProj._DataControl.ProjectorInfo.ProjectorList)
			{
				bool flag = clsProjectorInfo == this._ProjInfo || !object.Equals(clsProjectorInfo.IPAddress, ipAddress);
				if (!flag)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Fills projInfo from the form after validating the address. It shows an error message and
		/// returns false on failure, and returns true after all fields are copied.
		/// </summary>
		private bool SetProjInfo(ClsProjectorInfo projInfo)
		{
			IPAddress ipaddress;
			try
			{
				int octet1 = int.Parse(this.TextBox_IP1.Text);
				int octet2 = int.Parse(this.TextBox_IP2.Text);
				int octet3 = int.Parse(this.TextBox_IP3.Text);
				int octet4 = int.Parse(this.TextBox_IP4.Text);
				ipaddress = IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", new object[] { octet1, octet2, octet3, octet4 }));
			}
			catch
			{
				this._ShowMessageInvoke("Msg.FrmPropertyProj.InvalidIPAddress", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// The duplicate check runs before any field of projInfo is written, so a rejected
			// address leaves projInfo untouched.
			bool flag = !this.CheckIPRegistered(ipaddress);
			if (flag)
			{
				this._ShowMessageInvoke("Msg.FrmPropertyProj.IPAddressAlreadyRegistered", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// A new index is taken only for an object that has none yet, such as a projector being
			// created.
			bool flag2 = string.IsNullOrEmpty(projInfo.Index);
			if (flag2)
			{
				projInfo.Index = FrmPropertyProj._DataControl.ProjectorInfo.GetUnusedProjIndex();
			}
			// Credentials and memos are copied from the text boxes exactly as typed.
			projInfo.IPAddress = ipaddress;
			projInfo.User = this.TextBox_UserName.Text;
			projInfo.Password = this.TextBox_Password.Text;
			projInfo.PJLinkPassword = this.TextBox_PJLinkPassword.Text;
			projInfo.Memo = this.TextBox_Memo.Text;
			projInfo.Memo2 = this.TextBox_Memo2.Text;
			return true;
		}

		/// <summary>
		/// Replaces this projector's rows in the shared keyword relation list with one row per
		/// keyword shown in the list box. It rebuilds _KeyIndexList to hold the same keyword
		/// indexes.
		/// </summary>
		private void UpdateKeyRelationList()
		{
			List<ClsKeyRelationInfo> keyRelationList = FrmPropertyProj._DataControl.KeyRelation.KeyRelationList;
			for (int i = 0; i < keyRelationList.Count; i++)
			{
				bool flag = keyRelationList[i].ProjIndex == this._ProjInfo.Index;
				if (flag)
				{
					keyRelationList.RemoveAt(i);
					// Setting i to -1 restarts the scan at 0 after the loop increments, so every
					// matching row is removed, including adjacent ones. Example: rows A, P, P lose
					// index 1 twice and end as A.
					i = -1;
				}
			}
			this._KeyIndexList.Clear();
			// Items are matched to keywords by display text against Name, and the first matching
			// keyword wins because of the break. An item with no keyword of that name adds
			// nothing.
			foreach (object obj in this.ListBox_SettingKeywordList.Items)
			{
				foreach (ClsKeywordInfo clsKeywordInfo in FrmPropertyProj._DataControl.ProjectorInfo.KeywordList)
				{
					bool flag2 = clsKeywordInfo.Name == obj.ToString();
					if (flag2)
					{
						ClsKeyRelationInfo clsKeyRelationInfo = new ClsKeyRelationInfo();
						clsKeyRelationInfo.ProjIndex = this._ProjInfo.Index;
						clsKeyRelationInfo.KeyIndex = clsKeywordInfo.Index;
						keyRelationList.Add(clsKeyRelationInfo);
						this._KeyIndexList.Add(clsKeywordInfo.Index);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Works like UpdateKeyRelationList for brightness groups: it removes all of this
		/// projector's relations, then adds at most one for the selected combo-box item and records
		/// its index in _BrightnessControlIndexList.
		/// </summary>
		private void UpdateBrightnessControlRelationList()
		{
			List<ClsBrightnessControlRelationInfo> relationList = FrmPropertyProj._DataControl.BrightnessRelation.RelationList;
			for (int i = 0; i < relationList.Count; i++)
			{
				bool flag = relationList[i].ProjIndex == this._ProjInfo.Index;
				if (flag)
				{
					relationList.RemoveAt(i);
					// Restarting the scan from 0 removes every row for this projector, not just
					// the first.
					i = -1;
				}
			}
			this._BrightnessControlIndexList.Clear();
			// With no selected item the method stops after the removal, leaving the projector in
			// no brightness group.
			FrmPropertyProj.BrightnessControlComboboxItem brightnessControlComboboxItemInvoke = this.getBrightnessControlComboboxItemInvoke();
			bool flag2 = brightnessControlComboboxItemInvoke == null;
			if (!flag2)
			{
				foreach (ClsBrightnessControlInfo clsBrightnessControlInfo in FrmPropertyProj._DataControl.ProjectorInfo.BrightnessControlList)
				{
					bool flag3 = clsBrightnessControlInfo.Index == brightnessControlComboboxItemInvoke.Index;
					if (flag3)
					{
						ClsBrightnessControlRelationInfo clsBrightnessControlRelationInfo = new ClsBrightnessControlRelationInfo();
						clsBrightnessControlRelationInfo.ProjIndex = this._ProjInfo.Index;
						clsBrightnessControlRelationInfo.BrightnessControlIndex = clsBrightnessControlInfo.Index;
						relationList.Add(clsBrightnessControlRelationInfo);
						this._BrightnessControlIndexList.Add(clsBrightnessControlInfo.Index);
						// Returns after the first matching control, so at most one relation is
						// added even if indexes repeat.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Enabled buttons are drawn black with white text, and disabled ones use the system
		/// control colour with grey text. In CREATE mode only the test-and-register button shows;
		/// in other modes the re-update button and the separator show instead. Any exception from
		/// the control access is swallowed.
		/// </summary>
		private void ButtonUpdatePropertyEnabled(bool enabled)
		{
			try
			{
				this.Button_ReUpdateProperty.Enabled = enabled;
				this.Button_ReUpdateProperty.BackColor = (enabled ? Color.Black : SystemColors.Control);
				this.Button_ReUpdateProperty.ForeColor = (enabled ? Color.White : Color.DimGray);
				bool flag = this._PropertyMode == EnuPropertyMode.CREATE;
				if (flag)
				{
					this.Button_ReUpdateProperty.Visible = false;
					this.Button_TestAndRegist.Visible = true;
					this.lblAroundDeviveSeparator.Visible = false;
				}
				else
				{
					this.Button_ReUpdateProperty.Visible = true;
					this.Button_TestAndRegist.Visible = false;
					this.lblAroundDeviveSeparator.Visible = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Uses the same enabled and disabled colour scheme as the other button helpers.
		/// </summary>
		private void ButtonTestEnabled(bool enabled)
		{
			this.Button_TestAndRegist.Enabled = enabled;
			this.Button_TestAndRegist.BackColor = (enabled ? Color.Black : SystemColors.Control);
			this.Button_TestAndRegist.ForeColor = (enabled ? Color.White : Color.DimGray);
		}

		/// <summary>
		/// Uses the same colour scheme for the close button.
		/// </summary>
		private void ButtonCloseEnabled(bool enabled)
		{
			this.Button_Close.Enabled = enabled;
			this.Button_Close.BackColor = (enabled ? Color.Black : SystemColors.Control);
			this.Button_Close.ForeColor = (enabled ? Color.White : Color.DimGray);
		}

		/// <summary>
		/// Maps a detail-row resource key to display text built from _ProjInfo and _ModelInfo. This
		/// method itself only ever assigns WARNING or ERROR to warningInfo, though helpers that
		/// receive it by ref may set it too, so the caller chooses its starting value. index
		/// selects the sensor or fan for the keys that pass it on.
		/// </summary>
		private string GetProjValue(string resourceString, ref FrmPropertyProj.DetailWarningInfo warningInfo, int index)
		{
			string text = string.Empty;
			string str = string.Empty;
			// These three locals collect per-channel levels for the combined rows, so the channels
			// can be merged into warningInfo without each helper overwriting the others.
			FrmPropertyProj.DetailWarningInfo detailWarningInfo = FrmPropertyProj.DetailWarningInfo.NORMAL;
			FrmPropertyProj.DetailWarningInfo detailWarningInfo2 = FrmPropertyProj.DetailWarningInfo.NORMAL;
			FrmPropertyProj.DetailWarningInfo detailWarningInfo3 = FrmPropertyProj.DetailWarningInfo.NORMAL;
			string a = resourceString;
			// Keys are compared in a fixed order. An unknown key yields "---", while
			// "DetailInfo_Flat_FanRegularRpm" leaves text as the empty string.
			if (!(a == "DetailInfo_Projector_Name"))
			{
				if (!(a == "DetailInfo_Developer"))
				{
					if (!(a == "DetailInfo_Model_Name"))
					{
						if (!(a == "DetailInfo_Power_Status"))
						{
							if (!(a == "DetailInfo_AVMute_Status"))
							{
								if (!(a == "DetailInfo_Input_Status"))
								{
									if (!(a == "DetailInfo_Source_Signal"))
									{
										if (!(a == "DetailInfo_Lamp_Select"))
										{
											if (!(a == "DetailInfo_Lamp_Output"))
											{
												if (!(a == "DetailInfo_Lamp1_Status"))
												{
													if (!(a == "DetailInfo_Lamp1_UsedTime"))
													{
														if (!(a == "DetailInfo_Lamp1_Remain"))
														{
															if (!(a == "DetailInfo_Lamp2_Status"))
															{
																if (!(a == "DetailInfo_Lamp2_UsedTime"))
																{
																	if (!(a == "DetailInfo_Lamp2_Remain"))
																	{
																		if (!(a == "DetailInfo_Lamp3_Status"))
																		{
																			if (!(a == "DetailInfo_Lamp3_UsedTime"))
																			{
																				if (!(a == "DetailInfo_Lamp3_Remain"))
																				{
																					if (!(a == "DetailInfo_Lamp4_Status"))
																					{
																						if (!(a == "DetailInfo_Lamp4_UsedTime"))
																						{
																							if (!(a == "DetailInfo_Lamp4_Remain"))
																							{
																								if (!(a == "DetailInfo_LD1_UsedTime"))
																								{
																									if (!(a == "DetailInfo_LD2_UsedTime"))
																									{
																										if (!(a == "DetailInfo_Input_Air_Temperature"))
																										{
																											if (!(a == "DetailInfo_Output_Air_Temperature"))
																											{
																												if (!(a == "DetailInfo_Optical_Module_Temperature"))
																												{
																													if (!(a == "DetailInfo_Projector_UsedTime"))
																													{
																														if (!(a == "DetailInfo_Main_Micom_Version"))
																														{
																															if (!(a == "DetailInfo_Network_Micom_Version"))
																															{
																																if (!(a == "DetailInfo_Serial_Number"))
																																{
																																	if (!(a == "DetailInfo_Self_Diagnosis"))
																																	{
																																		if (!(a == "DetailInfo_Sub_Micom_Version"))
																																		{
																																			if (!(a == "DetailInfo_Flat_FanTargetRpm"))
																																			{
																																				if (!(a == "DetailInfo_Flat_H_Clock"))
																																				{
																																					if (!(a == "DetailInfo_Flat_V_Clock"))
																																					{
																																						if (!(a == "DetailInfo_Flat_PowerSaveSetting"))
																																						{
																																							if (!(a == "DetailInfo_Flat_BoardTemp"))
																																							{
																																								if (!(a == "DetailInfo_Flat_ExhaustTemp"))
																																								{
																																									if (!(a == "DetailInfo_Flat_IntakeTemp"))
																																									{
																																										if (!(a == "DetailInfo_Flat_PanelTemp"))
																																										{
																																											if (!(a == "DetailInfo_LD1_Exhaust_Temperature"))
																																											{
																																												if (!(a == "DetailInfo_LD2_Exhaust_Temperature"))
																																												{
																																													if (!(a == "DetailInfo_USBMemory"))
																																													{
																																														if (!(a == "DetailInfo_ACVoltage"))
																																														{
																																															if (!(a == "DetailInfo_Geometory"))
																																															{
																																																if (!(a == "DetailInfo_Flat_FanRegularRpm"))
																																																{
																																																	text = "---";
																																																}
																																															}
																																															else
																																															{
																																																text = ClsBRIRORENMisc.GetGeometoryStr(this._ProjInfo, ref warningInfo);
																																															}
																																														}
																																														else
																																														{
																																															text = ClsBRIRORENMisc.GetACVoltageStr(this._ProjInfo, ref warningInfo);
																																														}
																																													}
																																													else
																																													{
																																														text = ClsBRIRORENMisc.GetUSBMemoryStr(this._ProjInfo, ref warningInfo);
																																													}
																																												}
																																												else
																																												{
																																													// The layout of this row depends on which readings
																																													// exist. A Y reading gives a Y/B/R triple, otherwise
																																													// an R reading gives R alone, otherwise an LD3
																																													// reading gives a B/S pair, and otherwise a single
																																													// LD2 value is shown.
																																													bool flag = this._ProjInfo.OutputAirYLD2Temperature.DegC != null;
																																													if (flag)
																																													{
																																														text = "[Y]: ";
																																														str = ClsBRIRORENMisc.GetOutputAirYLD2TemperatureStr(this._ProjInfo, ref detailWarningInfo);
																																														text = text + str + "  [B]: ";
																																														str = ClsBRIRORENMisc.GetOutputAirBLDTemperatureStr(this._ProjInfo, ref detailWarningInfo2);
																																														text = text + str + "  [R]: ";
																																														str = ClsBRIRORENMisc.GetOutputAirRLD2TemperatureStr(this._ProjInfo, ref detailWarningInfo3);
																																														text += str;
																																														// WARNING is assigned before ERROR, so an ERROR on
																																														// any channel wins. Example: Y WARNING and R ERROR
																																														// give ERROR. If all three stay NORMAL, warningInfo
																																														// keeps its incoming value.
																																														bool flag2 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo3 == FrmPropertyProj.DetailWarningInfo.WARNING;
																																														if (flag2)
																																														{
																																															warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
																																														}
																																														bool flag3 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo3 == FrmPropertyProj.DetailWarningInfo.ERROR;
																																														if (flag3)
																																														{
																																															warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
																																														}
																																													}
																																													else
																																													{
																																														bool flag4 = this._ProjInfo.OutputAirRLD2Temperature.DegC != null;
																																														if (flag4)
																																														{
																																															text = "[R]: ";
																																															// In the single-channel cases the helper writes
																																															// warningInfo directly instead of going through a
																																															// local.
																																															str = ClsBRIRORENMisc.GetOutputAirRLD2TemperatureStr(this._ProjInfo, ref warningInfo);
																																															text += str;
																																														}
																																														else
																																														{
																																															bool flag5 = this._ProjInfo.OutputAirLD3Temperature.DegC != null;
																																															if (flag5)
																																															{
																																																text = "[B]: ";
																																																str = ClsBRIRORENMisc.GetOutputAirLD3TemperatureStr(this._ProjInfo, ref detailWarningInfo);
																																																text = text + str + "  [S]: ";
																																																str = ClsBRIRORENMisc.GetOutputAirLD4TemperatureStr(this._ProjInfo, ref detailWarningInfo2);
																																																text += str;
																																																// Uses the same WARNING-then-ERROR merge for the
																																																// two-channel layout.
																																																bool flag6 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.WARNING;
																																																if (flag6)
																																																{
																																																	warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
																																																}
																																																bool flag7 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.ERROR;
																																																if (flag7)
																																																{
																																																	warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
																																																}
																																															}
																																															else
																																															{
																																																text = ClsBRIRORENMisc.GetOutputAirLD2TemperatureStr(this._ProjInfo, ref warningInfo);
																																															}
																																														}
																																													}
																																												}
																																											}
																																											else
																																											{
																																												// The LD1 exhaust row uses the same fallback order:
																																												// Y triple, then R alone, then a B/S pair when an
																																												// LD3 reading exists, then a single LD1 value.
																																												bool flag8 = this._ProjInfo.OutputAirYLD1Temperature.DegC != null;
																																												if (flag8)
																																												{
																																													text = "[Y]: ";
																																													str = ClsBRIRORENMisc.GetOutputAirYLD1TemperatureStr(this._ProjInfo, ref detailWarningInfo);
																																													text = text + str + "  [B]: ";
																																													str = ClsBRIRORENMisc.GetOutputAirBLDTemperatureStr(this._ProjInfo, ref detailWarningInfo2);
																																													text = text + str + "  [R]: ";
																																													str = ClsBRIRORENMisc.GetOutputAirRLD1TemperatureStr(this._ProjInfo, ref detailWarningInfo3);
																																													text += str;
																																													// Merges as above, so ERROR on any of the three
																																													// channels overrides WARNING.
																																													bool flag9 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo3 == FrmPropertyProj.DetailWarningInfo.WARNING;
																																													if (flag9)
																																													{
																																														warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
																																													}
																																													bool flag10 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo3 == FrmPropertyProj.DetailWarningInfo.ERROR;
																																													if (flag10)
																																													{
																																														warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
																																													}
																																												}
																																												else
																																												{
																																													bool flag11 = this._ProjInfo.OutputAirRLD1Temperature.DegC != null;
																																													if (flag11)
																																													{
																																														text = "[R]: ";
																																														str = ClsBRIRORENMisc.GetOutputAirRLD1TemperatureStr(this._ProjInfo, ref warningInfo);
																																														text += str;
																																													}
																																													else
																																													{
																																														bool flag12 = this._ProjInfo.OutputAirLD3Temperature.DegC != null;
																																														if (flag12)
																																														{
																																															text = "[B]: ";
																																															str = ClsBRIRORENMisc.GetOutputAirLD1TemperatureStr(this._ProjInfo, ref detailWarningInfo);
																																															text = text + str + "  [S]: ";
																																															str = ClsBRIRORENMisc.GetOutputAirLD2TemperatureStr(this._ProjInfo, ref detailWarningInfo2);
																																															text += str;
																																															bool flag13 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.WARNING || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.WARNING;
																																															if (flag13)
																																															{
																																																warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
																																															}
																																															bool flag14 = detailWarningInfo == FrmPropertyProj.DetailWarningInfo.ERROR || detailWarningInfo2 == FrmPropertyProj.DetailWarningInfo.ERROR;
																																															if (flag14)
																																															{
																																																warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
																																															}
																																														}
																																														else
																																														{
																																															text = ClsBRIRORENMisc.GetOutputAirLD1TemperatureStr(this._ProjInfo, ref warningInfo);
																																														}
																																													}
																																												}
																																											}
																																										}
																																										else
																																										{
																																											// The flat-panel temperature rows pass index through
																																											// to pick which sensor to show.
																																											text = ClsBRIRORENMisc.GetPanelTempStr(this._ProjInfo, index, ref warningInfo);
																																										}
																																									}
																																									else
																																									{
																																										text = ClsBRIRORENMisc.GetIntakeTempStr(this._ProjInfo, index, ref warningInfo);
																																									}
																																								}
																																								else
																																								{
																																									text = ClsBRIRORENMisc.GetExhaustTempStr(this._ProjInfo, index, ref warningInfo);
																																								}
																																							}
																																							else
																																							{
																																								text = ClsBRIRORENMisc.GetBoardTempStr(this._ProjInfo, index, ref warningInfo);
																																							}
																																						}
																																						else
																																						{
																																							// The power-save, clock, version and serial rows
																																							// take a single field and never touch warningInfo.
																																							text = ClsBRIRORENMisc.GetPowerSaveSettingStr(this._ProjInfo.PowerSaveSetting);
																																						}
																																					}
																																					else
																																					{
																																						text = ClsBRIRORENMisc.GetVClockStr(this._ProjInfo.VClock);
																																					}
																																				}
																																				else
																																				{
																																					text = ClsBRIRORENMisc.GetHClockStr(this._ProjInfo.HClock);
																																				}
																																			}
																																			else
																																			{
																																				text = ClsBRIRORENMisc.GetFanTargetRpmStr(this._ProjInfo, index, ref warningInfo);
																																			}
																																		}
																																		else
																																		{
																																			text = ClsBRIRORENMisc.GetSubMicomVersionStr(this._ProjInfo.SubMicomVersion);
																																		}
																																	}
																																	else
																																	{
																																		// Self diagnosis also receives the error-code table
																																		// looked up by the projector's model name.
																																		text = ClsBRIRORENMisc.GetSelfDiagnosisStr(this._ProjInfo, this._ModelInfo, FrmPropertyProj._DataControl.ModelInfo.GetErrCodeInfo(this._ProjInfo.ModelName), "");
																																	}
																																}
																																else
																																{
																																	text = ClsBRIRORENMisc.GetSerialNumberStr(this._ProjInfo.SerialNumber);
																																}
																															}
																															else
																															{
																																text = ClsBRIRORENMisc.GetNetworkVersionStr(this._ProjInfo.OtherInfo);
																															}
																														}
																														else
																														{
																															text = ClsBRIRORENMisc.GetMainMicomVersionStr(this._ProjInfo.OtherInfo);
																														}
																													}
																													else
																													{
																														text = ClsBRIRORENMisc.GetProjectorUsedTimeStr(this._ProjInfo.ProjectorUsedTime);
																													}
																												}
																												else
																												{
																													text = ClsBRIRORENMisc.GetOpticalModuleTemperatureStr(this._ProjInfo, ref warningInfo);
																												}
																											}
																											else
																											{
																												text = ClsBRIRORENMisc.GetOutputAirTemperatureStr(this._ProjInfo, ref warningInfo);
																											}
																										}
																										else
																										{
																											text = ClsBRIRORENMisc.GetInputAirTemperatureStr(this._ProjInfo, ref warningInfo);
																										}
																									}
																									else
																									{
																										// LD2 used time is shown only when the model is
																										// known and its LampSelect is nonzero; otherwise the
																										// row reads "---".
																										bool flag15 = this._ModelInfo != null;
																										if (flag15)
																										{
																											bool flag16 = this._ModelInfo.LampSelect != 0;
																											if (flag16)
																											{
																												text = ClsBRIRORENMisc.GetLD2UsedTimeStr(index, this._ProjInfo.LD2RemainTime);
																											}
																											else
																											{
																												text = "---";
																											}
																										}
																										else
																										{
																											text = "---";
																										}
																									}
																								}
																								else
																								{
																									// LD1 used time has no model check and is formatted
																									// from the remaining-time field together with index.
																									text = ClsBRIRORENMisc.GetLD1UsedTimeStr(index, this._ProjInfo.LD1RemainTime);
																								}
																							}
																							else
																							{
																								// Lamp remain rows use a zero-based lamp number, so
																								// lamp 4 passes 3 and lamp 1 passes 0.
																								text = ClsBRIRORENMisc.GetLampRemainStr(this._ProjInfo, 3, this._ModelInfo, ref warningInfo);
																							}
																						}
																						else
																						{
																							text = ClsBRIRORENMisc.GetLampUsedTimeStr(this._ProjInfo.Lamp4Status);
																						}
																					}
																					else
																					{
																						text = ClsBRIRORENMisc.GetLampStatusStr(this._ProjInfo.Lamp4Status);
																					}
																				}
																				else
																				{
																					text = ClsBRIRORENMisc.GetLampRemainStr(this._ProjInfo, 2, this._ModelInfo, ref warningInfo);
																				}
																			}
																			else
																			{
																				text = ClsBRIRORENMisc.GetLampUsedTimeStr(this._ProjInfo.Lamp3Status);
																			}
																		}
																		else
																		{
																			text = ClsBRIRORENMisc.GetLampStatusStr(this._ProjInfo.Lamp3Status);
																		}
																	}
																	else
																	{
																		text = ClsBRIRORENMisc.GetLampRemainStr(this._ProjInfo, 1, this._ModelInfo, ref warningInfo);
																	}
																}
																else
																{
																	text = ClsBRIRORENMisc.GetLampUsedTimeStr(this._ProjInfo.Lamp2Status);
																}
															}
															else
															{
																text = ClsBRIRORENMisc.GetLampStatusStr(this._ProjInfo.Lamp2Status);
															}
														}
														else
														{
															text = ClsBRIRORENMisc.GetLampRemainStr(this._ProjInfo, 0, this._ModelInfo, ref warningInfo);
														}
													}
													else
													{
														text = ClsBRIRORENMisc.GetLampUsedTimeStr(this._ProjInfo.Lamp1Status);
													}
												}
												else
												{
													text = ClsBRIRORENMisc.GetLampStatusStr(this._ProjInfo.Lamp1Status);
												}
											}
											else
											{
												text = ClsBRIRORENMisc.GetLampOutputStr(this._ModelInfo, this._ProjInfo.LampOutput);
											}
										}
										else
										{
											text = ClsBRIRORENMisc.GetLampSelectStr(this._ModelInfo, this._ProjInfo.LampSelect);
										}
									}
									else
									{
										text = ClsBRIRORENMisc.GetSourceSignalStr(this._ProjInfo.SourceSignal);
									}
								}
								else
								{
									text = ClsBRIRORENMisc.GetInputStr(this._ProjInfo.InputInfo, this._ProjInfo.InputCh, this._ProjInfo.InputChSub, this._ProjInfo.InputChannel);
								}
							}
							else
							{
								// A null or empty AV mute value shows "---" instead of being
								// passed to the formatter.
								bool flag17 = this._ProjInfo.AVMuteInfo == null || this._ProjInfo.AVMuteInfo == string.Empty;
								if (flag17)
								{
									text = "---";
								}
								else
								{
									text = ClsBRIRORENMisc.GetAVMuteStr(this._ProjInfo.AVMuteInfo);
								}
							}
						}
						else
						{
							text = ClsBRIRORENMisc.GetPowerStr(this._ProjInfo.PowerInfo);
						}
					}
					else
					{
						text = this._ProjInfo.ModelName;
					}
				}
				else
				{
					// A null or empty developer shows "---"; otherwise the raw developer string is
					// displayed.
					bool flag18 = this._ProjInfo.Developer == null || this._ProjInfo.Developer == string.Empty;
					if (flag18)
					{
						text = "---";
					}
					else
					{
						text = this._ProjInfo.Developer;
					}
				}
			}
			else
			{
				text = this._ProjInfo.Name;
			}
			return text;
		}

		/// <summary>
		/// Copies the signage check box and credentials from the form into projInfo. A null
		/// projInfo is ignored.
		/// </summary>
		private void setProjectorInfoSignageSetting(ref ClsProjectorInfo projInfo)
		{
			bool flag = projInfo == null;
			if (!flag)
			{
				projInfo.UseDefaultSignageSetting = this._chkUseDefaultSignageSetting.Checked;
				projInfo.SignageUserName = this._txtSignageUserName.Text;
				projInfo.SignagePassword = this._txtSignagePassword.Text;
			}
		}

		/// <summary>
		/// From a worker thread BeginInvoke queues the update on the UI thread and returns at once,
		/// so the controls may change after the caller has moved on. projInfo is captured by the
		/// delegate.
		/// </summary>
		private void setDisplaySignageSettingInvoke(ClsProjectorInfo projInfo)
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.setDisplaySignageSetting(projInfo);
				}));
			}
			else
			{
				this.setDisplaySignageSetting(projInfo);
			}
		}

		/// <summary>
		/// The CheckedChanged handler is called directly because assigning Checked its current
		/// value raises no event. Without this call the dependent controls would not refresh.
		/// </summary>
		private void setDisplaySignageSetting(ClsProjectorInfo projInfo)
		{
			this._chkUseDefaultSignageSetting.Checked = projInfo.UseDefaultSignageSetting;
			this._txtSignageUserName.Text = projInfo.SignageUserName;
			this._txtSignagePassword.Text = projInfo.SignagePassword;
			this._chkUseDefaultSignageSetting_CheckedChanged(this._chkUseDefaultSignageSetting, EventArgs.Empty);
		}

		/// <summary>
		/// Only the check box is updated on screen. The user name and password are copied into
		/// targetProjInfo but not into the text boxes.
		/// </summary>
		private void setDisplaySignageSettingCopy(ClsProjectorInfo orgProjInfo, ClsProjectorInfo targetProjInfo)
		{
			this._chkUseDefaultSignageSetting.Checked = orgProjInfo.UseDefaultSignageSetting;
			targetProjInfo.UseDefaultSignageSetting = orgProjInfo.UseDefaultSignageSetting;
			targetProjInfo.SignageUserName = orgProjInfo.SignageUserName;
			targetProjInfo.SignagePassword = orgProjInfo.SignagePassword;
			this._chkUseDefaultSignageSetting_CheckedChanged(this._chkUseDefaultSignageSetting, EventArgs.Empty);
		}

		/// <summary>
		/// Marshals to the UI thread the same way as setDisplaySignageSettingInvoke.
		/// </summary>
		private void setEnabledSignageSettingInvoke(bool enabled)
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				base.BeginInvoke(new MethodInvoker(delegate
				{
					this.setEnabledSignageSetting(enabled);
				}));
			}
			else
			{
				this.setEnabledSignageSetting(enabled);
			}
		}

		/// <summary>
		/// The check box is always enabled. The user name and password boxes are editable only
		/// while the default-settings box is unchecked, and they are grey when locked.
		/// </summary>
		private void setEnabledSignageSetting(bool enabled)
		{
			this._chkUseDefaultSignageSetting.Enabled = true;
			this._chkUseDefaultSignageSetting.ForeColor = Color.White;
			bool flag = !this._chkUseDefaultSignageSetting.Checked;
			this._txtSignageUserName.Enabled = flag;
			this._txtSignageUserName.BackColor = (flag ? Color.White : Color.Gray);
			this._txtSignagePassword.Enabled = flag;
			this._txtSignagePassword.BackColor = (flag ? Color.White : Color.Gray);
			this.brirorenSignagePassword_eye.BackgroundImage = (flag ? Resources.pc_eye : Resources.pc_eye_disable);
			if (flag)
			{
				// An empty password hides the eye button and widens the box to 157 pixels.
				// Otherwise the box is 139 wide, leaving 18 pixels for the eye. When the boxes are
				// locked, the eye's visibility and the box size are left as they were.
				bool flag2 = this._txtSignagePassword.Text.Length == 0;
				if (flag2)
				{
					this.brirorenSignagePassword_eye.Visible = false;
					this._txtSignagePassword.Size = new Size(157, 20);
				}
				else
				{
					this.brirorenSignagePassword_eye.Visible = true;
					this._txtSignagePassword.Size = new Size(139, 20);
				}
			}
		}
	}
}
