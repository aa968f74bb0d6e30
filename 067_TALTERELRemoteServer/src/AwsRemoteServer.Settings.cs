/*
 * Serves the settings calls of the remote interface by reading and writing configuration through
 * the AdvanceWarningInterface singleton and converting between its objects and the remote data
 * classes. The notification and temperature setters take the client's before and changed copies,
 * pass each field through checkChengedValue, and then save the whole configuration in one call.
 * The gateway setters read the stored object, overwrite chosen fields and save it back, and turn
 * any exception into GW_SETTING_SAVING_ERROR. Device control is queued per session as an
 * AwsTransaction, and its results are fetched later with the same session id.
 * SetGeoCukAdjustResult stores Geo Cuk adjustment results in the shared CameraCalibrationInfo
 * singleton, and GetGeoCukAdjustResult reads them back, so a read returns whatever the last write
 * left there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.DigitalLink;
using TALTEREL.RemoteServer.Command;
using TALTEREL.RemoteServer.TransactionManager;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;
using TALTEREL.GatewayConfig;
using TALTEREL.CukAdjustmentResultLog;
// The status returned to the client (its input/output lists are the remote interface's).
using DigitalLinkStatus = TALTEREL.RemoteInterface.Data.DigitalLink.DigitalLinkStatus;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// AWSのRemote機能を実装するクラス
    /// </summary>
    public partial class AwsRemoteServer : AwsRemoteInterface
    {

        /// <summary>
        /// Notification設定を取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>設定情報</returns>
        public NotifySetting GetNotifySetting(Guid session_id)
        {
        	// The configuration is read on each call and nothing is kept in this class, so the
        	// reply shows what the configuration holds at that moment. No try block surrounds the
        	// read, so an exception from it reaches the caller.
        	var configuration = AdvanceWarningInterface.Instance.GetConfiguration();
        	// Mail and Snmp use nested object initializers without new, which in C# set properties
        	// on the objects those getters already return. NotifySetting must therefore create
        	// those objects itself, or this initializer throws NullReferenceException. Each
        	// category (replacement, cleaning, overhaul) maps to one configuration section holding
        	// its threshold in days and its two enable flags.
        	NotifySetting ret = new NotifySetting()
            {
            	
                Replace = configuration. Notification.NotifySettingPartsReplacement.NotifyThresholdDays,
                Cleaning = configuration.Notification.NotifySettingPartsCleaning.NotifyThresholdDays,
                Overhaul = configuration.Notification.NotifySettingOverhaul.NotifyThresholdDays,
                Mail = {
                    Replace = configuration.Notification.NotifySettingPartsReplacement.EnableNotifyMail,
                    Cleaning = configuration.Notification.NotifySettingPartsCleaning.EnableNotifyMail,
                    Overhaul = configuration.Notification.NotifySettingOverhaul.EnableNotifyMail
                },
                Snmp = {
                    Replace = configuration.Notification.NotifySettingPartsReplacement.EnableNotifySnmp,
                    Cleaning = configuration.Notification.NotifySettingPartsCleaning.EnableNotifySnmp,
                    Overhaul = configuration.Notification.NotifySettingOverhaul.EnableNotifySnmp,
                },
                IsNotifyContinuousOperation = configuration.Notification.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation,
                ContinuousOperationTimeMinutes = configuration.Notification.ContinuousOperationConfig.ContinuousOperationTimeMinutes,
                DioDevicePowerOff = configuration.Notification.DioSetting.DioDevicePowerOff,
                DioDeviceNoSignal = configuration.Notification.DioSetting.DioDeviceNoSignal,
            };
            return ret;
        }
        
        /// <summary>
        /// Notification設定を更新
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before">更新前の設定</param>
        /// <param name="changed">更新後の設定</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetNotifySetting(Guid session_id, NotifySetting before, NotifySetting changed)
        {
            // Each field below is passed as three values: the client's value before editing, the
            // client's edited value and the value stored now. Whatever checkChengedValue returns
            // becomes the new stored value. session_id is not read in this method.
            var config = AdvanceWarningInterface.Instance.GetConfiguration();

            //Noitfy予告日数を反映
            config.Notification.NotifySettingPartsReplacement.NotifyThresholdDays        = checkChengedValue(before.Replace,   changed.Replace,   config.Notification.NotifySettingPartsReplacement.NotifyThresholdDays);
            config.Notification.NotifySettingPartsCleaning.NotifyThresholdDays           = checkChengedValue(before.Cleaning,  changed.Cleaning,  config.Notification.NotifySettingPartsCleaning.NotifyThresholdDays);
            config.Notification.NotifySettingOverhaul.NotifyThresholdDays                = checkChengedValue(before.Overhaul,  changed.Overhaul,  config.Notification.NotifySettingOverhaul.NotifyThresholdDays);

            //メール通知有効・無効を反映
            config.Notification.NotifySettingPartsReplacement.EnableNotifyMail = checkChengedValue(before.Mail.Replace, changed.Mail.Replace, config.Notification.NotifySettingPartsReplacement.EnableNotifyMail);
            // The mail and SNMP flags come from the nested Mail and Snmp objects of both before
            // and changed, so each argument must carry them non-null, or reading them throws
            // NullReferenceException before anything is saved.
            config.Notification.NotifySettingPartsCleaning.EnableNotifyMail    = checkChengedValue(before.Mail.Cleaning, changed.Mail.Cleaning, config.Notification.NotifySettingPartsCleaning.EnableNotifyMail);
            config.Notification.NotifySettingOverhaul.EnableNotifyMail         = checkChengedValue(before.Mail.Overhaul, changed.Mail.Overhaul, config.Notification.NotifySettingOverhaul.EnableNotifyMail);

            //SNMP通知有効・無効を反映
            config.Notification.NotifySettingPartsReplacement.EnableNotifySnmp = checkChengedValue(before.Snmp.Replace, changed.Snmp.Replace, config.Notification.NotifySettingPartsReplacement.EnableNotifySnmp);
            config.Notification.NotifySettingPartsCleaning.EnableNotifySnmp    = checkChengedValue(before.Snmp.Cleaning, changed.Snmp.Cleaning, config.Notification.NotifySettingPartsCleaning.EnableNotifySnmp);
            config.Notification.NotifySettingOverhaul.EnableNotifySnmp         = checkChengedValue(before.Snmp.Overhaul, changed.Snmp.Overhaul, config.Notification.NotifySettingOverhaul.EnableNotifySnmp);

            //連続運転経過通知有効・無効を反映
            config.Notification.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation = checkChengedValue(before.IsNotifyContinuousOperation, changed.IsNotifyContinuousOperation, config.Notification.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation);
            //連続運転経過時間を反映
            config.Notification.ContinuousOperationConfig.ContinuousOperationTimeMinutes = checkChengedValue(before.ContinuousOperationTimeMinutes, changed.ContinuousOperationTimeMinutes, config.Notification.ContinuousOperationConfig.ContinuousOperationTimeMinutes);

            //DIO状態通知設定を反映
            config.Notification.DioSetting.DioDevicePowerOff = checkChengedValue(before.DioDevicePowerOff, changed.DioDevicePowerOff, config.Notification.DioSetting.DioDevicePowerOff);
            // No field is saved on its own. The merged object is passed to SaveConfiguration once
            // after this, and that call's ErrorId is what the client receives.
            config.Notification.DioSetting.DioDeviceNoSignal = checkChengedValue(before.DioDeviceNoSignal, changed.DioDeviceNoSignal, config.Notification.DioSetting.DioDeviceNoSignal);

            //設定を保存
            return AdvanceWarningInterface.Instance.SaveConfiguration(config);
        }

        /// <summary>
        /// GW送信設定を取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>設定情報</returns>
        public GwSetting GetGwSetting(Guid session_id)
        {
            // The stored gateway setting is read, and its fields are copied one by one into a new
            // remote GwSetting, so the caller gets the remote class and not the stored object.
            var GwSetting = AdvanceWarningInterface.Instance.GetGwSetting();

            // RestoreFlg is read out here, but SetGwSetting does not write it, so it keeps its
            // stored value. It is also reported through GetGwServerInfo.
            GwSetting ret = new GwSetting()
            {
                Interval              = GwSetting.Interval,
                KeepAlive             = GwSetting.KeepAlive,
                GwDataSendTime        = GwSetting.GwDataSendTime,
                AllowControl          = GwSetting.AllowControl,
                RestoreFlg            = GwSetting.RestoreFlg,
                AllowSendImage        = GwSetting.AllowSendImage,
                UnlockPassword        = GwSetting.UnlockPassword,

            };
            return ret;
        }

        /// <summary>
        /// GW送信設定を登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="setting">設定情報</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetGwSetting(Guid session_id, GwSetting setting)
        {
            // Any exception thrown inside is mapped to GW_SETTING_SAVING_ERROR and its details are
            // dropped. That includes one from reading the stored setting, one from a null setting
            // argument, and one from the save. An ErrorId from a save that returns normally passes
            // through as it is.
            try
            {
                //現在のGW送信設定を取得する
                var setTing = AdvanceWarningInterface.Instance.GetGwSetting();

                //GW送信設定をセットする
                setTing.Interval              = setting.Interval;
                // Because the stored object is edited instead of a new one, every field not
                // assigned below, such as RestoreFlg, keeps its stored value when the object is
                // saved.
                setTing.KeepAlive             = setting.KeepAlive;
                setTing.GwDataSendTime        = setting.GwDataSendTime;
                setTing.AllowControl          = setting.AllowControl;
                setTing.AllowSendImage        = setting.AllowSendImage;
                setTing.UnlockPassword        = setting.UnlockPassword;
               
                // The save call's error code is returned directly, so its NO_ERROR is the only
                // success signal the client gets.
                return AdvanceWarningInterface.Instance.SetGwSetting(setTing);
            }
            catch (Exception)
            {
                return ErrorId.GW_SETTING_SAVING_ERROR;
            }
        }

        /// <summary>
        /// GWサーバー情報を取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>GWサーバー情報</returns>
        public GwServerInfo GetGwServerInfo(Guid session_id)
        {
            // Server info and the live connection state come from two separate calls, so
            // ConnectionStatus reflects the moment of this read, not the moment the info was
            // stored.
            var GwSetting = AdvanceWarningInterface.Instance.GetGwServerInfo();

            // ConnectionStatus is a string: the boolean from GetGwConnectionStatus becomes the
            // lowercase text true or false. The password is returned as stored, together with the
            // other fields.
            GwServerInfo Info = new GwServerInfo()
            {
                DestinationType = GwSetting.DestinationType,
                ServerAddress   = GwSetting.ServerAddress,
                ServerPort      = GwSetting.ServerPort,
                Username        = GwSetting.Username,
                Password        = GwSetting.Password,
                LocationId      = GwSetting.LocationId,
                LocationInfo    = GwSetting.LocationInfo,
                LsTxtOrXml      = GwSetting.LsTxtOrXml,
                LsDataSaveFolder      = GwSetting.LsDataSaveFolder,
                ConnectionStatus      = AdvanceWarningInterface.Instance.GetGwConnectionStatus() ? "true" : "false",
                RestoreFlg            = GwSetting.RestoreFlg,
            };
            return Info;
        }

        /// <summary>
        /// GWサーバー情報を登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetGwServerInfo(Guid session_id, GwServerInfo info)
        {
            // This uses the same read, overwrite and save pattern as SetGwSetting. The stored info
            // supplies every field not copied below, such as RestoreFlg. Any exception, including
            // one from a null info, becomes GW_SETTING_SAVING_ERROR.
            try
            {
                //現在のGW送信設定を取得する
                var setting = AdvanceWarningInterface.Instance.GetGwServerInfo();

                //GW送信設定をセットする
                setting.DestinationType   = info.DestinationType;
                setting.ServerAddress     = info.ServerAddress;
                setting.ServerPort        = info.ServerPort;
                setting.Username          = info.Username;
                setting.Password          = info.Password;
                setting.LocationId        = info.LocationId;
                setting.LocationInfo      = info.LocationInfo;
                setting.LsTxtOrXml        = info.LsTxtOrXml;
                setting.LsDataSaveFolder  = info.LsDataSaveFolder;
                return AdvanceWarningInterface.Instance.SetGwServerInfo(setting);
            }
            catch (Exception)
            {
                return ErrorId.GW_SETTING_SAVING_ERROR;
            }
        }

        /// <summary>
        /// タブレット証明書を登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetGwServerInfoWithFile(Guid session_id, string path)
        {
            // The path is passed on unchanged with no check made here, and the ErrorId of
            // SetGwServerInfoWithFile is returned. Only an exception thrown by that call is turned
            // into GW_SETTING_SAVING_ERROR.
            try
            {
                //タブレット証明書を登録する
                return AdvanceWarningInterface.Instance.SetGwServerInfoWithFile(path);
            }
            catch (Exception)
            {
                return ErrorId.GW_SETTING_SAVING_ERROR;
            }
        }

        /// <summary>
        /// GWロック解除パスを取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>ロック解除password</returns>
        public string GetGwLockPass(Guid session_id)
        {
            // This reads the same stored gateway setting as GetGwSetting and returns only its
            // UnlockPassword. No try block is used, so an exception from the read reaches the
            // caller.
            var GwSetting = AdvanceWarningInterface.Instance.GetGwSetting();
            return GwSetting.UnlockPassword;
        }

        /// <summary>
        /// GWロック解除パスを登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="pass">ロック解除password</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetGwLockPass(Guid session_id, String pass)
        {
            // Only UnlockPassword is replaced. All other gateway fields keep their stored values,
            // because the stored object is edited and saved back whole. A null pass is stored as
            // given, since nothing here checks it.
            try
            {  
                //現在のGW送信設定を取得する
                var GwSetting = AdvanceWarningInterface.Instance.GetGwSetting();

                //GW送信設定をセットする
                GwSetting.UnlockPassword        = pass;
               
                return AdvanceWarningInterface.Instance.SetGwSetting(GwSetting);
            }
            catch (Exception)
            {
                return ErrorId.GW_SETTING_SAVING_ERROR;
            }
        }

        /// <summary>
        /// 拠点情報送信
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetLocationInfo(Guid session_id, GwServerInfo info)
        {
            // Unlike SetGwServerInfo, only the user name, password, location ID and server address
            // are copied from info. The object is passed to SetLocationInfo rather than
            // SetGwServerInfo. Destination type, port, location text and the Ls fields keep their
            // stored values in the object sent.
            try
            {
                //現在のGW送信設定を取得する
                var setting = AdvanceWarningInterface.Instance.GetGwServerInfo();

                //拠点情報送信先をセットする
                setting.Username          = info.Username;
                setting.Password          = info.Password;
                setting.LocationId        = info.LocationId;
                setting.ServerAddress     = info.ServerAddress;
                return AdvanceWarningInterface.Instance.SetLocationInfo(setting);
            }
            catch (Exception)
            {
                return ErrorId.GW_SETTING_SAVING_ERROR;
            }
        }

        /// <summary>
        /// 温度表示単位設定を登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetTemperatureInfoSetting(Guid session_id, TemperatureInfoSetting before, TemperatureInfoSetting changed)
        {
            
            // This uses the same before/changed merge as SetNotifySetting, but only for the
            // UnitType field of the temperature section, and it returns SaveConfiguration's
            // ErrorId. There is no try block, so a null before or changed throws to the caller.
            var config = AdvanceWarningInterface.Instance.GetConfiguration();

            //単位情報を反映
            config.TemperatureInfo.UnitType = checkChengedValue(before.UnitType,   changed.UnitType,   config.TemperatureInfo.UnitType);

            //設定を保存
            return AdvanceWarningInterface.Instance.SaveConfiguration(config);
            
        }

        /// <summary>
        /// 処理のキャンセル
        /// </summary>
        /// <param name="session_id">セッションID</param>
        public void CancelTransaction(Guid session_id)
        {
            // Only the session id is passed to the transaction manager, which does the removal.
            // This method returns nothing, so the client learns no outcome of the cancellation.
            AwsTransactionManager.Instance.RemoveAllTransaction(session_id);
        }

        /// <summary>
        /// 定義ファイルバージョン情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetDefinitionInfo(Guid session_id, out DefinitionInfo info)
        {
            // info is created first so that the out parameter is assigned on every path, as C#
            // requires. On an error the caller gets this empty DefinitionInfo together with the
            // error code.
            info = new DefinitionInfo();
            Version version;
            List<string> files;
            
            // The version and file list are copied into info only when this call reports NO_ERROR.
            // Any other code is returned unchanged, and info keeps its defaults.
            ErrorId error = AdvanceWarningInterface.Instance.GetDefinitionInfos(out version, out files);
            if (error != ErrorId.NO_ERROR)
            {
                return error;
            }
            
            info.Version = version;
            info.Files = files;
            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// DigitalLinkスイッチャー状態更新
        /// </summary>
        /// <param name="projectorId"></param>
        /// <param name="digitalLinkId"></param>
        public ErrorId UpdateDigitalLinkStatus(Guid projectorId, Guid digitalLinkId)
        {
            // This forwards the refresh request for one switcher of one projector and returns the
            // interface's ErrorId; no session id is involved. GetDigitalLinkStatus reads the
            // status held on the switcher node looked up by the same two ids.
            return AdvanceWarningInterface.Instance.UpdateDigitalLinkStatus(projectorId, digitalLinkId);
        }

        /// <summary>
        /// DigitalLinkスイッチャー状態を取得
        /// </summary>
        /// <param name="projectorId"></param>
        /// <param name="digitalLinkId"></param>
        public RemoteDigitalLinkSwitcherInfo GetDigitalLinkStatus(Guid projectorId, Guid digitalLinkId)
        {
            // null is the reply for every failed lookup: an unknown projector, a node that is not
            // a DeviceInfoBase, no switcher among its around devices, or no switcher with the
            // given id.
            RemoteDigitalLinkSwitcherInfo returnInfo = null;
            DigitalLinkSwitcherInfo searchedInfo = null;

            //プロジェクターを検索する
            var projector = AdvanceWarningInterface.Instance.GetNode(projectorId);
            if (projector == null) //見つかる前にnullならreturn
            {
                return returnInfo;
            }

            //見つかったなら上位があるかを確認して検索する
            if (projector != null && projector is TALTEREL.ProjectorInformation.DeviceInfoBase)
            {
                //プロジェクターの周辺機器にあるデジタルリンクスイッチャーを検索
                var aroundDevices = (projector as TALTEREL.ProjectorInformation.DeviceInfoBase).AroundDeviceInfos.GetDeviceList(AroundDeviceType.DigitalLinkSwitcher);
                // The device list is checked for null as well as for being empty. Both cases mean
                // the projector has no switcher, and null is returned.
                if (aroundDevices == null || aroundDevices.Count <= 0) //1個も見つからなければreturn
                {
                    return returnInfo;
                }

                //見つかったデジタルリンクスイッチャーの中から引数で指定したIDのものを検出する
                searchedInfo = (DigitalLinkSwitcherInfo)aroundDevices.Find(item => { return item.Id == digitalLinkId; });
                if (searchedInfo == null) //見つからなければreturn
                {
                    return returnInfo;
                }
            }

            if (searchedInfo == null)
            {
                return returnInfo;
            }

            //見つかったデジタルリンクスイッチャーの情報を返り値に入れる
            DigitalLinkStatus status = new DigitalLinkStatus();
            // From here on searchedInfo must be non-null. If the node is not a DeviceInfoBase,
            // searchedInfo stays null and the method has already returned above.
            status.Result       = toRemoteComStatus(searchedInfo.Status.Result);
            // Result is converted into the remote interface's status type through
            // toRemoteComStatus. ModelName here, and the fan and input fields further down, are
            // copied as they are.
            status.ModelName    = searchedInfo.Status.ModelName;

            //① In1-In8の表示
            List<TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink.InputStatus> inputStatus = new List<TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink.InputStatus>();
            // The device's input list replaces the empty list just created. A remote
            // InputStatusList is created on status only when there is at least one input, so with
            // none it keeps whatever DigitalLinkStatus sets by default.
            inputStatus = searchedInfo.Status.InputStatus;
            if (inputStatus.Count > 0)
            {
                status.InputStatusList = new List<TALTEREL.RemoteInterface.Data.DigitalLink.InputStatus>();
            }
            // Each device input becomes one remote InputStatus in the same order, carrying its
            // three names and SelectInput. For example, three inputs give a list of three entries,
            // the first built from inputStatus[0].
            for (int i = 0; i < inputStatus.Count; i++)
            {
                TALTEREL.RemoteInterface.Data.DigitalLink.InputStatus var = new RemoteInterface.Data.DigitalLink.InputStatus();
                var.ShortName = inputStatus[i].ShortName;
                var.LongName = inputStatus[i].LongName;
                var.SignalName = inputStatus[i].SignalName;
                var.SelectInput = inputStatus[i].SelectInput;
                status.InputStatusList.Add(var);
            }

            //② Out1-2の表示
            List<TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink.OutputStatus> outputStatus = new List<TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink.OutputStatus>();
            // Outputs follow the same rule as inputs: the remote list is created only when there
            // is at least one output, and entries keep the device order. Output entries carry the
            // three names but no SelectInput.
            outputStatus = searchedInfo.Status.OutputStatus;
            if (outputStatus.Count > 0)
            {
                status.OutputStatusList = new List<TALTEREL.RemoteInterface.Data.DigitalLink.OutputStatus>();
            }
            for (int i = 0; i < outputStatus.Count; i++)
            {
                TALTEREL.RemoteInterface.Data.DigitalLink.OutputStatus var = new RemoteInterface.Data.DigitalLink.OutputStatus();
                var.ShortName = outputStatus[i].ShortName;
                var.LongName = outputStatus[i].LongName;
                var.SignalName = outputStatus[i].SignalName;
                status.OutputStatusList.Add(var);
            }

            status.FanRpm = searchedInfo.Status.FanRpm;
            status.FanWarningRpm = searchedInfo.Status.FanWarningRpm;
            status.ClosedCaption = searchedInfo.Status.ClosedCaption;
            status.Computer1Input = searchedInfo.Status.Computer1Input;

            // The built status is passed together with true, the switcher id and the stored IP
            // address, user name and password. The reply therefore carries the switcher's
            // credentials to the remote client.
            returnInfo = new RemoteDigitalLinkSwitcherInfo(true, digitalLinkId, searchedInfo.IpAddress, searchedInfo.UserName, searchedInfo.Password, status);

            return returnInfo;
        }

        /// <summary>
        /// 機器制御リクエスト
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="list">制御リクエストのリスト</param>
        /// <returns>エラーコード</returns>
        public ErrorId RequestDeviceControl(Guid session_id, List<ControlRequest> list)
        {
            // The control list is wrapped in an AsyncDeviceControl and queued as a transaction for
            // this session. The ErrorId returned is the manager's answer to the Add, not the
            // outcome of the control, which is fetched later with GetDeviceControlResult.
            AwsTransaction transaction = new AwsTransaction(session_id, new AsyncDeviceControl(list));
            return AwsTransactionManager.Instance.Add(transaction);
        }

        /// <summary>
        /// 機器制御結果取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>制御結果のリスト</returns>
        public List<ControlResponse> GetDeviceControlResult(Guid session_id)
        {
            // The manager is asked for a finished command of type AsyncDeviceControl for this
            // session. If none is returned, or the object is of another type, null is returned, so
            // a client polls until it receives a list.
            var transaction = AwsTransactionManager.Instance.GetFinishedCommand(session_id, typeof(AsyncDeviceControl));
            if (transaction == null || !(transaction is AsyncDeviceControl))
            {
                return null;
            }

            var response = (transaction as AsyncDeviceControl).Results;
            foreach (var result in response)
            {
                // Each result gets the current name of its target node. A target that is missing
                // or is not a DeviceInfoBase keeps whatever DeviceName it already had. The Results
                // list is edited in place, and that same list is returned.
                var target = AdvanceWarningInterface.Instance.GetNode(result.TargetId) as DeviceInfoBase;
                if (target != null)
                {
                    result.DeviceName = target.Name;
                }
            }
            return response;
        }

        /// <summary>
        /// Webフォルダに作られた一時ファイルを削除
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <returns>終了</returns>
        public ErrorId DeleteTempFileForSession(Guid sessionId)
        {
            //画像ファイルと、ログファイルのパスリストを作成
            var filesToDelete = new List<string>();
            // Two path lists are gathered first: files saved for this session by the network
            // camera, and the DIO result history files for it. The order of the two AddRange calls
            // only decides the order in which files are deleted.
            filesToDelete.AddRange(getNetworkCameraSaveFilePathListForSessionId(sessionId));
            filesToDelete.AddRange(getDioResultHistoryFilePathListForSessionId(sessionId));

            //ファイルを削除する
            foreach (var filePath in filesToDelete)
            {
                // The outcome of each Utility.DeleteFile call is not checked. The method reports
                // NO_ERROR whatever happened to the files, including when both lists are empty.
                Utility.DeleteFile(filePath);
            }

            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// Webフォルダに作られた一時ファイルを全削除
        /// </summary>
        /// <returns>エラーコード</returns>
        public ErrorId DeleteTempFile()
        {
            // Unlike DeleteTempFileForSession, this works on the whole web temp folder at once,
            // not only on one session's files, and it also returns NO_ERROR without checking the
            // result.
            Utility.CleanupFolder(ApplicationInfo.WebTempFolderPath, false);
            return ErrorId.NO_ERROR;
        }

        /// <summary> ログイン・ログアウトログ出し処理
        /// </summary>
        /// <param name="logstring">ログ出力する文字列</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetLogInOutEventLog(string logstring)
        {
            // The caller's text is written as an info trace exactly as given, and the method
            // always returns NO_ERROR.
            Logger.Instance.WriteInfoTrace(logstring);
            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// 機器制御結果プッシュ通知情報取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="list"></param>
        /// <returns></returns>
        public ErrorId GetPushNotificationStatus(Guid session_id, out List<Guid> list)
        {
            // The list is filled by the interface through the out parameter, and its ErrorId is
            // passed straight back; session_id is not used.
            return AdvanceWarningInterface.Instance.GetPushNotificationStatus(out list);
        }

        /// <summary>
        /// GeoCukアジャスト結果登録
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="geoCukResponse">Geo Cukアジャスト結果</param>
        /// <returns>エラーコード</returns>
        public ErrorId SetGeoCukAdjustResult(Guid session_id, GeoCukResponse geoCukResponse)
        {
            // All values below are written into the shared CameraCalibrationInfo singleton, where
            // GetGeoCukAdjustResult later reads them. Each call replaces the previous result
            // instead of adding to it.
            CameraCalibrationInfo cci = CameraCalibrationInfo.Instance;
            //プロジェクト名・アジャスト推定時間・アジャスト処理ステータス・アジャスト処理進捗・アジャスト処理エラーコードのセット
            cci.adjustProjectName       = geoCukResponse.ProjectName;
            cci.adjustEstimatedTime     = geoCukResponse.EstimatedTime;
            //アジャスト処理ステータスのセット
            int adjustStatus = geoCukResponse.AdjustmentResult.Result;
            // When Result2 holds text, the stored status is 16 plus its integer value instead of
            // Result. For example, Result 2 with Result2 "3" stores 19, while an empty or null
            // Result2 stores 2. Text that int.Parse cannot read throws FormatException, nothing
            // here catches it, and the project name and estimated time set above stay changed.
            if ((geoCukResponse.AdjustmentResult.Result2 != null) && (geoCukResponse.AdjustmentResult.Result2 != string.Empty))
            {
                adjustStatus = 16 + int.Parse(geoCukResponse.AdjustmentResult.Result2);
            }
            cci.adjustStatus            = adjustStatus;
            cci.adjustProgress = geoCukResponse.AdjustmentResult.Progress;
            // A missing error code is stored as the fixed string below, so adjustErrorCode is
            // never null or empty after this point, and the history entry built later always has a
            // code.
            if (!string.IsNullOrEmpty(geoCukResponse.AdjustmentResult.ErrorCode))
            {
                cci.adjustErrorCode = geoCukResponse.AdjustmentResult.ErrorCode;
            }
            else
            {
                cci.adjustErrorCode = "0x00000000";
            }
            //メッセージ（langタイプ別）のセット
            cci.resultMessage_jaJP                  = geoCukResponse.AdjustmentResult.ResultMessages.jaJP            ?? string.Empty;
            cci.resultMessage_enUS                  = geoCukResponse.AdjustmentResult.ResultMessages.enUS            ?? string.Empty;
            cci.resultMessage_zhCHS                 = geoCukResponse.AdjustmentResult.ResultMessages.zhCHS           ?? string.Empty;
            cci.errorEquipmentMessage_jaJP          = geoCukResponse.AdjustmentResult.ErrorEquipmentMessages.jaJP    ?? string.Empty;
            cci.errorEquipmentMessage_enUS          = geoCukResponse.AdjustmentResult.ErrorEquipmentMessages.enUS    ?? string.Empty;
            cci.errorEquipmentMessage_zhCHS         = geoCukResponse.AdjustmentResult.ErrorEquipmentMessages.zhCHS   ?? string.Empty;
            cci.limitNotificationMessage_jaJP       = geoCukResponse.AdjustmentResult.Notification.Messages.jaJP       ?? string.Empty;
            cci.limitNotificationMessage_enUS       = geoCukResponse.AdjustmentResult.Notification.Messages.enUS       ?? string.Empty;
            cci.limitNotificationMessage_zhCHS      = geoCukResponse.AdjustmentResult.Notification.Messages.zhCHS      ?? string.Empty;
            cci.limitNotificationDetailMessage_jaJP = geoCukResponse.AdjustmentResult.Notification.Details.Messages.jaJP ?? string.Empty;
            cci.limitNotificationDetailMessage_enUS = geoCukResponse.AdjustmentResult.Notification.Details.Messages.enUS ?? string.Empty;
            cci.limitNotificationDetailMessage_zhCHS= geoCukResponse.AdjustmentResult.Notification.Details.Messages.zhCHS?? string.Empty;
            //0.00.32追加分　サーバーと合わせる
            cci.Mode = geoCukResponse.AdjustmentResult.Mode;
            // Mode, AdjustmentItems and the raw Result2 text are stored as received. A reader
            // therefore has both the combined adjustStatus and the original Result2 text in
            // adjustStatus2.
            cci.AdjustmentItems = geoCukResponse.AdjustmentResult.AdjustmentItems;
            cci.adjustStatus2 = geoCukResponse.AdjustmentResult.Result2;
            // The three shift groups are optional. A null group stores empty strings for all three
            // languages, so no text from an earlier result is left behind.
            if (geoCukResponse.AdjustmentResult.ColorShift != null)
            {
                cci.colorShifte_jaJP = geoCukResponse.AdjustmentResult.ColorShift.jaJP ?? string.Empty;
                cci.colorShifte_enUS = geoCukResponse.AdjustmentResult.ColorShift.enUS ?? string.Empty;
                cci.colorShifte_zhCHS = geoCukResponse.AdjustmentResult.ColorShift.zhCHS ?? string.Empty;
            }
            else
            {
                cci.colorShifte_jaJP = string.Empty;
                cci.colorShifte_enUS = string.Empty;
                cci.colorShifte_zhCHS = string.Empty;
            }
            if (geoCukResponse.AdjustmentResult.BlackLevelShift != null)
            {
                cci.blackLevelShift_jaJP = geoCukResponse.AdjustmentResult.BlackLevelShift.jaJP ?? string.Empty;
                cci.blackLevelShift_enUS = geoCukResponse.AdjustmentResult.BlackLevelShift.enUS ?? string.Empty;
                cci.blackLevelShift_zhCHS = geoCukResponse.AdjustmentResult.BlackLevelShift.zhCHS ?? string.Empty;
            }
            else
            {
                cci.blackLevelShift_jaJP = string.Empty;
                cci.blackLevelShift_enUS = string.Empty;
                cci.blackLevelShift_zhCHS = string.Empty;
            }
            if (geoCukResponse.AdjustmentResult.WhiteBalanceShift != null)
            {
                cci.whiteBalanceShift_jaJP = geoCukResponse.AdjustmentResult.WhiteBalanceShift.jaJP ?? string.Empty;
                cci.whiteBalanceShift_enUS = geoCukResponse.AdjustmentResult.WhiteBalanceShift.enUS ?? string.Empty;
                cci.whiteBalanceShift_zhCHS = geoCukResponse.AdjustmentResult.WhiteBalanceShift.zhCHS ?? string.Empty;
            }
            else
            {
                cci.whiteBalanceShift_jaJP = string.Empty;
                cci.whiteBalanceShift_enUS = string.Empty;
                cci.whiteBalanceShift_zhCHS = string.Empty;
            }
            // Each collection is cleared before it is filled, so entries from a previous
            // adjustment result never mix with this one. A null DefocusPJ, PJList or
            // IncidentInformation leaves its collection empty.
            cci.DefocusPJ.Clear();
            if (geoCukResponse.AdjustmentResult.DefocusPJ != null)
            {
                foreach (string val in geoCukResponse.AdjustmentResult.DefocusPJ)
                {
                    cci.DefocusPJ.Add(val);
                }
            }
            // CameraMisalignment and ProjectorMisalignment are read without a null test, so the
            // response must carry both lists, empty if there is nothing. Each entry is copied
            // field by field into a new MisalignmentInfo.
            cci.CameraMisalignment.Clear();
            cci.ProjectorMisalignment.Clear();
            foreach (Misalignment misalignment in geoCukResponse.AdjustmentResult.CameraMisalignment)
            {
                MisalignmentInfo mi = new MisalignmentInfo();
                mi.Equipment = misalignment.Equipment;
                mi.x = misalignment.x;
                mi.y = misalignment.y;
                cci.CameraMisalignment.Add(mi);
            }
            foreach (Misalignment misalignment in geoCukResponse.AdjustmentResult.ProjectorMisalignment)
            {
                MisalignmentInfo mi = new MisalignmentInfo();
                mi.Equipment = misalignment.Equipment;
                mi.x = misalignment.x;
                mi.y = misalignment.y;
                cci.ProjectorMisalignment.Add(mi);
            }
            //2.2.2 bug502_対策 Start
            cci.PJList.Clear();
            if (geoCukResponse.AdjustmentResult.PJList != null)
            {
                foreach (string pjId in geoCukResponse.AdjustmentResult.PJList)
                {
                    cci.PJList.Add(pjId);
                }
            }
            //2.2.2 bug502_対策 End
            cci.IncidentInfoList.Clear();
            if (geoCukResponse.AdjustmentResult.IncidentInformation != null)
            {
                foreach (IncidentInformation incidentInfo in geoCukResponse.AdjustmentResult.IncidentInformation)
                {
                    TALTEREL.ProjectorInformation.IncidentInfo incInfo = new TALTEREL.ProjectorInformation.IncidentInfo();
                    incInfo.EquipmentType = incidentInfo.EquipmentType;
                    incInfo.Equipment = incidentInfo.Equipment;
                    // The error codes of each incident are copied one by one into the ErrorCode
                    // list of the new IncidentInfo. Its constructor must create that list, since
                    // Add is called on it directly.
                    foreach (string errCode in incidentInfo.ErrorCode)
                    {
                        incInfo.ErrorCode.Add(errCode);
                    }
                    cci.IncidentInfoList.Add(incInfo);
                }
            }
            // Only a progress of exactly 100 records history, saves it and sends the result on.
            // Any other progress, such as 99, only updates the stored values and goes straight to
            // the notification call at the end.
            if (cci.adjustProgress == 100)
            {
                //アジャスト成功の場合は成功を入れる
                bool flag = false;
                // flag is true when the English notification message is null or empty, and it is
                // passed into the history entry. Only the English text is tested, whatever the
                // display language.
                if (string.IsNullOrEmpty(geoCukResponse.AdjustmentResult.Notification.Messages.enUS))
                {
                    flag = true;
                }
                CukAdjustmentResultHistory cukHistory = new CukAdjustmentResultHistory(DateTime.Now, cci.adjustProjectName, cci.adjustStatus, cci.adjustErrorCode, flag);
                AdvanceWarningInterface.Instance.SetGeoCukAdjustmentHistory(cukHistory);
                AdvanceWarningInterface.Instance.SaveGeoCukAdjustmentHistory();
                // The language decides which notification text goes into the mail: English is the
                // default, and Japanese or Chinese replace it. Each text is the message followed
                // by its detail. C# string concatenation treats null as empty, so a null message
                // with detail "X" gives "X".
                LanguageKind language = new CommonResourceInfo("", System.Reflection.Assembly.GetEntryAssembly()).GetLanguage();
                string details = geoCukResponse.AdjustmentResult.Notification.Messages.enUS + geoCukResponse.AdjustmentResult.Notification.Details.Messages.enUS;
                switch (language)
                {
                    case LanguageKind.Japanese:
                        details = geoCukResponse.AdjustmentResult.Notification.Messages.jaJP + geoCukResponse.AdjustmentResult.Notification.Details.Messages.jaJP;
                        break;
                    case LanguageKind.Chinese:
                        details = geoCukResponse.AdjustmentResult.Notification.Messages.zhCHS + geoCukResponse.AdjustmentResult.Notification.Details.Messages.zhCHS;
                        break;
                    case LanguageKind.English:
                    default:
                        break;
                }
                // The project name, save time, result and error code come from the history entry
                // just stored, so the mail and the history share one timestamp. The PJ list and
                // incident list filled above are passed along with it.
                CukAdjustmentResultMailInfo result = new CukAdjustmentResultMailInfo(cukHistory.ProjectName,
                                                                                        cukHistory.SaveDateTime,
                                                                                        cci.Mode,
                                                                                        cci.AdjustmentItems,
                                                                                        cukHistory.AdjustmentResult,
                                                                                        cukHistory.ErrorCode,
                                                                                        details);
                AdvanceWarningInterface.Instance.SetCukAdjustmentResult(result, cci.PJList, cci.IncidentInfoList);
            }
            // This notification call runs for every result, finished or not, after the stored
            // values are updated. The method returns NO_ERROR whenever it gets this far.
            AdvanceWarningInterface.Instance.NotifyGeoCukAdjustResultToSwa700();
            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// GeoCukアジャスト結果取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="geoAdjustResult">Geo Cukアジャスト結果</param>
        /// <returns>エラーコード</returns>
        public ErrorId GetGeoCukAdjustResult(Guid session_id, out GeoCukAdjustResult geoAdjustResult)
        {
            // A new result object is built on each call. Its nested message objects and lists are
            // used directly below, so the GeoCukAdjustResult constructor must create them.
            geoAdjustResult = new GeoCukAdjustResult();

            // Every value comes from the singleton filled by SetGeoCukAdjustResult; before any
            // result is stored, the client gets whatever defaults it holds. Status is the combined
            // value, so it is 16 plus Result2 whenever Result2 was given.
            CameraCalibrationInfo cci = CameraCalibrationInfo.Instance;
            //アジャスト処理ステータスのセット
            geoAdjustResult.Status                                              = cci.adjustStatus;
            //プロジェクト名・アジャスト処理進捗・アジャスト処理エラーコード・アジャスト推定時間のセット
            geoAdjustResult.ProjectName                                         = cci.adjustProjectName;
            geoAdjustResult.Progress                                            = cci.adjustProgress;
            geoAdjustResult.ErrorCode                                           = cci.adjustErrorCode;
            geoAdjustResult.EstimatedTime                                       = cci.adjustEstimatedTime;
            //メッセージ（langタイプ別）のセット
            geoAdjustResult.ResultMessages.jaJP                                 = cci.resultMessage_jaJP            ?? string.Empty;
            geoAdjustResult.ResultMessages.enUS                                 = cci.resultMessage_enUS            ?? string.Empty;
            geoAdjustResult.ResultMessages.zhCHS                                = cci.resultMessage_zhCHS           ?? string.Empty;
            geoAdjustResult.ErrorEquipmentMessages.jaJP                         = cci.errorEquipmentMessage_jaJP    ?? string.Empty;
            geoAdjustResult.ErrorEquipmentMessages.enUS                         = cci.errorEquipmentMessage_enUS    ?? string.Empty;
            geoAdjustResult.ErrorEquipmentMessages.zhCHS                        = cci.errorEquipmentMessage_zhCHS   ?? string.Empty;
            geoAdjustResult.Notification.Messages.jaJP                          = cci.limitNotificationMessage_jaJP ?? string.Empty;
            geoAdjustResult.Notification.Messages.enUS                          = cci.limitNotificationMessage_enUS ?? string.Empty;
            geoAdjustResult.Notification.Messages.zhCHS                         = cci.limitNotificationMessage_zhCHS?? string.Empty;
            geoAdjustResult.Notification.Details.Messages.jaJP                  = cci.limitNotificationDetailMessage_jaJP ?? string.Empty;
            geoAdjustResult.Notification.Details.Messages.enUS                  = cci.limitNotificationDetailMessage_enUS ?? string.Empty;
            geoAdjustResult.Notification.Details.Messages.zhCHS                 = cci.limitNotificationDetailMessage_zhCHS?? string.Empty;
            geoAdjustResult.Mode                = cci.Mode;
            geoAdjustResult.AdjustmentItems     = cci.AdjustmentItems;
            geoAdjustResult.Status2             = cci.adjustStatus2;
            geoAdjustResult.ColorShift.jaJP     = cci.colorShifte_jaJP   ?? string.Empty;
            geoAdjustResult.ColorShift.enUS     = cci.colorShifte_enUS   ?? string.Empty;
            geoAdjustResult.ColorShift.zhCHS    = cci.colorShifte_zhCHS  ?? string.Empty;
            geoAdjustResult.BlackLevelShift.jaJP   = cci.blackLevelShift_jaJP   ?? string.Empty;
            geoAdjustResult.BlackLevelShift.enUS   = cci.blackLevelShift_enUS   ?? string.Empty;
            geoAdjustResult.BlackLevelShift.zhCHS  = cci.blackLevelShift_zhCHS  ?? string.Empty;
            geoAdjustResult.WhiteBalanceShift.jaJP = cci.whiteBalanceShift_jaJP ?? string.Empty;
            geoAdjustResult.WhiteBalanceShift.enUS = cci.whiteBalanceShift_enUS ?? string.Empty;
            geoAdjustResult.WhiteBalanceShift.zhCHS = cci.whiteBalanceShift_zhCHS ?? string.Empty;
            // Collections are appended to the fresh lists of geoAdjustResult in stored order. The
            // singleton's lists are only read, so repeated calls return the same entries.
            foreach (string val in cci.DefocusPJ)
            {
                geoAdjustResult.DefocusPJ.Add(val);
            }
            foreach (MisalignmentInfo info in cci.CameraMisalignment)
            {
                Misalignment mi = new Misalignment();
                mi.Equipment = info.Equipment;
                mi.x = info.x;
                mi.y = info.y;
                geoAdjustResult.CameraMisalignmentInfo.Add(mi);
            }
            foreach(MisalignmentInfo info in cci.ProjectorMisalignment)
            {
                Misalignment mi = new Misalignment();
                mi.Equipment = info.Equipment;
                mi.x = info.x;
                mi.y = info.y;
                geoAdjustResult.ProjectorMisalignmentInfo.Add(mi);
            }
            //2.2.2 bug502_対策 Start
            foreach (string pjId in cci.PJList)
            {
                geoAdjustResult.PJList.Add(pjId);
            }
            //2.2.2 bug502_対策 End
            foreach (TALTEREL.ProjectorInformation.IncidentInfo incInfo in cci.IncidentInfoList)
            {
                // Each stored incident becomes a new IncidentInformation with its error codes
                // copied one by one, the reverse of the conversion done in SetGeoCukAdjustResult.
                IncidentInformation incident = new IncidentInformation();
                incident.EquipmentType = incInfo.EquipmentType;
                incident.Equipment = incInfo.Equipment;
                foreach (string errCode in incInfo.ErrorCode)
                {
                    incident.ErrorCode.Add(errCode);
                }
                geoAdjustResult.IncidentInformation.Add(incident);
            }
            // No path in this method returns an error code; it always returns NO_ERROR.
            return ErrorId.NO_ERROR;
        }

    }
}
