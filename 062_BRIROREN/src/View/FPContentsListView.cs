/*
 * A WinForms user control lists target devices in a grid, one row per device, where the user picks
 * a content list, playback mode, group number and group parent for each row. setFPDeviceListInfo,
 * or SetFPScheduleDeviceList together with the Load handler, fills _FlatDeviceList and the rows.
 * They then restore saved choices from the manual or schedule device lists that
 * SetFPContentOperationType loads, so that call and ScheduleIndex need to come first. The grid
 * edit handlers keep each FPDeviceInfo in step with its row and try to keep one parent in each
 * multi-playback group. SaveDeviceInfoList checks the devices, replaces the stored device list
 * through _DataControl.FPContentsInfo and writes per-device filelist, scenario and encrypted light
 * ID files; GetFPDeviceDeliveryList copies the entries out for sending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Win32;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Resource;
using ValroLor;
using System.Windows.Forms;
using FlatContentsDataManager;
using FlatContentsDataManager.Data;
using SupportContents = FlatContentsDataManager.Data.SupportContents;
using BRIROREN.Properties;
using BRIROREN.Window;
using TALTEREL;
using Privatra.Crypt;
namespace BRIROREN.View
{
    /// <summary>
    /// Grid columns by index, from the AddRange order in InitializeComponent: 0 device name, 1
    /// current USB state, 2 content list, 3 edit button (hidden), 4 play mode, 5 parent check box,
    /// 6 group number, 7 position check button, 8 USB save button. The handlers below address cells
    /// by these numbers, so reordering the columns means changing every index in this class.
    /// </summary>
    public class FPContentsListView : UserControl
    {
        // ============================================================================
        // Constructor
        //	FP Contents List View クラスのインスタンスを初期化します。
        // ============================================================================
        public FPContentsListView()
        {
            // The designer controls must exist before SetLocalizeString writes their texts and
            // before column 8's header style is changed below.
            InitializeComponent();
            this.SetLocalizeString();
            // Both objects come from GetInstance and go into static fields, so every instance of
            // this control shares the same data control and worker thread.
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENThread = ClsBRIRORENThread.GetInstance();
            //If your application changes a column header style, you must disable the
            //EnableHeadersVisualStyles property on the DataGridView control before
            //changing the column header style.
            DataGridView_DeviceList.EnableHeadersVisualStyles = false;
            // Index 8 is Column_USBSave, the last column added in InitializeComponent; its header
            // gets the same dark back color as the panel.
            DataGridView_DeviceList.Columns[8].HeaderCell.Style.BackColor =
                Color.FromArgb(26, 26, 26);
        }


        // ============================================================================

        // Method
        //	フラットコンテンツ操作をするか、スケジュールコンテンツを操作をするか設定するメソッドです
        // ----------------------------------------------------------------------------
        public void SetFPContentOperationType(FlatOperationType type)
        {
            // This mode steers every later branch: which saved list restore reads, whether the USB
            // save column shows, which ScheduleNo CellEndEdit stamps and which folder
            // SaveDeliveryManagementFile writes to.
            _flatOpeType = type;
            if (_DataControl != null)
            {
                // The type goes to the data store first, then both saved lists are read whichever
                // mode is chosen; the manual list is later matched by device IP only, the schedule
                // list by schedule number and IP.
                _DataControl.FPContentsInfo.SetFlatOperationType(type);
                _flatDeviceList_Manual = _DataControl.FPContentsInfo.GetDeviceListInfo(FlatOperationType.Manual);
                _flatDeviceList_Schedule = _DataControl.FPContentsInfo.GetDeviceListInfo(FlatOperationType.Schedule);
            }
         
        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
       
        // Method
        //	Group Boxの選択色を設定する
        // ----------------------------------------------------------------------------
        public void SetBorderColor(Color col)
        {
            //GroupBox用色設定
            _gbxDeviceListSetting.BorderColor = col;

        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
       
        // Method
        //	文字列などのローカライズを行う
        // ----------------------------------------------------------------------------
        private void SetLocalizeString()
        {
            _gbxDeviceListSetting.Text = ClsZendaRa.GetString("FPContentsListView.Group");
            Column_DeviceName.HeaderText = ClsZendaRa.GetString("FPContentsListView.DeviceName");
            Column_ContentList.HeaderText = ClsZendaRa.GetString("FPContentsListView.ContentList");
            Column_Edit.HeaderText = ClsZendaRa.GetString(@"");
            Column_PlayMode.HeaderText = ClsZendaRa.GetString("FPContentsListView.PlayMode");
            Column_GroupNo.HeaderText = ClsZendaRa.GetString("FPContentsListView.GroupNo");
            Column_Parent.HeaderText = ClsZendaRa.GetString("FPContentsListView.Parent");
            Column_CurrentState.HeaderText = ClsZendaRa.GetString("FPContentsListView.CurrentState");
            Column_PositionCheck.HeaderText = ClsZendaRa.GetString("FPContentsListView.PositionConfirm");
            Column_USBSave.HeaderText = ClsZendaRa.GetString(@"");
            // Column_Edit is hidden in InitializeComponent; the position check and USB save
            // columns use UseColumnTextForButtonValue, so the Text set here appears on every
            // button cell of those columns.
            Column_Edit.Text = ClsZendaRa.GetString("FPContentsListView.Edit");
            Column_PositionCheck.Text = ClsZendaRa.GetString("FPContentsListView.Confirm");
            Column_USBSave.Text = ClsZendaRa.GetString("FPContentsListView.ButtonUSBSave");
            _cbxUSBChannelChange.Text = ClsZendaRa.GetString("FPContentsListView.USBChannelChange");
            _lblOverWriteMessage.Text = ClsZendaRa.GetString("FPContentsListView.OverwriteMessage");
            _btnContentsListManagement.Text = ClsZendaRa.GetString("FPContentsListView.ContentListManagement");

        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method   
        //	画面を呼び出した際にDataGridViewにデータを追加する
        // ----------------------------------------------------------------------------
        public void setFPDeviceListInfo(List<ClsProjectorInfo> targetlist , List<ClsProjectorInfo> otherTargetlist)
        {
            // Kept for SaveDeviceInfoList, which refuses to save when one of these other devices
            // is already parent of a group that a row here also claims as parent.
            _otherTargetList = otherTargetlist;
            if (targetlist.Count > 0)
            {
                // Rows are appended, so row i and list entry i line up only when the grid starts
                // empty; DeviceListNo is set to i + 1 below, and the edit handlers find a row's
                // entry through that number.
                for (int i = 0; i < targetlist.Count; i++)
                {
                    DataGridView_DeviceList.Rows.Add();
                    // Each new row starts as single playback, not a parent and with no group
                    // ("---"), matching the defaults put into info below.
                    DataGridView_DeviceList[0, i].Value = targetlist[i].Name;
                    DataGridView_DeviceList[4, i].Value = "Single-Playback";
                    DataGridView_DeviceList[5, i].Value = false;
                    DataGridView_DeviceList[6, i].Value = "---";

                    FPDeviceInfo info = new FPDeviceInfo();
                    info.DeviceListNo = i + 1;
                    info.DeviceName = targetlist[i].Name;
                    string usbinfo = string.Empty;
                    // The USB state text is chosen by substring tests in the order SP, MPM, MPS,
                    // NON; the first match wins and anything else gives "---".
                    if (targetlist[i].FP_UsbInfo.IndexOf("SP") >= 0)
                    {
                        usbinfo = string.Format("Single-Playback");
                    }
                    else if (targetlist[i].FP_UsbInfo.IndexOf("MPM") >= 0)
                    {
                        string str = string.Empty;
                        // FP_MultiGroup is expected as "G" plus two characters; Substring(1, 2)
                        // keeps the two characters, so "G03" with an MPM state gives
                        // "Multi-Playback/03(Parent)". Empty or "G--" gives "--", as in
                        // "Multi-Playback/--(Parent)".
                        if (targetlist[i].FP_MultiGroup != string.Empty && targetlist[i].FP_MultiGroup != "G--")
                        {
                            str = targetlist[i].FP_MultiGroup.Substring(1, 2);
                        }
                        else
                        {
                            str = string.Format("--");
                        }

                        usbinfo = string.Format("Multi-Playback/{0}(Parent)", str);
                       
                    }
                    else if (targetlist[i].FP_UsbInfo.IndexOf("MPS") >= 0)
                    {
                        string str = string.Empty;
                        if (targetlist[i].FP_MultiGroup != string.Empty && targetlist[i].FP_MultiGroup != "G--")
                        {
                            str = targetlist[i].FP_MultiGroup.Substring(1, 2);
                        }
                        else
                        {
                            str = string.Format("--");
                        }

                        usbinfo = string.Format("Multi-Playback/{0}(Child)", str);
                    }
                    else if (targetlist[i].FP_UsbInfo.IndexOf("NON") >= 0)
                    {
                        usbinfo = string.Format("No USB Memory");
                    }
                    else 
                    {
                        usbinfo = string.Format("---");
                    }
                    // The same text goes into the state column and CurrentStatus;
                    // SaveDeviceInfoList compares CurrentStatus with "No USB Memory" to block
                    // delivery to that device.
                    DataGridView_DeviceList[1, i].Value = usbinfo;
                    info.CurrentStatus = string.Format("{0}", usbinfo);
                    info.DeviceIP = targetlist[i].IPAddressStr;
                    info.PlaybackMode = "Single-Playback";
                    info.PlaybackGroup = "";
                    info.GroupParent = false;
                    info.PJInfo = targetlist[i];
                    _FlatDeviceList.Add(info);
                }
               
            }

            // The USB save button column is shown in manual mode only; the Load handler sets it
            // the same way.
            if (_flatOpeType == FlatOperationType.Manual)
            {
                Column_USBSave.Visible = true;
            }
            else
            {
                Column_USBSave.Visible = false;
            }

            // The content list drop-down is rebuilt from the content management data. Each entry
            // shows as Content_NN, with NN being ContentNo + 1 in two digits, so ContentNo 0 gives
            // "Content_01"; a non-empty changed name replaces it.
            Column_ContentList.Items.Clear();

            // When _DataControl is null the empty list stands, so the drop-down ends up with no
            // items and every restored content cell becomes "".
            var contentsList = new FPContentManagementList();
            if (_DataControl != null)
            {
                //コンテンツ管理ファイルから設定内容を取得する
                contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
            }
            foreach (var info in contentsList)
            {
                string str = string.Format("Content_{0}", (info.ContentNo + 1).ToString("D2"));
                if (info.ContentListChangedName != null && info.ContentListChangedName != string.Empty)
                {
                    str = info.ContentListChangedName;
                }
                bool flag = false;
                // Entries that produce a name already in the list set the flag and are skipped, so
                // each display name is added once even when several entries share a ContentNo.
                for (int i = 0; i < Column_ContentList.Items.Count; i++)
                {
                    if (str == Column_ContentList.Items[i].ToString())
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    Column_ContentList.Items.Add(str);

                }           
            }


            // rowIndex advances once per device whether or not saved settings are found, so it always
            // equals j and points at that device's row. A device with no saved entry keeps the
            // defaults set above.
            int rowIndex = 0;
            // grouplist gathers the saved entries applied so far in this pass. When a later
            // device's saved group already has a parent in it, that device is shown and kept as
            // not a parent, so the first parent in row order wins: rows A and B both saved as
            // parent of "02" end with A checked and B unchecked.
            List<FPDeviceInfo> grouplist = new List<FPDeviceInfo>();
            for (int j = 0; j < _FlatDeviceList.Count; j++)
            {
                FPDeviceInfo temp = new FPDeviceInfo();
                temp = _FlatDeviceList[j];
                // Manual mode matches a saved entry by DeviceIP alone and stops at the first
                // match; a device with no saved entry keeps the row defaults.
                if (_flatOpeType == FlatOperationType.Manual)
                {
                    foreach (FPDeviceInfo info2 in _flatDeviceList_Manual)
                    {
                        if (info2.DeviceIP == temp.DeviceIP)
                        {
                            bool setFlag = false;
                            foreach(FPDeviceInfo g in grouplist)
                            {
                                if(g.PlaybackGroup == info2.PlaybackGroup)
                                {
                                    if(g.GroupParent)
                                    {
                                        setFlag = true;
                                        break;
                                    }
                                }
                            }
                            temp.ContentListName = info2.ContentListName;
                            temp.PlaybackMode = info2.PlaybackMode;
                            temp.PlaybackGroup = info2.PlaybackGroup;
                            temp.GroupParent = info2.GroupParent;
                            // The stored value is a Content_NN key; ConvertContentListRegistName
                            // turns it into the drop-down text, or "" when that list no longer
                            // appears in the rebuilt items, which is why the items are filled
                            // above before this loop.
                            DataGridView_DeviceList[2, rowIndex].Value = this.ConvertContentListRegistName(info2.ContentListName);
                            DataGridView_DeviceList[4, rowIndex].Value = temp.PlaybackMode;
                            if (!setFlag)
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = temp.GroupParent;
                            }
                            else
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                                temp.GroupParent = false;
                            }
                            // An empty group is shown as "---", the first item of the group
                            // drop-down, so the cell value stays one of its items.
                            if (temp.PlaybackGroup == null || temp.PlaybackGroup == string.Empty)
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = "---";
                            }
                            else
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = temp.PlaybackGroup;
                            }
                            // The saved entry is recorded, not temp, so later rows test its group
                            // against the parent flag it was saved with.
                            grouplist.Add(info2);
                            break;
                        }
                    }
                    rowIndex++;
                }
                else
                {
                    foreach (FPDeviceInfo info2 in _flatDeviceList_Schedule)
                    {
                        // Schedule mode needs both the schedule number, compared as the string
                        // form of _scheduleListNo, and the device IP to match.
                        if (info2.ScheduleNo == _scheduleListNo.ToString() && info2.DeviceIP == temp.DeviceIP)
                        {
                            bool findFlag = false;
                            foreach (FPDeviceInfo g in grouplist)
                            {
                                if (g.PlaybackGroup == info2.PlaybackGroup)
                                {
                                    if (g.GroupParent)
                                    {
                                        findFlag = true;
                                        break;
                                    }
                                }
                            }
                            temp.ContentListName = info2.ContentListName;
                            temp.PlaybackMode = info2.PlaybackMode;
                            temp.PlaybackGroup = info2.PlaybackGroup;
                            temp.GroupParent = info2.GroupParent;
                            DataGridView_DeviceList[2, rowIndex].Value = this.ConvertContentListRegistName(info2.ContentListName);
                            DataGridView_DeviceList[4, rowIndex].Value = temp.PlaybackMode;
                            if (!findFlag)
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = temp.GroupParent;
                            }
                            else
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                                temp.GroupParent = false;
                            }
                            if (temp.PlaybackGroup == null || temp.PlaybackGroup == string.Empty)
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = "---";
                            }
                            else
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = temp.PlaybackGroup;
                            }
                            grouplist.Add(info2);
                            break;
                        }
                    }
                    rowIndex++;
                }
            }
            // 内包ライトID情報 ---------------------
            _DataControl.LightIDInfo.GetLightIDInfoList();
            // The sized array is replaced at once by the ToArray result on the next line; only
            // that copy is read.
            ClsLightIDInformation[] _LstLightIDInformations = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];
            _LstLightIDInformations = _DataControl.LightIDInfo.LightIDList.ToArray();
            _lstLightIDInformation.Clear();
            for (int i = 0; i < _LstLightIDInformations.Length; i++)
            {
                _lstLightIDInformation.Add(_LstLightIDInformations[i]);
            }
        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method   
        //	スケジュールタブのデバイスリストを設定する
        // ----------------------------------------------------------------------------
        public void SetFPScheduleDeviceList(FPDeviceList deviceList)
        {
            // Setting this flag lets FPContentsListView_Load run its restore; the other fill
            // method, setFPDeviceListInfo, never sets it and does its own restore instead.
            _bSetDeviceListProcessFlag = true;
            // Rows are cleared, but entries are appended to _FlatDeviceList below without clearing
            // it first.
            DataGridView_DeviceList.Rows.Clear();

            if (deviceList.Count > 0)
            {
                int index = 0;
                foreach (FPDeviceInfo info in deviceList)
                {

                   // Every entry in deviceList gets a row so rows and entries stay at the same
                   // index, but only entries of the current schedule have their cells filled;
                   // others leave an empty row.
                   DataGridView_DeviceList.Rows.Add();
                   // ScheduleNo holds text, so the number set through ScheduleIndex is compared in
                   // its string form, for example "3".
                   if(info.ScheduleNo == _scheduleListNo.ToString())
                    {
                        DataGridView_DeviceList[0, index].Value = info.DeviceName;
                        DataGridView_DeviceList[4, index].Value = info.PlaybackMode;
                        DataGridView_DeviceList[5, index].Value = info.GroupParent;
                        if (info.PlaybackGroup == null || info.PlaybackGroup == "")
                        {
                            DataGridView_DeviceList[6, index].Value = "---";
                        }
                        else
                        {
                            DataGridView_DeviceList[6, index].Value = info.PlaybackGroup;
                        }

                        // The USB state text follows the same substring order and group parsing as
                        // setFPDeviceListInfo, here read from the entry's PJInfo.
                        string usbinfo = string.Empty;
                        if (info.PJInfo.FP_UsbInfo.IndexOf("SP") >= 0)
                        {
                            usbinfo = string.Format("Single-Playback");
                        }
                        else if (info.PJInfo.FP_UsbInfo.IndexOf("MPM") >= 0)
                        {
                            string str = string.Empty;
                            if (info.PJInfo.FP_MultiGroup != string.Empty && info.PJInfo.FP_MultiGroup != "G--")
                            {
                                str = info.PJInfo.FP_MultiGroup.Substring(1, 2);
                            }
                            else
                            {
                                str = string.Format("--");
                            }

                            usbinfo = string.Format("Multi-Playback/{0}(Parent)", str);

                        }
                        else if (info.PJInfo.FP_UsbInfo.IndexOf("MPS") >= 0)
                        {
                            string str = string.Empty;
                            if (info.PJInfo.FP_MultiGroup != string.Empty && info.PJInfo.FP_MultiGroup != "G--")
                            {
                                str = info.PJInfo.FP_MultiGroup.Substring(1, 2);
                            }
                            else
                            {
                                str = string.Format("--");
                            }

                            usbinfo = string.Format("Multi-Playback/{0}(Child)", str);
                        }
                        else if (info.PJInfo.FP_UsbInfo.IndexOf("NON") >= 0)
                        {
                            usbinfo = string.Format("No USB Memory");
                        }
                        else
                        {
                            usbinfo = string.Format("---");
                        }
                        // CurrentStatus is updated only for entries of the current schedule; the
                        // delivery check in SaveDeviceInfoList reads it.
                        DataGridView_DeviceList[1, index].Value = usbinfo;
                        info.CurrentStatus = usbinfo;
                    }
                   _FlatDeviceList.Add(info);
                  
                    index++;
                }
            }

            // Load may have come first and returned early because no device list was set yet; in
            // that case the restore is run from here, so whichever of the two comes second
            // performs it.
            if( _bLoadProcessFlag)
            {
                this.FPContentsListView_Load(null, null);
            }
        }

        /// <summary>
        /// Turns a stored Content_NN key into the text shown in the drop-down. With an entry of
        /// ContentNo 2 whose changed name is "Lobby", "Content_03" gives "Lobby"; with no changed
        /// name the key is kept. The result becomes "" when the management list is empty or the
        /// text is not among Column_ContentList.Items, so callers must rebuild the items before
        /// calling.
        /// </summary>
        private string ConvertContentListRegistName(string orignal)
        {
            string result = orignal;
            var contentsList = new FPContentManagementList();
            if (_DataControl != null)
            {
                //コンテンツ管理ファイルから設定内容を取得する
                contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
            }
            foreach(var item in contentsList)
            {
                if(string.Format("Content_{0}", (item.ContentNo + 1).ToString("D2")) == orignal)
                {
                    if(item.ContentListChangedName != null && item.ContentListChangedName != string.Empty)
                    {
                        result = item.ContentListChangedName;
                        break;
                    }
                }
            }

            // With no management entries any non-empty name is dropped; otherwise the name
            // survives only if it matches an existing drop-down item.
            if(contentsList.Count == 0 && result != "" && result != string.Empty)
            {
                result = "";
            }
            else
            {
                bool isExistFlag = false;
                for (int i = 0; i < Column_ContentList.Items.Count; i++)
                {
                    if (result == Column_ContentList.Items[i].ToString())
                    {
                        isExistFlag = true;
                        break;
                    }
                }
                if (!isExistFlag)
                {
                    result = "";
                }
            }

            return result;
        }


        // ============================================================================
        
        // Method   
        //	画面をロードする
        // ----------------------------------------------------------------------------
        private void FPContentsListView_Load(object sender, EventArgs e)
        {
            // The flag records that Load has run; without a device list from
            // SetFPScheduleDeviceList there is nothing to restore yet, and that method calls back
            // here once its list is set.
            _bLoadProcessFlag = true;
            if(!_bSetDeviceListProcessFlag)
            {
                return;
            }

            // From here the steps repeat the second half of setFPDeviceListInfo: drop-down
            // rebuild, then per-device restore with the first-parent-wins group rule, using the
            // entries already in _FlatDeviceList.
            if (_flatOpeType == FlatOperationType.Manual)
            {
                Column_USBSave.Visible = true;
            }
            else
            {
                Column_USBSave.Visible = false;
            }

            // Items are cleared and refilled before the restore because
            // ConvertContentListRegistName checks names against them.
            Column_ContentList.Items.Clear();

            var contentsList = new FPContentManagementList();
            if (_DataControl != null)
            {
                //コンテンツ管理ファイルから設定内容を取得する
                contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
            }
            foreach (var info in contentsList)
            {
                string str = string.Format("Content_{0}", (info.ContentNo + 1).ToString("D2"));
                if (info.ContentListChangedName != null && info.ContentListChangedName != string.Empty)
                {
                    str = info.ContentListChangedName;
                }
                bool flag = false;
                for (int i = 0; i < Column_ContentList.Items.Count; i++)
                {
                    if (str == Column_ContentList.Items[i].ToString())
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    Column_ContentList.Items.Add(str);

                }
            }


            // rowIndex moves on once per device, matched or not, so it stays equal to j.
            int rowIndex = 0;
            List<FPDeviceInfo> grouplist = new List<FPDeviceInfo>();
            for (int j = 0; j < _FlatDeviceList.Count; j++)
            {
                FPDeviceInfo temp = new FPDeviceInfo();
                temp = _FlatDeviceList[j];
                if (_flatOpeType == FlatOperationType.Manual)
                {
                    foreach (FPDeviceInfo info2 in _flatDeviceList_Manual)
                    {
                        if (info2.DeviceIP == temp.DeviceIP)
                        {
                            bool setFlag = false;
                            foreach (FPDeviceInfo g in grouplist)
                            {
                                if (g.PlaybackGroup == info2.PlaybackGroup)
                                {
                                    if (g.GroupParent)
                                    {
                                        setFlag = true;
                                        break;
                                    }
                                }
                            }
                            temp.ContentListName = info2.ContentListName;
                            temp.PlaybackMode = info2.PlaybackMode;
                            temp.PlaybackGroup = info2.PlaybackGroup;
                            temp.GroupParent = info2.GroupParent;
                            DataGridView_DeviceList[2, rowIndex].Value = this.ConvertContentListRegistName(info2.ContentListName);
                            DataGridView_DeviceList[4, rowIndex].Value = temp.PlaybackMode;
                            if (!setFlag)
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = temp.GroupParent;
                            }
                            else
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                                temp.GroupParent = false;
                            }
                            if (temp.PlaybackGroup == null || temp.PlaybackGroup == string.Empty)
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = "---";
                            }
                            else
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = temp.PlaybackGroup;
                            }
                            grouplist.Add(info2);
                            break;
                        }
                    }
                    rowIndex++;
                }
                else
                {
                    foreach (FPDeviceInfo info2 in _flatDeviceList_Schedule)
                    {

                        // In schedule mode an entry counts only when both its schedule number and
                        // device IP match this row's device.
                        if (info2.ScheduleNo == _scheduleListNo.ToString() && info2.DeviceIP == temp.DeviceIP)
                        {
                            bool findFlag = false;
                            foreach (FPDeviceInfo g in grouplist)
                            {
                                if (g.PlaybackGroup == info2.PlaybackGroup)
                                {
                                    if (g.GroupParent)
                                    {
                                        findFlag = true;
                                        break;
                                    }
                                }
                            }

                            temp.ContentListName = info2.ContentListName;
                            temp.PlaybackMode = info2.PlaybackMode;
                            temp.PlaybackGroup = info2.PlaybackGroup;
                            temp.GroupParent = info2.GroupParent;
                            DataGridView_DeviceList[2, rowIndex].Value = this.ConvertContentListRegistName(info2.ContentListName);
                            DataGridView_DeviceList[4, rowIndex].Value = temp.PlaybackMode;

                            if (!findFlag)
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = temp.GroupParent;
                            }
                            else
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                                temp.GroupParent = false;
                            }
                            if (temp.PlaybackGroup == null || temp.PlaybackGroup == string.Empty)
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = "---";
                            }
                            else
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = temp.PlaybackGroup;
                            }
                            grouplist.Add(info2);
                            break;
                        }
                    }
                    rowIndex++;
                }
            }
        }

      
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method   
        //	選択されたセルの変更が終了された際の動作を決める
        // ----------------------------------------------------------------------------
        private void DataGridView_DeviceList_DeviceList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Entering edit mode and sending F4 opens a drop-down cell's list as soon as the cell is
        /// selected, so one click shows the choices; with no current cell, for example after the
        /// rows are cleared, nothing is done.
        /// </summary>
        private void DataGridView_DeviceList_SelectionChanged(object sender, EventArgs e)
        {
            if (DataGridView_DeviceList.CurrentCell == null)
                return;
            DataGridView_DeviceList.BeginEdit(true);
            SendKeys.Send("{F4}");
            return;

        }
        /// <summary>
        /// Copies an edited cell back into the matching FPDeviceInfo, found by DeviceListNo equal
        /// to the current row plus one; the row comes from CurrentCell, the column from the event.
        /// </summary>
        private void DataGridView_DeviceList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = DataGridView_DeviceList.CurrentCell.RowIndex;

            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                if (info.DeviceListNo == rowIndex + 1)
                {
                    //コンテンツ一覧の選択動作
                    if (e.ColumnIndex == 2)
                    {
                        // The chosen text is located among the drop-down items, then the
                        // management entry whose base or changed name equals it gives the stored
                        // key. With items "Content_01" and "Lobby", picking "Lobby" where
                        // ContentNo 1 has changed name "Lobby" stores "Content_02"; the key built
                        // from the item index is only a starting value and is replaced whenever an
                        // entry matches.
                        string contentListName = string.Empty;
                        for (int j = 0; j < Column_ContentList.Items.Count; j++)
                        {
                            contentListName = string.Format("Content_{0}", (j + 1).ToString("D2"));
                            if ((string)DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value == Column_ContentList.Items[j].ToString())
                            {
                                var contentsList = new FPContentManagementList();
                                if (_DataControl != null)
                                {
                                    //コンテンツ管理ファイルから設定内容を取得する
                                    contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
                                }

                                foreach (var con in contentsList)
                                {
                                    if (con.ContentListBaseName == (string)Column_ContentList.Items[j] || con.ContentListChangedName == (string)Column_ContentList.Items[j])
                                    {
                                        contentListName = string.Format("Content_{0}", (con.ContentNo + 1).ToString("D2"));
                                        info.ContentListName = contentListName;
                                        break;
                                    }
                                }


                                // All management entries of the chosen list are gathered so every
                                // file in it is checked against what this device accepts.
                                FPContentManagementList temp = new FPContentManagementList();

                                foreach (var con in contentsList)
                                {
                                    if (con.ContentListBaseName == (string)Column_ContentList.Items[j] || con.ContentListChangedName == (string)Column_ContentList.Items[j])
                                    {
                                        temp.Add(con);
                                    }
                                }
                                List<string> exceptlist = new List<string>();
                                //プロジェクタ情報とコンテンツ一覧を渡し不整合のコンテンツがある場合にDataGridViewの値を初期化する
                                if (!this.CheckTargetContent(info.PJInfo.CategoryStatus, temp, out exceptlist))
                                {
                                    string errExceptFile = string.Empty;
                                    foreach(string s in exceptlist)
                                    {
                                        errExceptFile += Environment.NewLine + Path.GetFileName(s);
                                    }
                                    IxritecMessageBox.Show(ClsZendaRa.GetString("SupportContents.ErrorId.NotSupportContents") + errExceptFile, ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value = string.Empty;
                                    info.ContentListName = string.Empty;
                                    break;
                                }

                                break;
                            }

                        }
                    }

                    //プレイモードの選択動作
                    else if (e.ColumnIndex == 4)
                    {

                        // Switching to single playback clears the parent check and the group in
                        // both the grid and info, because those settings only apply to multi
                        // playback.
                        info.PlaybackMode = (string)DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value;

                        //再生モードがシングル再生だった場合、他のカラムを再設定
                        if (info.PlaybackMode == "Single-Playback")
                        {
                            DataGridView_DeviceList[5, rowIndex].Value = false;
                            DataGridView_DeviceList[6, rowIndex].Value = "---";
                            info.PlaybackGroup = "";
                            info.GroupParent = false;
                        }
                    }
                    //親デバイスはどれかの設定
                    else if (e.ColumnIndex == 5)
                    {
                        // A single-playback row cannot be a parent, so the check box is forced
                        // back to false; otherwise the check box value is taken as is.
                        if (info.PlaybackMode == "Single-Playback")
                        {
                            info.GroupParent = false;
                            DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value = false;
                        }
                        else
                        {
                            info.GroupParent = (bool)DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value;
                        }
                    }
                    //グループの選択動作
                    else if (e.ColumnIndex == 6)
                    {
                        // "---" in the grid means no group and is stored as an empty string;
                        // single-playback rows are forced back to no group.
                        info.PlaybackGroup = (string)DataGridView_DeviceList[e.ColumnIndex, rowIndex].Value;
                        if(info.PlaybackGroup == "---")
                        {
                            info.PlaybackGroup = "";
                        }
                        //再生モードがシングル再生だった場合、他のカラムを再設定
                        if (info.PlaybackMode == "Single-Playback")
                        {
                            info.PlaybackGroup = "";
                            info.GroupParent = false;
                            DataGridView_DeviceList[6, rowIndex].Value = "---";
                        }
                    }
                    // The stamp is "0" in manual mode and the schedule number otherwise;
                    // SaveDeviceInfoList later overwrites it with the schedule number string for
                    // every entry.
                    if (_flatOpeType == FlatOperationType.Manual)
                    {
                        info.ScheduleNo = "0";
                    }
                    else
                    {
                        info.ScheduleNo = _scheduleListNo.ToString();
                    }
                    // Only the first entry with this DeviceListNo is updated.
                    break;
                }
            }
        } 
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method
        //	プルダウンが選択された際のイベントメソッド
        private void DataGridView_DeviceList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //  選択した行のIndexを返す
            int rowIndex = DataGridView_DeviceList.CurrentCell.RowIndex;
            //  選択した列のIndexを返す
            int colIndex = DataGridView_DeviceList.CurrentCell.ColumnIndex;
            //  プルダウンからセルのフォーカスが
            if (this.DataGridView_DeviceList.IsCurrentCellDirty)
            {
                // Committing straight away makes a drop-down pick or check box click take effect
                // without leaving the cell. EndEdit raises CellEndEdit, so info has already been
                // updated by that handler before the group and parent rules below run on the
                // committed values.
                this.DataGridView_DeviceList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                this.DataGridView_DeviceList.EndEdit();
            }
            // The entry is found the same way as in CellEndEdit, through DeviceListNo equal to the
            // row index plus one.
            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                //取得した行数がデバイスリスト管理ファイルで管理する行数に一致した場合
                if (info.DeviceListNo == rowIndex + 1)
                {
                    //選択したセルがプレイモード（シングル/マルチ）である場合
                    if (colIndex == 4)
                    {
                        //プレイモード（シングル/マルチ）の値がシングルの場合、アクセスした次モードがマルチであるため
                        //デバイスリスト情報クラスにシングル再生を設定する。
                        //DataGridViewにはシングルを設定する。
                        if (((string)DataGridView_DeviceList[4, rowIndex].Value) == "Single-Playback")
                        {
                            // Single playback clears the parent check and group on the row and in
                            // info.
                            DataGridView_DeviceList[5, rowIndex].Value = false;
                            DataGridView_DeviceList[6, rowIndex].Value = "---";
                            info.PlaybackMode = "Single-Playback";
                            info.PlaybackGroup = "";
                            info.GroupParent = false;
                        }
                        //プレイモード（シングル/マルチ）の値がマルチの場合、アクセスした次モードがシングルであるため
                        //デバイスリスト情報クラスにマルチ再生を設定する。
                        //DataGridViewにはマルチを設定する。
                        else
                        {
                            // Multi playback is accepted only for devices whose CategoryStatus is
                            // FlatPanel; other devices get a warning and the row is put back to
                            // single playback.
                            if (info.PJInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
                            {
                                info.PlaybackMode = "Multi-Playback";
                                // A multi row with no group gets "01" so it always belongs to a
                                // group.
                                if ((string)DataGridView_DeviceList[6, rowIndex].Value == "---")
                                {
                                    DataGridView_DeviceList[6, rowIndex].Value = "01";
                                }

                                // The row becomes parent only when no other row in its group is
                                // checked. Example: rows 0 and 1 in "01" with row 0 as parent;
                                // switching row 2 to multi puts it in "01" and leaves it
                                // unchecked, while a row switched into an empty group becomes its
                                // parent.
                                bool flag = false;
                                string g = (string)DataGridView_DeviceList[6, rowIndex].Value;
                                for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                                {

                                    if (i != rowIndex)
                                    {
                                        if (g == (string)DataGridView_DeviceList[6, i].Value)
                                        {
                                            if ((bool)DataGridView_DeviceList[5, i].Value)
                                            {
                                                flag = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!flag)
                                {
                                    DataGridView_DeviceList[5, rowIndex].Value = true;
                                }
                                info.PlaybackGroup = g;
                                info.GroupParent = (bool)DataGridView_DeviceList[5, rowIndex].Value;
                            }
                            else
                            {

                                this.ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                                IxritecMessageBox.Show(ClsZendaRa.GetString("FPContentsListView.MultiPlayNotSupport"),
                                       ApplicationInfo.GetAppName(),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                                DataGridView_DeviceList[4, rowIndex].Value = "Single-Playback";
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                                DataGridView_DeviceList[6, rowIndex].Value = "---";

                                info.PlaybackMode = "Single-Playback";
                                info.PlaybackGroup = "";
                                info.GroupParent = false;
                            }
                        }
                    }
                    //選択したセルが親デバイスである場合
                    else if (colIndex == 5)
                    {
                        // A single-playback row cannot be a parent, so the check is undone.
                        if (((string)DataGridView_DeviceList[4, rowIndex].Value) == "Single-Playback")
                        {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                        }
                        else
                        {
                            // Checking a row takes the parent role from the first other checked
                            // row of the same group. _FlatDeviceList is indexed by row number
                            // here, so list order has to match row order.
                            if ((bool)DataGridView_DeviceList[5, rowIndex].Value)
                            {
                                for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                                {
                                    if (i != rowIndex)
                                    {
                                        if ((bool)DataGridView_DeviceList[5, i].Value)
                                        {
                                            if ((string)DataGridView_DeviceList[6, i].Value == (string)DataGridView_DeviceList[6, rowIndex].Value)
                                            {
                                                DataGridView_DeviceList[5, i].Value = false;
                                                _FlatDeviceList[i].GroupParent = false;
                                                break;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Unchecking is refused when no other row in the group is parent:
                                // with row 4 the only parent of "03", clearing its check box sets
                                // it back to true, so a group does not lose its parent this way.
                                string groupname = (string)DataGridView_DeviceList[6, rowIndex].Value;
                                bool findFlag = false;
                                for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                                {
                                    if (i != rowIndex)
                                    {
                                        if ( groupname == (string)DataGridView_DeviceList[6, i].Value)
                                        {
                                            if ((bool)DataGridView_DeviceList[5, i].Value)
                                            {
                                                findFlag = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!findFlag)
                                {
                                    DataGridView_DeviceList[5, rowIndex].Value = true;
                                }

                            }

                        }
                        // info follows whatever value the rules above left in the cell.
                        if ((bool)DataGridView_DeviceList[5, rowIndex].Value)
                        {
                            info.GroupParent = true;
                        }
                        else
                        {
                            info.GroupParent = false;
                        }
                        break;
                    }
                    //選択したセルが再生グループ番号である場合
                    else if (colIndex == 6)
                    {
                        // Choosing "---" on a multi row puts back the group held in info, or "01"
                        // when info has none, since a multi row needs a group.
                        if ((string)DataGridView_DeviceList[6, rowIndex].Value == "---" && (string)DataGridView_DeviceList[4, rowIndex].Value != "Single-Playback" )
                        {
                            if(info.PlaybackGroup != null)
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = info.PlaybackGroup;
                            }
                            else
                            {
                                DataGridView_DeviceList[6, rowIndex].Value = "01";
                                info.PlaybackGroup = "01";
                            }
                        }
                        // A multi row becomes parent of its new group only when that group has no
                        // other parent yet; otherwise it is unchecked.
                        if ((string)DataGridView_DeviceList[4, rowIndex].Value == "Single-Playback")
                        {
                            DataGridView_DeviceList[6, rowIndex].Value = "---";
                        }
                        else
                        {

                            string groupname = (string)DataGridView_DeviceList[6, rowIndex].Value;
                            bool findFlag = false;
                            for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                            {
                                if (i != rowIndex)
                                {
                                    if (groupname == (string)DataGridView_DeviceList[6, i].Value)
                                    {
                                        if ((bool)DataGridView_DeviceList[5, i].Value)
                                        {
                                            findFlag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!findFlag)
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = true;
                            }
                            else
                            {
                                DataGridView_DeviceList[5, rowIndex].Value = false;
                            }
                            info.GroupParent = (bool)DataGridView_DeviceList[5, rowIndex].Value;
                        }
                        if ((string)DataGridView_DeviceList[6, rowIndex].Value == "---")
                        {
                            info.PlaybackGroup = "";
                        }
                        else
                        {
                            info.PlaybackGroup = (string)DataGridView_DeviceList[6, rowIndex].Value;
                        }

                        // Collects each distinct group used by a multi row, so groups the row has
                        // just left can be checked too.
                        List<string> alreadyGroup = new List<string>();
                        for(int i = 0 ; i < DataGridView_DeviceList.Rows.Count ; i++)
                        {
                            if((string)DataGridView_DeviceList[4, i].Value != "Single-Playback") 
                            {
                                string checkstr = (string)DataGridView_DeviceList[6, i].Value;
                                bool existFlag = false;
                                for (int j = 0; j < alreadyGroup.Count; j++)
                                {
                                    if (checkstr == alreadyGroup[j])
                                    {
                                        existFlag = true;
                                        break;
                                    }
                                }
                                if (!existFlag)
                                {
                                    alreadyGroup.Add(checkstr);
                                }
                            }
                        }
                        // Any group left without a parent gets its first row in grid order as
                        // parent. Example: rows 0 (parent) and 1 in "01"; moving row 0 to empty
                        // group "02" makes it parent there, then "01" has no parent, so row 1 is
                        // checked.
                        foreach(var item in alreadyGroup)
                        {
                            bool existFlag = false;
                            for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                            {
                                if (item == (string)DataGridView_DeviceList[6, i].Value)
                                {
                                    if ((bool)DataGridView_DeviceList[5, i].Value)
                                    {
                                        existFlag = true;
                                        break;
                                    }
                                }
                            }
                            if(!existFlag)
                            {
                                for (int i = 0; i < DataGridView_DeviceList.Rows.Count; i++)
                                {
                                    if (item == (string)DataGridView_DeviceList[6, i].Value)
                                    {
                                        DataGridView_DeviceList[5, i].Value = true;
                                        _FlatDeviceList[i].GroupParent = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Only the first entry with the matching DeviceListNo is handled.
                    break;
                }
            }


        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        //Method
        //	チェックボックス
        // USBチャンネル切り替えチェックボックスが変更された際の挙動
        private void _cbxUSBChannelChange_CheckChanged(object sender, EventArgs e)
        {
        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method   
        //	DataGridView内のセルのボタンなどが押された際の動作を決める
        // ----------------------------------------------------------------------------
        private void DataGridView_DeviceList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row report RowIndex -1 and are ignored.
            if (e.RowIndex == -1)
                return;
            //親デバイスのチェックボックスが押された場合
            if (e.ColumnIndex == 5)
            {
                // Clicking the parent check box of a single-playback row clears the check and the
                // group, as single rows carry neither.
                int rowIndex = DataGridView_DeviceList.CurrentCell.RowIndex;
                int colIndex = DataGridView_DeviceList.CurrentCell.ColumnIndex;
                //シングル再生の場合は親設定とグループを解除する
                if ((colIndex == 4 || colIndex == 5 || colIndex == 6) &&
                    (string)DataGridView_DeviceList[4, rowIndex].Value == "Single-Playback")
                {
                    DataGridView_DeviceList[5, rowIndex].Value = false;
                    DataGridView_DeviceList[6, rowIndex].Value = "---";
                    return;
                }
            }
            //位置確認ボタンが押された場合
            else if (e.ColumnIndex == 7)
            {
                // The command sent for position check depends on the device's model info:
                // RECALL_CAMMAND by default and for unknown models, RECALL_CAMMAND_EXT for flat
                // panels whose DisplayRecallCmdSupport is 1, and ID_ALL_CAMMAND for projectors.
                string recallCommmand = RECALL_CAMMAND;
                ClsBRIRORENModelInfo brirorenModelInfo = _DataControl.ModelInfo.GetModelInfo(_FlatDeviceList[e.RowIndex].PJInfo.ModelName);
                if (brirorenModelInfo != null)
                {
                    if (brirorenModelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel)
                    {
                        if (1 == brirorenModelInfo.DisplayRecallCmdSupport)
                        {
                            recallCommmand = RECALL_CAMMAND_EXT;
                        }
                    }
                    else if (brirorenModelInfo.CategoryStatus == EnuCategoryStatus.Projector)
                    {
                        recallCommmand = ID_ALL_CAMMAND;
                    }
                }

                // One command for one target is wrapped and handed to the worker thread; the
                // target is _FlatDeviceList at the clicked row index, so list and rows must share
                // their order.
                OrderCommandSetting settings = new OrderCommandSetting(
                    new OneOrderCommandSetting(recallCommmand, false, false));
                ClsProjectorInfo[] targets = new ClsProjectorInfo[1];
                targets[0] = _FlatDeviceList[e.RowIndex].PJInfo;
                OrderCommandExecuteData data = new OrderCommandExecuteData(
                    settings, targets
                );
                _BRIRORENThread.SendOrderCommand(data);
            }
            else if (e.ColumnIndex == 8)
            {
                // The USB save button, shown only in manual mode, writes this device's .dat files
                // first and then asks the worker thread to copy the device's contents.
                this.SaveDeliveryManagementFile(_FlatDeviceList[e.RowIndex]);
                if (_BRIRORENThread != null)
                {
                    _BRIRORENThread.FPDeviceContentsFileCopy(_FlatDeviceList[e.RowIndex]);
                }
            }
        }


        // ----------------------------------------------------------------------------


        // ============================================================================
        
        // Method   
        //	コンテンツリスト管理ウィンドウを開く
            private void _btnContentsListManagement_Click(object sender, EventArgs e)
        {
            // Before the dialog opens, the current row's content text, its index among the
            // drop-down items and whether the row is single playback are recorded; with no current
            // cell the name stays empty, the index 0 and the mode single.
            string contentListName = string.Empty;
            bool playbackModeSingle = false;
            int selectedIndex = 0;
            int currentRowIndex = 0;
            if (DataGridView_DeviceList.CurrentCell != null)
            {
                currentRowIndex = DataGridView_DeviceList.CurrentCell.RowIndex;
                contentListName = (string)DataGridView_DeviceList[2, currentRowIndex].Value;
                for (int i = 0; i < Column_ContentList.Items.Count; i++)
                {
                    if (contentListName == Column_ContentList.Items[i].ToString())
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                if ((string)DataGridView_DeviceList[4, currentRowIndex].Value == "Single-Playback")
                {
                    playbackModeSingle = true;
                }
            }
            else
            {
                playbackModeSingle = true;
            }
            // The dialog gets the current content name, the number of devices and the
            // single-playback flag; using disposes it when this block ends.
            using (FlatSendContentsForm form = new BRIROREN.Window.FlatSendContentsForm(contentListName, _FlatDeviceList.Count, playbackModeSingle))
            {
                DialogResult result = form.ShowDialog();

                // Only OK changes anything; after it the dialog's selected list index replaces the
                // one found above.
                if (result == DialogResult.OK)
                {
                    //UI変更
                    selectedIndex = form.GetSelectedListIndex();
                    // Old cell texts are kept so a rejected choice can be undone, and column 2 is
                    // blanked before the items are rebuilt so no cell holds text missing from the
                    // new item list.
                    List<string> oldValueList = new List<string>();

                    for (int i = 0; i < _FlatDeviceList.Count; i++)
                    {
                        oldValueList.Add((string)DataGridView_DeviceList[2, i].Value);
                        DataGridView_DeviceList[2, i].Value = string.Empty;
                    }
                    // The drop-down items are rebuilt the same way as in setFPDeviceListInfo,
                    // since the dialog may have added, removed or renamed lists.
                    Column_ContentList.Items.Clear();

                    var contentsList = new FPContentManagementList();
                    if (_DataControl != null)
                    {
                        //コンテンツ管理ファイルから設定内容を取得する
                        contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
                    }
                    foreach (var info in contentsList)
                    {
                        string str = string.Format("Content_{0}", (info.ContentNo + 1).ToString("D2"));
                        if (info.ContentListChangedName != null && info.ContentListChangedName != string.Empty)
                        {
                            str = info.ContentListChangedName;
                        }
                        bool flag = false;
                        for (int i = 0; i < Column_ContentList.Items.Count; i++)
                        {
                            if (str == Column_ContentList.Items[i].ToString())
                            {
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            Column_ContentList.Items.Add(str);

                        }
                    }
                    // Only the row that was current receives the dialog's choice; every other row
                    // gets its text back from its stored key.
                    for (int i = 0; i < _FlatDeviceList.Count; i++)
                    {

                        // An index past the new item count leaves the current row empty instead of
                        // reading a missing item.
                        if (Column_ContentList.Items.Count >= selectedIndex + 1)
                        {
                            if (i == currentRowIndex)
                            {
                                // An index of -1 means nothing was selected in the dialog, so the
                                // current row is left empty.
                                if (selectedIndex != -1)
                                {
                                    DataGridView_DeviceList[2, currentRowIndex].Value = Column_ContentList.Items[selectedIndex];
                                    string cname = string.Empty;
                                    string oldContentListName = _FlatDeviceList[i].ContentListName;
                                    // The stored key is updated from an entry whose changed name, or
                                    // key when it has no changed name, matches the selection.
                                    foreach (var con in contentsList)
                                    {
                                        cname = string.Format("Content_{0}", (con.ContentNo + 1).ToString("D2"));
                                        if (con.ContentListChangedName == Column_ContentList.Items[selectedIndex].ToString() ||
                                            ((con.ContentListChangedName == null || con.ContentListChangedName == string.Empty) &&
                                             cname == Column_ContentList.Items[selectedIndex].ToString()))
                                        {
                                            _FlatDeviceList[i].ContentListName = cname;
                                            break;
                                        }
                                    }

                                    // Every file of the chosen list is gathered and checked
                                    // against what the current row's device accepts, as in
                                    // CellEndEdit.
                                    FPContentManagementList temp = new FPContentManagementList();

                                    foreach (var con in contentsList)
                                    {
                                        if (con.ContentListBaseName == (string)Column_ContentList.Items[selectedIndex] 
                                            || con.ContentListChangedName == (string)Column_ContentList.Items[selectedIndex])
                                        {
                                            temp.Add(con);
                                        }
                                    }
                                    List<string> exceptlist = new List<string>();
                                    //プロジェクタ情報とコンテンツ一覧を渡し不整合のコンテンツがある場合にDataGridViewの値を初期化する
                                    if (!this.CheckTargetContent(_FlatDeviceList[i].PJInfo.CategoryStatus, temp, out exceptlist))
                                    {
                                        string errExceptFile = string.Empty;
                                        foreach (string s in exceptlist)
                                        {
                                            errExceptFile += Environment.NewLine + Path.GetFileName(s);
                                        }
                                        IxritecMessageBox.Show(ClsZendaRa.GetString("SupportContents.ErrorId.NotSupportContents") + errExceptFile, ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                       
                                        // On rejection the row goes back to its previous text and
                                        // key; when the previous text was this same list, the old
                                        // choice is just as unsupported, so both are cleared
                                        // instead.
                                        if((string)DataGridView_DeviceList[2,currentRowIndex].Value != oldValueList[i])
                                        {
                                            DataGridView_DeviceList[2, currentRowIndex].Value = oldValueList[i];
                                            _FlatDeviceList[i].ContentListName = oldContentListName;
                                        }
                                        else
                                        {
                                            DataGridView_DeviceList[2, currentRowIndex].Value = "";
                                            _FlatDeviceList[i].ContentListName = "";
                                        }
                                        
                                        
                                    }


                                }
                                else
                                {
                                    DataGridView_DeviceList[2, currentRowIndex].Value = "";
                                }
                            }
                            else
                            {
                                // Other rows get their cell back: the changed name of their stored
                                // list, or its key when it has none.
                                string convertedName = "";
                                foreach (var info in contentsList)
                                {
                                    convertedName = string.Format("Content_{0}", (info.ContentNo + 1).ToString("D2"));
                                    if (convertedName == _FlatDeviceList[i].ContentListName)
                                    {
                                        if (info.ContentListChangedName != null && info.ContentListChangedName != string.Empty)
                                        {
                                            convertedName = info.ContentListChangedName;
                                        }
                                        DataGridView_DeviceList[2, i].Value = convertedName;
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            DataGridView_DeviceList[2, currentRowIndex].Value = "";
                        }
                    }

                }
            }
        }
        // ----------------------------------------------------------------------------
        private void DataGridView_DeviceList_EditingControlShowing(object sender,
           DataGridViewEditingControlShowingEventArgs e)
        {

            //  e.Control にアクセスして DataGridComboBoxEditingControl オブジェクトにアクセス
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                // Only the three drop-down columns (content list, play mode, group) get the
                // SelectedIndexChanged hook; the handler below casts its sender and does nothing
                // else.
                DataGridView dgv = (DataGridView)sender;

                //CurrentCell から選択されたセルにアクセス
                //OwningColumn プロパティからセルが属する列を取得し、コンボボックス列ならば処理を行う
                if (dgv.CurrentCell.OwningColumn.Name == "Column_ContentList"
                    || dgv.CurrentCell.OwningColumn.Name == "Column_PlayMode"
                    || dgv.CurrentCell.OwningColumn.Name == "Column_GroupNo")
                {
                    //DataGridViewComboBoxEditingControl にキャストしてインスタンス化
                    dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
                    //リストがいじられたときの EventHandler の登録
                    dataGridViewComboBox.SelectedIndexChanged +=
                        new EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                }
            }
        }
        private void dataGridViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl)sender;
        }
        // ----------------------------------------------------------------------------


        // ============================================================================
        // Method   
        //	選択を終え、次のウィンドウに移行する際のボタンの挙動
        public bool SaveDeviceInfoList(bool bDelivery)
        {
            // Each device is checked in list order and the method returns false at the first
            // failure after a warning, before anything is deleted, stored or written.
            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                bool findFlag = false;
                string listname = info.ContentListName;
                // The management list is read again for each device; a device passes only when its
                // stored key equals some entry's Content_NN.
                var contentsList = new FPContentManagementList();
                if (_DataControl != null)
                {
                    //コンテンツ管理ファイルから設定内容を取得する
                    contentsList = _DataControl.FPContentsInfo.GetContentsListInfo();
                }

                foreach (var item in contentsList)
                {
                    string contentName = string.Format("Content_{0}", (item.ContentNo + 1).ToString("D2"));
                    if (info.ContentListName == contentName)
                    {
                        findFlag = true;
                        break;
                    }
                }

                // With bDelivery set, a device whose state reads "No USB Memory" stops the save.
                if (bDelivery && info.CurrentStatus == "No USB Memory")
                {
                    IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("FPDeviceListSettingForm.USBNotInsert")),
                        ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // The message says no content was chosen when the name is empty, the management
                // list is empty or the name is not a drop-down item; otherwise it says the named
                // list no longer exists.
                if (!findFlag)
                {
                    string str = string.Empty;
                    bool isExistFlag = false;
                    for (int i = 0; i < Column_ContentList.Items.Count; i++)
                    {
                        if (listname == Column_ContentList.Items[i].ToString())
                        {
                            isExistFlag = true;
                            break;
                        }
                    }
                    if (listname == null || listname == string.Empty || contentsList.Count == 0 || !isExistFlag)
                    {
                        str = string.Format(ClsZendaRa.GetString("FPDeviceListSettingForm.ContentsNotSelect"));
                    }
                    else
                    {
                        str = string.Format(ClsZendaRa.GetString("FPDeviceListSettingForm.ContentsNotExist"), listname);
                    }

                    IxritecMessageBox.Show(str,
                        ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // Other target devices are checked for a clash: one whose FP_MultiGroup is
                // non-empty and contains this row's group, and which is a master while this row is
                // also a parent. Example: another device with "G02" as master and this row parent
                // of "02" stops the save.
                if (_otherTargetList.Count > 0)
                {
                    //他プロと比較して同じグループ親が存在しないかチェック
                    foreach (ClsProjectorInfo other in _otherTargetList)
                    {
                        if (other.FP_MultiGroup != ""              // マルチグループ空でないかつ
                            && other.FP_MultiGroup.IndexOf(info.PlaybackGroup) >= 0    //# 同じマルチグループかつ
                            && other.FP_MasterSetting == true       //# マルチ親かつ
                            && other.FP_MasterSetting == info.GroupParent           //# マルチ親
                            ) 
                        {
                            //NG
                            IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.FlatContentsView.SameMultiGroupParent"), info.PlaybackGroup, other.Name)
                                   , ClsZendaRa.GetString("Msg.Title")
                                   , MessageBoxButtons.OK
                                   , MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }
            }

            //確定時の処理
            if (_flatOpeType == FlatOperationType.Manual)
            {
                // The data store's operation type is set to this control's mode before its device
                // list is changed.
                _DataControl.FPContentsInfo.SetFlatOperationType(FlatOperationType.Manual);
            }
            else
            {
                _DataControl.FPContentsInfo.SetFlatOperationType(FlatOperationType.Schedule);
            }
            // Manual mode deletes the stored entries of the devices shown here; schedule mode
            // deletes every stored entry of the current schedule number from the list loaded by
            // SetFPContentOperationType.
            if (_flatOpeType == FlatOperationType.Manual)
            {
                foreach (FPDeviceInfo info2 in _FlatDeviceList)
                {
                    _DataControl.FPContentsInfo.DeleteDeviceList(info2);

                }
            }
            else
            {
                foreach (FPDeviceInfo info2 in _flatDeviceList_Schedule)
                {
                    if (info2.ScheduleNo == _scheduleListNo.ToString())
                    {
                        _DataControl.FPContentsInfo.DeleteDeviceList(info2);
                    }
                }
            }

            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                // Single-playback entries lose any group before storing.
                if(info.PlaybackMode == "Single-Playback")
                {
                    info.PlaybackGroup = string.Empty;
                }
                // Every entry, in manual mode too, is stored with the schedule number string,
                // replacing the "0" stamped by CellEndEdit.
                info.ScheduleNo = _scheduleListNo.ToString();
                _DataControl.FPContentsInfo.AddDeviceListInfo(info);
            }

            // Files are written after the store is updated, one device folder per entry.
            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                SaveDeliveryManagementFile(info);
            }

            // true means every check passed and the store was updated.
            return true;


        }
        // ----------------------------------------------------------------------------
        private void SaveDeliveryManagementFile(FPDeviceInfo info)
        {
            // Writes filelist.dat, scenario.dat and an encrypted lightid.dat for one device. The
            // folder is CommonApplicationData\Lorvolin\Advance Warning\PJMC\FPContents, then
            // Manual\<IP> or Schedule\<schedule>\<IP>. The device IP is the folder name, so each
            // device has its own folder.
            string path = string.Empty;
            //管理手動かスケジュールかでファイル名を変更
            if (_flatOpeType == FlatOperationType.Manual)
            {
                // Manual files go under MANUAL_FOLDER, one subfolder per device IP.
                path = MANUAL_FOLDER + @"\" + info.DeviceIP;
            }
            else
            {
                // Schedule files go under SCHEDULE_FOLDER, then the schedule number, then the
                // device IP.
                path = SCHEDULE_FOLDER + string.Format("\\" + "{0:000}", _scheduleListNo.ToString()) + @"\" + info.DeviceIP;
            }
            //PJマイコンドキュメント保存場所パス取得
            string rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);

            //PJマイコンドキュメント/FPContentsフォルダパス生成
            string tempPath = string.Format(@"{0}\{1}\{2}\{3}", rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path);
            //PJマイコンドキュメント/FPContentsフォルダパス生成がまだなければ生成する
            if (!Directory.Exists(tempPath))
            {
                // A new folder is created when missing; an existing one loses its .dat files
                // first, so a file that this run does not write, such as scenario.dat for a child
                // device, does not linger from an earlier run.
                Directory.CreateDirectory(tempPath);
            }
            //存在する場合は中身の.datファイルを削除する
            else
            {
                DirectoryInfo dir = new DirectoryInfo(string.Format(@"{0}\{1}\{2}\{3}", rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path));
                foreach (FileInfo f in dir.GetFiles("*.dat"))
                {
                    f.Delete();
                }
            }

            //filelist.dat
            string contentListPath = string.Format(@"{0}\{1}\{2}\{3}\{4}",
                rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path, FILELIST_NAME);
            //scenario.dat
            string devieContentsInfoPath = string.Format(@"{0}\{1}\{2}\{3}\{4}", 
                rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path, SCENARIO_NAME);
            //lightid.dat
            string templightContentsInfoPath = string.Format(@"{0}\{1}\{2}\{3}\{4}",
                rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path, LIGHTID_NAME);
            //暗号化前のライトID一時ファイル
            string lightHoyouTempInfoFileName = string.Format(@"{0}\{1}\{2}\{3}\{4}",
                rootPath, PJMC_FOLDERNAME, TEMP_FOLDERNAME, path, "TempLightid.dat");

            // Each entry's ContentListBaseName is overwritten with its Content_NN key so it can be
            // compared with the device's stored ContentListName below.
            var contentstList = new FPContentManagementList();
            if (_DataControl != null)
            {
                contentstList = _DataControl.FPContentsInfo.GetContentsListInfo();
                for (int i = 0; i < contentstList.Count; i++)
                {
                    contentstList[i].ContentListBaseName = string.Format("Content_{0}", (contentstList[i].ContentNo + 1).ToString("D2"));
                }
            }
            int pos = 0;
            int pos2 = 0;
            int len = 0;


            string contentLine = string.Empty;
            string timeLine = string.Empty;
            string strWork = string.Empty;

            // Written with the group appended as the first line of filelist.dat in multi playback,
            // for example "GroupID:G02".
            string groupLine = "GroupID:G";
            //ライトＩＤ判定用
            string strLightId = string.Empty;
            //各ファイルに書き込む内容
            string fileListText = string.Empty;
            string scenarioText = string.Empty;
            string lightIDLine = string.Empty;
            string baseName = string.Empty;
            string playbackTime = string.Empty;

            int photonum = 0;
            int videonum = 0;
            int count = 0;

            // Entries of the device's list are processed in management-list order; photos and
            // videos are numbered separately from 1.
            foreach (var contents in contentstList)
            {
                if (contents.ContentListBaseName == info.ContentListName)
                {
                    // Takes the file name after the last directory separator and lower-cases it.
                    // "C:\media\Clip.AVI" gives pos 17, pos2 8 and len 9, so the result is
                    // "clip.avi". A path with no separator is used whole and not lower-cased.
                    pos = contents.FilePath.Length;
                    pos2 = contents.FilePath.LastIndexOf(Path.DirectorySeparatorChar);
                    len = pos - pos2;
                    if (pos2 != -1)
                    {
                        baseName = contents.FilePath.Substring(pos - len + 1, len - 1).ToLower();
                        playbackTime = contents.PlaybackTime;
                    }
                    else
                    {
                        baseName = contents.FilePath;
                        playbackTime = contents.PlaybackTime;
                    }

                    strLightId = string.Empty;
                    // For an entry with a light ID number, the light ID list is reloaded and the
                    // entry's number matched against ManagedNumber; with no match strLightId stays
                    // empty.
                    if (contents.LightIDNumber != null)
                    {
                        _DataControl.LightIDInfo.GetLightIDInfoList();
                        ClsLightIDInformation[] _LstLightIDInformations = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];
                        _LstLightIDInformations = _DataControl.LightIDInfo.LightIDList.ToArray();
                        _lstLightIDInformation.Clear();
                        for (int i = 0; i < _LstLightIDInformations.Length; i++)
                        {
                            _lstLightIDInformation.Add(_LstLightIDInformations[i]);
                        }

                        foreach(ClsLightIDInformation lightid in _lstLightIDInformation)
                        {
                            if(contents.LightIDNumber == lightid.ManagedNumber)
                            {
                                string preambsize = string.Empty;
                                // The light ID string is the preamble size in upper-case hex
                                // padded to two digits, the frame size in upper-case hex unpadded,
                                // then LightIDNumHex upper-cased: sizes "10" and "12" with "ab12"
                                // give "0A" + "C" + "AB12" = "0ACAB12". A non-numeric size makes
                                // Int32.Parse throw here, before the try block, so the exception
                                // leaves this method.
                                string convertPreambsize = Convert.ToString(Int32.Parse(lightid.PreambleSize), 16).ToUpper();
                                if (convertPreambsize.Length == 1)
                                {
                                    preambsize = "0" + convertPreambsize;
                                }
                                else
                                {
                                    preambsize = convertPreambsize;
                                }
                                string framesize = Convert.ToString(Int32.Parse(lightid.FrameSize), 16).ToUpper();
                                strLightId = preambsize + framesize + lightid.LightIDNumHex.ToUpper();
                                break;
                            }
                        }
                        
                    }

                    bool bCountCheck = false;

                    //プロジェクタの取り込み可能コンテンツリストの拡張子で比較する
                    if (this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.JPEG
                      || this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.JPE
                    || this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.BMP)                 
                    {

                        // Photos are JPEG, JPE or BMP by extension; photonum counts them and forms
                        // the three-digit number in each line.
                        bCountCheck = true;
                        photonum++;

                        //マルチ再生時
                        if (info.PJInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
                        {
                            // The ":P" marker for portrait is added only when the device is a flat
                            // panel in multi playback: the second photo "a.jpg" in portrait gives
                            // "PHOTO_002:a.jpg:P".
                            if (info.PlaybackMode == string.Format("Multi-Playback"))
                            {
                                if (contents.PortraitMode)
                                {
                                    contentLine = string.Format(PHOTO_TAG + "{0:000}" + ":" + "{1}" + ":" + "P", photonum, baseName);
                                }
                                else
                                {
                                    contentLine = string.Format(PHOTO_TAG + "{0:000}" + ":" + "{1}", photonum, baseName);
                                }
                            }
                            else
                            {
                                contentLine = string.Format(PHOTO_TAG + "{0:000}" + ":" + "{1}", photonum, baseName);
                            }
                        }
                        //フラットパネル時
                        else
                        {
                            contentLine = string.Format(PHOTO_TAG + "{0:000}" + ":" + "{1}", photonum, baseName);
                        }

                        // The scenario line pairs the number with the playback time, for example
                        // "PHOTO_002:10".
                        timeLine = string.Format(PHOTO_TAG + "{0:000}" + ":" + "{1}", photonum, playbackTime);

                        // The light ID line carries the ID only in single playback; otherwise it
                        // is just the tag and number followed by a colon.
                        if (strLightId.Length != 0 && info.PlaybackMode == string.Format("Single-Playback"))
                        {
                            //ライトIDを機器へ送る初めのフォーマット
                            // P123 : XXXX : 形式が決定
                            strWork = string.Format(PHOTO_TAG + "{0:000}:" + "{1}", photonum, strLightId);
                        }
                        else
                        {
                            strWork = string.Format(PHOTO_TAG + "{0:000}:", photonum);
                        }

                    }
                    else if (this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.AVI
                        || this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.MKV
                        || this.GetContentType(baseName) == FlatContentsDataManager.Data.SupportContents.FPContentsType.MPEG) 
                    {
                        // Videos are AVI, MKV or MPEG as classified by GetContentType; videonum
                        // counts them separately from photos.
                        bCountCheck = true;
                        videonum++;

                        //マルチ再生時
                        if (info.PlaybackMode == string.Format("Multi-Playback"))
                        {
                            // For videos the portrait marker depends on multi playback only, not
                            // on the device category.
                            if (contents.PortraitMode)
                            {
                                contentLine = string.Format(VIDEO_TAG + "{0:000}" + ":" + "{1}" + ":" + "P",
                                videonum, baseName);
                            }
                            else
                            {
                                contentLine = string.Format(VIDEO_TAG + "{0:000}" + ":" + "{1}",
                                videonum, baseName);
                            }
                        }
                        //マルチ再生時以外 または フラットパネル
                        else
                        {
                            contentLine = string.Format(VIDEO_TAG + "{0:000}" + ":" + "{1}",
                                videonum, baseName);
                        }

                        // As for photos, the time line reuses the video number, for example
                        // "VIDEO_001:30".
                        timeLine = string.Format(VIDEO_TAG + "{0:000}" + ":" + "{1}",
                           videonum, playbackTime);


                        if (strLightId.Length != 0 && info.PlaybackMode == string.Format("Single-Playback"))
                        {
                            strWork = string.Format(VIDEO_TAG + "{0:000}" + ":" + "{1}",
                                    videonum, strLightId);
                        }
                        else
                        {
                            strWork = string.Format(VIDEO_TAG + "{0:000}:", videonum);
                        }


                    }
                    else
                    {
                        // Any other type, including unrecognized extensions that GetContentType
                        // reports as PPT, ends the method before anything is written, so the
                        // folder is left without .dat files.
                        return;
                    }
                    if (bCountCheck == true)
                    {
                        // The group header goes in once, before the first content line, and only
                        // in multi playback.
                        if (count == 0 && info.PlaybackMode == string.Format("Multi-Playback"))
                        {
                            fileListText = fileListText + groupLine
                                + info.PlaybackGroup + "\n";
                        }
                        //各ファイルに書き込む内容を追加
                        fileListText = fileListText + contentLine + "\n";
                        scenarioText = scenarioText + timeLine + "\n";
                        lightIDLine = lightIDLine + strWork + "\n";
                        count++;
                    }
                }
            }
            // An exception while writing or encrypting ends this block without being reported, and
            // callers carry on.
            try
            {
                //リスト管理ファイルに書き込み
                
                Encoding EncW = new UTF8Encoding(false);
                // UTF8Encoding(false) writes no byte order mark; the lines themselves end with
                // "\n" only.
                using (StreamWriter contentlistw = new StreamWriter(contentListPath, false, EncW))
                {
                    contentlistw.Write(fileListText);
                    if (contentlistw != null)
                    {
                        contentlistw.Close();
                    }
                }

                //スケジュールシナリオファイルを作る動き
                if (info.PlaybackMode == "Single-Playback" ||
                    (info.PlaybackMode == "Multi-Playback" && info.GroupParent))
                {
                    // scenario.dat is written only for single playback or for the parent of a
                    // multi-playback group; child devices get none.
                    Encoding EncW2 = new UTF8Encoding(false);
                    using (StreamWriter scenariow = new StreamWriter(devieContentsInfoPath, false, EncW2))
                    {
                        scenariow.Write(scenarioText);
                        if (scenariow != null)
                        {
                            scenariow.Close();
                        }
                    }
                }
                //ライトIDファイルを作る動き
                Encoding EncW3 = new UTF8Encoding(false);
                // The light ID lines go to a plain temporary file first because AESCrypt.Encrypt
                // works from one file to another.
                using (StreamWriter lightlistw = new StreamWriter(lightHoyouTempInfoFileName, false, EncW3))
                {
                    lightlistw.Write(lightIDLine);
                    if (lightlistw != null)
                    {
                        lightlistw.Close();
                    }
                }
                // lightid.dat is the encrypted copy made with LIGHTID_AES_PASS; the plain
                // temporary file is deleted right after.
                AESCrypt.Encrypt(lightHoyouTempInfoFileName, templightContentsInfoPath, LIGHTID_AES_PASS);
                File.Delete(lightHoyouTempInfoFileName);
            }
            catch
            {
            }
        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        // Method   
        //	プロジェクタ情報とコンテンツ一覧を渡し、プロジェクタで取り込みができるコンテンツ
        //  かを判定する。
        private bool CheckTargetContent(int category, FPContentManagementList list ,out List<string> exceptlist)
        {
            // A device accepts a list only when every file in it has a type that device supports;
            // an empty list passes.
            bool chkRes = true;
            List<string> exceptfiles = new List<string>();
            // Flat panels accept JPEG, JPE, AVI and MKV types; other categories accept JPEG, BMP,
            // AVI and MPEG. Every rejected path is collected, not just the first.
            if (category == (int)EnuCategoryStatus.FlatPanel)
            {
                foreach (var info in list)
                {
                    SupportContents.FPContentsType contentsType = this.GetContentType(info.FilePath.ToLower());
                    switch (contentsType)
                    {
                        case SupportContents.FPContentsType.JPEG:
                        case SupportContents.FPContentsType.JPE:
                        case SupportContents.FPContentsType.AVI:
                        case SupportContents.FPContentsType.MKV:
                            break;
                        default:
                            chkRes = false;
                            exceptfiles.Add(info.FilePath);
                            break;
                    }
                }
            }
            else
            {
                foreach (var info in list)
                {
                    SupportContents.FPContentsType contentsType = this.GetContentType(info.FilePath.ToLower());
                    switch (contentsType)
                    {
                        case SupportContents.FPContentsType.JPEG:
                        case SupportContents.FPContentsType.BMP:
                        case SupportContents.FPContentsType.AVI:
                        case SupportContents.FPContentsType.MPEG:
                            break;
                        default:
                            chkRes = false;
                            exceptfiles.Add(info.FilePath);
                            break;
                    }
                }
            }
            // The out list holds the full paths of rejected files; the callers show only their
            // file names.
            exceptlist = exceptfiles;
            return chkRes;
        }
   
        // ----------------------------------------------------------------------------

        private SupportContents.FPContentsType GetContentType(string file)
        {
            // PPT is the default, so a path with none of the listed extensions is reported as PPT.
            SupportContents.FPContentsType contentType = SupportContents.FPContentsType.PPT;

            // Each test looks for the extension anywhere in the string and the first matching
            // branch wins: ".jpeg" is caught here before the ".jpe" test, and ".mp4" is caught by
            // the AVI branch before the MKV one. Callers lower-case the text first because the
            // tests are case-sensitive.
            if (file.IndexOf(".jpg") != -1 || file.IndexOf(".jpeg") != -1) //静止画
            {
                contentType = SupportContents.FPContentsType.JPEG;
            }
            else if (file.IndexOf(".jpe") != -1)
            {
                contentType = SupportContents.FPContentsType.JPE;
            }
            else if (file.IndexOf(".bmp") != -1)
            {
                contentType = SupportContents.FPContentsType.BMP;
            }
            else if (file.IndexOf(".avi") != -1 || file.IndexOf(".wmv") != -1 ||
               file.IndexOf(".mp4") != -1 || file.IndexOf(".mov") != -1) //動画(付属情報なし)
            {
                contentType = SupportContents.FPContentsType.AVI;
            }
            else if (file.IndexOf(".mkv") != -1 || file.IndexOf(".asf") != -1
                || file.IndexOf(".ts") != -1 || file.IndexOf(".mts") != -1
                || file.IndexOf(".mp4") != -1 || file.IndexOf(".3gp") != -1
                || file.IndexOf(".flv") != -1 || file.IndexOf(".f4v") != -1)  //動画(付属情報あり)
            {
                contentType = SupportContents.FPContentsType.MKV;
            }
            else if (file.IndexOf(".mpg") != -1 || file.IndexOf(".mpeg") != -1)
            {
                contentType = SupportContents.FPContentsType.MPEG;
            }
            else if (file.IndexOf(".ppt") != -1 || file.IndexOf(".pptx") != -1) //パワーポイント
            {
                contentType = SupportContents.FPContentsType.PPT;
            }

            return contentType;
        }

       
        // ============================================================================
        
        // Method   
        //	グリッドに入力した値をデバイス情報管理クラスに格納
        // ----------------------------------------------------------------------------
        public FPDeviceDeliveryInfoList GetFPDeviceDeliveryList()
        {
            // The same list instance is cleared and refilled on each call, so a list returned
            // earlier changes with it.
            _flatDeviceDeliveryList.Clear();

            // Only the delivery fields are copied; CurrentStatus and PJInfo stay behind in
            // FPDeviceInfo.
            foreach (FPDeviceInfo info in _FlatDeviceList)
            {
                FPDeviceDeliveryInfo deliveryinfo = new FPDeviceDeliveryInfo();

                deliveryinfo.ContentListName = info.ContentListName;
                deliveryinfo.DeviceIP = info.DeviceIP;
                deliveryinfo.DeviceListNo = info.DeviceListNo;
                deliveryinfo.DeviceName = info.DeviceName;
                deliveryinfo.GroupParent = info.GroupParent;
                deliveryinfo.PlaybackGroup = info.PlaybackGroup;
                deliveryinfo.PlaybackMode = info.PlaybackMode;
                deliveryinfo.ScheduleNo = info.ScheduleNo;
                _flatDeviceDeliveryList.Add(deliveryinfo);
            }
            return _flatDeviceDeliveryList;

        }
        // ----------------------------------------------------------------------------
   

        // ============================================================================
        
        // Method   
        //	FPContentsListViewのアンロード
        // ----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was set and the call comes from Dispose rather
            // than the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // ----------------------------------------------------------------------------

        
        // ============================================================================
        
        // Method   
        //	フラットコンテンツ設定のデバイスリストの描画処理
        // ----------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._gbxDeviceListSetting = new BRIROREN.Controls.ColoredBorderPanel();
            this._lblOverWriteMessage = new System.Windows.Forms.Label();
            this._btnContentsListManagement = new System.Windows.Forms.Button();
            this._cbxUSBChannelChange = new System.Windows.Forms.CheckBox();
            this.DataGridView_DeviceList = new System.Windows.Forms.DataGridView();
            this.Column_DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_CurrentState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ContentList = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Edit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column_PlayMode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_Parent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_GroupNo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column_PositionCheck = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column_USBSave = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn3 = new System.Windows.Forms.DataGridViewButtonColumn();
            this._gbxDeviceListSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_DeviceList)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 16;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _gbxDeviceListSetting
            // 
            this._gbxDeviceListSetting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._gbxDeviceListSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._gbxDeviceListSetting.BorderColor = System.Drawing.Color.White;
            this._gbxDeviceListSetting.BorderVisible = true;
            this._gbxDeviceListSetting.Controls.Add(this._lblOverWriteMessage);
            this._gbxDeviceListSetting.Controls.Add(this._btnContentsListManagement);
            this._gbxDeviceListSetting.Controls.Add(this._cbxUSBChannelChange);
            this._gbxDeviceListSetting.Controls.Add(this.DataGridView_DeviceList);
            this._gbxDeviceListSetting.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._gbxDeviceListSetting.ForeColor = System.Drawing.Color.White;
            this._gbxDeviceListSetting.Location = new System.Drawing.Point(3, 3);
            this._gbxDeviceListSetting.Name = "_gbxDeviceListSetting";
            this._gbxDeviceListSetting.Size = new System.Drawing.Size(850, 377);
            this._gbxDeviceListSetting.TabIndex = 0;
            this._gbxDeviceListSetting.Text = "きざいりすとせってい";
            // 
            // _lblOverWriteMessage
            // 
            this._lblOverWriteMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._lblOverWriteMessage.ForeColor = System.Drawing.Color.White;
            this._lblOverWriteMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._lblOverWriteMessage.Location = new System.Drawing.Point(14, 343);
            this._lblOverWriteMessage.Name = "_lblOverWriteMessage";
            this._lblOverWriteMessage.Size = new System.Drawing.Size(829, 31);
            this._lblOverWriteMessage.TabIndex = 1;
            this._lblOverWriteMessage.Text = "ふぁいるがうわがきされます";
            this._lblOverWriteMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _btnContentsListManagement
            // 
            this._btnContentsListManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this._btnContentsListManagement.BackgroundImage = global::BRIROREN.Properties.Resources.btn178_28_c_n;
            this._btnContentsListManagement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnContentsListManagement.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnContentsListManagement.ForeColor = System.Drawing.Color.White;
            this._btnContentsListManagement.Location = new System.Drawing.Point(18, 30);
            this._btnContentsListManagement.Name = "_btnContentsListManagement";
            this._btnContentsListManagement.Size = new System.Drawing.Size(178, 28);
            this._btnContentsListManagement.TabIndex = 2;
            this._btnContentsListManagement.Text = "こんてんつりすとかんり";
            this._btnContentsListManagement.UseVisualStyleBackColor = false;
            this._btnContentsListManagement.Click += new System.EventHandler(this._btnContentsListManagement_Click);
            // 
            // _cbxUSBChannelChange
            // 
            this._cbxUSBChannelChange.AutoSize = true;
            this._cbxUSBChannelChange.Location = new System.Drawing.Point(435, 34);
            this._cbxUSBChannelChange.Name = "_cbxUSBChannelChange";
            this._cbxUSBChannelChange.Size = new System.Drawing.Size(50, 17);
            this._cbxUSBChannelChange.TabIndex = 1;
            this._cbxUSBChannelChange.Text = "USB";
            this._cbxUSBChannelChange.UseVisualStyleBackColor = true;
            this._cbxUSBChannelChange.Visible = false;
            this._cbxUSBChannelChange.CheckedChanged += new System.EventHandler(this._cbxUSBChannelChange_CheckChanged);
            // 
            // DataGridView_DeviceList
            // 
            this.DataGridView_DeviceList.AllowUserToAddRows = false;
            this.DataGridView_DeviceList.AllowUserToDeleteRows = false;
            this.DataGridView_DeviceList.AllowUserToResizeRows = false;
            this.DataGridView_DeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_DeviceList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_DeviceList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_DeviceList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_DeviceList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_DeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridView_DeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_DeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_DeviceName,
            this.Column_CurrentState,
            this.Column_ContentList,
            this.Column_Edit,
            this.Column_PlayMode,
            this.Column_Parent,
            this.Column_GroupNo,
            this.Column_PositionCheck,
            this.Column_USBSave});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_DeviceList.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridView_DeviceList.EnableHeadersVisualStyles = false;
            this.DataGridView_DeviceList.Location = new System.Drawing.Point(16, 70);
            this.DataGridView_DeviceList.MultiSelect = false;
            this.DataGridView_DeviceList.Name = "DataGridView_DeviceList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_DeviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView_DeviceList.RowHeadersVisible = false;
            this.DataGridView_DeviceList.RowTemplate.Height = 21;
            this.DataGridView_DeviceList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView_DeviceList.Size = new System.Drawing.Size(818, 271);
            this.DataGridView_DeviceList.TabIndex = 0;
            this.DataGridView_DeviceList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_DeviceList_CellContentClick);
            this.DataGridView_DeviceList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_DeviceList_CellEndEdit);
            this.DataGridView_DeviceList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_DeviceList_DeviceList_CellValueChanged);
            this.DataGridView_DeviceList.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_DeviceList_CurrentCellDirtyStateChanged);
            this.DataGridView_DeviceList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_DeviceList_EditingControlShowing);
            this.DataGridView_DeviceList.SelectionChanged += new System.EventHandler(this.DataGridView_DeviceList_SelectionChanged);
            // 
            // Column_DeviceName
            // 
            this.Column_DeviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DeviceName.FillWeight = 80F;
            this.Column_DeviceName.HeaderText = "";
            this.Column_DeviceName.MaxInputLength = 16;
            this.Column_DeviceName.MinimumWidth = 80;
            this.Column_DeviceName.Name = "Column_DeviceName";
            this.Column_DeviceName.ReadOnly = true;
            this.Column_DeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_CurrentState
            // 
            this.Column_CurrentState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_CurrentState.FillWeight = 150F;
            this.Column_CurrentState.HeaderText = "";
            this.Column_CurrentState.MinimumWidth = 150;
            this.Column_CurrentState.Name = "Column_CurrentState";
            this.Column_CurrentState.ReadOnly = true;
            this.Column_CurrentState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ContentList
            // 
            this.Column_ContentList.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_ContentList.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column_ContentList.DropDownWidth = 170;
            this.Column_ContentList.FillWeight = 90F;
            this.Column_ContentList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column_ContentList.HeaderText = "";
            this.Column_ContentList.MinimumWidth = 140;
            this.Column_ContentList.Name = "Column_ContentList";
            this.Column_ContentList.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_Edit
            // 
            this.Column_Edit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Edit.HeaderText = "";
            this.Column_Edit.MinimumWidth = 50;
            this.Column_Edit.Name = "Column_Edit";
            this.Column_Edit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Edit.Text = "Edit";
            this.Column_Edit.UseColumnTextForButtonValue = true;
            this.Column_Edit.Visible = false;
            this.Column_Edit.Width = 50;
            // 
            // Column_PlayMode
            // 
            this.Column_PlayMode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_PlayMode.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column_PlayMode.DropDownWidth = 100;
            this.Column_PlayMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column_PlayMode.HeaderText = "";
            this.Column_PlayMode.Items.AddRange(new object[] {
            "Multi-Playback",
            "Single-Playback"});
            this.Column_PlayMode.MinimumWidth = 140;
            this.Column_PlayMode.Name = "Column_PlayMode";
            this.Column_PlayMode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_Parent
            // 
            this.Column_Parent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Parent.FillWeight = 70F;
            this.Column_Parent.HeaderText = "";
            this.Column_Parent.MinimumWidth = 30;
            this.Column_Parent.Name = "Column_Parent";
            this.Column_Parent.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_GroupNo
            // 
            this.Column_GroupNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_GroupNo.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column_GroupNo.DropDownWidth = 30;
            this.Column_GroupNo.FillWeight = 50F;
            this.Column_GroupNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column_GroupNo.HeaderText = "";
            this.Column_GroupNo.Items.AddRange(new object[] {
            "---",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10"});
            this.Column_GroupNo.MinimumWidth = 50;
            this.Column_GroupNo.Name = "Column_GroupNo";
            this.Column_GroupNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Column_PositionCheck
            // 
            this.Column_PositionCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.AliceBlue;
            this.Column_PositionCheck.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column_PositionCheck.HeaderText = "";
            this.Column_PositionCheck.MinimumWidth = 90;
            this.Column_PositionCheck.Name = "Column_PositionCheck";
            this.Column_PositionCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_PositionCheck.UseColumnTextForButtonValue = true;
            // 
            // Column_USBSave
            // 
            this.Column_USBSave.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.AliceBlue;
            this.Column_USBSave.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column_USBSave.FillWeight = 80F;
            this.Column_USBSave.HeaderText = "";
            this.Column_USBSave.MinimumWidth = 60;
            this.Column_USBSave.Name = "Column_USBSave";
            this.Column_USBSave.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_USBSave.UseColumnTextForButtonValue = true;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewButtonColumn1.HeaderText = "";
            this.dataGridViewButtonColumn1.MinimumWidth = 50;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Text = "Edit";
            this.dataGridViewButtonColumn1.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn1.Visible = false;
            this.dataGridViewButtonColumn1.Width = 50;
            // 
            // dataGridViewButtonColumn2
            // 
            this.dataGridViewButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewButtonColumn2.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewButtonColumn2.HeaderText = "";
            this.dataGridViewButtonColumn2.MinimumWidth = 90;
            this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            this.dataGridViewButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn2.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn2.Width = 90;
            // 
            // dataGridViewButtonColumn3
            // 
            this.dataGridViewButtonColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.AliceBlue;
            this.dataGridViewButtonColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewButtonColumn3.HeaderText = "";
            this.dataGridViewButtonColumn3.MinimumWidth = 70;
            this.dataGridViewButtonColumn3.Name = "dataGridViewButtonColumn3";
            this.dataGridViewButtonColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn3.UseColumnTextForButtonValue = true;
            this.dataGridViewButtonColumn3.Width = 70;
            // 
            // FPContentsListView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this._gbxDeviceListSetting);
            this.Name = "FPContentsListView";
            this.Size = new System.Drawing.Size(856, 385);
            this.Load += new System.EventHandler(this.FPContentsListView_Load);
            this._gbxDeviceListSetting.ResumeLayout(false);
            this._gbxDeviceListSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_DeviceList)).EndInit();
            this.ResumeLayout(false);
        }
        // ----------------------------------------------------------------------------
        // field
        public static int DEFAULT_PLAYBACKTIME = 10;
        public static int MIN_PLAYBACKTIME = 3;
        public static int MAX_PLAYBACKTIME = 86400;
        // ----------------------------------------------------------------------------
        private FPContentsList _FlatContentsList = new FPContentsList();
        /// <summary>
        /// The entries being edited, in row order; the handlers reach them by DeviceListNo or by
        /// row index.
        /// </summary>
        private FPDeviceList _FlatDeviceList = new FPDeviceList();
        /// <summary>
        /// Saved lists read in SetFPContentOperationType; restore reads one of them depending on
        /// the mode, and schedule saving deletes matching entries from the second.
        /// </summary>
        private FPDeviceList _flatDeviceList_Manual = new FPDeviceList();
        private FPDeviceList _flatDeviceList_Schedule = new FPDeviceList();
        /// <summary>
        /// Set through ScheduleIndex and compared in string form with each entry's ScheduleNo; it
        /// also names the schedule subfolder.
        /// </summary>
        private int _scheduleListNo;
        //フラットパネルの動作モードを管理する
        private FlatOperationType _flatOpeType;
        private const long UPLOAD_CAPACITY = 34359738368L;

        /// <summary>
        /// These three parts, under the common application data folder, form the root of every
        /// device folder written by SaveDeliveryManagementFile.
        /// </summary>
        private const string LORVOLIN_FOLDERNAME = "Lorvolin";
        private const string PJMC_FOLDERNAME = @"Advance Warning\PJMC";
        private const string TEMP_FOLDERNAME = @"FPContents";

        //ライトID情報
        private List<ClsLightIDInformation> _lstLightIDInformation = new List<ClsLightIDInformation>();

        /// <summary>
        /// The three file names written in each device folder.
        /// </summary>
        private string FILELIST_NAME = @"filelist.dat";
        private string SCENARIO_NAME = @"scenario.dat";
        private string LIGHTID_NAME = @"lightid.dat";
        private string LIGHTID_AES_PASS = @"<LIGHTID_AES_PASSWORD>";
        private string MANUAL_FOLDER = @"Manual";
        private string SCHEDULE_FOLDER = @"Schedule";
        /// <summary>
        /// Prefixes of the numbered photo and video lines in all three files.
        /// </summary>
        private string PHOTO_TAG = @"PHOTO_";
        private string VIDEO_TAG = @"VIDEO_";
        /// <summary>
        /// Command strings sent by the position check button; which one is chosen depends on the
        /// device's category and model info.
        /// </summary>
        private string RECALL_CAMMAND = @"DDS";
        private string RECALL_CAMMAND_EXT = @"DDS:DID";
        private string ID_ALL_CAMMAND = @"0200ad0103";
        private Label _lblOverWriteMessage;
        private BRIROREN.Controls.ColoredBorderPanel _gbxDeviceListSetting;
        // 送る時に使う
        private FPDeviceDeliveryInfoList _flatDeviceDeliveryList = new FPDeviceDeliveryInfoList();

        /// <summary>
        /// Static, so one value is shared by every instance; each constructor sets both from
        /// GetInstance.
        /// </summary>
        private static ClsBRIRORENDataControl _DataControl = null;
        private static ClsBRIRORENThread _BRIRORENThread = null;

        private System.Windows.Forms.DataGridView DataGridView_DeviceList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewComboBoxEditingControl dataGridViewComboBox;
        private IContainer components;
        /// <summary>
        /// Other target devices, used only for the shared-parent check in SaveDeviceInfoList.
        /// </summary>
        private List<ClsProjectorInfo> _otherTargetList = new List<ClsProjectorInfo>();
        private CheckBox _cbxUSBChannelChange;
        private Button _btnContentsListManagement;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn3;
        private IxritecMessageBox ixritecMessage = new IxritecMessageBox();
        /// <summary>
        /// Set by SetFPScheduleDeviceList; the Load handler restores nothing until it is true.
        /// </summary>
        private bool _bSetDeviceListProcessFlag = false;
        /// <summary>
        /// Set on Load; lets SetFPScheduleDeviceList know Load already happened and run the restore
        /// itself.
        /// </summary>
        private bool _bLoadProcessFlag = false;

        private DataGridViewTextBoxColumn Column_DeviceName;
        private DataGridViewTextBoxColumn Column_CurrentState;
        private DataGridViewComboBoxColumn Column_ContentList;
        private DataGridViewButtonColumn Column_Edit;
        private DataGridViewComboBoxColumn Column_PlayMode;
        private DataGridViewCheckBoxColumn Column_Parent;
        private DataGridViewComboBoxColumn Column_GroupNo;
        private DataGridViewButtonColumn Column_PositionCheck;
        private DataGridViewButtonColumn Column_USBSave;
        /// <summary>
        /// Needs to be set before the schedule list is filled or saved, since restore, CellEndEdit,
        /// saving and folder naming all read _scheduleListNo.
        /// </summary>
        public int ScheduleIndex { get => _scheduleListNo;set => _scheduleListNo = value; }


    }

        // ----------------------------------------------------------------------------
}
