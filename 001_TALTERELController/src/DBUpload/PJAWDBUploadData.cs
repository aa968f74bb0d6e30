/*
 * Builds the data objects that the remote interface uploads, reading the in-memory projector tree
 * and several singleton managers at call time. GetDeviceList walks the tree recursively and, for
 * each node keyed by its Id, fills one DeviceInfo by calling a separate private builder for each
 * section. Other public getters each take a snapshot of one subsystem, such as configuration,
 * licensing, schedules, firmware results, calibration state and definition XML. Almost every
 * builder catches all exceptions and returns null, so a failure empties one section without
 * aborting the rest. Device builders share one rule: when a device is not in NormalState, or its
 * model type is PJLink, most live readings are reset to "---", null or empty.
 */
using TALTEREL.Resource;
using PJAWDataList;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using TALTEREL.ProjectorInformation;
using System.Linq;
using TALTEREL.ModelInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.CukAdjustmentResultLog;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using TALTEREL.Definition;
using static TALTEREL.RemoteInterface.Data.FanParts;
using static TALTEREL.RemoteInterface.Data.InputVoltageParts;
using static TALTEREL.RemoteInterface.Data.SignalFreqParts;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TALTEREL.GatewayConfig;
using TALTEREL.Activation;

namespace TALTEREL.Controller.DBUpload
{
	/// <summary>
	/// Holds no state of its own. Every member is static and reads ProjectorManager, SystemManager,
	/// ConfigManager, CameraCalibrationInfo and similar singletons at the moment it is called, so
	/// two calls can return different snapshots.
	/// </summary>
	static class PJAWDBUploadData
	{

        #region AcIn (Input voltage)

        /// <summary>
        /// Returns null when the node is not a device, for example a group, or when any step
        /// throws. The voltage text comes only from ProjectorInfo, so other device types start with
        /// "---".
        /// </summary>
        private static AcIn GetAcIn(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            // Allocated before the try, but returned only after it has been filled. Every failure
            // path returns null, never this partly filled object.
            var result = new AcIn();
            try
            {
                // Group nodes in the tree are not DeviceInfoBase, so the as-cast gives null and
                // the AcIn section of their DeviceInfo stays null.
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                // This is null for flat panels and any other non-projector device; the voltage
                // string below falls back to "---" in that case.
                var projector = device as ProjectorInfo;


                result.LastUpdateDate = device.LastUpdateDate;

                result.AcInput = new AcInput();

                // 入力電圧
                result.AcInput.InputVoltage = (null != projector) ? projector.InputVoltageString : "---";

                // 入力電圧状態（内部データ ステータス）
                result.AcInput.Status = GetInputVoltageStatus(device);
               
                // This override runs after the status was computed, so it takes precedence: a
                // disconnected device, or one of PJLink model type, reports "---" with Normal
                // status whatever data is stored.
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.AcInput.InputVoltage = "---";
                    result.AcInput.Status = Convert.ToInt32(InputVoltageStatus.Normal);
                }
               
                return result;
            }
			catch
			{
				return null;
			}
		}

        /// <summary>
        /// 入力電圧状態の取得
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <returns></returns>
        private static int GetInputVoltageStatus(DeviceInfoBase device)
        {
            // Only InputVoltage01 is consulted. InputVoltage02 and 03, which GetSupportPartsType
            // counts as voltage support, do not affect this status.
            var inputVoltage = device.GetData(InternalDataId.InputVoltage01);

            // Mapping: no data gives Normal, an ErrorStatus of Normal gives Normal, and every
            // other ErrorStatus value, such as Warning or Abnormal, gives AnyError.
            var status = (null == inputVoltage) ? InputVoltageStatus.Normal : ((TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Normal == inputVoltage.Status) ? InputVoltageStatus.Normal : InputVoltageStatus.AnyError);

           // The enum is sent as its integer value, because the transfer object stores an int.
           return Convert.ToInt32(status);
        }

        #endregion

        #region AroundDevice (Around device)

        /// <summary>
        /// Builds the around-device section with one slot for a network camera and one for a
        /// digital link switcher. It returns null for non-device nodes or on any exception.
        /// </summary>
        private static AroundDevice GetAroudDevice(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            var result = new AroundDevice();
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                result.LastUpdateDate = device.LastUpdateDate;
                // Each call filters the same AroundDeviceInfos list by a different
                // AroundDeviceType, so the two slots are independent of each other.
                result.NetworkCameraInfo = GetAroundDeviceInfo(device.AroundDeviceInfos, AroundDeviceType.NetworkCamera);
                result.DigitalLinkSwitcherInfo = GetAroundDeviceInfo(device.AroundDeviceInfos, AroundDeviceType.DigitalLinkSwitcher);
                
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reports at most one device of the requested type. With a null or empty list it returns a
        /// new AroundDeviceInfo with the default values of its constructor, without setting Use,
        /// TargetId or IpAddr.
        /// </summary>
        private static AroundDeviceInfo GetAroundDeviceInfo(AroundDeviceInfoList aroundDevList, AroundDeviceType targetType)
        {
            var result = new AroundDeviceInfo();

            // Testing 0 >= Count treats an empty list the same as a null list. Both return the
            // untouched default object.
            if ((null == aroundDevList) || (0 >= aroundDevList.Count))
            {
                return result;
            }

            var targetDevs = aroundDevList.GetDeviceList(targetType);

            // A list that holds devices but none of this type is set out explicitly: Use false,
            // Guid.Empty and an empty IP string.
            if ((null == targetDevs) || (0 >= targetDevs.Count))
            {
                result.Use = false;
                result.TargetId = Guid.Empty;
                result.IpAddr = string.Empty;
            }
            else
            {
                // Each entry is cast to NetworkCameraInfo before its Id and IpAddress are read,
                // whichever AroundDeviceType was requested.
                foreach (var item in targetDevs.ConvertAll<NetworkCameraInfo>(item => { return item as NetworkCameraInfo; }))
                {
                    result.Use = true;
                    result.TargetId = item.Id;
                    result.IpAddr = item.IpAddress;
                    // Stops after the first entry, so when several devices of one type exist only
                    // the first in list order is reported.
                    break;
                }
            }

            return result;
        }

        #endregion

        #region DeviceBaseData (Device basic)

        /// <summary>
        /// Collects identity and capability fields for one device. Empty strings become "---",
        /// except Manufacturer, which falls back to an empty string. SupportPartsType is a bit mask
        /// built by GetSupportPartsType.
        /// </summary>
        private static DeviceBaseData GetDeviceBaseData(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }
                
                // Created inside the try, so a throw in any property read below makes the whole
                // section null instead of partly filled.
                var result = new DeviceBaseData();
                result.LastUpdateDate = device.LastUpdateDate;
                // プロジェクター/フラットパネル名
                result.ModelName = !string.IsNullOrEmpty(device.ModelName) ? device.ModelName : "---";
                //シリアルナンバー
                result.SerialNumber = !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "---";
                //IPアドレス
                result.IpAddress = device.IpAddress;
                //メインバージョン
                result.MainVersion = !string.IsNullOrEmpty(device.MainMiconVersion) ? device.MainMiconVersion : "---";
                //サブバージョン
                result.SubVersion = (TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) ? "---" : !string.IsNullOrEmpty(device.SubMiconVersion) ? device.SubMiconVersion : "---";
                //ネットワークバージョン
                result.NetworkVersion = !string.IsNullOrEmpty(device.NetworkMiconVersion) ? device.NetworkMiconVersion : "---";
                //メモ１
                result.Memo1 = device.Memo;
                //メモ２
                result.Memo2 = device.Memo2;
                
                //製造メーカー名
                result.Manufacturer = !string.IsNullOrEmpty(device.Manufacturer) ? device.Manufacturer : string.Empty;
               
                // オペレーティングモード設定 有無
                result.IsOperatingMode = (device is ProjectorInfo) ? (device as ProjectorInfo).IsExistOperatingMode : false;
                // パワーセーブ削減設定 有無
                result.IsPowerReductionSetting = (device is FlatPanelInfo) ? (device as FlatPanelInfo).ExistPowerSaveMode : false;
                // ロングライフ設定 有無
                result.IsLongLifeSetting = (device is FlatPanelInfo) ? (device as FlatPanelInfo).ExistLongLifeMode : false;

                //サポートパーツ種別
                result.SupportPartsType = GetSupportPartsType(device);
                
                // For disconnected or PJLink-type devices only the serial number, network version
                // and manufacturer are reset. ModelName, MainVersion, IP and the memos keep their
                // stored values; SubVersion was already set to "---" above when not in
                // NormalState.
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.SerialNumber = "---";
                    result.NetworkVersion = null;
                    result.Manufacturer = string.Empty;
                }
                
                return result;
            }
            catch
            {
                return null;
            }
        }   // GetDeviceBaseData


        //サポートパーツ種別を取得
        private static int GetSupportPartsType(DeviceInfoBase device)
        {
            // Bit flags: 0x0001 means temperature parts exist, 0x0002 fan parts exist, 0x0004 a
            // SetRunTime internal data definition exists, and 0x0008 an input voltage definition
            // exists. Example: a projector with temperature and fan parts and InputVoltage01
            // defined gives 0x0001 | 0x0002 | 0x0008 = 11.
            int result = 0;
            // The device kind decides which ids count. Projectors accept InputVoltage01 to 03 and
            // can get 0x0004. Other devices accept only InputVoltage02 or 03 and never get 0x0004.
            bool isProjector = (device is ProjectorInfo);

            //下記データを正しく取得するため取得できない場合は回避。
            if (((device.ModelInformation == null) || 
                 (device.ModelInformation.InternalDataList == null)) ||
                 (device.ModelInformation.Commands.List.Count == 0))
            {
                // If model information, its internal data list or its command list is missing or
                // empty, every flag is cleared at once rather than reporting a partial mask.
                return 0; 
            }

            //プロジェクターの場合
            if(isProjector)
            { 
                //温度
                if (0 < device.TemperaturePartsList.Count) { result = result | 0x0001; }
                //ファン
                if (0 < device.GetFanPartsData().Count) { result = result | 0x0002; }
                //総使用時間減算 CE_DEF_D_SRT
                if (null != device.ModelInformation.InternalDataList.List.Find(cmd => InternalDataId.SetRunTime == cmd.InternalDataId)) { result = result | 0x0004; }
                //プロジェクター入力電圧、フラットパネルバッテリー電圧
                if (null != device.ModelInformation.InternalDataList.List.Find(cmd => InternalDataId.InputVoltage01 == cmd.InternalDataId || InternalDataId.InputVoltage02 == cmd.InternalDataId || InternalDataId.InputVoltage03 == cmd.InternalDataId)) { result = result | 0x0008; }
            }    //フラットパネルの場合
            else
            {
                //温度
                if (0 < device.TemperaturePartsList.Count) { result = result | 0x0001; }
                //ファン
                if (0 < device.GetFanPartsData().Count) { result = result | 0x0002; }
                //入力電圧
                if (null != device.ModelInformation.InternalDataList.List.Find(cmd => InternalDataId.InputVoltage02 == cmd.InternalDataId || InternalDataId.InputVoltage03 == cmd.InternalDataId)) { result = result | 0x0008; }
            }

            // Stays 0 when no flag applies, which is the same value as the early return for
            // missing model data.
            return result;
        }



        #endregion DeviceBaseData

        #region DeviceList

        /// <summary>
        /// 機器一覧取得
        /// </summary>
        /// <returns>機器一覧、取得失敗時はnull</returns>
        public static Dictionary<Guid, DeviceInfo> GetDeviceList()
        {
            // Public entry for the per-device upload. Any exception that leaves the recursion,
            // including Dictionary.Add rejecting a repeated Id, makes the whole result null
            // instead of a partial dictionary.
            try
            {
                // The root of the tree is passed in too, so group nodes, the root included, get
                // entries whose device-only sections are null.
                var tree = ProjectorManager.Instance.ProjectorTree;

                // 取得結果
                var result = new Dictionary<Guid, DeviceInfo>();

                GetDeviceList(tree, ref result);

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Visits the tree depth first, each node before its children. Each section builder catches
        /// its own exceptions, so a failing section leaves only that property null. Only Add and
        /// reading SubNodes can throw out to the public caller.
        /// </summary>
        private static void GetDeviceList(TALTEREL.ProjectorInformation.TreeNodeBase node, ref Dictionary<Guid, DeviceInfo> result)
        {
           
            Guid id = node.Id;
            // The entry is added before the sections are built, so each assignment below goes
            // through the indexer onto the same DeviceInfo instance.
            result.Add(id, new DeviceInfo());
            result[id].Common = GetDeviceCommon(node);
            result[id].MenuSettings = GetMenuSettings(node);
            result[id].AroundDevice = GetAroudDevice(node);
            result[id].Maintenance = GetMaintenance(node);
            result[id].Error = GetError(node);
            result[id].Fan = GetFan(node);
            result[id].Temperature = GetTemperature(node);
            result[id].AcIn = GetAcIn(node);
            result[id].InSignal = GetInSignal(node);
            result[id].DeviceStatus = GetDeviceStatus(node);
            result[id].DeviceBaseData = GetDeviceBaseData(node);
            // GetDeviceCommon and GetTree also fill data for group nodes; the other builders
            // return null for anything that is not a DeviceInfoBase.
            result[id].Tree = GetTree(node);
        

            // 配下のノードを再起的に呼び出し
            foreach (var subnode in node.SubNodes)
            {
                // The recursion goes as deep as the tree, once per nesting level of groups.
                GetDeviceList(subnode, ref result);
            }
        }

        #endregion

        #region DeviceCommon

        /// <summary>
        /// Works for any node, group or device, and copies only its name and its parent's name.
        /// </summary>
        private static DeviceCommon GetDeviceCommon(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                return new DeviceCommon()
                {
                    Name = input.Name,
                    ParentName = input.ParentName
                };
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region DeviceStatus (Device State)

        /// <summary>
        /// Builds the largest device section: power, connection, lamp, usage, diagnostics, error
        /// string, projector settings and USB storage. Values read from the device are then
        /// overwritten for disconnected or PJLink-type devices.
        /// </summary>
        private static DeviceStatus GetDeviceStatus(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                // Either cast may give null. Projector-only fields fall back to "---", "-1" or
                // empty when projector is null, and flat-panel-only fields fall back to "---" when
                // flatpanel is null.
                var projector = device as ProjectorInfo;
                var flatpanel = device as FlatPanelInfo;
                var result = new DeviceStatus();
                // Sentinels used below: "---" for missing display strings, an empty string for
                // missing optional values, and "-1" for an absent eco setting level. Four lamp
                // entries are appended in the order Lamp1 to Lamp4, each built by GetLampStatus
                // with its lamp number.
                result.LastUpdateDate = device.LastUpdateDate;
                // パワー状態                                
                result.PowerStatus = Convert.ToInt32(device.PowerStatus);
                // パワー状態 文字列
                result.PowerStatusString = GetPowerStatusString(device.PowerStatus);
                //通信状態                
                result.ConnectStatus = Convert.ToInt32(device.ConnectStatus);
                // 累積点灯時間 文字列                
                result.PowerOnCount = device.PowerOnCountString;
                // ランプセレクト                
                result.LampSelect = GetLampSelect(device.LampMode);
                // ランプパワー                
                result.LampPower = (null != projector) ? projector.LampPower : "---";
                // オペレーティングモード                                
                result.OperatingMode = (null != projector) ? projector.OperatingMode : "---";
                // Falls back to the lamp power text when the operating mode shows "---". A
                // projector whose OperatingMode is "---" reports its LampPower string. A
                // non-projector reports "---" through both branches.
                if ("---" == result.OperatingMode)
                {
                    result.OperatingMode = (null != projector) ? projector.LampPower : "---";
                }
                //パワーセーブ減少
                result.PowerSaveMode = (null != flatpanel) ? flatpanel.PowerSaveMode : "---";
                //ロングライフ                                
                result.LongLifeSetting = (null != flatpanel) ? flatpanel.LongLifeMode : "---";
                //AVミュート                
                result.AvMuteStatus = Convert.ToInt32(device.AvMuteStatus);
                // ランプ状態 Lamp1
                result.LampStatus.Add(GetLampStatus("Lamp1", device, 1));
                // ランプ状態 Lamp2
                result.LampStatus.Add(GetLampStatus("Lamp2", device, 2));
                // ランプ状態 Lamp3
                result.LampStatus.Add(GetLampStatus("Lamp3", device, 3));
                // ランプ状態 Lamp4
                result.LampStatus.Add(GetLampStatus("Lamp4", device, 4));
                // 累積使用時間
                result.TotalUsedTime = GetTotalUsedTime(device.SetRunTimeData);
                // 日毎使用時間
                result.DayUsed = GetDayUsed(device.Id);
                // 自己診断
                result.SelfDiag = GetSelfDiag(device.SelfDiagDataString);
                // エラー情報
                result.ErrorInfo = GetErrorInfo(device.ErrorInfo, device.Status);
                // Wireless設定
                result.WirelessSetting = ((null != projector) && (!string.IsNullOrEmpty(projector.WirelessSetting))) ? projector.WirelessSetting : string.Empty;
                // OSDメニュー設定
                result.OsdMenuSetting = ((null != projector) && (!string.IsNullOrEmpty(projector.OsdMenuSetting))) ? projector.OsdMenuSetting : string.Empty;
                // CC設定（クローズドキャプション）
                result.ClosedCaption = ((null != projector) && (!string.IsNullOrEmpty(projector.ClosedCaption))) ? projector.ClosedCaption : string.Empty;
                // エコ最大設定レベル
                result.EcoSettingLevel = (projector != null) && projector.EcoSettingLevel.HasValue ? projector.EcoSettingLevel.Value.ToString() : "-1";
                // 光源デバイス１使用時間
                result.LightDevice1Runtime = ((null != projector) && (projector.LD1OpeTime.HasValue)) ? projector.LD1OpeTime.Value.ToString() : string.Empty;
                // 光源デバイス２使用時間
                result.LightDevice2Runtime = ((null != projector) && (projector.LD2OpeTime.HasValue)) ? projector.LD2OpeTime.Value.ToString() : string.Empty;
                // READパス
                result.Contents = !string.IsNullOrEmpty(device.Contents) ? device.Contents : string.Empty;
                // USB容量
                result.UsbCapacity = device.UsbCapacity.HasValue ? device.UsbCapacity.Value.ToString() : string.Empty;
                // 現在使用容量
                result.UsbUsedArea = device.UsbUsedArea.HasValue ? device.UsbUsedArea.Value.ToString() : string.Empty;
                // 現在空き容量
                result.UsbVacantArea = device.UsbVacantArea.HasValue ? device.UsbVacantArea.Value.ToString() : string.Empty;
                // USB状態
                result.UsbCondition = !string.IsNullOrEmpty(device.UsbCondition) ? device.UsbCondition : string.Empty;
                

                // Resets all live readings for a disconnected device or a PJLink model type.
                // ConnectStatus, PowerStatus as Unknown and TotalUsedTime are still reported, so
                // the receiver can tell why the other fields are empty.
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.PowerStatus = Convert.ToInt32(TALTEREL.ProjectorInformation.ProjectorPowerStatus.Unknown);
                    result.PowerStatusString = "---";
                    result.PowerOnCount = null;
                    result.LampSelect = null;
                    result.LampPower = null;
                    result.OperatingMode = null;
                    result.PowerSaveMode = null;
                    result.LongLifeSetting = null;
                    result.AvMuteStatus = Convert.ToInt32(TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.Unknown);
                    // Clearing first keeps exactly four lamp entries. Each replacement holds only
                    // a name and zero thresholds, from the one-argument overload.
                    result.LampStatus.Clear();
                    result.LampStatus.Add(GetLampStatus("Lamp1"));
                    result.LampStatus.Add(GetLampStatus("Lamp2"));
                    result.LampStatus.Add(GetLampStatus("Lamp3"));
                    result.LampStatus.Add(GetLampStatus("Lamp4"));
                    // An empty list is used rather than null, so the daily usage field stays a
                    // list.
                    result.DayUsed = new List<DayUsed>();
                    result.SelfDiag = string.Empty;
                    result.ErrorInfo = string.Empty;
                    result.WirelessSetting = string.Empty;
                    result.OsdMenuSetting = string.Empty;
                    result.ClosedCaption = string.Empty;
                    // Uses the same "-1" sentinel as the normal path for a missing eco level, so
                    // consumers need only one check.
                    result.EcoSettingLevel = "-1";
                    result.LightDevice1Runtime = string.Empty;
                    result.LightDevice2Runtime = string.Empty;
                    result.Contents = string.Empty;
                    result.UsbCapacity = string.Empty;
                    result.UsbUsedArea = string.Empty;
                    result.UsbVacantArea = string.Empty;
                    result.UsbCondition = string.Empty;
                }
                return result;

            }
            catch
            {
                // Any exception, including one from GetLampStatus, GetDayUsed or GetErrorInfo,
                // drops the whole status section for this device.
                return null;
            }
        }

        /// <summary>
        /// Looks up a resource key made from the enum name. ProjectorPowerStatus.Unknown, for
        /// example, is looked up as "ProjectorPowerStatus.Unknown".
        /// </summary>
        private static string GetPowerStatusString(ProjectorPowerStatus powerStatus)
        {
            string ret = ResourceManager.Instance.GetString(string.Format("ProjectorPowerStatus.{0}",powerStatus.ToString()));
            // An empty lookup result becomes "---". A null result is not changed by this line.
            ret = ret != "" ? ret : "---";

            // A null lookup becomes "---" only for Unknown. For any other status a null result is
            // returned as null.
            if ((powerStatus == ProjectorPowerStatus.Unknown) && ret == null)
            {
                return "---";
            }
            return ret;
        }

        /// <summary>
        /// The lamp mode string itself is used as the resource key. An empty lookup gives "---",
        /// and a null lookup is returned unchanged.
        /// </summary>
        private static string GetLampSelect(string lampMode)
        {
            string ret = ResourceManager.Instance.GetString(lampMode);
            return  ret != "" ? ret : "---";
        }

        // LampStatus取得(lamp_numberは1～4まで)
        private static LampStatusInfo GetLampStatus(string name, DeviceInfoBase device, int lampNumber)
        {
            // The parallel four-element arrays are indexed with lampNumber - 1, so only lamp
            // numbers 1 to 4 are valid. Any other number throws IndexOutOfRangeException, which
            // the caller's catch turns into a null status section.
            bool[] is_exist_lamp = new bool[] { device.IsExistLamp1, device.IsExistLamp2, device.IsExistLamp3, device.IsExistLamp4 };
            bool[] is_lamp_on = new bool[] { device.IsLamp1On, device.IsLamp2On, device.IsLamp3On, device.IsLamp4On };
            double?[] lamp_warn_time = new double?[] { device.Lamp1WarnTime, device.Lamp2WarnTime, device.Lamp3WarnTime, device.Lamp4WarnTime };
            double?[] lamp_shut_time = new double?[] { device.Lamp1ShutTime, device.Lamp2ShutTime, device.Lamp3ShutTime, device.Lamp4ShutTime };
            // time_data uses the device's defined-parts lookup and available_data uses its
            // availability lookup. Either array can hold null for lamps that have no data.
            ProjectorInternalData[] time_data = new ProjectorInternalData[]
            {
                device.GetDefinedPartsData(InternalDataId.ProjectSecond1Lamp1Time),
                device.GetDefinedPartsData(InternalDataId.ProjectSecond1Lamp2Time),
                device.GetDefinedPartsData(InternalDataId.ProjectSecond1Lamp3Time),
                device.GetDefinedPartsData(InternalDataId.ProjectSecond1Lamp4Time)
            };

            ProjectorInternalData[] available_data = new ProjectorInternalData[]
            {
                device.GetAvailablePartsData(InternalDataId.ProjectSecond1Lamp1Time),
                device.GetAvailablePartsData(InternalDataId.ProjectSecond1Lamp2Time),
                device.GetAvailablePartsData(InternalDataId.ProjectSecond1Lamp3Time),
                device.GetAvailablePartsData(InternalDataId.ProjectSecond1Lamp4Time)
            };

            // Example: lampNumber 3 gives index 2, which selects IsExistLamp3, IsLamp3On,
            // Lamp3WarnTime, Lamp3ShutTime and the Lamp3Time data.
            int index = lampNumber - 1;

            LampStatusInfo lamp = new LampStatusInfo();

            lamp.Name = name;
            lamp.IsExist = is_exist_lamp[index];
            lamp.IsOn = is_lamp_on[index];

            // PJLinkのproj_time1のように値が取れないモデルがあったりするのでnull許容とする
            lamp.Time = -1;

            // Time stays at -1 unless defined data exists and its Value is not null.
            if (null != time_data[index])
            {
                double buf = 0;

                if (null != time_data[index].Value) {
                    // The value goes through ToString and TryParse. A value that does not parse
                    // leaves buf at 0, so Time becomes 0 rather than -1.
                    double.TryParse((time_data[index].Value).ToString(), out buf);
                    lamp.Time = buf;
                }
               
            }

            // Only PreWarningPartsData carries IsValueValid. Any other type, or no data at all,
            // counts as not valid.
            var partsData = available_data[index] as PreWarningPartsData;

            // A valid remaining-life reading enables thresholds even on models that neither use
            // PJLink nor support lamp warn and shut times.
            bool isLdmValueValid = (null != partsData) ? partsData.IsValueValid : false;

            // PJlink機種の場合は、警告値、停止値に対して値は0を設定  or
            // PJLink機種以外(CEコマンド機種)の場合は、警告値、停止値に対して無効値は-1、無効値以外は機種値を設定  or
            // CEコマンド機種において、ParsetDataからLDMの残寿命が取得できた場合
            if ((null != device.ModelInformation) && ((device.ModelInformation.IsPjLinkModel || device.ModelInformation.SupportsLampWarnShutTime) || isLdmValueValid))
            {
                // message proto_lamp 用
                lamp.WarningThreshold = (lamp_warn_time[index] ?? -1);
                // Both thresholds replace a null time with -1. Example: Lamp2WarnTime null and
                // Lamp2ShutTime 3000 give WarningThreshold -1 and ErrorThreshold 3000.
                lamp.ErrorThreshold = (lamp_shut_time[index] ?? -1);
            }
            else
            {
                // Null here means thresholds do not apply to this model at all, which differs from
                // -1, a supported threshold with no value.
                lamp.WarningThreshold = null;
                lamp.ErrorThreshold = null;

            }

            return lamp;
        }

        /// <summary>
        /// Builds the placeholder lamp used by the disconnected/PJLink override. Only Name and zero
        /// thresholds are set; IsExist, IsOn and Time keep the defaults of LampStatusInfo.
        /// </summary>
        private static LampStatusInfo GetLampStatus(string name)
        {
            LampStatusInfo lamp = new LampStatusInfo();

            lamp.Name = name;
            // message proto_lamp 用
            lamp.WarningThreshold = 0;
            lamp.ErrorThreshold = 0;


            return lamp;
        }

        // 有効なPartsDataの取得処理
        private static ProjectorInternalData GetAvailablePartsData(List<ProjectorInternalData> dataList, int dataId)
        {
            // データ取得
            ProjectorInternalData data = dataList.Find(item => { return item.Id.Equals(dataId); });

            // 対象が無ければnullを返す
            if (null == data)
            {
                // Find returns the first element whose Id equals dataId, so with duplicate ids the
                // earlier entry wins. With no match, null is returned.
                return null;
            }

            // Only UpperLimitPartsData carries an availability flag. Data of any other type is
            // returned as found.
            var typedData = data as UpperLimitPartsData;

            // UpperLimitPartsDataじゃなかったらそのまま返す
            if (null == typedData)
            {
                return data;
            }

            // 無効ならnull
            if (!typedData.IsAvailableParts)
            {
                // Upper-limit parts marked unavailable are hidden as null, the same value as a
                // missing entry.
                return null;
            }

            return typedData;
        }

        /// <summary>
        /// Returns null for a PJLink model type. A model whose information does not mark it as
        /// PJLink gets the raw entry whatever its availability. Otherwise the entry is filtered
        /// through GetAvailablePartsData.
        /// </summary>
        private static ProjectorInternalData GetDefinedPartsData(DeviceInfoBase device, int dataId)
        {
            if (ModelDefinitionType.Pjlink == device.ModelType)
            {
                return null;
            }

            if (!device.ModelInformation.IsPjLinkModel)
            {
                return device.InternalDataList.Find(item => { return item.Id.Equals(dataId); });
            }
            return GetAvailablePartsData(device.InternalDataList, dataId);
        }

        /// <summary>
        /// Gives "---" when there is no data, or when the hour count is 0 and marked invalid; a
        /// valid 0 prints "0". The "0" format rounds to whole hours, so 1234.6 becomes "1235".
        /// </summary>
        private static string GetTotalUsedTime(PreWarningPartsData setRunTimeData)
        {
            if ((null == setRunTimeData) || ((0 == setRunTimeData.TotalUseHour) && (!setRunTimeData.IsValueValid)))
            {
                return "---";
            }
            return setRunTimeData.TotalUseHour.ToString("0");
        }

        /// <summary>
        /// Returns up to 30 daily usage entries taken from the cumulative run-time history. Each
        /// day's usage is its cumulative reading minus a baseline. That baseline is the day's
        /// recorded start value when present, otherwise the previous day's reading.
        /// </summary>
        private static List<DayUsed> GetDayUsed(Guid id)
        {
            // 日毎使用時間 戻り値
            List<DayUsed> result = new List<DayUsed>();

            // 日毎使用時間 取得日数
            int remain = 30;


            // 累積使用時間履歴取得
            var historyList = UsedTimeHistoryManager.Instance.GetHistoryForLog(id);
            // With no history for this device, an empty list is returned rather than null.
            if (null == historyList)
            {
                return result;
            }

            // Only the history series for the SetRunTime parts id is used; a null series also
            // gives an empty list.
            var history = historyList.History[PreWarningPartsData.SetRunTimePartsDefId];

            if (null == history)
            {
                return result;
            }

            // 開始日取得用 前回の累積使用時間
            double oldValue = 0;

            // 辞書型に変換
            Dictionary<DateTime,double> dicHistory = history.Data.ToDictionary();

            // 時間でソート
            dicHistory = dicHistory.OrderBy(item => item.Key).ToDictionary(item => item.Key, item => item.Value);

            // remainの設定
            remain++;

            // remain is 31 at this point, one more than the 30 days wanted, because the first
            // processed day is dropped later. Example: 40 history entries give startIndex 9, so
            // entries 9 to 39 (31 of them) are processed.
            var startIndex = 0;
            if(dicHistory.Count() > remain)
            {
                startIndex = dicHistory.Count() - remain;
            }

            var nowCount = 0;

            // 日毎使用時間 取得
            foreach (var acc in dicHistory.Keys)
            {
                // Skipped entries only advance the counter. They do not update oldValue, so the
                // baseline for the first processed day is 0 unless that day has a DailyStart
                // entry.
                if (startIndex > nowCount)
                {
                    nowCount++;
                    continue;
                }


                DayUsed elm = new DayUsed();

                // 日付文字列の生成
                elm.Day = string.Format("{0:D4}/{1:D2}/{2:D2}", acc.Year, acc.Month, acc.Day);

                // A start value matches only when the history key equals the calendar date, at
                // midnight, of a DailyStart key. A history key with a time part never matches.
                if (null != history.DailyStart)
                {
                    // 累積使用時間（Accumulated Time of Use）開始時刻を検索
                    foreach (var iterDaily in history.DailyStart)
                    {
                        if (acc == iterDaily.Key.Date)
                        {
                            // The first matching start value wins and replaces the previous day's
                            // reading as the baseline.
                            oldValue = iterDaily.Value;
                            break;
                        }
                    }
                }

                // A day's usage is its cumulative hours minus that day's recorded start value.
                // Example: 1250.5 cumulative against a 1242.0 start gives 8.5. With no start entry
                // for the day, the previous reading kept in oldValue is the baseline.
                elm.UsedTime = dicHistory[acc] - oldValue;

                // Only the upper bound is applied. Example: 1260.0 cumulative against a 1230.0
                // baseline gives 30.0, which is reported as 24.
                elm.UsedTime = (24 < elm.UsedTime) ? 24 : elm.UsedTime; // 日をまたぐと24時間を超える場合がある為、24時間に丸める 

                // Each day's text is formatted as a four-digit year, then month and day, all
                // zero-padded and separated by slashes.
                result.Add(elm);

                // 前回の累積使用時間を保持
                oldValue = dicHistory[acc];
                // oldValue is updated above before the next day, so a day without a DailyStart
                // entry is measured from the previous processed day's reading.
                nowCount++;
            }

            // 先頭データを除去
            if (0 < result.Count)
            {
                // The first processed day can have a baseline of 0 and would then report the whole
                // cumulative total, so it is removed. That leaves at most 30 entries.
                result.Remove(result[0]);
            }

            // 使用時間を返却
            return result;
        }

        /// <summary>
        /// Null or empty diagnostic data becomes an empty string. Otherwise each hex digit is
        /// expanded to four binary digits.
        /// </summary>
        private static string GetSelfDiag(string selfDiagDataString)
        {
            if (!string.IsNullOrEmpty(selfDiagDataString))
			{
				return GetBinString(selfDiagDataString);
			}
 			return string.Empty;
        }

        // エラー情報 errInfo の設定
        private static string GetErrorInfo(string errorInfo, ProjectorStatus status)
        {
            // 戻り値
            string result = (!string.IsNullOrEmpty(errorInfo)) ? errorInfo : string.Empty;

            // Rewrites the sixth character of the error string, but only in GeoProPlus mode; other
            // modes return the input, or an empty string for null. The outer test passes when no
            // status has all of the 0x200004 bits or all of the 0x200002 bits, or when at least
            // one status has all of the 0x200002 bits.
            if (ApplicationMode.GeoProPlus == ApplicationInfo.Mode)
            {
                // 戻し用
                string returnStatus = errorInfo;

                if (!status.List.Exists(item => (0x200004 == ((int)item.Type & 0x200004)) || (0x200002 == ((int)item.Type & 0x200002))) || status.List.Exists(item => 0x200002 == ((int)item.Type & 0x200002)))
                {
                    // The sixth character is read with Substring(5, 1). Strings shorter than six
                    // characters throw there, and the caller's catch then drops the status
                    // section.
                    if ((null != returnStatus) && ("" != returnStatus) && ("2" == returnStatus.Substring(5, 1)))
                    {
                        // A status that has bit 0x04 set keeps the "2" unchanged.
                        if (!(status.List.Exists(item => (0x04 & (int)item.Type) == 0x04)))
                        {
                            if ((status.List.Exists(item => (0x02 & (int)item.Type) == 0x02)))
                            {
                                // Example: "0000020" with a status having bit 0x02 but not 0x04
                                // becomes "0000010". With no status having either bit it becomes
                                // "0000000", as the else branch below does.
                                returnStatus = returnStatus.Remove(5, 1).Insert(5, "1");
                            }
                            else
                            {
                                returnStatus = returnStatus.Remove(5, 1).Insert(5, "0");
                            }
                        }
                    }
                }

                // 戻し処理
                errorInfo = returnStatus;
                // The possibly rewritten string is returned, and null or empty becomes an empty
                // string.
                result = (!string.IsNullOrEmpty(returnStatus)) ? returnStatus : string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Expands each hex digit to four binary digits, so "A3" gives "10100011". A single
        /// character that is not a hex digit makes Convert throw, and the whole result becomes an
        /// empty string.
        /// </summary>
        private static string GetBinString(string byteString)
        {
            try
            {
                // 構築用
                var sb = new StringBuilder();

                // Works one character at a time, so the output is always four times the input
                // length when it succeeds.
                for (int i = 0; i < byteString.Length; i++)
                {
                    // 16進文字を10進数に変換
                    int num = Convert.ToInt32(byteString[i].ToString(), 16);

                    // 2進文字を生成
                    string wk = Convert.ToString(num, 2).PadLeft(4, '0');

                    // 取得値を結合
                    sb.Append(wk);
                }

                
				return  sb.ToString();
            }
			catch
			{
				return string.Empty;
			}
        }

        #endregion DeviceStatus

        #region Error

        /// <summary>
        /// Builds one ErrorDetail for each status entry, with nested sub-messages and procedure
        /// ids. Message ids are normalized by FormatMessageId before they are stored.
        /// </summary>
        private static Error GetError(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }
                var result = new Error();
                // The section timestamp is the time of the call, while each entry's OccurrenceDate
                // below is the device's LastUpdateDate.
                result.LastUpdateDate = DateTime.Now;

                result.ErrorDetail = new List<ErrorDetail>();

                foreach (var iterStatus in device.Status.List)
                {
                    // The entry is added first and then filled through its index. new_index is the
                    // position of the entry just added.
                    int new_index = result.ErrorDetail.Count;
                    result.ErrorDetail.Add(new ErrorDetail());

                    result.ErrorDetail[new_index].OccurrenceDate = device.LastUpdateDate;
                    result.ErrorDetail[new_index].Status = Convert.ToInt32(iterStatus.Type);
                    result.ErrorDetail[new_index].DetailMessageId = FormatMessageId(iterStatus.DetailMessageId);

                    foreach (var iterProc in iterStatus.ProcedureMessageId)
                    {
                        result.ErrorDetail[new_index].ProcedureMessageId.Add(FormatMessageId(iterProc));
                    }

                    // Sub-statuses follow the same add-then-fill pattern, and each keeps its own
                    // procedure id list.
                    foreach (var iterSubStat in iterStatus.SubStatusList)
                    {
                        int new_index_sub = result.ErrorDetail[new_index].SubMessage.Count;
                        result.ErrorDetail[new_index].SubMessage.Add(new SubMessage());

                        result.ErrorDetail[new_index].SubMessage[new_index_sub].Status = Convert.ToInt32(iterSubStat.Type);
                        result.ErrorDetail[new_index].SubMessage[new_index_sub].DetailMessageId = FormatMessageId(iterSubStat.DetailMessageId);

                        foreach (var iterProc in iterSubStat.ProcedureMessageId)
                        {
                            result.ErrorDetail[new_index].SubMessage[new_index_sub].ProcedureMessageId.Add(FormatMessageId(iterProc));
                        }

                    }
                }


                // When power is known but no status exists, one Undefined dummy entry is added so
                // the list is not empty. With Unknown power and no statuses the list stays empty.
                if ((ProjectorPowerStatus.Unknown != device.PowerStatus) && (0 == device.Status.List.Count))
                {
                    result.ErrorDetail.Add(GetErrorInfoDummy(device.LastUpdateDate));
                }

                return result;

            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns FormatPartId's result. Null or empty ids come back as an empty string.
        /// </summary>
        private static string FormatMessageId(string partsId)
        {
            return (null != FormatPartId(partsId)) ? FormatPartId(partsId) : null;
        }
        /// <summary>
        /// If an id starts with "FP" and contains "FP_" after position 0, everything before that
        /// "FP_" is removed. Example: "FPX_FP_12" becomes "FP_12", while "FP_12" stays as it is
        /// because its index is 0.
        /// </summary>
        private static string FormatPartId(string partsId)
        {
            if (string.IsNullOrEmpty(partsId))
            {
                return string.Empty;
            }
            // Substring(0, 2) requires at least two characters. A one-character id throws, and
            // GetError's catch then nulls the section.
            if (partsId.Substring(0, 2) == "FP")
            {
                int index = partsId.IndexOf("FP_");

                if (index > 0)
                {
                    return partsId.Remove(0, index);
                }
            }

            return partsId;
        }
        /// <summary>
        /// Placeholder entry: empty detail id, a single empty procedure id, Undefined status and
        /// the device's update time.
        /// </summary>
        private static ErrorDetail GetErrorInfoDummy(DateTime lastUpdateDate)
        {
            var result = new ErrorDetail();
            result.DetailMessageId = string.Empty;
            result.ProcedureMessageId = new List<string>();
            result.ProcedureMessageId.Add(string.Empty);
            result.Status = Convert.ToInt32(ErrorType.Undefined);
            result.OccurrenceDate = lastUpdateDate;

            return result;

        }

        #endregion Error

        #region EwsConfigData

        /// <summary>
        /// EWS設定データの取得
        /// </summary>
        /// <returns>EWS設定データ取得成功時はEWS設定データ。取得できない場合はnull。</returns>
        public static EwsConfigData GetEwsConfigData()
        {
            try
            {
                // The time difference is the local UTC offset at this moment in whole hours.
                // Convert.ToInt32 rounds halves to even, so +5:30 gives 6 and +4:30 gives 4.
                return new EwsConfigData()
                {
                    // アプリケーションソフトウェアバージョン
                    ApplicationVersion = ApplicationInfo.GetVersionString(),
                    // 著作権情報 (App)
                    Copyright = ApplicationInfo.GetAppCopyright(),
                    // 定義ファイルバージョン
                    DefinitionFileVersion = GetDefinitionFileVersionString(),
                    // 言語種別
                    LanguageKind = Convert.ToInt32(SystemManager.Instance.GetLanguage()),
                    // タイムゾーン情報
                    TimeDiffFromGmt = Convert.ToInt32(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours),
                    // 自動取得間隔設定
                    Interval = Convert.ToInt32(ConfigManager.Instance.AdvanceWarningConfig.General.AutoUpdateIntervalMinutes),
                };
            }
            catch
            {
                // Any failing source, such as the language, the version lookup or the interval
                // conversion, makes the whole config object null.
                return null;
            }
        }


        /// <summary>
        /// 定義ファイルバージョン表示文字列を取得する
        /// </summary>
        /// <returns></returns>
        private static string GetDefinitionFileVersionString()
        {
            string ret = string.Empty;
            Version version;
            if (ErrorId.Common_Success == SystemManager.Instance.GetDefinitionFileVersion(ApplicationInfo.DefinitionsFileFolder, out version))
            {
                if (null != version)
                {
                    ret = string.Format("Ver. {0}.{1}.{2}", version.Major, version.Minor, version.Build);
                }
            }

            return ret;
        }

        #endregion EwsConfigData

        #region Fan

        /// <summary>
        /// Reports fan parts for devices. It returns null only when the device is both not in
        /// NormalState and of PJLink model type. When only one of those holds, it returns a
        /// timestamped section with no parts.
        /// </summary>
        private static Fan GetFan(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                // 未接続かつPJLink機種の場合は除外する
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) && (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    return null;
                }

                var result = new Fan();
                result.LastUpdateDate = device.LastUpdateDate;

                // 未接続またはPJLink機種の場合は、空の結果を返す
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    // The fresh Fan already holds an empty FanParts list, so clearing only makes
                    // sure the empty result is sent.
                    result.FanParts.Clear();

                    return result;
                }

                // ファン情報取得
                var fanList = GetFanPartsData(device);

               
                // Only the three fan data types below are turned into entries. Any other object in
                // the list is skipped.
                foreach (var data in fanList)
                {

                    // FanPartsData
                    // RpmValue(実回転数)、TargetRpm(目標回転数)
                    if (data is FanPartsData)
                    {
                        // Type DA fans report measured and target rpm. The error threshold is
                        // derived from the warning threshold by GetVoltageMaxValue.
                        var fan = data as FanPartsData;

                        int new_index = result.FanParts.Count;
                        result.FanParts.Add(new FanPartsInfo());

                        result.FanParts[new_index].PartsId = fan.PartsId;
                        result.FanParts[new_index].Name = TALTEREL.Resource.ResourceManager.Instance.GetPartsName(fan.PartsId);
                        result.FanParts[new_index].Voltage = fan.DoubleValue;
                        result.FanParts[new_index].WarningThreshold = fan.Threshold;
                        result.FanParts[new_index].ErrorThreshold = GetVoltageMaxValue(fan.Threshold);
                        result.FanParts[new_index].Status = ConvertFanStatus(fan.Status);
                        // The rpm values are rounded to int by Convert.ToInt32, with halves
                        // rounded to even.
                        result.FanParts[new_index].Rpm = Convert.ToInt32(fan.Rpm);

                        // FanPartsType
                        result.FanParts[new_index].FanPartsType = Convert.ToInt32(FanPartsDataType.TypeDA);
                        result.FanParts[new_index].TargetRpm = Convert.ToInt32(fan.TargetRpm);
                    }
                    else if (data is SimpleFanPartsData)
                    {

                        // Simple defined fans have no rpm reading, so Rpm and TargetRpm are sent
                        // as -1. Their thresholds come from the warning and rated rpm.
                        var fan = data as SimpleFanPartsData;

                        int new_index = result.FanParts.Count;
                        result.FanParts.Add(new FanPartsInfo());

                        result.FanParts[new_index].PartsId = fan.PartsId;
                        result.FanParts[new_index].Name = ResourceManager.Instance.GetPartsName(fan.PartsId);
                        result.FanParts[new_index].Voltage = fan.DoubleValue;
                        result.FanParts[new_index].WarningThreshold = fan.WarningRpm;
                        result.FanParts[new_index].ErrorThreshold = fan.RatedRpm;
                        result.FanParts[new_index].Status = ConvertFanStatus(fan.Status);

                        // FanPartsType
                        result.FanParts[new_index].Rpm = -1;
                        result.FanParts[new_index].FanPartsType = Convert.ToInt32(FanPartsDataType.DefinedFan);
                        result.FanParts[new_index].TargetRpm = -1;
                    }
                    else if (data is SelfBitFanPartsData)
                    {

                        // For self-bit fans the Voltage field carries the Rpm value, and both
                        // thresholds are the rated rpm.
                        var fan = data as SelfBitFanPartsData;

                        int new_index = result.FanParts.Count;
                        result.FanParts.Add(new FanPartsInfo());

                        result.FanParts[new_index].PartsId = fan.PartsId;
                        result.FanParts[new_index].Name = ResourceManager.Instance.GetPartsName(fan.PartsId);
                        result.FanParts[new_index].Voltage = fan.Rpm;
                        result.FanParts[new_index].WarningThreshold = fan.RatedRpm;
                        result.FanParts[new_index].ErrorThreshold = fan.RatedRpm;
                        result.FanParts[new_index].Status = ConvertFanStatus(fan.Status);
                        result.FanParts[new_index].Rpm = Convert.ToInt32(fan.Rpm);
                        result.FanParts[new_index].FanPartsType = Convert.ToInt32(FanPartsDataType.SelfBitFan);
                        result.FanParts[new_index].TargetRpm = Convert.ToInt32(fan.TargetRpm);
                    }

                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Flat panels get all three fan data types, grouped by type in the order FanPartsData,
        /// simple, self-bit. Projectors get only FanPartsData. Other device types get an empty
        /// list.
        /// </summary>
        private static List<ProjectorInternalData> GetFanPartsData(DeviceInfoBase device)
        {
            var fanList = new List<ProjectorInternalData>();

            if (device is FlatPanelInfo)
            {
                fanList.AddRange(device.InternalDataList.FindAll(item => { return (item is FanPartsData); }));

                fanList.AddRange(device.InternalDataList.FindAll(item => { return item is SimpleFanPartsData; }));

                fanList.AddRange(device.InternalDataList.FindAll(item => { return item is SelfBitFanPartsData; }));
            }
            // The projector check returns its own list at once, so the flat-panel list is not used
            // for projectors.
            if (device is ProjectorInfo)
            {
                return device.InternalDataList.FindAll(item => { return item is FanPartsData; });
            }


            return fanList;
        }
        /// <summary>
        /// Example: a threshold of 60 gives 101, while 50 or less, such as 30, gives 20.
        /// </summary>
        private static double GetVoltageMaxValue(double threshold)
        {
            if (50 < threshold)
            {
                return 101;
            }
            return 20;
        }

        /// <summary>
        /// Maps the internal error status to the fan status code. Normal maps to AllRight, Warning
        /// to Warning and Abnormal to Error.
        /// </summary>
        private static int ConvertFanStatus(ProjectorInternalData.ErrorStatus status)
        {
            FanStatus fanStatus;

            switch (status)
            {
                case TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Normal:
                    {
                        fanStatus = FanStatus.AllRight;
                        break;
                    }
                case TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Warning:
                    {
                        fanStatus = FanStatus.Warning;
                        break;
                    }
                case TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Abnormal:
                    {
                        fanStatus = FanStatus.Error;
                        break;
                    }
                default:
                    {
                        // Any status not listed above is reported as Warning, not as AllRight.
                        fanStatus = FanStatus.Warning;
                        break;
                    }
            }

            return Convert.ToInt32(fanStatus);
        }


        #endregion Fan

        #region FirmwareInfo

        /// <summary>
        /// 一括書き替え実行結果取得
        /// </summary>
        /// <returns>一括書き替え実行結果</returns>
        public static FirmwareUpdateResult GetFirmwareUpdateResult()
        {
            try
            {
                // Passes on FirmwareUpdateManager's Result as read. Null is returned only if
                // reading it throws.
                return FirmwareUpdateManager.Instance.Result;
            }
            catch
            {
                return null;
            }
        }

        #endregion FirmwareInfo

        #region GeoCukAdjustHistory

        /// <summary>
        /// 調整履歴情報取得
        /// </summary>
        /// <returns>調整履歴情報取得成功の場合は調整履歴情報、取得失敗の場合はnull。</returns>
        public static GeoCukAdjustHistory GetAdjustHistory()
        {
            try
            {
                List<CukAdjustmentResultHistory> cukAdjustmentResultHistory;
                // The history list comes back through the out parameter. If it cannot be read or
                // enumerated, the catch returns null.
                SystemManager.Instance.GetCukAdjustmentHistory(out cukAdjustmentResultHistory);

                var result = new GeoCukAdjustHistory();
                // A single section timestamp from SystemManager's last execution time is used, not
                // a time per entry.
                result.LastUpdateDate = SystemManager.Instance.LastExecuteDate;
                result.HistoryList = new List<GeoCukAdjustHistoryInfo>();

                // 履歴情報数分処理を実施
                foreach (var item in cukAdjustmentResultHistory)
                {
                    // The add-then-fill-by-index pattern keeps entries in the order SystemManager
                    // returned them.
                    int index = result.HistoryList.Count;
                    result.HistoryList.Add(new GeoCukAdjustHistoryInfo());

                    // 保存日時
                    result.HistoryList[index].SaveDateTime = item.SaveDateTime;
                    // プロジェクト名
                    result.HistoryList[index].ProjectName = item.ProjectName;
                    // 調整結果
                    result.HistoryList[index].AdjustmentResult = item.AdjustmentResult;
                    // リミット超過通知フラグ
                    result.HistoryList[index].NotHaveLimitNotification = item.NotHaveLimitNotification;
                    // エラーコード
                    result.HistoryList[index].ErrorCode = item.ErrorCode;
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion GeoCukAdjustHistory

        #region GeoCukProjectData

        /// <summary>
        /// カメラ校正対象リスト取得
        /// </summary>
        /// <returns>カメラ校正対象リスト取得成功時はカメラ校正対象リスト。取得できない場合はnull。</returns>
        public static GeoCukProjectList GetProjectList()
        {
            // Starts the calibration service, requests the project list and parses the JSON that
            // CameraCalibrationInfo then holds. The finally block calls RequestCukServiceEnd on
            // every exit, even when the start request failed.
            try
            {
                var cukData = CameraCalibrationInfo.Instance;

                // 取得結果
                var result = new GeoCukProjectList();
                // The timestamp is set before any service call, so it is present even when
                // ProjectList stays null.
                result.LastUpdateDate = SystemManager.Instance.LastExecuteDate;

                // CUKサービスの開始
                ErrorId retCuk = ProjectorManager.Instance.RequestCukServiceStart();
                // CUKプロジェクターリスト取得
                if (retCuk == ErrorId.Common_Success && ProjectorManager.Instance.RequestCukGetProjectList() == ErrorId.Common_Success)
                {
                    // ProjectList stays null when starting the service or requesting the list does
                    // not succeed. It is an empty list when the request succeeds but the JSON has
                    // no projects.
                    result.ProjectList = new List<GetCukProject>();

                    // CUK返却値：プロジェクトリスト
                    try
                    {
                        // ProjectListData is decoded as UTF-8 and read with
                        // DataContractJsonSerializer. The inner catch swallows parse failures, so
                        // the method returns a valid result holding whatever projects were copied
                        // before the failure.
                        var obj = (CukProjectListResponse)new DataContractJsonSerializer(typeof(CukProjectListResponse)).ReadObject(
                                                                            new MemoryStream(System.Text.Encoding.UTF8.GetBytes(cukData.ProjectListData)));

                        if (obj != null)
                        {
                            if (obj.Project != null)
                            {
                                foreach (var data in obj.Project)
                                {
                                    // Each project's fields are copied one to one into a new
                                    // GetCukProject in source order.
                                    int newIndex = result.ProjectList.Count;
                                    result.ProjectList.Add(new GetCukProject());

                                    result.ProjectList[newIndex].ProjectName = data.ProjectName;
                                    result.ProjectList[newIndex].LastResult = data.LastResult;
                                    result.ProjectList[newIndex].LastTime = data.LastTime;
                                    result.ProjectList[newIndex].Target = data.Target;
                                    result.ProjectList[newIndex].AdjustmentItems = data.AdjustmentItems;
                                    result.ProjectList[newIndex].RecalibComb = data.RecalibComb;
                                    result.ProjectList[newIndex].ChkMisalignComb = data.ChkMisalignComb;
                                    result.ProjectList[newIndex].Mode = data.Mode;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }


                }

                return result;
            }
            catch
            {
                return null;
            }
            finally
            {
                // CUKサービス終了
                ProjectorManager.Instance.RequestCukServiceEnd();
            }
        }

        #endregion GeoCukProjectData

        #region GeoCukStatus

        /// <summary>
        /// 調整状態取得
        /// </summary>
        /// <returns>調整状態。取得失敗時はnull</returns>
        public static GeoCukStatus GetCukStatus()
        {
            try
            {
                // Reads cached calibration state only; unlike GetProjectList, no service start or
                // end is requested.
                var cukData = CameraCalibrationInfo.Instance;

                var result = new GeoCukStatus();

                // CUK調整状態
                // 調整中のプロジェクト名
                result.AdjustProjectName = cukData.adjustProjectName;
                // CUK調整状態
                result.AdjustStatus = cukData.adjustStatus;
                // CUK調整進捗状況
                result.AdjustProgress = cukData.adjustProgress;
                // CUK調整中エラーコード
                result.AdjustErrorCode = cukData.adjustErrorCode;
                // 調整完了見込み時間
                result.AdjustEstimatedTime = cukData.adjustEstimatedTime;

                // CUK調整結果
                result.ResultMessage = new GeoCukMessage();
                // 言語別ガイド文言
                result.ResultMessage.jaJP = cukData.resultMessage_jaJP ?? string.Empty;
                // Every localized message keeps three language variants, and a null source string
                // becomes an empty string.
                result.ResultMessage.enUS = cukData.resultMessage_enUS ?? string.Empty;
                result.ResultMessage.zhCHS = cukData.resultMessage_zhCHS ?? string.Empty;
                // CUK異常フォーカス情報
                result.ErrorEquipmentMessage = new GeoCukMessage();
                // 言語別ガイド文言
                result.ErrorEquipmentMessage.jaJP = cukData.errorEquipmentMessage_jaJP ?? string.Empty;
                result.ErrorEquipmentMessage.enUS = cukData.errorEquipmentMessage_enUS ?? string.Empty;
                result.ErrorEquipmentMessage.zhCHS = cukData.errorEquipmentMessage_zhCHS ?? string.Empty;
                // CUK限界超過通知
                result.LimitNotificationMessage = new GeoCukMessage();
                result.LimitNotificationMessage.jaJP = cukData.limitNotificationMessage_jaJP ?? string.Empty;
                result.LimitNotificationMessage.enUS = cukData.limitNotificationMessage_enUS ?? string.Empty;
                result.LimitNotificationMessage.zhCHS = cukData.limitNotificationMessage_zhCHS ?? string.Empty;
                // CUK限界超過詳細通知
                result.LimitNotificationDetailMessage = new GeoCukMessage();
                result.LimitNotificationDetailMessage.jaJP = cukData.limitNotificationDetailMessage_jaJP ?? string.Empty;
                result.LimitNotificationDetailMessage.enUS = cukData.limitNotificationDetailMessage_enUS ?? string.Empty;
                result.LimitNotificationDetailMessage.zhCHS = cukData.limitNotificationDetailMessage_zhCHS ?? string.Empty;

                // CUK色ずれ補正値
                result.ColorShift = new GeoCukMessage();
                result.ColorShift.jaJP = cukData.colorShifte_jaJP ?? string.Empty;
                result.ColorShift.enUS = cukData.colorShifte_enUS ?? string.Empty;
                result.ColorShift.zhCHS = cukData.colorShifte_zhCHS ?? string.Empty;
                // CUK黒レベルずれ補正値
                result.BlackLevelShift = new GeoCukMessage();
                result.BlackLevelShift.jaJP = cukData.blackLevelShift_jaJP ?? string.Empty;
                result.BlackLevelShift.enUS = cukData.blackLevelShift_enUS ?? string.Empty;
                result.BlackLevelShift.zhCHS = cukData.blackLevelShift_zhCHS ?? string.Empty;
                // CUKﾎﾜｲﾄﾊﾞﾗﾝｽﾞずれ補正値
                result.WhiteBalanceShift = new GeoCukMessage();
                result.WhiteBalanceShift.jaJP = cukData.whiteBalanceShift_jaJP ?? string.Empty;
                result.WhiteBalanceShift.enUS = cukData.whiteBalanceShift_enUS ?? string.Empty;
                result.WhiteBalanceShift.zhCHS = cukData.whiteBalanceShift_zhCHS ?? string.Empty;
                
                // CUKカメラ位置ずれ CUKカメラ
                result.CameraMisalignmentList = new List<GeoCukMisalignment>();
                // Each misalignment entry copies its equipment and x/y offsets. A null source list
                // throws, and the section becomes null.
                foreach (var item in cukData.CameraMisalignment) {
					int index = result.CameraMisalignmentList.Count;
					result.CameraMisalignmentList.Add(new GeoCukMisalignment());

					result.CameraMisalignmentList[index].Equipment = item.Equipment;
                    result.CameraMisalignmentList[index].X = item.x;
                    result.CameraMisalignmentList[index].Y = item.y;
                };

                // CUKプロジェクター位置ずれ CUKカメラ
                result.ProjectorMisalignmentList = new List<GeoCukMisalignment>();
                foreach (var item in cukData.ProjectorMisalignment) {
					int index = result.ProjectorMisalignmentList.Count;
					result.ProjectorMisalignmentList.Add(new GeoCukMisalignment());

					result.ProjectorMisalignmentList[index].Equipment = item.Equipment;
                    result.ProjectorMisalignmentList[index].X = item.x;
                    result.ProjectorMisalignmentList[index].Y = item.y;
                };

                // CUK焦点ずれ項目
                result.DefocusPJ = new List<string>();
                // The defocus items are copied into a new list, so later changes to the source
                // list do not affect this result.
                foreach (var item in cukData.DefocusPJ)
                {
                    result.DefocusPJ.Add(item);
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion GeoCukStatus

        #region GwConfigData

        /// <summary>
        /// GW設定情報取得
        /// </summary>
        /// <returns>GW設定情報取得成功の場合はGW設定情報、取得失敗の場合はnull</returns>
        public static GwConfigData GetGwConfigData()
        {
            try
            {
                // The setting values are passed through Convert, so a value that cannot be
                // converted throws and the method returns null.
                var info = GwSettingManager.Instance.GetSetting(false);

                return new GwConfigData()
                {
                    ApplicationVersion = "---",
                    IntervalOfGettingStatus = Convert.ToInt32(info.Interval),
                    KeepAliveInterval = Convert.ToInt32(info.KeepAlive),
                    AllowControl = Convert.ToBoolean(info.AllowControl),
                    GatewayDataSendTime = Convert.ToInt32(info.GwDataSendTime),
                    AllowSendImage = Convert.ToBoolean(info.AllowSendImage),
                    UnlockPassword = info.UnlockPassword,
                    InitialSendTime = Convert.ToInt32(info.InitialSendTime)

                };
            }
            catch
            {
                return null;
            }
        }

        #endregion GwConfigData

        #region InSignal

        /// <summary>
        /// Builds the input signal section. Empty strings become "---", but a null InputChannel or
        /// RegisterSignalName stays null, because only "" is compared.
        /// </summary>
        private static InSignal GetInSignal(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                var result = new InSignal();
                result.LastUpdateDate = device.LastUpdateDate;

                result.SignalInput = new SignalInput();

                // 入力信号
                result.SignalInput.InputSelect = ("" != device.InputChannel) ? device.InputChannel : "---";
                // 入力信号名
                result.SignalInput.InputSignal = ("" != device.RegisterSignalName) ? device.RegisterSignalName : "---";
                // 入力信号周波数
                result.SignalInput.SignalFreq = new SignalFreqInfo();
                // The frequency text and its status come from separate device fields, handled by
                // GetSignalFreq and GetSignalFreqStatus.
                result.SignalInput.SignalFreq.SignalFreq = GetSignalFreq(device);
                // 入力信号周波数状態
                result.SignalInput.SignalFreq.Status = GetSignalFreqStatus(device);

                // Disconnected or PJLink-type devices report null input strings, and a fresh
                // SignalFreqInfo replaces the one filled above.
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.SignalInput.InputSelect = null;
                    result.SignalInput.InputSignal = null;
                    result.SignalInput.SignalFreq = new SignalFreqInfo();
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Combines the horizontal and vertical clock numbers as "H/V", for example "67.5/60.0". It
        /// gives "---" if either is an empty string.
        /// </summary>
        private static string GetSignalFreq(DeviceInfoBase device)
        {
            if (("" == device.HorizontalClockNumber) || ("" == device.VerticalClockNumber))
            {
                return "---";
            }
            return device.HorizontalClockNumber + "/" + device.VerticalClockNumber;
        }
        /// <summary>
        /// Both clock data entries must exist to judge a status. If either is missing, the result
        /// is Normal; it is Error unless both report Normal.
        /// </summary>
        private static int GetSignalFreqStatus(DeviceInfoBase device)
        {
            var VerticalTotalClock = device.GetData(InternalDataId.SignalVertClockTotalNumberPp3);
            var SignalHorzClock = device.GetData(InternalDataId.SignalHorzClockTotalNumberPp2);

            SignalFreqStatus Status;

            // NULL時はObject参照エラーとなる為 回避処理を入れる
            if ((null == VerticalTotalClock) || (null == SignalHorzClock))
            {
                Status = SignalFreqStatus.Normal;
            }
            else
            {
                // Example: horizontal Normal and vertical Warning give Error.
                Status = (TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Normal == SignalHorzClock.Status) && (TALTEREL.ProjectorInformation.ProjectorInternalData.ErrorStatus.Normal == VerticalTotalClock.Status) ? SignalFreqStatus.Normal : SignalFreqStatus.Error;
            }

            return Convert.ToInt32(Status);
        }


        #endregion InSignal

        #region LicenseManagerData

        /// <summary>
        /// ライセンス管理情報取得
        /// </summary>
        /// <returns>ライセンス管理情報、取得失敗時はnull</returns>
        public static LicenseManagerData GetLicenseManagerData()
        {
            try
            {
                // Entry 0 of StatusList is always the overall license, and individual licenses
                // follow in the order GetLicenseInfoAll returns them.
                var result = new LicenseManagerData();

                result.RequestCode = SystemManager.Instance.License.RequestCode;

                LicenseInfo total;
                List<LicenseInfo> each;
                SystemManager.Instance.GetLicenseInfoAll(out total, out each);

                result.StatusList = new List<LicenseStatusInfo>();

                // 全体
                result.StatusList.Add(new LicenseStatusInfo());

                result.StatusList[0].TypeName = total.TypeName;
                result.StatusList[0].Status = Convert.ToInt32(total.Status);
                // Dates must be exactly 14 digits giving year, month, day, hour, minute and
                // second. A null provider means the current culture. Any mismatch throws, and the
                // whole license section becomes null.
                result.StatusList[0].StartDate = DateTime.ParseExact(total.StartDate, "yyyyMMddHHmmss", null);
                result.StatusList[0].EndDate = DateTime.ParseExact(total.EndDate, "yyyyMMddHHmmss", null);

                // 個別
                foreach (var item in each)
                {
                    // The add-then-fill-by-index pattern places each individual license after the
                    // total entry.
                    int newIndex = result.StatusList.Count;
                    result.StatusList.Add(new LicenseStatusInfo());

                    result.StatusList[newIndex].TypeName = item.TypeName;
                    result.StatusList[newIndex].Status = Convert.ToInt32(item.Status);
                    result.StatusList[newIndex].StartDate = DateTime.ParseExact(item.StartDate, "yyyyMMddHHmmss", null);
                    result.StatusList[newIndex].EndDate = DateTime.ParseExact(item.EndDate, "yyyyMMddHHmmss", null);
                }

                // 位置情報（空のリストを返す）
                result.LocationList = new List<LocationInfo>();

                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion LicenseManagerData

        #region LicenseActivateData

        /// <summary>
        /// ライセンス有効化情報取得
        /// </summary>
        /// <returns>ライセンス有効化情報取得成功の場合はライセンス有効化情報、取得失敗の場合はnull</returns>
        public static LicenseActivateData GetLicenseActivateData()
        {
            try
            {
                var result = new LicenseActivateData();
                // Copies the activation fields as read from SystemManager. The enums are sent as
                // integers.
                var info = SystemManager.Instance.Activation;

                result.Status = Convert.ToInt32(info.Status);
                result.LimitDate = info.LimitDate;
                result.Grade = Convert.ToInt32(info.Grade);
                result.RegistaerableDeviceNum = info.RegistaerableDeviceNum;
                result.StockNumber = info.StockNumber;
                result.SerialVolume = info.SerialVolume;
                result.VersionInfo = info.VersionInfo;



                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion LicenseActivateData

        #region Maintenance(Maintenance info)

        /// <summary>
        /// Returns null for non-devices, for DisconnectionFromNetwork and for PJLink model types.
        /// Other non-normal connection states still produce a section.
        /// </summary>
        private static Maintenance GetMaintenance(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                var config = ConfigManager.Instance.AdvanceWarningConfig.Notification;

                var result = new Maintenance();

                // 未接続またはPJLink機種の場合はnullを返す
                if (TALTEREL.ProjectorInformation.ProjectorConnectStatus.DisconnectionFromNetwork == device.ConnectStatus)
                {
                    // Only this one disconnected state is excluded here. Other builders exclude
                    // any state other than NormalState.
                    return null;
                }
                if (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType)
                {
                    return null;
                }

                // 更新時刻
                result.LastUpdateDate = device.LastUpdateDate;


                // The averaging flag and the per-day average come from the device, but each parts
                // list holds a single fixed placeholder entry.
                result.IsAverageRuntimeAvailable = device.IsAverageRuntimeAvailable;

                // 1日当たりの平均使用時間（時間）
                result.AveTimePer1Day = device.AverageRuntimePerDay;

                // 交換パーツ 
                result.ReplaceParts = GetMaintenancePartsListDummy(PartsType.Exchange);
                // 清掃パーツ
                result.CleaningParts = GetMaintenancePartsListDummy(PartsType.Cleaning);
                // オーバーホールパーツ
                result.OverhaulParts = GetMaintenancePartsListDummy(PartsType.OverHaul);

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Turns pre-warning parts into maintenance entries. The notify time is the threshold minus
        /// the expected usage over the notify window, and a negative threshold gives -1.
        /// </summary>
        private static List<MainteParts> GetMantenancePartsList(List<PreWarningPartsData> partsList, uint notifyThresholdDays)
        {
            var result = new List<MainteParts>();

            foreach (var item in partsList)
            {
                var parts = new MainteParts();
                parts.PartsID = item.PartsDefId;
                parts.PartsType = Convert.ToInt32(item.Type);
                parts.PartsName = ResourceManager.Instance.GetPartsName(item.PartsId);
                parts.UsedTime = item.ResetTotalUseHour;
                // 閾値が負の場合は-1で返却する
                parts.NotifyTime = (0 > item.Threshold) ? -1 : CalcNotifyTime(item.Threshold, item.AverageHourPerDate, notifyThresholdDays);
                // Example: threshold 2000, an average of 8 hours a day and a 30-day window give
                // NotifyTime 2000 - 240 = 1760.
                parts.Threshold = item.Threshold;
                parts.RemainTime = item.RemainingDate;

                result.Add(parts);
            }


            return result;
        }

        // 取得できない項目を固定値で返却する
        private static List<MainteParts> GetMaintenancePartsListDummy(PartsType type)
        {
            // Returns a list with exactly one placeholder whose PartsID is "()" and whose numeric
            // fields are zero. Only PartsType varies, taken from the argument.
            List<MainteParts> result = new List<MainteParts>();

            MainteParts parts = new MainteParts();
            parts.PartsID = "()";
            parts.PartsType = Convert.ToInt32(type);
            parts.PartsName = string.Empty;
            parts.UsedTime = 0;
            parts.NotifyTime = 0;
            parts.Threshold = 0;
            parts.RemainTime = 0;

            result.Add(parts);

            return result;
        }


        // 通知時間の算出
        private static double CalcNotifyTime(double threshold, double ave_hour, uint notifyThresholdDays)
        {
            // Example: threshold 1500, ave_hour 6.5 and 20 days give 1500 - 130 = 1370. The uint
            // is widened to double before multiplying.
            return threshold - (ave_hour * notifyThresholdDays);
        }

        #endregion Maintenance

        #region MenuSettings (Local menu setting)

        /// <summary>
        /// Builds the menu settings section. Settings that are missing from the projector's
        /// internal data come back null, and empty values come back as "---".
        /// </summary>
        private static MenuSettings GetMenuSettings(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }
                var projector = device as ProjectorInfo;
                var result = new MenuSettings();
                result.LastUpdateDate = device.LastUpdateDate;
                // オペレーティングモード
                result.OperatingMode = (null != projector) ? projector.OperatingMode : "---";
                // オペレーティングモードが表示されない場合、LampPowerを使用する
                if ("---" == result.OperatingMode)
                {
                    // Same fallback as in GetDeviceStatus: a projector whose OperatingMode is
                    // "---" reports its LampPower string instead.
                    result.OperatingMode = (null != projector) ? projector.LampPower : "---";
                }
                // ランプ使用時間
                result.SetRunTime = GetSetRunTime(device);
                // ダイナミック コントラスト
                result.DynamicContrast = GetParamByInternalData(projector, InternalDataId.DynamicContrast);
                // Picture モード
                result.PictureMode = GetParamByInternalData(projector, InternalDataId.PictureMode);
                // 入力信号
                result.InputSignal = GetParamByInternalData(projector, InternalDataId.Ch1InputSignal);
                // ライト出力 （映像出力）
                result.LightOutput = GetParamByInternalData(projector, InternalDataId.LightOutput);
                // 明るさ制御
                result.BrightnessControl = GetParamByInternalData(projector, InternalDataId.BrightnessControl);
                // 明るさ最大値
                result.MaxLightOutput = GetParamByInternalData(projector, InternalDataId.MaxLightOutput);
                // 光源デバイス 1 使用時間
                result.LightOpeTime1 = GetParamByInternalData(projector, InternalDataId.LightDevice1MRuntime);
                // 光源デバイス 2 使用時間
                result.LightOpeTime2 = GetParamByInternalData(projector, InternalDataId.LightDevice2MRuntime);

                // SetRunTime is not reset here, so disconnected and PJLink devices still report
                // their cumulative run time.
                if ((TALTEREL.ProjectorInformation.ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.OperatingMode = null;
                    result.DynamicContrast = null;
                    result.PictureMode = null;
                    result.InputSignal = null;
                    result.LightOutput = null;
                    result.BrightnessControl = null;
                    result.MaxLightOutput = null;
                    result.LightOpeTime1 = null;
                    result.LightOpeTime2 = null;
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Follows the same rule as GetTotalUsedTime. Data that is missing, or zero and invalid,
        /// gives "---"; otherwise the hours are rounded to a whole number.
        /// </summary>
        private static string GetSetRunTime(DeviceInfoBase device)
        {
            string ret;
            // 累積使用時間
            if ((null == device.SetRunTimeData) || ((0 == device.SetRunTimeData.TotalUseHour) && (!device.SetRunTimeData.IsValueValid)))
            {
                ret = "---";
            }
            else
            {
                ret = device.SetRunTimeData.TotalUseHour.ToString("0");
            }

            if (!string.IsNullOrEmpty(ret))
            {
                return ret;
            }
            return null;

        }

        // メニュー表示機能
        private static string GetParamByInternalData(ProjectorInfo proj, InternalDataId dataId)
        {
            // Nullの場合はnull返却
            if (null == proj)
            {
                // Flat panels pass a null projector, so every menu setting is null for them.
                return null;
            }

            // プロジェクター未対応の場合はnull返却
            if (!IsExistData(proj.InternalDataList, dataId))
            {
                // Null here means the model has no such data item, which differs from "---", an
                // item that exists but has no value.
                return null;
            }

            // Each supported id reads the matching projector property. Any id not listed falls
            // through to null.
            switch (dataId)
            {
                case TALTEREL.ModelInformation.InternalDataId.DynamicContrast:
                    {
                        return SetStringValue(proj.DynamicContrast, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.PictureMode:
                    {
                        return SetStringValue(proj.PictureMode, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.Ch1InputSignal:
                    {
                        return SetStringValue(proj.Ch1InputSignal, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.LightOutput:
                    {
                        return SetStringValue(proj.LightOutput, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.BrightnessControl:
                    {
                        return SetStringValue(proj.BrightnessControl, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.MaxLightOutput:
                    {
                        return SetStringValue(proj.MaxLightOutput, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.LightDevice1MRuntime:
                    {
                        return SetStringValue(proj.LightDevice1MRuntime, "---");
                    }
                case TALTEREL.ModelInformation.InternalDataId.LightDevice2MRuntime:
                    {
                        return SetStringValue(proj.LightDevice2MRuntime, "---");
                    }
            }

            // プロジェクター未対応の場合はnull返却
            return null;
        }


        /// <summary>
        /// Example: null gives the invalid text, and 75 gives "75".
        /// </summary>
        private static string SetStringValue(int? data, string invalid)
        {
            if (null == data)
            {
                return invalid;
            }
            return data.ToString();
        }

        /// <summary>
        /// Both null and empty strings are replaced by the invalid text.
        /// </summary>
        private static string SetStringValue(string data, string invalid)
        {
            if (string.IsNullOrEmpty(data))
            {
                return invalid;
            }
            return data;
        }

        private static bool IsExistData(List<ProjectorInternalData> dataList, InternalDataId dataId)
        {
            // Reports true when at least one entry has a matching Id.
            return (null != dataList.Find(item => { return item.Id.Equals(dataId); }));
        }

        #endregion MenuSettings

        #region All Projector in GeoPro Info
        /// <summary>
        ///  GeoPro保管機種 すべての情報を取得
        /// </summary>
        /// <returns> GeoPro保管機種 すべての情報</returns>
        public static ConcurrentDictionary<Guid, RemoteProjectorInfo> GetAllProjectorData()
        {
            // Uses a ConcurrentDictionary and TryAdd, so a repeated node Id keeps the first value
            // instead of throwing as GetDeviceList does.
            try
            {
                var tree = ProjectorManager.Instance.ProjectorTree;

                // 取得結果
                var result = new ConcurrentDictionary<Guid, RemoteProjectorInfo>();

                GetProjectorData(tree, ref result);

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 対象機器の情報を取得
        /// </summary>
        /// <param name="deviceId">デバイスのID</param>
        /// <returns>対象機器の情報</returns>
        public static RemoteProjectorInfo GetProjectorData(Guid deviceId)
        {
            try
            {
                // Returns null only if the lookup throws. What an unknown Id returns depends on
                // GetProjector.
                return ProjectorManager.Instance.GetProjector(deviceId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// そのノードが持つ情報の取得 再帰で回して情報取得
        /// </summary>
        /// <param name="node">ノード情報</param>
        /// <param name="result">取得結果</param>
        private static void GetProjectorData(TALTEREL.ProjectorInformation.TreeNodeBase node, ref ConcurrentDictionary<Guid, RemoteProjectorInfo> result)
        {

            // Every node is added, groups included, paired with whatever GetProjector returns for
            // its Id.
            Guid ret = node.Id;
            // リモートプロジェクター情報
            result.TryAdd(ret, ProjectorManager.Instance.GetProjector(ret));

            // 配下のノードを再起的に呼び出し
            foreach (var subnode in node.SubNodes)
            {
                GetProjectorData(subnode, ref result);
            }
        }

        #endregion


        #region GetProjectList
        /// <summary>
        /// プロジェクター一覧情報取得
        /// </summary>
        /// <returns>プロジェクター一覧情報</returns>
        public static List<ProjectorListInfo> GetProjectorList()
        {
            // Has no try/catch, so exceptions reach the caller. Only leaf nodes that are devices
            // are listed, sorted by group name and then by projector name.
            var tree = ProjectorManager.Instance.ProjectorTree;
            var result = new List<ProjectorListInfo>();

            // 内部再帰処理を行い配列に格納
            setProjectorList(ClientSoftwareType.EasyWebStudio, tree, ref result);

            // 並び替え
            sortProjectorList(ref result);

            return result;
        }
        /// <summary>
        /// Recurses only into nodes that have children, and collects only leaves that are
        /// DeviceInfoBase. An empty group contributes nothing.
        /// </summary>
        private static void setProjectorList(ClientSoftwareType type, TALTEREL.ProjectorInformation.TreeNodeBase tree, ref List<ProjectorListInfo> list)
        {

            // 配下のノードがある場合は再帰処理
            if (0 < tree.SubNodes.Count)
            {
                foreach (var subNode in tree.SubNodes)
                {
                    setProjectorList(type, subNode, ref list);
                }
            }
            else
            {
                if (tree is DeviceInfoBase)
                {
                    var device = tree as DeviceInfoBase;
                    var info = new ProjectorListInfo();

                    info.IpAddress = device.IpAddress;
                    info.IsExistError = device.IsExistError;
                    info.IsExistInformation = device.IsExistInformation;
                    info.IsExistWarning = device.IsExistWarning;

                    // Total used time is "---" when the data is missing, or zero and invalid, or
                    // when the device is not in NormalState.
                    if ((null == device.SetRunTimeData) || ((0 == device.SetRunTimeData.TotalUseHour) && (!device.SetRunTimeData.IsValueValid)))
                    {
                        info.TotalUsedTime = "---";
                    }
                    else if (ProjectorConnectStatus.NormalState != device.ConnectStatus)
                    {
                        info.TotalUsedTime = "---";
                    }
                    else
                    {
                        info.TotalUsedTime = device.SetRunTimeData.TotalUseHour.ToString("0");
                    }

                    // A device that is not connected shows "---" for serial and versions even when
                    // values are stored, and empty stored values also show "---".
                    if (ProjectorConnectStatus.NormalState != device.ConnectStatus)
                    {
                        info.SerialNumber = "---";
                        info.MainVersion = "---";
                        info.SubVersion = "---";
                    }
                    else
                    {
                        info.SerialNumber = !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "---";
                        info.MainVersion = !string.IsNullOrEmpty(device.MainMiconVersion) ? device.MainMiconVersion : "---";
                        info.SubVersion = !string.IsNullOrEmpty(device.SubMiconVersion) ? device.SubMiconVersion : "---";
                    }

                    info.Memo1 = device.Memo;
                    info.Memo2 = device.Memo2;
                    info.ModelName = !string.IsNullOrEmpty(device.ModelName) ? device.ModelName : "---";
                    info.GroupName = device.ParentName;
                    info.ParentId = device.ParentId;
                    info.ProjectorName = device.Name;

                    info.DeviceId = device.Id;

                    // Any non-normal connection state reports power as Unknown instead of the last
                    // known status.
                    if (ProjectorConnectStatus.NormalState != device.ConnectStatus)
                    {
                        info.PowerStatus = TALTEREL.ProjectorInformation.ProjectorPowerStatus.Unknown;
                    }
                    else
                    {
                        info.PowerStatus = device.PowerStatus;
                    }

                    list.Add(info);
                }
            }
        }
        private static void sortProjectorList(ref List<ProjectorListInfo> list)
        {
            // OrderBy and ThenBy are stable and use the default string comparer, so null group
            // names sort first and ties keep tree order. The sorted copy replaces the list through
            // ref.
            list = list.OrderBy(item => { return item.GroupName; }).ThenBy(item => { return item.ProjectorName; }).ToList();
        }

        #endregion GetProjectList


        #region GetProjectorTree
        /// <summary>
        /// プロジェクターツリー取得
        /// </summary>
        /// <returns>プロジェクターツリー</returns>
        public static RemoteTreeNode GetProjectorTree()
        {
            try
            {
                // Returns null when building the tree throws.
                return ProjectorManager.Instance.GetProjectorTree(ClientSoftwareType.EasyWebStudio);
            }
            catch
            {
                return null;
            }
        }

        #endregion GetProjectorTree

        #region GetRmiaData

        /// <summary>
        /// Never returns null. The three versions default to "---" and are replaced only after a
        /// successful service start, RMIA request and JSON parse.
        /// </summary>
        public static RmiaData GetRmiaData()
        {
            try
            {
                var cukData = CameraCalibrationInfo.Instance;

                var result = new RmiaData();
                result.RMIAGeoProVersion = "---";
                result.RMIACukVersion = "---";
                result.RMIAWebServiceVersion = "---";

                // CUKサービスの開始
                ErrorId retCuk = ProjectorManager.Instance.RequestCukServiceStart();
                // The service is ended only when its start succeeded, unlike GetProjectList, which
                // ends it on every path.
                if (retCuk == ErrorId.Common_Success)
                {
                    try
                    {
                        // CUK RMIA情報取得
                        if (ProjectorManager.Instance.RequestCukGetRMIAInformation() == ErrorId.Common_Success)
                        {
                            // RMIAInformationData is decoded as UTF-8 JSON. A parse failure, or a
                            // missing Version object, throws to the outer catch.
                            var obj = (CukRMIAInformationResponse)new DataContractJsonSerializer(typeof(CukRMIAInformationResponse)).ReadObject(
                                                                                new MemoryStream(System.Text.Encoding.UTF8.GetBytes(cukData.RMIAInformationData)));

                            result.RMIAGeoProVersion = obj.Version.RMIAGeoPro;
                            result.RMIACukVersion = obj.Version.RMIACUK;
                            result.RMIAWebServiceVersion = obj.Version.RMIAWebService;
                        }
                    }
                    finally
                    {
                        // CUKサービス終了
                        ProjectorManager.Instance.RequestCukServiceEnd();
                    }
                }

                return result;

            }
            catch
            {
                // The fallback object has the same "---" values as the defaults, so callers see
                // the same shape on failure.
                return new RmiaData()
                {
                    RMIAGeoProVersion = "---",
                    RMIACukVersion = "---",
                    RMIAWebServiceVersion = "---"
                };
            }
        }


        #endregion GetRmiaData

        #region ScheduleList

        /// <summary>
        /// スケジュール情報取得
        /// </summary>
        /// <returns>スケジュール情報、取得失敗時はnull</returns>
        public static List<ScheduleInfo> GetScheduleList()
        {
            try
            {
                // An invalid schedule set gives an empty list, while an exception gives null, so
                // callers can tell the two apart.
                var scheduleInfo = IxritecScheduleInformation.Instance;

                var result = new List<ScheduleInfo>();

                // スケジュールの情報が無効な場合
                if (!scheduleInfo.IsValid)
                {
                    // 空のリストを返却
                    return result;
                }

                // スケジュール情報リスト
                foreach (var sche in scheduleInfo.ScheduleInfoList)
                {
                    // Each schedule's fields are copied into a new ScheduleInfo, keeping the
                    // original order.
                    int i = result.Count;
                    result.Add(new ScheduleInfo());

                    // スケジュール情報のインデックス Index (ScheduleInfoList index)
                    result[i].ScheduleIndex = sche.ScheduleIndex;
                    // スケジュール情報リスト（DeviceID）
                    result[i].DeviceID = sche.DeviceID;
                    // スケジュール実施繰返し（RepeatSetting）
                    result[i].RepeatSetting = sche.RepeatSetting;
                    // スケジュール設定日付
                    result[i].ActionDate = sche.ActionDate;
                    // スケジュール設定曜日
                    result[i].ActionWeek = sche.ActionWeek;
                    // スケジュール実行時間
                    result[i].ActionTime = sche.ActionTime;
                    // スケジュール実行内容
                    result[i].CommandList = new List<CommandInfo>();

                    // コマンドリスト
                    foreach (var item in sche.CommandList)
                    {
                        // Commands and their times are copied in order into the schedule's new
                        // command list.
                        int j = result[i].CommandList.Count;
                        result[i].CommandList.Add(new CommandInfo());

                        result[i].CommandList[j].Command = item.Command;
                        result[i].CommandList[j].Time = item.Time;
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion ScheduleList


        #region Temperature (Temperature)

        /// <summary>
        /// Builds the temperature section. Disconnected or PJLink-type devices get a timestamped
        /// section with no parts.
        /// </summary>
        private static DeviceTemperature GetTemperature(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {

            try
            {
                var device = input as DeviceInfoBase;

                if (null == device)
                {
                    return null;
                }

                var result = new DeviceTemperature();
                result.LastUpdateDate = device.LastUpdateDate;

                // 未接続またはPJLink機種の場合は、空の結果を返す
                if ((ProjectorConnectStatus.NormalState != device.ConnectStatus) || (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType))
                {
                    result.TemperatureParts.Clear();
                    return result;
                }

                // 値の取得
                foreach (var data in device.TemperaturePartsList)
                {
                    // An entry is added for every part, even one whose value is invalid, so the
                    // list length always matches TemperaturePartsList. Invalid parts keep the
                    // default DeviceTempParts values.
                    int index = result.TemperatureParts.Count;
                    result.TemperatureParts.Add(new DeviceTempParts());

                    // Valid の場合は値を設定
                    if (data.IsValueValid)
                    {
                        result.TemperatureParts[index].PartsId = data.PartsId;
                        result.TemperatureParts[index].Name = TALTEREL.Resource.ResourceManager.Instance.GetPartsName(data.PartsId);
                        result.TemperatureParts[index].TemperatureC = Utility.GetIntString(data.CurrentTemperature.DegC);
                        result.TemperatureParts[index].TemperatureF = Utility.GetIntString(data.CurrentTemperature.DegF);
                        // Thresholds are sent in Celsius only, while the current temperature is
                        // sent in both scales.
                        result.TemperatureParts[index].WarningThreshold = data.WarningTemperature.DegC;
                        result.TemperatureParts[index].ErrorThreshold = data.ShutdownTemperature.DegC;
                    }
                }

                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion Temperature (Temperature)

        #region Tree

        /// <summary>
        /// Builds the tree section for every node, groups included. The timestamp is
        /// SystemManager's last execution time, not the device's update time.
        /// </summary>
        private static Tree GetTree(TALTEREL.ProjectorInformation.TreeNodeBase input)
        {
            try
            {
                var device = input as DeviceInfoBase;

                var result = new Tree();
                result.LastUpdateDate = SystemManager.Instance.LastExecuteDate;
                result.ParentId = input.ParentId;
                result.IsGroup = input.IsGroup;
                result.IconId = GetNodeImage(input);
                result.ModelName = "";
                result.UseNetworkCamera = false;

                // Groups return here with an empty ModelName and UseNetworkCamera false.
                if (null == device)
                {
                    return result;
                }
                result.ModelName = !string.IsNullOrEmpty(device.ModelName) ? device.ModelName : "---";

                // UseNetworkCamera becomes true as soon as one entry in the camera list is a
                // NetworkCameraInfo.
                var cameraList = device.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NetworkCamera);
                foreach (var item in cameraList)
                {
                    var camera = item as NetworkCameraInfo;
                    if (null != camera)
                    {
                        result.UseNetworkCamera = true;
                        break;
                    }
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Chooses an icon name by node kind, checking devices first, then RootGroup, then
        /// GroupInfo. A node matching none of these gets an empty string.
        /// </summary>
        private static string GetNodeImage(TALTEREL.ProjectorInformation.TreeNodeBase node)
        {
            if (node is DeviceInfoBase)
            {
                return GetProjectorNodeImage(node as DeviceInfoBase);
            }
            else if (node is RootGroup)
            {
                return "Group";
            }
            else if (node is GroupInfo)
            {
                // A camera group uses the "Camera2" icon, and any other group uses "Group".
                if ((node as GroupInfo).IsCamera)
                {
                    return "Camera2";
                }
                return "Group";
            }

            return "";
        }

        /// <summary>
        /// Maps the connection state and category number to an icon name. Categories 1 to 1000 give
        /// "Projector&lt;n&gt;", and 1001 to 2000 give "FlatPanel&lt;n-1000&gt;". Example: 12 gives
        /// "Projector12", 1005 gives "FlatPanel5", and 0 or 2500 gives "FlatPanel1".
        /// </summary>
        private static string GetProjectorNodeImage(DeviceInfoBase device)
        {
            var connect = device.ConnectStatus;

            switch (connect)
            {
                case TALTEREL.ProjectorInformation.ProjectorConnectStatus.UncorrespondedModel:
                    return "NetworkError";

                case TALTEREL.ProjectorInformation.ProjectorConnectStatus.DisconnectionFromNetwork:
                    return "DifferentProjector";

                default:
                    try
                    {
                        string type = "FlatPanel";
                        int number = 1;
                        // PJLink model types use one category number shared system-wide instead of
                        // their model's own category.
                        int categoryNumber = (TALTEREL.ModelInformation.ModelDefinitionType.Pjlink == device.ModelType) ? SystemManager.Instance.GetPjLinkCategoryNumber() : device.ModelInformation.Category.Number;

                        if ((0 < categoryNumber) && (categoryNumber < 1001))
                        {
                            type = "Projector";
                            number = categoryNumber;
                        }
                        else if ((1000 < categoryNumber) && (categoryNumber < 2001))
                        {
                            type = "FlatPanel";
                            number = categoryNumber - 1000;
                        }

                        return string.Format("{0}{1}", type, number);
                    }
                    catch
                    {
                        // Any exception leaves the switch, and the method falls through to
                        // "Projector1".
                        break;
                    }
            }

            return "Projector1";
        }

        #endregion Tree

        #region GetDefinitionDataXml

        /// <summary>
        /// 定義ファイルのXML文字列取得処理
        /// </summary>
        /// <returns>XML文字列</returns>
        public static string GetDefinitionDataXml()
        {
            // Returns null when no definition set is loaded or when serialization throws.
            try
            {
                DefinitionSet definitionSet = DefinitionManager.Instance.DefinitionSet;
                if (definitionSet == null)
                {
                    return null;
                }
                return SerializeToXml(definitionSet);

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 指定したオブジェクトをシリアライズし返します
        /// </summary>
        /// <typeparam name="T">シリアライズするデータのもつ型</typeparam>
        /// <param name="obj">シリアライズするデータ</param>
        /// <returns>シリアライズ後のXML文字列</returns>
        private static string SerializeToXml<T>(T obj) where T : class
        {
            // Serializes with XmlSerializer for the static type T into a memory buffer, then
            // decodes the bytes as UTF-8 to return a string.
            if (obj == null) { return null; }

            using (var ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(ms, obj);

                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        #endregion  GetDefinitionDataXml

    }
}
