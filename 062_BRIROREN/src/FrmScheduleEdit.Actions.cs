/*
 * Handles the action side of the schedule edit form. It turns the checked action radio button into
 * the schedule's three command strings, and it keeps three priority combo boxes ordered by moving
 * the other two whenever one changes. It shows only the panel of the checked action and locks the
 * form while a content preview runs. It builds projector target lists limited to models with
 * content list support. On hover over a grouped PJLink button it opens a sub window whose chosen
 * button is replayed as a direct click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using BRIROREN.Common;
using BRIROREN.Command;
using System.Linq;

namespace BRIROREN
{
	public partial class FrmScheduleEdit : TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// Writes the command strings for the checked action into ScheduleInfo.CommandInfos slots 0
		/// to 2. The operation action builds all three slots with makeCommandStr. Each other action
		/// stores only its ScheduleCommandType number as text in slot 0 and sets slots 1 and 2 to
		/// null. If no listed button is checked, the slots keep their old values and only
		/// InputIndex is cleared.
		/// </summary>
		private void getOperationSetting()
		{
			ScheduleInfo.InputIndex = null;

			// 操作コマンド
			if (_operationButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = makeCommandStr(0);
				ScheduleInfo.CommandInfos[1].CmdStr = makeCommandStr(1);
				ScheduleInfo.CommandInfos[2].CmdStr = makeCommandStr(2);
			}
			else if (_orderCommandButton.Checked)
			{
				// The cast to int makes slot 0 hold the enum's numeric value as a decimal string,
				// not its name.
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.OrderCommand).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_brightnessButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.Brightness).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_imageDistButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.ImageDist).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_imageDeleteButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.ImageDlete).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_sendContentsButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.SendContents).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_flatContentButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.FlatContent).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_lightIDControlButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.LightIDControl).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_telopDistButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.TelopDistribution).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_telopDeleteButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.TelopDelete).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
			else if (_commandListButton.Checked)
			{
				ScheduleInfo.CommandInfos[0].CmdStr = ((int)ScheduleCommandType.CommandList).ToString();
				ScheduleInfo.CommandInfos[1].CmdStr = null;
				ScheduleInfo.CommandInfos[2].CmdStr = null;
			}
		}

		/// <summary>
		/// Picks the order position for a combo being toggled from whether the two other items are
		/// checked: index 2 when both are checked, index 1 otherwise. The one exception is
		/// disabling with neither other item checked: the method then returns true and leaves the
		/// index unchanged. In every other case it returns false.
		/// </summary>
		private bool changeOrderIndexFromVaild(ComboBox selectedCombo, bool enabled,
											   bool otherChecked1, bool otherChecked2)
		{
			bool isCancel = false;

			if (enabled)
			{
				if (otherChecked1 && otherChecked2)
				{
					selectedCombo.SelectedIndex = 2;
				}
				else
				{
					selectedCombo.SelectedIndex = 1;
				}
			}
			else
			{
				if (!otherChecked1 && !otherChecked2)
				{
					isCancel = true;
				}
				else if (otherChecked1 && otherChecked2)
				{
					selectedCombo.SelectedIndex = 2;
				}
				else
				{
					selectedCombo.SelectedIndex = 1;
				}
			}

			return isCancel;
		}

		/// <summary>
		/// Handles a new selection in one of three priority combos. On entry orderIndex holds this
		/// combo's previous position. The changedOrder helpers move the other two combos to make
		/// room. Then orderIndex takes the new value, or on cancel the combo is set back to it.
		/// Example: old 2 and new 0, with the others at 0 and 1, moves the others to 1 and 2.
		/// </summary>
		private void orderSelectedIndexChanged(ComboBox selectedCombo, ComboBox otherCombo1,
											   ComboBox otherCombo2, ref int orderIndex)
		{
			bool isCancel = false;

			// While InternalChangeIndex is set, the change comes from this code rearranging
			// combos, so only the index is recorded and no further shifting happens.
			if (InternalChangeIndex)
			{
				orderIndex = selectedCombo.SelectedIndex;
				return;
			}

			InternalChangeIndex = true;

			switch (selectedCombo.SelectedIndex)
			{
				case 0: // 最優先
					isCancel = changedOrderFirst(otherCombo1, otherCombo2, orderIndex);
					break;

				case 1: // 優先
					isCancel = changedOrderSecond(otherCombo1, otherCombo2, orderIndex);
					break;

				case 2: // 最後
					isCancel = changedOrderThird(otherCombo1, otherCombo2, orderIndex);
					break;
			}

			if(isCancel)
			{
				// The old index is restored while the flag is still set, so the restore is not
				// handled as a new choice.
				selectedCombo.SelectedIndex = orderIndex;
			}
			else
			{ 
				orderIndex = selectedCombo.SelectedIndex;
			}

			InternalChangeIndex = false;
		}

		/// <summary>
		/// Handles a combo moved to first place (0). From old 1, the other combo that held 0 swaps
		/// to 1. From old 2, the combo at 0 drops to 1 and the remaining one goes to 2: A going 2→0
		/// with B=0 and C=1 gives B=1 and C=2. This never cancels.
		/// </summary>
		private bool changedOrderFirst(ComboBox otherCombo1, ComboBox otherCombo2, int oldOrderIndex)
		{
			bool isCancel = false;

			switch (oldOrderIndex)
			{
				case 1:
					if (otherCombo1.SelectedIndex == 0)
					{
						otherCombo1.SelectedIndex = 1;
					}
					else if (otherCombo2.SelectedIndex == 0)
					{
						otherCombo2.SelectedIndex = 1;
					}
					break;

				case 2:
					if (otherCombo1.SelectedIndex == 0)
					{
						otherCombo1.SelectedIndex = 1;
						otherCombo2.SelectedIndex = 2;
					}
					else if (otherCombo2.SelectedIndex == 0)
					{
						otherCombo2.SelectedIndex = 1;
						otherCombo1.SelectedIndex = 2;
					}
					break;
			}

			return isCancel;
		}

		/// <summary>
		/// Handles a combo moved to second place (1). From old 0, the move is cancelled when both
		/// other combos are disabled; otherwise whichever other combo held 1 moves to 0. From old
		/// 2, the other combo at 1 moves to 2.
		/// </summary>
		private bool changedOrderSecond(ComboBox otherCombo1, ComboBox otherCombo2, int oldOrderIndex)
		{
			bool isCancel = false;

			switch (oldOrderIndex)
			{
				case 0:
					if (!otherCombo1.Enabled && !otherCombo2.Enabled)
					{
						isCancel = true;
					}
					else if (otherCombo1.SelectedIndex == 1)
					{
						otherCombo1.SelectedIndex = 0;
					}
					else if (otherCombo2.SelectedIndex == 1)
					{
						otherCombo2.SelectedIndex = 0;
					}
					break;

				case 2:
					if (otherCombo1.SelectedIndex == 1)
					{
						otherCombo1.SelectedIndex = 2;
					}
					else if (otherCombo2.SelectedIndex == 1)
					{
						otherCombo2.SelectedIndex = 2;
					}
					break;
			}

			return isCancel;
		}

		/// <summary>
		/// Handles a combo moved to last place (2), allowed only when both other combos are enabled
		/// and cancelled otherwise. From old 0, the combo at 1 moves to 0 and the other to 1: A
		/// going 0→2 with B=1 and C=2 gives B=0 and C=1. From old 1, the combo at 2 moves to 1.
		/// </summary>
		private bool changedOrderThird(ComboBox otherCombo1, ComboBox otherCombo2, int oldOrderIndex)
		{
			bool isCancel = false;

			if (otherCombo1.Enabled && otherCombo2.Enabled)
			{
				switch (oldOrderIndex)
				{
					case 0:
						if (otherCombo1.SelectedIndex == 1)
						{
							otherCombo1.SelectedIndex = 0;
							otherCombo2.SelectedIndex = 1;
						}
						else if (otherCombo2.SelectedIndex == 1)
						{
							otherCombo2.SelectedIndex = 0;
							otherCombo1.SelectedIndex = 1;
						}
						break;

					case 1:
						if (otherCombo1.SelectedIndex == 2)
						{
							otherCombo1.SelectedIndex = 1;
						}
						else if (otherCombo2.SelectedIndex == 2)
						{
							otherCombo2.SelectedIndex = 1;
						}

						break;
				}
			}
			else
			{
				isCancel = true;
			}

			return isCancel;
		}

		/// <summary>
		/// Shows and enables only the views whose radio button in _actionViews is checked, and
		/// hides and disables the rest. The PJLink command message label is shown only for the
		/// operation action.
		/// </summary>
		private void renewActionViewVisible()
		{
			foreach (RadioButton checkButton in _actionViews.Keys)
			{
				var actionView = _actionViews[checkButton];

				actionView.Enabled = checkButton.Checked;
				actionView.Visible = checkButton.Checked;
			}

			if (_operationButton.Checked)
			{
				lblPJLinkCommandMessage.Visible = true;
			}
			else
			{
				lblPJLinkCommandMessage.Visible = false;
			}
		}

		/// <summary>
		/// Shared CheckedChanged handler, so the visible view follows the radio selection.
		/// </summary>
		private void actionButton_CheckedChanged(object sender, EventArgs e)
		{
			renewActionViewVisible();
		}

		private void _sendContentsView_PreviewExeStarted(object sender, EventArgs e)
		{
			// The whole form is disabled while the preview program runs.
			setEnabledPreview(false);
		}

		private void _sendContentsView_PreviewExeEnded(object sender, EventArgs e)
		{
			setEnabledPreview(true);
			// Setting TopMost to true and then false brings the form to the front after the
			// preview ends, without leaving it always on top.
			this.TopMost = true;
			this.TopMost = false;
		}

		/// <summary>
		/// Enables or disables the form as a whole. When disabled, the time boxes and the OK and
		/// Cancel buttons are recolored in grey tones; when enabled, they get their normal colors
		/// back.
		/// </summary>
		private void setEnabledPreview(bool enabled)
		{
			this.Enabled = enabled;

			TextBox_Hour.BackColor = (enabled) ? Color.AliceBlue : Color.LightGray;
			TextBox_Minute.BackColor = (enabled) ? Color.AliceBlue : Color.LightGray;

			Button_OK.BackColor = (enabled) ? Color.Black : SystemColors.Control;
			Button_OK.ForeColor = (enabled) ? Color.White : Color.DimGray;

			Button_Cancel.BackColor = (enabled) ? Color.Black : SystemColors.Control;
			Button_Cancel.ForeColor = (enabled) ? Color.White : Color.DimGray;
		}

		/// <summary>
		/// Rebuilds _targetlist from the projectors under the current TreeIndex. It keeps only
		/// those whose model is found in ModelInfo and has ContentListSupport equal to 1, so
		/// projectors with an unknown model are dropped. Each call assigns a new list.
		/// </summary>
		private void CheckFPMultiGroup()
		{

			List<ClsProjectorInfo> pjInfoList = _brirorenDataControl.ProjectorInfo.ProjectorList;

			ClsProjectorInfo[] pjArray = _brirorenDataControl.GetProjInfoList(TreeIndex).ToArray();

			List<ClsProjectorInfo> pjList = new List<ClsProjectorInfo>();

			for (int i = 0; i < pjArray.Length; i++)

			{
				ClsBRIRORENModelInfo brirorenModelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(pjArray[i].ModelName);


				if ((null != brirorenModelInfo) && (1 == brirorenModelInfo.ContentListSupport))
				{
					pjList.Add(pjArray[i]);
				}

			}

			_targetlist = pjList;
		}

		/// <summary>
		/// Applies the same filter as CheckFPMultiGroup and stores the result in _targetDevicelist
		/// as a separate list instance.
		/// </summary>
		private void CreateFPContentsDeviceList()
		{
			List<ClsProjectorInfo> pjInfoList = _brirorenDataControl.ProjectorInfo.ProjectorList;

			ClsProjectorInfo[] pjArray = _brirorenDataControl.GetProjInfoList(TreeIndex).ToArray();

			List<ClsProjectorInfo> pjList = new List<ClsProjectorInfo>();

			for (int i = 0; i < pjArray.Length; i++)
			{
				ClsBRIRORENModelInfo brirorenModelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(pjArray[i].ModelName);


				if ((null != brirorenModelInfo) && (1 == brirorenModelInfo.ContentListSupport))
				{
					pjList.Add(pjArray[i]);
				}

			}


			_targetDevicelist = pjList;

		}

		/// <summary>
		/// Telop targets are chosen by the same ContentListSupport filter and stored in
		/// _telopTargetDevicelist.
		/// </summary>
		private void CreateFPTelopDeviceList()
		{
			// プロジェクター情報を参照
			List<ClsProjectorInfo> pjInfoList = _brirorenDataControl.ProjectorInfo.ProjectorList;

			// プロジェクタ情報を取得
			ClsProjectorInfo[] pjArray = _brirorenDataControl.GetProjInfoList(TreeIndex).ToArray();

			List<ClsProjectorInfo> pjList = new List<ClsProjectorInfo>();

			for (int i = 0; i < pjArray.Length; i++)
			{
				ClsBRIRORENModelInfo brirorenModelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(pjArray[i].ModelName);

				if ((null != brirorenModelInfo) && (1 == brirorenModelInfo.ContentListSupport))
				{
					pjList.Add(pjArray[i]);
				}

			}


			_telopTargetDevicelist = pjList;

		}

		/// <summary>
		/// Runs only when the input-valid box is checked. It finds the hovered button's group,
		/// first by an exact match of its text in ChCtrlGroupButtonList. If that fails, it takes
		/// the first sub-button name entry containing the text and uses that entry's group. Groups
		/// with more than one sub button get a modal sub window.
		/// </summary>
		private void btnSchedulePJLink_MouseHOver(object sender, EventArgs e)
		{
			if (CheckBox_Vaild_Input.Checked == false)
			{
				return;
			}

			Privatra.Windows.Forms.ColorCheckButton pjButton = sender as Privatra.Windows.Forms.ColorCheckButton;
			string buttonNumber = pjButton.Text;
			string buttonName = string.Empty;

			string ctrlSubButtonName = string.Empty;
			int subButtonNumber = 0;

			for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNo; i++)
			{
				if (pjButton.Text == _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i])
				{
					buttonName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
					// int.Parse throws if the count entry is not numeric.
					subButtonNumber = int.Parse(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNumList[i]);
					ctrlSubButtonName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i];
					break;
				}
			}
			if (buttonName == string.Empty)
			{
				string groupButtonName = string.Empty;
				// IndexOf is a substring test, so the first entry whose name string contains the
				// button text anywhere is taken.
				for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList.Count; i++)
				{
					//グループボタンのサブボタンから入力ボタンを検索
					if (_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i].IndexOf(pjButton.Text) != -1)
					{
						groupButtonName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
						break;
					}
				}
				//最初にヒットしたグループを探してボタン数などを反映
				if (groupButtonName != string.Empty)
				{
					// The group is looked up again by name, so its count and sub-button names come
					// from that group's own entry.
					for (int i = 0; i < _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNo; i++)
					{
						if (groupButtonName == _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i])
						{
							buttonName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonList[i];
							subButtonNumber = int.Parse(_brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupButtonNumList[i]);
							ctrlSubButtonName = _brirorenDataControl.ModelInfo.BRIRORENModelGeneral.ChCtrlGroupSubButtonNameList[i];
							break;
						}
					}
				}
			}
			// Groups with zero or one sub button open no window, and this includes unmatched
			// buttons whose count stays 0. bSubWndDisplay prevents a second window while one is
			// showing.
			if (subButtonNumber > 1 && !bSubWndDisplay)
			{
				Point pt = new Point();
				// マウスの位置にサブウィンドウを表示させる
				pt.X = Cursor.Position.X - 10;
				pt.Y = Cursor.Position.Y - 10;
				// The sub window is placed 10 pixels up and to the left of the cursor, so it opens
				// under the pointer.
				subWnd = new BRIROREN.Command.PJLinkCommandSubWnd(frmPJLink, true);
				subWnd.SetParamater(pt, buttonName, subButtonNumber);
				subWnd.SetInput(ctrlSubButtonName);
				bSubWndDisplay = true;
				// ShowDialog blocks until the sub window closes, and the display flag is reset
				// afterwards.
				subWnd.ShowDialog();
				bSubWndDisplay = false;
				string inputButtonName = string.Empty;
				int inputButtonMnemonic = 0;
				// The sub window's choice is read back from _brirorenDataControl; an empty name
				// means nothing was chosen.
				inputButtonName = _brirorenDataControl.GetSchedulePJLinkButtonName();
				inputButtonMnemonic = _brirorenDataControl.GetSchedulePJLinkButtonNo();
				if (inputButtonName != string.Empty)
				{
					// Marks the input as coming from the sub window before the click handler runs.
					bSubWindowCmdInputFlag = true;
					// A temporary button carries the chosen name in Text and the number in Tag. It
					// is passed to directButtonPJLinkClicked as if it had been clicked, then
					// disposed.
					Privatra.Windows.Forms.ColorCheckButton btn = new Privatra.Windows.Forms.ColorCheckButton();
					btn.Text = inputButtonName;
					btn.Tag = inputButtonMnemonic.ToString();
					this.directButtonPJLinkClicked(btn, e);
					btn.Dispose();
				}
			}
		}
	}
}
