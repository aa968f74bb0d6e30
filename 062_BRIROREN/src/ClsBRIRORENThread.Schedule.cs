/*
 * Runs reserved projector operations on a worker thread. ExecuteSchedule picks the schedules due
 * at the current time into _ExecuteScheduleList and starts a background thread, and
 * executeScheduleThreadCore walks that list. It drops late, cancelled or blocked entries, then
 * dispatches each remaining one by its first command to image distribution, order commands or
 * local program launch, content and content-list delivery, LightID, caption delivery and clearing,
 * command lists, brightness control or the generic schedule command path. Entries flagged Delete
 * are removed from the schedule store after they run; content-list and caption entries also lose
 * their stored delivery lists. When another schedule run, image distribution or signage process is
 * active, due schedules are only logged as not executed and one-shot ones are deleted, while
 * brightness control runs on its own thread per tree index, guarded by
 * _BrightnessControlThreadList and the maintenance lock.
 */
using FlatContentsDataManager;
using BradeFen;
using BRIROREN.Data;
using BRIROREN.Proc;
using BRIROREN.Resource;
using BRIRORENProjectorProfile;
using SignageDataManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using TelopDataManager;

namespace BRIROREN
{
    public partial class ClsBRIRORENThread
    {
        /// <summary>
        /// 予約の実行処理（スレッド）
        /// </summary>
        private void executeScheduleThreadCore()
        {
            // Each entry is handled on its own. A continue anywhere below moves straight to the
            // next entry and also skips the deletion step at the end of the loop body, so a
            // skipped one-shot entry stays in the store unless a branch deletes it itself.
            foreach (ScheduleInfo scheduleInfo in _ExecuteScheduleList)
            {
                // Without an active EWS connection, entries whose first command is image send,
                // image send clear or content data send are skipped outright. This happens before
                // the cancel check, so such entries are neither run nor deleted. CmdStr holds the
                // enum's integer value as a string, which is why each comparison converts the enum
                // through int to string.
                if (!_BRIRORENDataControl.IsActiveEWS)
                {
                    if (scheduleInfo.CommandInfos.Length > 0)
                    {
                        if (scheduleInfo.CommandInfos[0].CmdStr == ((int)SyvaLin.EnuPJLinkCommand.IMAGE_SEND).ToString())
                        {
                            continue;
                        }
                        if (scheduleInfo.CommandInfos[0].CmdStr == ((int)SyvaLin.EnuPJLinkCommand.IMAGE_SEND_CLEAR).ToString())
                        {
                            continue;
                        }
                        if (scheduleInfo.CommandInfos[0].CmdStr == ((int)SyvaLin.EnuPJLinkCommand.SEND_CONTENT_DATA).ToString())
                        {
                            continue;
                        }
                    }
                }
                
                // Once the thread is cancelled, none of the remaining entries are executed, but
                // entries flagged Delete are still removed by their schedule index.
                if (this.Canceled)
                {
                    if (scheduleInfo.Delete)
                    {
                        _BRIRORENDataControl.Schedule.DeleteByScheduleIndex(scheduleInfo.ScheduleIndex);
                    }
                    continue;
                }

                // An entry runs only if it is at most one minute late. With Time 10:00:00 and now
                // 10:01:30, TotalMinutes is 1.5, so the entry is logged as not executed and
                // skipped without being deleted. A Time slightly in the future gives a negative
                // span and the entry runs.
                TimeSpan ts = DateTime.Now - scheduleInfo.Time;
                if (ts.TotalMinutes > 1)
                {
                    // The log carries the schedule's own time, not the current time.
                    AddNoExecuteScheduleLog("Msg.ClsBRIRORENThread.NoExecuteSchedule", scheduleInfo.Time);
                    continue;
                }

                // The first command string is mapped to the enum once. That value drives both the
                // start log label, through ConvertScheduleCommand, and the switch below.
                SyvaLin.EnuPJLinkCommand cmdId = ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[0].CmdStr);
                AddPJLinkLog("Schedule", "Execute start.", true, true, ConvertScheduleCommand(cmdId));
                // Brightness control is handled before the projector list is built.
                // BrightnessControl is called for the setting index unless that index is in
                // InvalidIndexList, and returns without action if a thread for the index is
                // already running. The continue means this branch never reaches the deletion step.
                if (cmdId == SyvaLin.EnuPJLinkCommand.BRIGHTNESS_CONTROL)
                {
                    if (!scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                    {
                        BrightnessControl(scheduleInfo.SettingIndex);
                    }
                    continue;
                }

                // Targets are the projectors resolved from the setting index, minus those in
                // InvalidIndexList. The two caption branches do not use this list and work from
                // the devices stored in the schedule data instead.
                List<ClsProjectorInfo> infoList = _BRIRORENDataControl.GetProjInfoList(scheduleInfo.SettingIndex
                    , scheduleInfo.InvalidIndexList);

                // Devices whose EWSDeviceID equals this fixed ID are dropped from the targets
                // before any command is sent.
                infoList.RemoveAll(device => device.EWSDeviceID == "99999999-9999-9999-9999-999999999999");
                
                // 消費電力ログ取得の処理が実行中ならば中断し、終了するまで待つ
                if (_electricPowerMonitorThread != null && _electricPowerMonitorThread.IsAlive
                    && _electricPowerLogExecuter != null)
                {
                    foreach (string index in _electricPowerLogExecuter.ExecuteIndexList)
                    {
                        if(existsProjByIndex(infoList, index))
                        {
                            _electricPowerLogExecuter.AbortForce();
                            // The field is read again after AbortForce; if it is null by then,
                            // Join is skipped.
                            if (_electricPowerMonitorThread == null) break;
                            _electricPowerMonitorThread.Join();
                            break;
                        }
                    }
                }

                switch (cmdId)
                {
                    // Every case below first checks the setting index against InvalidIndexList and
                    // continues if it is listed, which skips the entry without deleting it.
                    case SyvaLin.EnuPJLinkCommand.IMAGE_SEND:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }
                        // A missing or differently typed payload makes the as-cast null. The case
                        // then sends nothing but still reaches the deletion step.
                        ImageDistSetting imageDistSetting = scheduleInfo.CommandInfos[0].Data as ImageDistSetting;
                        if (imageDistSetting != null)
                        {
                            Image image = null;
                            Image captureImage = null;
                            // The stored image and capture image for this schedule index are
                            // loaded through out parameters; the null checks below allow either of
                            // them to be null.
                            _BRIRORENDataControl.Schedule.ImageDistFileManager.Load(scheduleInfo.ScheduleIndex
                                , out image, out captureImage);

                            // The loaded images are disposed as soon as Create has returned. The
                            // data object itself lives until the end of the using block, after the
                            // distribution has run.
                            using (ImageDistExecuteData data = ImageDistExecuteData.Create(imageDistSetting, image, captureImage))
                            {
                                if (image != null)
                                {
                                    image.Dispose();
                                }
                                if (captureImage != null)
                                {
                                    captureImage.Dispose();
                                }

                                // The distribution is marked as not tied to power-on and aimed at
                                // the filtered projector list.
                                data.IsPowerOnOperation = false;
                                data.ProjInfos = infoList.ToArray();

                                executeImageDistribution(data);
                            }
                        }
                        break;
                    case SyvaLin.EnuPJLinkCommand.IMAGE_SEND_CLEAR:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        if (executeImageDistributionClear(infoList.ToArray()))
                        {

                        }
                        break;
                    case SyvaLin.EnuPJLinkCommand.ORDER_COMMAND:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }
                        OrderCommandSetting orderCommandSetting = scheduleInfo.CommandInfos[0].Data as OrderCommandSetting;
                        if (orderCommandSetting != null)
                        {
                            // The first setting decides the mode. A command that does not start
                            // with '@' is sent to the projectors as an order command. One that
                            // starts with '@' is treated as a local program to launch, and no
                            // projector is contacted.
                            if (orderCommandSetting.SettingList[0].InputCommand.Substring(0, 1) != "@")
                            {
                                // The same array is passed both inside the execute data and as the
                                // separate target list.
                                ClsProjectorInfo[] projInfoArray = infoList.ToArray();
                                OrderCommandExecuteData data2 = new OrderCommandExecuteData(orderCommandSetting, projInfoArray);
                                sendOrderCommandBySchedule(data2, projInfoArray);
                            }
                            else
                            {
                                // All program launching sits inside a try whose catch ignores
                                // every exception. A failed launch, a setting list too short to
                                // index or a malformed string therefore ends the case with no log,
                                // and the entry is still deleted afterwards if flagged.
                                try
                                {
                                    // With a non-empty second setting, the form depends on whether
                                    // that setting also starts with '@'.
                                    if (orderCommandSetting.SettingList[1].InputCommand != string.Empty)
                                    {
                                        if (orderCommandSetting.SettingList[1].InputCommand.Substring(0, 1) == "@")
                                        {
                                            // Split form. The program path is the first setting
                                            // without its '@'. The arguments are the second
                                            // setting, plus a space and the third setting if the
                                            // third is non-empty, each stripped of a leading '@'.
                                            // For example, '@tool.exe', '@/run' and '@x' give
                                            // Process.Start("tool.exe", "/run x").
                                            string filePath = orderCommandSetting.SettingList[0].InputCommand.Substring(1, orderCommandSetting.SettingList[0].InputCommand.Length - 1);
                                            // Substring(0, Length) yields the whole string; the
                                            // checks below remove a leading '@' where present.
                                            string command = orderCommandSetting.SettingList[1].InputCommand.Substring(0, orderCommandSetting.SettingList[1].InputCommand.Length);
                                            string args = orderCommandSetting.SettingList[2].InputCommand.Substring(0, orderCommandSetting.SettingList[2].InputCommand.Length);

                                            if (orderCommandSetting.SettingList[1].InputCommand.Length > 0 &&
                                                orderCommandSetting.SettingList[1].InputCommand.Substring(0, 1) == "@")
                                            {
                                                command = orderCommandSetting.SettingList[1].InputCommand.Substring(1, orderCommandSetting.SettingList[1].InputCommand.Length - 1);
                                            }

                                            if (orderCommandSetting.SettingList[2].InputCommand.Length > 0 &&
                                                orderCommandSetting.SettingList[2].InputCommand.Substring(0, 1) == "@")
                                            {
                                                args = orderCommandSetting.SettingList[2].InputCommand.Substring(1, orderCommandSetting.SettingList[2].InputCommand.Length - 1);
                                            }

                                            string cmdLine = string.Format(@"{0}", filePath);
                                            string arguments = command;
                                            if (args != string.Empty)
                                            {
                                                arguments = arguments + " " + args;
                                            }


                                            System.Diagnostics.Process.Start(cmdLine, arguments);

                                        }
                                        else
                                        {
                                            // Quoted form. The first two characters of the first
                                            // setting are dropped and the rest is split on '"'.
                                            // For '@"C:\app.exe" -a -b' this gives ["C:\app.exe",
                                            // " -a -b"]. The file name is the first piece, and the
                                            // parameters are each later non-empty piece followed
                                            // by a space, here " -a -b ".
                                            string[] resultArray = orderCommandSetting.SettingList[0].InputCommand.Substring(2, orderCommandSetting.SettingList[0].InputCommand.Length - 2).Split('"');
                                            if (resultArray.Length > 0)
                                            {
                                                string fileName = resultArray[0];
                                                string parametar = string.Empty;
                                                for (int i = 0; i < resultArray.Length - 1; i++)
                                                {
                                                    if (resultArray[i + 1] != string.Empty)
                                                    {
                                                        parametar += resultArray[i + 1];
                                                        parametar += " ";
                                                    }
                                                }

                                                System.Diagnostics.Process.Start(fileName, parametar);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An empty second setting uses the same quoted parsing of
                                        // the first setting as the branch above.
                                        string[] resultArray = orderCommandSetting.SettingList[0].InputCommand.Substring(2, orderCommandSetting.SettingList[0].InputCommand.Length - 2).Split('"');
                                        if (resultArray.Length > 0)
                                        {
                                            string fileName = resultArray[0];
                                            string parametar = string.Empty;
                                            for (int i = 0; i < resultArray.Length - 1; i++)
                                            {
                                                if (resultArray[i + 1] != string.Empty)
                                                {
                                                    parametar += resultArray[i + 1];
                                                    parametar += " ";
                                                }
                                            }

                                            System.Diagnostics.Process.Start(fileName, parametar);
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                        break;
                    case SyvaLin.EnuPJLinkCommand.SEND_CONTENT_DATA:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        // For content data delivery, the filtered projectors and the delivery
                        // arguments are bundled and handed to executeSendContent; a null payload
                        // skips the send.
                        ContentDeliveryInformationArgs deliveryArgs = scheduleInfo.CommandInfos[0].Data as ContentDeliveryInformationArgs;
                        if (deliveryArgs is not null)
                        {
                            Proc.SignageProcessManager.SendContentData data3 = new Proc.SignageProcessManager.SendContentData(infoList.ToArray(), deliveryArgs);
                            executeSendContent(data3);
                        }

                        break;
                    case SyvaLin.EnuPJLinkCommand.SEND_FPCONTENTS_LIST:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        // A content-list delivery that is already in progress blocks this one.
                        // This entry is logged as not executed and skipped without being deleted.
                        if (_isFlatContentProcess)
                        {
                            AddPJLinkLog("Schedule", ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NoExecuteSchedule"), false, true, "Delivering contents list is being executed.");
                            continue;
                        }

                        // The device list is rebuilt from the stored delivery info by copying its
                        // fields. Each device gets the first registered projector with the same IP
                        // address as PJInfo; if no projector matches, PJInfo is not set here.
                        FPDeviceDeliveryInfoList deviceDeliveryInfoList
                            = scheduleInfo.CommandInfos[0].Data as FPDeviceDeliveryInfoList;

                        FPDeviceList deviceList = new FPDeviceList();
                        if (deviceDeliveryInfoList is not null)
                        {
                            foreach (FPDeviceDeliveryInfo info in deviceDeliveryInfoList)
                            {
                                FPDeviceInfo fpDeviceInfo = new FPDeviceInfo();
                                fpDeviceInfo.ContentListName = info.ContentListName;
                                fpDeviceInfo.DeviceIP = info.DeviceIP;
                                fpDeviceInfo.DeviceListNo = info.DeviceListNo;
                                fpDeviceInfo.DeviceName = info.DeviceName;
                                fpDeviceInfo.GroupParent = info.GroupParent;
                                fpDeviceInfo.PlaybackGroup = info.PlaybackGroup;
                                fpDeviceInfo.PlaybackMode = info.PlaybackMode;
                                fpDeviceInfo.ScheduleNo = info.ScheduleNo;

                                foreach (ClsProjectorInfo proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                                {
                                    if (proj.IPAddressStr == fpDeviceInfo.DeviceIP)
                                    {
                                        fpDeviceInfo.PJInfo = proj;
                                        break;
                                    }
                                }

                                deviceList.Add(fpDeviceInfo);
                            }
                        }

                        // Every registered projector whose model supports content lists is sorted
                        // by its last USB state. "ERROR" goes to the _err list and any other value
                        // goes to the main list. Projectors with unknown models or other support
                        // values go to neither list.
                        List<ClsProjectorInfo> FPContentsListProjectorList = new List<ClsProjectorInfo>();
                        List<ClsProjectorInfo> FPContentsListProjectorList_err = new List<ClsProjectorInfo>();
                        foreach (ClsProjectorInfo proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                        {
                            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(proj.ModelName);
                            if (modelInfo is not null)
                            {
                                if (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting && proj.FP_UsbInfo != "ERROR")
                                {
                                    FPContentsListProjectorList.Add(proj);
                                }
                                else if (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting && proj.FP_UsbInfo == "ERROR")
                                {
                                    FPContentsListProjectorList_err.Add(proj);
                                }
                            }
                        }

                        // Of the usable projectors, those whose USB info contains "STBY" get a USB
                        // media reset and are queried again afterwards.
                        List<ClsProjectorInfo> FPContentsListProjectorList_usb = new List<ClsProjectorInfo>();
                        foreach (ClsProjectorInfo proj in FPContentsListProjectorList)
                        {
                            if (proj.FP_UsbInfo.IndexOf("STBY") >= 0)
                            {
                                FPContentsListProjectorList_usb.Add(proj);
                            }
                        }

                        if (FPContentsListProjectorList_usb.Count > 0)
                        {
                            foreach (ClsProjectorInfo proj in FPContentsListProjectorList_usb)
                            {
                                _BRIRORENCommand.SetFlatContentsUSBMediaReset(proj, true);
                            }

                            // This is a fixed wait after the resets. The counter runs 20, 19, ...,
                            // -1 with a one-second sleep before each decrement, so the loop sleeps
                            // 21 times, about 21 seconds, before the media info is read.
                            int retryCnt = 20;
                            while (retryCnt >= 0)
                            {
                                Thread.Sleep(1000);
                                retryCnt -= 1;
                                if (retryCnt < 0)
                                {
                                    break;
                                }
                            }

                            foreach (ClsProjectorInfo proj in FPContentsListProjectorList_usb)
                            {
                                // The fresh reply replaces FP_UsbInfo. If it contains "NPT", one
                                // more query is made after 500 ms and that reply is used instead.
                                string msg = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(proj, true);
                                proj.FP_UsbInfo = msg;
                                if (msg.IndexOf("NPT") >= 0)
                                {
                                    Thread.Sleep(500);
                                    msg = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(proj, true);
                                    proj.FP_UsbInfo = msg;
                                }

                                // A reply containing "MPM" or "MPS" sets the master flag (true
                                // only for MPM) and takes the three characters at indexes 3 to 5
                                // as the multi-group, so a reply "MPM001" gives "001". Any other
                                // reply clears both values. The substring requires the reply to be
                                // at least six characters long.
                                if (msg.IndexOf("MPM") >= 0)
                                {
                                    proj.FP_MasterSetting = true;
                                    proj.FP_MultiGroup = msg.Substring(3, 3);
                                }
                                else if (msg.IndexOf("MPS") >= 0)
                                {
                                    proj.FP_MasterSetting = false;
                                    proj.FP_MultiGroup = msg.Substring(3, 3);
                                }
                                else
                                {
                                    proj.FP_MasterSetting = false;
                                    proj.FP_MultiGroup = string.Empty;
                                }

                                // The refreshed values are copied to every registered projector
                                // entry with the same IP address, so later lookups by IP see the
                                // new state.
                                foreach (ClsProjectorInfo proj2 in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                                {
                                    if (proj.IPAddressStr == proj2.IPAddressStr)
                                    {
                                        proj2.FP_MasterSetting = proj.FP_MasterSetting;
                                        proj2.FP_MultiGroup = proj.FP_MultiGroup;
                                        proj2.FP_UsbInfo = proj.FP_UsbInfo;
                                    }
                                }
                            }
                        }

                        // The delivering marker is set to 1 here and to 2 only after the send at
                        // the end of this case. A continue between the two leaves it at 1.
                        ClsBRIRORENMisc.SetFPContentsDelivering(1);

                        FPDeviceList deliveryDeviceList = new FPDeviceList();
                        List<ClsProjectorInfo> FPContentsListProjectorList_Unsupported = new List<ClsProjectorInfo>();

                        // Each targeted projector is handled in turn. Models marked NotSupporting
                        // are logged and not delivered to. Other known models whose IP is in the
                        // device list are collected as candidates in the list named _Unsupported.
                        // For each usable content-list projector with the same IP, every
                        // device-list entry of that IP takes that projector as PJInfo and is
                        // queued in deliveryDeviceList.
                        foreach (ClsProjectorInfo proj in infoList)
                        {
                            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(proj.ModelName);
                            if (modelInfo is not null)
                            {
                                if (modelInfo.ContentListSupport == (int)EnuContentListSupport.NotSupporting)
                                {
                                    AddPJLinkLog(proj.Name, "DELIVERING CONTENTS LIST", false, false, string.Empty);
                                }
                                else
                                {
                                    foreach (FPDeviceInfo info in deviceList)
                                    {
                                        if (info.DeviceIP == proj.IPAddressStr)
                                        {
                                            FPContentsListProjectorList_Unsupported.Add(proj);
                                        }
                                    }
                                }
                            }
                            foreach (ClsProjectorInfo proj2 in FPContentsListProjectorList)
                            {
                                if (proj.IPAddressStr == proj2.IPAddressStr)
                                {
                                    foreach (FPDeviceInfo info in deviceList)
                                    {
                                        if (info.DeviceIP == proj.IPAddressStr)
                                        {
                                            info.PJInfo = proj2;
                                            deliveryDeviceList.Add(info);
                                        }
                                    }
                                }
                            }
                        }

                        // A queued device whose IP belongs to a content-list projector in the
                        // ERROR state is logged as a failure and sets _flatContentErrExist. It
                        // stays in deliveryDeviceList.
                        if (FPContentsListProjectorList_err.Count > 0)
                        {
                            foreach (FPDeviceInfo info in deliveryDeviceList)
                            {
                                foreach (ClsProjectorInfo proj in FPContentsListProjectorList_err)
                                {
                                    if (info.DeviceIP == proj.IPAddressStr)
                                    {
                                        _flatContentErrExist = true;
                                        AddPJLinkLog(proj.Name, "DELIVERING CONTENTS LIST", false, true, string.Empty);
                                    }
                                }
                            }
                        }

                        // Candidates that did not end up queued are logged as failures, for
                        // example when their USB state is ERROR. If nothing was queued at all,
                        // every candidate is logged.
                        if (FPContentsListProjectorList_Unsupported.Count > 0)
                        {
                            if (deliveryDeviceList.Count > 0)
                            {
                                foreach (ClsProjectorInfo proj in FPContentsListProjectorList_Unsupported)
                                {
                                    bool usable = false;
                                    foreach (FPDeviceInfo info in deliveryDeviceList)
                                    {
                                        if (proj.IPAddressStr == info.DeviceIP)
                                        {
                                            usable = true;
                                            break;
                                        }
                                    }
                                    if (!usable)
                                    {
                                        AddPJLinkLog(proj.Name, "DELIVERING CONTENTS LIST", false, true, string.Empty);
                                    }
                                }
                            }
                            else
                            {
                                foreach (ClsProjectorInfo proj in FPContentsListProjectorList_Unsupported)
                                {
                                    AddPJLinkLog(proj.Name, "DELIVERING CONTENTS LIST", false, true, string.Empty);
                                }
                            }
                        }

                        // This collects every registered projector that is not itself a target in
                        // the device list, so those projectors can be checked for playback-group
                        // clashes.
                        List<ClsProjectorInfo> delvieryProjectorList = new List<ClsProjectorInfo>();
                        foreach (ClsProjectorInfo proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                        {
                            bool usable = false;
                            foreach (FPDeviceInfo info in deviceList)
                            {
                                if (proj.IPAddressStr == info.DeviceIP)
                                {
                                    usable = true;
                                    break;
                                }
                            }
                            if (!usable)
                            {
                                delvieryProjectorList.Add(proj);
                            }
                        }

                        // A clash is an outside projector whose FP_MultiGroup contains the
                        // PlaybackGroup of a non-single-playback device, with a master flag equal
                        // to that device's GroupParent. For example, device group "001" as parent
                        // clashes with an outside projector that has FP_MultiGroup "001" and
                        // FP_MasterSetting true. The first clash is logged against the device and
                        // stops both loops. An empty PlaybackGroup matches whenever the flags
                        // agree, because IndexOf of an empty string returns 0.
                        bool groupError = false;
                        foreach (ClsProjectorInfo proj in delvieryProjectorList)
                        {
                            foreach (FPDeviceInfo info in deviceList)
                            {
                                if (info.PlaybackMode == "Single-Playback")
                                {
                                    continue;
                                }
                                if (proj.FP_MultiGroup.IndexOf(info.PlaybackGroup) >= 0 &&
                                    proj.FP_MasterSetting == info.GroupParent)
                                {
                                    groupError = true;
                                    string devName = string.Format("Device({0}) in the same group ({1}:Parent) settings exist.", proj.Name, info.PlaybackGroup);
                                    AddPJLinkLog(info.DeviceName, "DELIVERING CONTENTS LIST", false, true, devName);
                                    break;
                                }
                            }
                            if (groupError == true)
                            {
                                break;
                            }
                        }

                        // Any clash cancels the whole delivery for this entry. Nothing is sent and
                        // the entry is not deleted.
                        if (groupError == true)
                        {
                            continue;
                        }

                        // The stored content management list is sent with the queued devices in
                        // CommandList mode.
                        FPContentManagementList fpContentManagementList = new FPContentManagementList();
                        if (_BRIRORENDataControl != null)
                        {
                            fpContentManagementList = _BRIRORENDataControl.FPContentsInfo.GetContentsListInfo();
                        }

                        executeSendFPDeviceList(deliveryDeviceList, fpContentManagementList, FlatContentsDataManager.FlatOperationType.CommandList);
                        ClsBRIRORENMisc.SetFPContentsDelivering(2);
                        break;
                    case SyvaLin.EnuPJLinkCommand.LIGHT_ID:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        ClsLightIDInformation lightidInformation = scheduleInfo.CommandInfos[0].Data as ClsLightIDInformation;
                        string cmdStr = string.Empty;
                        // OFF sends the stop command. Any other value builds a set command from
                        // the preamble size, frame size and ID. The preamble size becomes
                        // upper-case hex padded to two digits, the frame size becomes hex without
                        // padding, and the ID hex is upper-cased. Preamble "5", frame "12" and ID
                        // "ab12" give "LID:VID05CAB12".
                        if (lightidInformation.LightIDOnOff == "OFF")
                        {
                            cmdStr = "LID:STP";
                        }
                        else
                        {
                            string hex = string.Empty;
                            string tempHex = System.Convert.ToString(int.Parse(lightidInformation.PreambleSize), 16).ToUpper();
                            if (tempHex.Length == 1)
                            {
                                hex = "0" + tempHex;
                            }
                            else
                            {
                                hex = tempHex;
                            }
                            string frame = System.Convert.ToString(int.Parse(lightidInformation.FrameSize), 16).ToUpper();
                            string lightid = hex + frame + lightidInformation.LightIDNumHex.ToUpper();
                            cmdStr = "LID:VID" + lightid;
                        }

                        // Only targets whose model has LightIDSupport 1 and whose status is not
                        // MODEL_DIFFERENT receive the command. Unknown models and all other
                        // projectors are only logged.
                        List<ClsProjectorInfo> LightIDProjectorList = new List<ClsProjectorInfo>();
                        List<ClsProjectorInfo> LightIDProjectorList_Unsupported = new List<ClsProjectorInfo>();
                        foreach (ClsProjectorInfo proj in infoList)
                        {
                            ClsBRIRORENModelInfo modelInfo = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(proj.ModelName);

                            if (modelInfo is not null)
                            {
                                if (modelInfo.LightIDSupport == 1 && proj.InfoStatus != EnuInfoStatus.MODEL_DIFFERENT)
                                {
                                    LightIDProjectorList.Add(proj);
                                }
                                else
                                {
                                    LightIDProjectorList_Unsupported.Add(proj);
                                }
                            }
                            else
                            {
                                LightIDProjectorList_Unsupported.Add(proj);
                            }
                        }

                        foreach (ClsProjectorInfo proj in LightIDProjectorList_Unsupported)
                        {
                            AddPJLinkLog(proj.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LIGHT_ID, ""), false, false, string.Empty);
                        }

                        // The command string is wrapped as a one-command order setting and sent
                        // only when at least one target qualifies.
                        if (LightIDProjectorList.Count > 0)
                        {
                            OrderCommandExecuteData data2 = new OrderCommandExecuteData(new OrderCommandSetting(new OneOrderCommandSetting(cmdStr, false, false)), LightIDProjectorList.ToArray());
                            SendLightIDCommand(data2);
                        }

                        break;
                    case SyvaLin.EnuPJLinkCommand.SEND_TELOP_DATA:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        // As with content lists, a caption delivery that is already running causes
                        // this entry to be logged and skipped without deletion.
                        if (_isTelopProcess)
                        {
                            AddPJLinkLog("Schedule", ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NoExecuteSchedule"), false, true, "Delivering captions is being executed.");
                            continue;
                        }

                        // Caption targets come from the device list stored in the schedule data,
                        // not from infoList. Each device is matched to the first registered
                        // projector with the same IP.
                        FPTelopDeviceDeliveryInfoList telopDeliveryInfoList = scheduleInfo.CommandInfos[0].Data as FPTelopDeviceDeliveryInfoList;

                        FPTelopDeviceList telopDeviceList = new FPTelopDeviceList();
                        FPTelopDeviceList devTelopDeviceList = new FPTelopDeviceList();
                        if (telopDeliveryInfoList is not null)
                        {
                            foreach (FPTelopDeviceDeliveryInfo info in telopDeliveryInfoList)
                            {
                                FPTelopDeviceInfo fptelopDeviceInfo = new FPTelopDeviceInfo();
                                fptelopDeviceInfo.DeviceIP = info.DeviceIP;
                                fptelopDeviceInfo.DeviceListNo = info.DeviceListNo;
                                fptelopDeviceInfo.DeviceName = info.DeviceName;
                                fptelopDeviceInfo.ScheduleNo = info.ScheduleNo;

                                foreach (ClsProjectorInfo proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                                {
                                    if (proj.IPAddressStr == fptelopDeviceInfo.DeviceIP)
                                    {
                                        fptelopDeviceInfo.PJInfo = proj;
                                        break;
                                    }
                                }

                                devTelopDeviceList.Add(fptelopDeviceInfo);
                            }
                        }

                        // Each device's power state is queried. A failed query or any state other
                        // than POWER_ON puts the device in powerDevList, which is logged as failed
                        // and not sent to. Only powered-on devices receive captions.
                        FPTelopDeviceList powerDevList = new FPTelopDeviceList();
                        foreach (FPTelopDeviceInfo info in devTelopDeviceList)
                        {
                            if (!_BRIRORENCommand.GetPowerInfo(info.PJInfo))
                            {
                                powerDevList.Add(info);
                            }
                            else if (info.PJInfo.PowerInfo != EnmPowerInfos.POWER_ON)
                            {
                                powerDevList.Add(info);
                            }
                            else
                            {
                                telopDeviceList.Add(info);
                            }
                        }

                        // The caption delivering marker is set to 1 before the send and to 2 after
                        // it.
                        ClsBRIRORENMisc.SetTelopDelivering(1);

                        if (powerDevList.Count > 0)
                        {
                            foreach (FPTelopDeviceInfo info in powerDevList)
                            {
                                AddPJLinkLog(info.DeviceName, "DELIVERING CAPTIONS", false, true, string.Empty);
                            }
                        }

                        // The stored caption list is sent to the powered-on devices in CommandList
                        // mode.
                        TelopList telopList = new TelopList();
                        if (_BRIRORENDataControl != null)
                        {
                            telopList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
                        }

                        executeSendTelopDeviceList(telopDeviceList, telopList, TelopDataManager.TelopOperationType.CommandList);
                        ClsBRIRORENMisc.SetTelopDelivering(2);
                        break;
                    // Caption clear builds its targets and filters them by power exactly as
                    // caption delivery does. It logs unpowered devices under CAPTIONS CLEAR and
                    // then clears captions on the powered-on ones.
                    case SyvaLin.EnuPJLinkCommand.CLEAR_TELOP_DATA:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        if (_isTelopProcess)
                        {
                            AddPJLinkLog("Schedule", ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NoExecuteSchedule"), false, true, "Delivering captions is being executed.");
                            continue;
                        }

                        FPTelopDeviceDeliveryInfoList telopDeliveryInfoList2 = scheduleInfo.CommandInfos[0].Data as FPTelopDeviceDeliveryInfoList;

                        FPTelopDeviceList telopDeviceList2 = new FPTelopDeviceList();
                        FPTelopDeviceList devTelopDeviceList2 = new FPTelopDeviceList();
                        if (telopDeliveryInfoList2 is not null)
                        {
                            foreach (FPTelopDeviceDeliveryInfo info in telopDeliveryInfoList2)
                            {
                                FPTelopDeviceInfo fptelopDeviceInfo = new FPTelopDeviceInfo();
                                fptelopDeviceInfo.DeviceIP = info.DeviceIP;
                                fptelopDeviceInfo.DeviceListNo = info.DeviceListNo;
                                fptelopDeviceInfo.DeviceName = info.DeviceName;
                                fptelopDeviceInfo.ScheduleNo = info.ScheduleNo;

                                foreach (ClsProjectorInfo proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                                {
                                    if (proj.IPAddressStr == fptelopDeviceInfo.DeviceIP)
                                    {
                                        fptelopDeviceInfo.PJInfo = proj;
                                        break;
                                    }
                                }

                                devTelopDeviceList2.Add(fptelopDeviceInfo);
                            }
                        }

                        FPTelopDeviceList powerDevList2 = new FPTelopDeviceList();
                        foreach (FPTelopDeviceInfo info in devTelopDeviceList2)
                        {
                            if (!_BRIRORENCommand.GetPowerInfo(info.PJInfo))
                            {
                                powerDevList2.Add(info);
                            }
                            else if (info.PJInfo.PowerInfo != EnmPowerInfos.POWER_ON)
                            {
                                powerDevList2.Add(info);
                            }
                            else
                            {
                                telopDeviceList2.Add(info);
                            }
                        }

                        ClsBRIRORENMisc.SetTelopDelivering(1);

                        if (powerDevList2.Count > 0)
                        {
                            foreach (FPTelopDeviceInfo info in powerDevList2)
                            {
                                AddPJLinkLog(info.DeviceName, "CAPTIONS CLEAR", false, true, string.Empty);
                            }
                        }

                        // The clear call takes projector objects, so the PJInfo of each powered-on
                        // device is collected into an array.
                        List<ClsProjectorInfo> deviceList2 = new List<ClsProjectorInfo>();
                        foreach (FPTelopDeviceInfo info in telopDeviceList2)
                        {
                            deviceList2.Add(info.PJInfo);
                        }

                        executeTelopClear(deviceList2.ToArray());
                        ClsBRIRORENMisc.SetTelopDelivering(2);
                        break;
                    case SyvaLin.EnuPJLinkCommand.COMMAND_LIST:
                        if (scheduleInfo.InvalidIndexList.Contains(scheduleInfo.SettingIndex))
                        {
                            continue;
                        }

                        // Only the first input command of the stored command list is carried into
                        // a fresh one-entry setting and sent to the filtered projectors.
                        CommandListExecuteData data4 = new CommandListExecuteData(new CommandListSetting(new OneCommandListSetting((scheduleInfo.CommandInfos[0].Data as CommandListSetting).SettingList[0].InputCommand)), infoList.ToArray());
                        SendCommandList(data4);
                        break;
                    default:
                        // All other commands go through the shared _ScheduleProjList, which is
                        // cleared and refilled with this entry's targets.
                        // SetScheduleCommandControl is called only when there is at least one
                        // target.
                        _ScheduleProjList.Clear();
                        _ScheduleProjList.AddRange(infoList);
                        if (_ScheduleProjList.Count > 0)
                        {
                            SetScheduleCommandControl(scheduleInfo);
                        }
                        break;
                }

                // One-shot entries are removed by schedule index once their case has run; cases
                // that used continue never get here.
                if (scheduleInfo.Delete)
                {
                    _BRIRORENDataControl.Schedule.DeleteByScheduleIndex(scheduleInfo.ScheduleIndex);

                    // For content-list entries the stored FP device list is removed as well, after
                    // the operation type has been switched to CommandList.
                    if (cmdId == SyvaLin.EnuPJLinkCommand.SEND_FPCONTENTS_LIST)
                    {
                        FPDeviceDeliveryInfoList deviceDeliveryInfoList
                            = scheduleInfo.CommandInfos[0].Data as FPDeviceDeliveryInfoList;

                        if (deviceDeliveryInfoList is not null)
                        {
                            // The deletion key is the parsed ScheduleIndex when that is zero or
                            // negative. Otherwise it is the ScheduleNo of the first delivery
                            // entry, so ScheduleIndex "3" with first ScheduleNo "7" deletes list
                            // 7, while "0" deletes list 0.
                            int scheduleNo = int.Parse(scheduleInfo.ScheduleIndex);
                            if(scheduleNo > 0)
                            {
                                scheduleNo = int.Parse(deviceDeliveryInfoList[0].ScheduleNo);
                            }

                            _BRIRORENDataControl.FPContentsInfo.SetFlatOperationType(FlatOperationType.CommandList);
                            _BRIRORENDataControl.FPContentsInfo.DeleteByFPDeviceListScheduleIndex(scheduleNo);
                        }
                    }

                    // Caption entries get the same treatment for their stored telop device list,
                    // using the same key rule.
                    if (cmdId == SyvaLin.EnuPJLinkCommand.SEND_TELOP_DATA)
                    {
                        FPTelopDeviceDeliveryInfoList telopDeliveryInfoList
                            = scheduleInfo.CommandInfos[0].Data as FPTelopDeviceDeliveryInfoList;

                        if (telopDeliveryInfoList is not null)
                        {
                            int scheduleNo = int.Parse(scheduleInfo.ScheduleIndex);
                            if (scheduleNo > 0)
                            {
                                scheduleNo = int.Parse(telopDeliveryInfoList[0].ScheduleNo);
                            }

                            _BRIRORENDataControl.FPTelopInfo.SetTelopOperationType(TelopDataManager.TelopOperationType.CommandList);
                            _BRIRORENDataControl.FPTelopInfo.DeleteByFPDeviceListScheduleIndex(scheduleNo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// スケジュールのコマンドを変換します
        /// </summary>
        private string ConvertScheduleCommand(SyvaLin.EnuPJLinkCommand id)
        {
            string s = string.Empty;

            // Maps a command to the label used in the schedule start log. Related commands share a
            // label; for example, IMAGE_SEND and IMAGE_SEND_CLEAR both give "IMAGE SEND". Any
            // command not listed, such as COMMAND_LIST, gives "OTHER".
            switch (id)
            {
                case SyvaLin.EnuPJLinkCommand.BRIGHTNESS_CONTROL:
                    s = "BRIGHTNESS CONTROL";
                    break;
                case SyvaLin.EnuPJLinkCommand.IMAGE_SEND:
                case SyvaLin.EnuPJLinkCommand.IMAGE_SEND_CLEAR:
                    s = "IMAGE SEND";
                    break;
                case SyvaLin.EnuPJLinkCommand.IMAGE_POWER_ON:
                    s = "CONTROL";
                    break;
                case SyvaLin.EnuPJLinkCommand.ORDER_COMMAND:
                    s = "INPUT COMMAND";
                    break;
                case SyvaLin.EnuPJLinkCommand.SEND_CONTENT_DATA:
                case SyvaLin.EnuPJLinkCommand.CLEAR_CONTENT_DATA:
                case SyvaLin.EnuPJLinkCommand.CONTENT_DATA_RESET:
                case SyvaLin.EnuPJLinkCommand.REQUEST_STORED_CONTENTS:
                case SyvaLin.EnuPJLinkCommand.REPEAT_SWITCHING_OPTION:
                    s = "DELIVERING CONTENTS";
                    break;
                case SyvaLin.EnuPJLinkCommand.SEND_FPCONTENTS_LIST:
                    s = "DELIVERING CONTENTS LIST";
                    break;
                case SyvaLin.EnuPJLinkCommand.LIGHT_ID:
                    s = "LIGHTID COMMAND";
                    break;
                case SyvaLin.EnuPJLinkCommand.SEND_TELOP_DATA:
                case SyvaLin.EnuPJLinkCommand.CLEAR_TELOP_DATA:
                    s = "DELIVERING CAPTION";
                    break;
                default:
                    s = "OTHER";
                    break;
            }

            return s;
        }

        /// <summary>
        /// 予約を実行する
        /// </summary>
        public void ExecuteSchedule()
        {
            // 実行時間を取得
            DateTime dateTime = DateTime.Now;


            // Due schedules run only when no schedule run, image distribution or signage process
            // is active. The due list is stored in _ExecuteScheduleList for the executing thread
            // to read. A thread is started only if the list is not empty, and it is a background
            // thread, so it does not keep the process alive at exit.
            if (!_isScheduleExecute && !_isImageDist && !_isSignageProcess)
            {
                // 予約一覧の中から実行するべきものが存在するか、日時指定で検索する
                _ExecuteScheduleList = _BRIRORENDataControl.Schedule.GetScheduleInfoListByTime(dateTime);

                // 実行するべき予約が存在したら
                if (_ExecuteScheduleList.Count != 0)
                {

                    _ExecuteScheduleThread = new Thread(new ThreadStart(ExecuteScheduleThread));
                    _ExecuteScheduleThread.IsBackground = true;
                    _ExecuteScheduleThread.Start();
                }
            }
            else
            {
                // Otherwise the schedules due now are logged once as not executed, with the check
                // time. Entries flagged Delete are removed, and all others are kept.
                List<ScheduleInfo> noExecuteScheduleList = _BRIRORENDataControl.Schedule.GetScheduleInfoListByTime(dateTime);
                if (noExecuteScheduleList.Count != 0)
                {
                    AddNoExecuteScheduleLog("Msg.ClsBRIRORENThread.NoExecuteSchedule", dateTime);
                    foreach (ScheduleInfo info in noExecuteScheduleList)
                    {
                        if (info.Delete)
                        {
                            _BRIRORENDataControl.Schedule.Delete(info);
                        }
                    }
                }
                noExecuteScheduleList = null;
            }
        }

        /// <summary>
        /// 明るさ調整を実行する
        /// </summary>
        /// <param name="treeIndex">ツリーインデックス</param>
        public void BrightnessControl(string treeIndex)
        {
            // Only one brightness thread may run per tree index. If an entry with the same index
            // is already in _BrightnessControlThreadList, the call does nothing.
            foreach (BrightnessControlThreadInfo info in _BrightnessControlThreadList)
            {
                if (info.Index == treeIndex)
                {
                    return;
                }
            }

            // The entry is added to the list before its thread starts and is passed to that
            // thread, which removes it in its finally block. IsBackground is not set, so this is a
            // foreground thread.
            BrightnessControlThreadInfo mInfo = new BrightnessControlThreadInfo();
            mInfo.Index = treeIndex;
            _BrightnessControlThreadList.Add(mInfo);
            mInfo.ThreadInstance = new Thread(new ParameterizedThreadStart(BrightnessControlThread));
            mInfo.ThreadInstance.Start(mInfo);
        }

        /// <summary>
        /// コマンド実行スレッド
        /// </summary>
        private void BrightnessControlThread(object obj){
            BrightnessControlThreadInfo info = (BrightnessControlThreadInfo)obj;
            string treeIndex = info.Index;
            // isError stays false if the thread is aborted before the core returns, so an aborted
            // run ends with the Ready label and a non-error icon.
            bool isError = false;

            try
            {
                // The maintenance lock is reset for the duration of the work and set again as the
                // very last step of the finally block.
                _maintenanceProcessLock.Reset();

                // The busy flag is set and ProcessStarted raised before the work starts. The
                // core's return value is used as the error flag, which chooses the status text and
                // icon below.
                _isBrightnessControl = true;
                ProcessStarted(this, EventArgs.Empty);

                isError = brightnessControlThreadCore(treeIndex);
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                // The finally block always clears the flag and removes the list entry, so the same
                // tree index can be started again even after an abort or an exception.
                _isBrightnessControl = false;
                _BrightnessControlThreadList.Remove(info);

                // Progress is cleared and the status label is chosen by isError before
                // ProcessEnded fires and the tree icon is updated.
                SetStatusProgressEnable(false, 0);

                if (isError)
                {
                    SetStatusLabel("Msg.FrmPropertyProj.Failed_BrightnessControl");
                }
                else
                {
                    SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }

                ProcessEnded(this, EventArgs.Empty);

                ChangeBrightnessControlIcon(treeIndex, isError);

                _maintenanceProcessLock.Set();
            }
        }
    }
}
