/*
 * Reads projector, GEO_CUK, gateway, schedule, RMIA and firmware records through
 * PJAWDatabaseSender and turns each into the matching ForSend section object. Each public getter
 * follows one pattern: fetch, give null when the record is missing, otherwise build the section,
 * and on any exception swallow it and give null. Callers therefore see null for both missing and
 * failing data. GEO_CUK status is assembled from smaller helpers that each yield null on their own
 * failure, so one bad part blanks only that part.
 */
using NamedPipe;
using NamedPipe.Client;
using TALTEREL.AppCommunicator;
using PJAWDataList;
using RennoTo;
using RennoTo.Config;
using RennoTo.Data.DataForSending.GeoCukDataSection;
using RennoTo.Exceptions;
using RennoTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RennoTo.Data.PJAWDatabase
{
    internal static class DatabaseData
    {
        /// <summary>
        /// Created by GetGeoCukData on its first call and kept in this static field for later
        /// calls.
        /// </summary>
        private static PipeClient _client = null;

        /// <summary>
        /// 仮登録デバイスのID
        /// </summary>
        private static Guid PROVISIONAL_REGISTRATION_GUID = new Guid("99999999-9999-9999-9999-999999999999");

        /// <summary>
        /// EWS設定情報を取得
        /// </summary>
        public static void GetEwsConfigData(out EWSConfigData resData)
        {
            // Any exception, from the fetch or from the EWSConfigData constructor, ends in a null
            // result rather than propagating.
            try
            {
                // DB取得
                PJAWDataList.EwsConfigData response;
                PJAWDatabaseSender.GetEwsConfigData(out response);
                // A null response means there are no stored settings, and the caller gets null,
                // the same result as a failure.
                if (response == null)
                {
                    resData = null;
                    return;
                }

                // Copies six fields positionally, so their order must match the EWSConfigData
                // constructor.
                resData = new EWSConfigData(response.ApplicationVersion, response.Copyright, response.DefinitionFileVersion, response.LanguageKind, response.TimeDiffFromGmt, response.Interval);
            }
            catch
            {
                resData = null;
                return;
            }
        }

        /// <summary>
        /// デバイス情報を取得
        /// </summary>
        public static void GetDeviceData(ForGuiForSend guiData, out DeviceDataSection resDevice, out CategoryDataSection resCategory)
        {
            // One try covers the whole build. An exception from any ForSend constructor, or a
            // device with a null Common during sorting, sets both outputs to null instead of
            // returning partial data.
            try
            {
                // DB取得
                Dictionary<Guid, PJAWDataList.DeviceInfo> deviceList;
                PJAWDatabaseSender.GetDeviceList(out deviceList);
                if (deviceList == null)
                {
                    resDevice = null;
                    resCategory = null;
                    return;
                }

                List<TreeNodeForSend> tree = new List<TreeNodeForSend>();
                List<DeviceBaseDataForSend> basedata = new List<DeviceBaseDataForSend>();
                List<DeviceStatusForSend> status = new List<DeviceStatusForSend>();
                List<InSignalForSend> inSignal = new List<InSignalForSend>();
                List<AcInForSend> acIn = new List<AcInForSend>();
                List<TempForSend> temp = new List<TempForSend>();
                List<FanForSend> fan = new List<FanForSend>();
                List<ErrorForSend> error = new List<ErrorForSend>();
                List<MainteForSend> mainte = new List<MainteForSend>();
                List<AroundDeviceForSend> aroundDeviceList = new List<AroundDeviceForSend>();
                var menuSettings = new MenuSettingsList();

                // データ作成ループ
                foreach (KeyValuePair<Guid, PJAWDataList.DeviceInfo> deviceInfo in deviceList)
                {
                    // TreeForSend作成
                    if (deviceInfo.Value.Tree != null)
                    {
                        // The tree is built from the unsorted dictionary, so its order is whatever
                        // GetDeviceList returned, and the provisional device is not skipped here.
                        // GetTreeData returns null on error, which drops only that node.
                        TreeNodeForSend treeForSend = GetTreeData(deviceInfo.Key, deviceInfo.Value);
                        if (treeForSend != null)
                        {
                            tree.Add(treeForSend);
                        }
                    }
                }

                {
                    // 親名、名前、IDでソートを行う。
                    IEnumerable<KeyValuePair<Guid, PJAWDataList.DeviceInfo>> query = deviceList
                        .OrderBy(item => item.Value.Common.ParentName)
                        .ThenBy(item => item.Value.Common.Name)
                        .ThenBy(item => item.Key);

                    // 辞書に戻す。
                    deviceList = query.ToDictionary(item => item.Key, item => item.Value);
                }

                // データ作成ループ
                foreach (KeyValuePair<Guid, PJAWDataList.DeviceInfo> deviceInfo in deviceList)
                {
                    // The dictionary was rebuilt from a query sorted by ParentName, then Name,
                    // then Key. This loop, and every category list it fills, relies on the rebuilt
                    // Dictionary enumerating in that insertion order. The provisional all-nines
                    // GUID is skipped here for every category.
                    if (deviceInfo.Key == PROVISIONAL_REGISTRATION_GUID)
                    {
                        // 仮登録デバイスは除く
                        continue;
                    }

                    // DeviceBaseDataForSend作成
                    if (deviceInfo.Value.DeviceBaseData != null)
                    {
                        // GetDeviceBaseData catches its own errors and returns null, so one
                        // malformed base record is left out while the other devices still go
                        // through.
                        DeviceBaseDataForSend baseData = GetDeviceBaseData(deviceInfo.Key, deviceInfo.Value);
                        if (baseData != null)
                        {
                            basedata.Add(baseData);
                        }
                    }

                    // DeviceStatusForSend作成
                    if (deviceInfo.Value.DeviceStatus != null)
                    {
                        // These category constructors run without a local catch, so a throw here
                        // fails the whole method.
                        DeviceStatusForSend deviceStatus = new DeviceStatusForSend(deviceInfo.Key, deviceInfo.Value.DeviceStatus);
                        status.Add(deviceStatus);
                    }

                    // InSignalForSend作成
                    if (deviceInfo.Value.InSignal != null)
                    {
                        InSignalForSend inSignalForSend = new InSignalForSend(deviceInfo.Key, deviceInfo.Value.InSignal);
                        inSignal.Add(inSignalForSend);
                    }

                    // AcInForSend作成
                    if (deviceInfo.Value.AcIn != null)
                    {
                        AcInForSend acInForSend = new AcInForSend(deviceInfo.Key, deviceInfo.Value.AcIn);
                        acIn.Add(acInForSend);
                    }

                    // TempForSend作成
                    if (deviceInfo.Value.Temperature != null)
                    {
                        TempForSend tempForSend = new TempForSend(deviceInfo.Key, deviceInfo.Value.Temperature);
                        temp.Add(tempForSend);
                    }

                    // FanForSend作成
                    if (deviceInfo.Value.Fan != null)
                    {
                        FanForSend fanForSend = new FanForSend(deviceInfo.Key, deviceInfo.Value.Fan);
                        fan.Add(fanForSend);
                    }

                    // ErrorForSend作成
                    if (deviceInfo.Value.Error != null)
                    {
                        ErrorForSend errorForSend = new ErrorForSend(deviceInfo.Key, deviceInfo.Value.Error);
                        error.Add(errorForSend);
                    }

                    // MainteForSend作成
                    if (deviceInfo.Value.Maintenance != null)
                    {
                        MainteForSend mainteForSend = new MainteForSend(deviceInfo.Key, deviceInfo.Value.Maintenance);
                        mainte.Add(mainteForSend);
                    }

                    // AroundDeviceForSend作成
                    if (deviceInfo.Value.AroundDevice != null)
                    {
                        AroundDeviceForSend aroundDeviceForSend = new AroundDeviceForSend(deviceInfo.Key, deviceInfo.Value.AroundDevice);
                        aroundDeviceList.Add(aroundDeviceForSend);
                    }

                    // MenuSettingForSend作成
                    if (deviceInfo.Value.MenuSettings is not null)
                    {
                        // Menu settings use the device key and the record's LastUpdateDate, both
                        // passed through ToForSendValue, plus the settings converted into
                        // SettingsForSend.
                        var menuSettingsForSend = new MenuSettings.SettingsForSend(deviceInfo.Value.MenuSettings);
                        menuSettings.Add(new MenuSettings(deviceInfo.Key.ToForSendValue(), deviceInfo.Value.MenuSettings.LastUpdateDate.ToForSendValue(), menuSettingsForSend));
                    }
                }

                // DeviceData作成
                resDevice = new DeviceDataSection(tree, basedata);
                // guiData is not read in this method and is only handed on to CategoryDataSection.
                resCategory = new CategoryDataSection(status, inSignal, acIn, temp, fan, error, mainte, aroundDeviceList, guiData, menuSettings);

            }
            catch
            {
                resDevice = null;
                resCategory = null;
                return;
            }
        }

        /// <summary>
        /// Builds one tree node from the Tree record and the Common names. The caller has already
        /// checked Tree for null. A null Common or any constructor error returns null, so only that
        /// node is skipped.
        /// </summary>
        private static TreeNodeForSend GetTreeData(Guid id, PJAWDataList.DeviceInfo info)
        {
            try
            {
                return new TreeNodeForSend(
                    id, info.Tree.ParentId
                    , info.Common.Name, info.Common.ParentName
                    , info.Tree.IsGroup, info.Tree.ModelName
                    , info.Tree.UseNetworkCamera, info.Tree.IconId
                    , info.Tree.LastUpdateDate.ToForSendValue()
                );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the base record field by field in the constructor's positional order, with Common
        /// supplying the parent name and name. A null Common or a constructor exception gives null,
        /// which GetDeviceData drops.
        /// </summary>
        private static DeviceBaseDataForSend GetDeviceBaseData(Guid id, PJAWDataList.DeviceInfo info)
        {
            try
            {
                return new DeviceBaseDataForSend(
                    id, info.DeviceBaseData.LastUpdateDate
                    , info.Common.ParentName, info.Common.Name, info.DeviceBaseData.ModelName, info.DeviceBaseData.SerialNumber
                    , info.DeviceBaseData.IpAddress
                    , info.DeviceBaseData.MainVersion, info.DeviceBaseData.SubVersion
                    , info.DeviceBaseData.NetworkVersion
                    , info.DeviceBaseData.Memo1, info.DeviceBaseData.Memo2
                    , info.DeviceBaseData.Manufacturer
                    , info.DeviceBaseData.IsOperatingMode, info.DeviceBaseData.IsPowerReductionSetting, info.DeviceBaseData.IsLongLifeSetting
                    , info.DeviceBaseData.SupportPartsType
                );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the GEO_CUK section from three independent reads. Each reader returns null on its
        /// own failure, so the section can hold null parts, and resData is null only when the pipe
        /// client or the section constructor throws.
        /// </summary>
        public static void GetGeoCukData(out GeoCukDataSection resData)
        {
            try
            {
                // The pipe client is made on the first call and reused later. If creating it
                // throws, _client stays null, so the next call tries again.
                if (_client == null)
                {
                    _client = new PipeClient(PipeClient.Name.RennoTo2);
                }

                ProjectList resProjectList = GetProjectList();
                CukStatus resCukStatus = GetCukStatus();
                AdjustmentHistory resAdjustmentHistory = GetAdjustHistory();

                resData = new GeoCukDataSection(resProjectList, resCukStatus, resAdjustmentHistory);
            }
            catch
            {
                resData = null;
                return;
            }
        }

        /// <summary>
        /// GEO_CUK プロジェクト一覧取得
        /// </summary>
        /// <returns></returns>
        private static ProjectList GetProjectList()
        {
            try
            {
                PJAWDataList.GeoCukProjectList response;
                PJAWDatabaseSender.GetProjectList(out response);
                if (response == null)
                {
                    return null;
                }

                // A null ProjectList inside the response throws in the foreach and ends in null
                // via the catch. An empty one gives a list with a count of 0.
                List<GeoCukProject> list = new List<GeoCukProject>();
                foreach (var pro in response.ProjectList)
                {
                    list.Add(new GeoCukProject(
                        pro.ProjectName, pro.LastResult, pro.LastTime, pro.Target, pro.AdjustmentItems, pro.RecalibComb, pro.ChkMisalignComb, pro.Mode
                        ));
                }
                // The count sent is the number of converted entries, so it always equals the
                // length of the wrapped list; for three projects it is 3.
                return new ProjectList(response.LastUpdateDate.ToForSendValue(), list.Count, new GeoCukProjectListForSend(list));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// GEO_CUK状態情報を取得する
        /// </summary>
        /// <returns></returns>
        private static CukStatus GetCukStatus()
        {
            try
            {
                PJAWDataList.GeoCukStatus response;
                PJAWDatabaseSender.GetCukStatus(out response);
                if (response == null)
                {
                    return null;
                }

                // With no project name, the whole status is null, whatever the other fields hold.
                if (string.IsNullOrEmpty(response.AdjustProjectName))
                {
                    return null;
                }

                // Each misalignment list is rebuilt entry by entry from the database records. A
                // null source list throws, and the catch returns a null status.
                List<DataForSending.GeoCukDataSection.CameraMisalignmentInfo> cameraMisalignmentList = new List<DataForSending.GeoCukDataSection.CameraMisalignmentInfo>();

                foreach (var data in response.CameraMisalignmentList)
                {
                    cameraMisalignmentList.Add(new DataForSending.GeoCukDataSection.CameraMisalignmentInfo(data.Equipment, data.X, data.Y));
                }

                List<DataForSending.GeoCukDataSection.ProjectorMisalignmentInfo> projectorMisalignmentList = new List<DataForSending.GeoCukDataSection.ProjectorMisalignmentInfo>();
                foreach (var data in response.ProjectorMisalignmentList)
                {
                    projectorMisalignmentList.Add(new DataForSending.GeoCukDataSection.ProjectorMisalignmentInfo(data.Equipment, data.X, data.Y));
                }

                var defocusPJList = new List<DataForSending.GeoCukDataSection.DefocusPJ>();
                foreach (var data in response.DefocusPJ)
                {
                    // Each item is passed straight in as the Equipment name.
                    defocusPJList.Add(new DataForSending.GeoCukDataSection.DefocusPJ(data));
                }
                
                // Message parts are optional. MakeMessages and the Make helpers return null for a
                // missing message or one whose constructor throws, so CukStatus can receive null
                // for any of them.
                return new CukStatus(
                    response.AdjustProjectName, response.AdjustStatus, response.AdjustProgress, response.AdjustErrorCode, response.AdjustEstimatedTime,
                    MakeMessages(response.ResultMessage, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.ResultMessages(jaJP, enUS, zhCHS)),
                    MakeMessages(response.ErrorEquipmentMessage, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.ErrorEquipmentMessages(jaJP, enUS, zhCHS)),
                    MakeNotification(response.LimitNotificationMessage, response.LimitNotificationDetailMessage),
                    new DataForSending.GeoCukDataSection.CameraMisalignmentList(cameraMisalignmentList),
                    new DataForSending.GeoCukDataSection.ProjectorMisalignmentList(projectorMisalignmentList),
                    MakeColorShift(response.ColorShift), MakeBlackLevelShift(response.BlackLevelShift), MakeWhiteBalanceShift(response.WhiteBalanceShift),
                    new DataForSending.GeoCukDataSection.DefocusPJList(defocusPJList)
                    );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shared factory for the three-language message types. Null input gives default(T). Any
        /// exception from the factory is also turned into default(T), such as the ArgumentException
        /// that BlackLevelShiftMessages raises when all three texts are null or empty.
        /// </summary>
        private static T MakeMessages<T>(PJAWDataList.GeoCukMessage messages, Func<string, string, string, T> func)
        {
            try
            {
                if (messages == null)
                {
                    return default;
                }
                return func(messages.jaJP, messages.enUS, messages.zhCHS);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Builds a Notification whenever the constructors accept their arguments, passing null
        /// parts through when the source messages are missing. It returns null only if one of those
        /// constructors throws.
        /// </summary>
        private static DataForSending.GeoCukDataSection.Notification MakeNotification(PJAWDataList.GeoCukMessage notifyMessages, PJAWDataList.GeoCukMessage notifyDetailes)
        {
            try
            {
                var messages = MakeMessages(notifyMessages, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.NotificationMessages(jaJP, enUS, zhCHS));
                var footer = MakeMessages(notifyDetailes, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.NotificationDetailesMessage(jaJP, enUS, zhCHS));
                var notification = new DataForSending.GeoCukDataSection.NotificationDetailes(footer);
                return new DataForSending.GeoCukDataSection.Notification(messages, notification);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps the messages only when MakeMessages produced some; otherwise the shift is reported
        /// as null. An exception from the ColorShift constructor is not caught here and makes
        /// GetCukStatus return null.
        /// </summary>
        private static DataForSending.GeoCukDataSection.ColorShift MakeColorShift(PJAWDataList.GeoCukMessage messages)
        {
            var data = MakeMessages(messages, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.ColorShiftMessages(jaJP, enUS, zhCHS));

            if (data != null)
            {
                return new DataForSending.GeoCukDataSection.ColorShift(data);
            }
            return null;
        }
        /// <summary>
        /// Example: texts ("", null, "") make BlackLevelShiftMessages throw, MakeMessages turns
        /// that into null, and this returns null. With one text present, a BlackLevelShift is
        /// returned, and its own null check cannot fire.
        /// </summary>
        private static DataForSending.GeoCukDataSection.BlackLevelShift MakeBlackLevelShift(PJAWDataList.GeoCukMessage messages)
        {
            var data = MakeMessages(messages, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.BlackLevelShiftMessages(jaJP, enUS, zhCHS));

            if (data != null)
            {
                return new DataForSending.GeoCukDataSection.BlackLevelShift(data);
            }
            return null;
        }
        /// <summary>
        /// Same flow as the black-level helper: missing or all-empty texts give null, otherwise a
        /// WhiteBalanceShift wrapping the messages is returned.
        /// </summary>
        private static DataForSending.GeoCukDataSection.WhiteBalanceShift MakeWhiteBalanceShift(PJAWDataList.GeoCukMessage messages)
        {
            var data = MakeMessages(messages, (jaJP, enUS, zhCHS) => new DataForSending.GeoCukDataSection.WhiteBalanceShiftMessages(jaJP, enUS, zhCHS));

            if (data != null)
            {
                return new DataForSending.GeoCukDataSection.WhiteBalanceShift(data);
            }
            return null;
        }

        /// <summary>
        /// Gives public access to the status read alone and does not create the pipe client that
        /// GetGeoCukData sets up.
        /// </summary>
        public static CukStatus GetGeoCukStatus()
        {
            return GetCukStatus();
        }

        /// <summary>
        /// GEO_CUK調整履歴情報取得
        /// </summary>
        /// <returns></returns>
        private static AdjustmentHistory GetAdjustHistory()
        {
            try
            {
                PJAWDataList.GeoCukAdjustHistory response;
                PJAWDatabaseSender.GetAdjustHistory(out response);
                if (response == null)
                {
                    return null;
                }

                // Entries are added in the order the database returns them. A null HistoryList
                // throws and yields a null history.
                AdjustmentHistoryList list = new AdjustmentHistoryList();
                foreach (var data in response.HistoryList)
                {
                    list.Add(new AdjustmentHistoryInfo(data.SaveDateTime, data.ProjectName, data.AdjustmentResult, data.ErrorCode, data.NotHaveLimitNotification));
                }

                // The update time comes from the database record, converted with ToForSendValue.
                return new AdjustmentHistory(response.LastUpdateDate.ToForSendValue(), list);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// GW設定を取得する
        /// </summary>
        public static void GetGwConfigData(out GWConfigData resData)
        {
            try
            {
                PJAWDataList.GwConfigData response;
                PJAWDatabaseSender.GetGwConfigData(out response);
                if (response == null)
                {
                    resData = null;
                    return;
                }

                // Settings takes its seven values positionally, so their order must match its
                // constructor. The result is wrapped in GWConfigData.
                resData = new GWConfigData(new Settings(response.IntervalOfGettingStatus, response.KeepAliveInterval, response.AllowControl, response.GatewayDataSendTime
                    ,response.AllowSendImage, response.UnlockPassword, response.InitialSendTime));
            }
            catch
            {
                resData = null;
                return;
            }

        }

        /// <summary>
        /// スケジュール情報を取得
        /// </summary>
        public static void GetScheduleData(out IXRITECScheduleDataSection resData)
        {
            try
            {
                List<PJAWDataList.ScheduleInfo> response;
                PJAWDatabaseSender.GetScheduleList(out response);
                if (response == null)
                {
                    resData = null;
                    return;
                }

                ScheduleInfoList list = new ScheduleInfoList();
                foreach (var data in response)
                {
                    // Each schedule gets its own CommandList, filled from that schedule's commands
                    // in order. A null CommandList on any entry throws, and the whole result
                    // becomes null.
                    CommandList commandList = new CommandList();
                    foreach (var com in data.CommandList)
                    {
                        commandList.Add(new CommandForSend(com.Command, com.Time));
                    }

                    list.Add(new ScheduleInfo(
                        data.ScheduleIndex, data.DeviceID, data.RepeatSetting, data.ActionDate, data.ActionWeek, data.ActionTime, commandList
                        ));
                }

                // The list's timestamp is the local time at which it is built here, not a value
                // read from the database.
                resData = new IXRITECScheduleDataSection(new ScheduleList(DateTime.Now, list));
            }
            catch
            {
                resData = null;
                return;
            }

        }

        /// <summary>
        /// RMIAデータ取得
        /// </summary>
        public static void GetRmiaData(out RMIADataSection resData)
        {
            try
            {
                PJAWDataList.RmiaData response;
                PJAWDatabaseSender.GetRmiaData(out response);
                if (response == null)
                {
                    resData = null;
                    return;
                }

                // Wraps the three RMIA component versions in one RMIAVersion.
                resData = new RMIADataSection(new RMIAVersion(response.RMIAGeoProVersion, response.RMIACukVersion, response.RMIAWebServiceVersion));
            }
            catch
            {
                resData = null;
                return;
            }
        }

        /// <summary>
        /// ファームウェア更新状態を取得する。
        /// </summary>
        public static void GetFirmwareUpdateResult(out FirmwareUpdateSection resData)
        {
            try
            {
                PJAWDataList.FirmwareUpdateResult response;
                PJAWDatabaseSender.GetFirmwareUpdateResult(out response);
                if (response == null)
                {
                    resData = null;
                    return;
                }

                // The database's ResultList is passed to FirmwareUpdateStatus together with the
                // local time of this call.
                resData = new FirmwareUpdateSection(new FirmwareUpdateStatus(DateTime.Now, response.ResultList));
            }
            catch
            {
                resData = null;
                return;
            }
        }

    }
}
