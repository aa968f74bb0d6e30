/*
 * Serves the license, maintenance, mail history, group, system history and report calls of the
 * remote interface. Each call is forwarded to the AdvanceWarningInterface singleton, and its
 * results are reshaped into the remote data types. Dates cross the boundary as text:
 * RMStringToDispString turns compact digit strings into display text in an order set by the
 * current language, and DispStringToRMString turns display text back into eight digits. Checking a
 * license file also writes the file's location, username and password into the gateway settings
 * while keeping every other gateway field. A maintenance setting update compares the client's old
 * and new values part by part and sends only the parts that changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Description;

using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;
using TALTEREL.Controller;
using TALTEREL.Configuration;
using TALTEREL.GatewayConfig;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;
using TALTEREL.Resource;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// サーバーサイド：クライアントから呼び出されるメソッド群を提供する機能を実装するクラスです。
    /// </summary>
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        #region メソッド

        #region ライセンス確認

        /// <summary>
		/// 登録コードを用いて本体ライセンスを設定する
		/// </summary>
		/// <param name="req">[in]登録コード、登録コードの種類、利用開始日、利用終了日</param>
        /// <param name="info">[out]ライセンスの解除に関する情報</param>
        public ErrorId SetupLicenseWithCode(SetupLicenseCodeRequest req, out SetupLicenseCodeResult info)
        {
            // Receives the detailed code from the setup call; the ErrorId returned by the same
            // call is kept apart and becomes the method's return value.
            Int32 errorId = 0;
            // Both dates arrive in display form and are cut down to eight digits before being
            // passed on, so a start or end date shorter than 8 characters is passed as empty text.
            ErrorId setupResult = AdvanceWarningInterface.Instance.SetupLicenseWithCode(req.SetupCode, req.LicenseType, DispStringToRMString(req.StartDate), DispStringToRMString(req.EndDate), out errorId);

            // The remaining-attempts and unavailable-until strings are left empty here; only
            // CheckLicenseWithFile fills them from resource strings.
            info = new SetupLicenseCodeResult();
            info.ErrorId = errorId;
            info.StringRemainingAtempts = String.Empty;
            info.StringUnavailableUntil = String.Empty;
            return setupResult;
        }

        /// <summary>
        /// Returns the main license and any additional licenses in remote form, with every date
        /// converted to display text. A main license whose ErrorID is not success turns the return
        /// value into CLAW_INCORRECT_PASSWORD_ERROR, whatever the underlying call returned.
        /// </summary>
        public ErrorId GetLicenseInfoAll(out RemoteLicenseInfo info, out List<LMLicense> addtionalLicenseInfo)
        {
            ErrorId result = 0;
            info = new RemoteLicenseInfo();
            addtionalLicenseInfo = new List<LMLicense>();
            // Both are set to null before the out call fills them.
            TALTEREL.Activation.LicenseInfo MainLicenseInfo = null;
            List<TALTEREL.Activation.LicenseInfo> additionalLicenseInfos = null;

            // This result becomes the return value unless the main license's ErrorID check below
            // replaces it.
            result = AdvanceWarningInterface.Instance.GetLicenseInfoAll(out MainLicenseInfo, out additionalLicenseInfos);
            if (info != null)
            {
                // The main license fields are copied one to one. The start and end dates go
                // through RMStringToDispString, so a stored value under 8 characters comes out as
                // empty text.
                info.ErrorID = MainLicenseInfo.ErrorID;
                info.Version = MainLicenseInfo.Version;
                info.RequestCode = MainLicenseInfo.RequestCode;
                info.TypeName = MainLicenseInfo.TypeName;
                info.Status = MainLicenseInfo.Status;
                info.StartDate = RMStringToDispString(MainLicenseInfo.StartDate);
                info.EndDate = RMStringToDispString(MainLicenseInfo.EndDate);
                // Error info do not set at AdvanceWarningInterface.GetLicenseInfoAll when return code is "CLAW_INCORRECT_PASSWORD_ERROR"
                // So set error info here.
                if (info.ErrorID != (int)ErrorId.CLAW_SUCCESSFUL) result = ErrorId.CLAW_INCORRECT_PASSWORD_ERROR;
                // Each additional license carries only its type name, status and converted dates;
                // the version and request code exist only on the main license.
                foreach (var item in additionalLicenseInfos)
                {
                    LMLicense license = new LMLicense();
                    license.TypeName = item.TypeName;
                    license.Status = item.Status;
                    license.StartDate = RMStringToDispString(item.StartDate);
                    license.EndDate = RMStringToDispString(item.EndDate);
                    addtionalLicenseInfo.Add(license);
                }
            }
            else
            {
                result = ErrorId.CLAW_INCORRECT_PASSWORD_ERROR;
            }
            // Returns CLAW_INCORRECT_PASSWORD_ERROR when the main license ErrorID was not success,
            // and otherwise the code from GetLicenseInfoAll.
            return result;
        }

        /// <summary>
		/// ライセンスファイルを設定する
		/// </summary>
		/// <param name="fileInfo">[in]ライセンスの確認に用いたライセンスファイル名</param>
		/// <param name="info">[out]ライセンス解除に関する情報</param>
        /// <returns>ステータス</returns>
        public ErrorId CheckLicenseWithFile(String fileInfo, out CheckLicenseFileResult info)
        {
            // info stays null on the early location-mismatch return, so callers must check the
            // result before using it.
            ErrorId result = 0;
            info = null;

            // ゲートウェイ設定情報を取得して退避しておく
            GwSettingConfig gwSetting = AdvanceWarningInterface.Instance.GetGwServerInfo();

            // All of these are filled as out values by GetActivationInfoFromFile below.
            Int32 errorId;
            Int32 type;
            String typeName;
            String startDate;
            String endDate;
            String locationId;
            Int32 iRemainingAtempts;
            String stringRemainingAtempts;
            String unavailableUntil;
            String stringUnavailableUntil;
            String username;
            String password;

            // result starts at 0 just above, and this test is made before the file is read.
            if (result == 0)
            {
                username = string.Empty;
                // Reads every activation field from the named file in one call. The location id,
                // username and password it returns are reused below to update the gateway
                // settings.
                result = AdvanceWarningInterface.Instance.GetActivationInfoFromFile(fileInfo, out errorId, out type, out typeName, out startDate, out endDate, out iRemainingAtempts, out unavailableUntil, out locationId, out username, out password);
                // The resource string "License.RemainingAttempts" is used as a format with the
                // attempt count as its argument. The unavailable-until date is first converted to
                // display text with RMStringToDispString.
                stringRemainingAtempts = String.Format(ResourceManager.Instance.GetString("License.RemainingAttempts"), iRemainingAtempts);
                stringUnavailableUntil = String.Format(ResourceManager.Instance.GetString("License.UnavailableUntil"), RMStringToDispString(unavailableUntil));

                // 上位から違うロケーションIDケースを持ってきた※違う場合エラーメッセージ表示せずエラーにする方針へ変更
                if (locationId != String.Empty)
                {
                    // A conflict needs the gateway to already hold a non-empty location id that
                    // differs from the file's. An empty id in the file, or an unset id in the
                    // gateway, lets the file's location through. On a conflict the method returns
                    // before building info or touching the gateway settings.
                    if (gwSetting.LocationId != null && gwSetting.LocationId != string.Empty && gwSetting.LocationId != locationId)
                    {
                        string errDifferentLoc = String.Format(ResourceManager.Instance.GetString("License.differentLocationID"));
                        result = ErrorId.CLAW_SETUP_DIFFERENT_LOCATION;
                        return result;
                    }
                }

                // そのままGetで返すのは都合が悪いので、DateTime型から文字列型に変換して返す
                info = new CheckLicenseFileResult();
                // The returned fields are copied. Both dates are converted from the stored digit
                // format to the display format of the current language.
                info.ErrorId = errorId;
                info.Type = type;
                info.TypeName = typeName;
                info.StartDate = RMStringToDispString(startDate);
                info.EndDate = RMStringToDispString(endDate);
                info.StringRemainingAtempts = stringRemainingAtempts;
                info.StringUnavailableUntil = stringUnavailableUntil;

                // ゲートウェイ情報：ロケーションが違う場合は反映しない
                // ゲートウェイ設定情報に今回取得したライセンスファイルのロケーション情報を反映する
                // 更新する項目は、ロケーションとそれに紐づくユーザー名、パスワードのみ
                GwSettingConfig setting = new GwSettingConfig();
                // Every gateway field except the location group is copied from the saved setting.
                // This way SetLocationInfo receives a complete object in which only the location
                // id, username and password change.
                setting.AllowControl = gwSetting.AllowControl;
                setting.AllowSendImage = gwSetting.AllowSendImage;
                setting.DestinationType = gwSetting.DestinationType;
                setting.GwDataSendTime = gwSetting.GwDataSendTime;
                setting.Interval = gwSetting.Interval;
                setting.KeepAlive = gwSetting.KeepAlive;
                setting.LocationInfo = gwSetting.LocationInfo;
                setting.RestoreFlg = gwSetting.RestoreFlg;
                setting.ServerAddress = gwSetting.ServerAddress;
                setting.ServerPort = gwSetting.ServerPort;
                setting.UnlockPassword = gwSetting.UnlockPassword;

                // These three values come from the license file just read and replace the
                // gateway's current ones.
                setting.LocationId = locationId;
                setting.Username = username;
                setting.Password = password;

                // The merged setting is applied here, and the method then returns the code from
                // the file read.
                AdvanceWarningInterface.Instance.SetLocationInfo(setting);
            }

            return result;
        }

        /// <summary>
		/// ライセンスファイルを設定する
		/// </summary>
		/// <param name="fileInfo">[in]ライセンスの確認時にファイルから読み込んだ情報</param>
        /// <param name="info">[out]ライセンス解除に関する情報</param>
        /// <returns>ステータス</returns>
        public ErrorId SetupLicenseWithFile(String fileInfo, out SetupLicenseFileResult info)
        {
            Int32 errorId;
            // fileInfo is passed on unchanged. The detailed errorId is copied into info, while the
            // call's own ErrorId becomes the return value.
            ErrorId setupResult = AdvanceWarningInterface.Instance.SetupLicenseWithFile(fileInfo, out errorId);

            info = new SetupLicenseFileResult();
            info.ErrorId = errorId;
            return setupResult;
        }

        #endregion

        /// <summary>
        /// 上位から持ってきたRMに保存されているYYYYMMDDHHMISS形式の文字列から指定言語に応じた
        /// 表示用の日付文字列を生成して返す関数
        /// </summary>
        /// <param name="stData">変換する文字列</param>
        /// <returns>変換結果</returns>
        public string RMStringToDispString(string stData)
        {
            // The input length picks the format. With 14 or more characters, English gives
            // positions 4-5/6-7/0-3 followed by 8-9:10-11:12-13, for example "YYYYMMDDHHMISS"
            // becomes "MM/DD/YYYY HH:MI:SS". Any other language puts the year first. With 12 or 13
            // characters the seconds are dropped, with 8 to 11 only the date is kept, and shorter
            // input returns empty text. Null input throws when Length is read.
            string dispDateString = string.Empty;

            //ロケールに依存した文字列
            if (stData.Length >= 14)
            {
                // Only English gets month-first order; every other LanguageKind uses
                // year/month/day.
                if (SystemManager.Instance.GetLanguage() == LanguageKind.English)
                {
                    dispDateString = stData.Substring(4,2) + "/" + stData.Substring(6,2) + "/" + stData.Substring(0,4) + " "
                                    + stData.Substring(8,2) + ":" + stData.Substring(10,2) + ":" + stData.Substring(12,2);
                }
                else
                {
                    dispDateString = stData.Substring(0,4) + "/" + stData.Substring(4,2) + "/" + stData.Substring(6,2) + " "
                                    + stData.Substring(8,2) + ":" + stData.Substring(10,2) + ":" + stData.Substring(12,2);

                }
            }
            else if (stData.Length >= 12)
            {
                // Same split as above without the seconds; any characters past position 11 are
                // ignored.
                if (SystemManager.Instance.GetLanguage() == LanguageKind.English)
                {
                    dispDateString = stData.Substring(4,2) + "/" + stData.Substring(6,2) + "/" + stData.Substring(0,4) + " "
                                    + stData.Substring(8,2) + ":" + stData.Substring(10,2);
                }
                else
                {
                    dispDateString = stData.Substring(0,4) + "/" + stData.Substring(4,2) + "/" + stData.Substring(6,2) + " "
                                    + stData.Substring(8,2) + ":" + stData.Substring(10,2);

                }
            }
            else if (stData.Length >= 8)
            {
                // Only the first eight characters are used; time digits, if any, are dropped.
                if (SystemManager.Instance.GetLanguage() == LanguageKind.English)
                {
                    dispDateString = stData.Substring(4,2) + "/" + stData.Substring(6,2) + "/" + stData.Substring(0,4);
                }
                else
                {
                    dispDateString = stData.Substring(0,4) + "/" + stData.Substring(4,2) + "/" + stData.Substring(6,2);

                }
            }
            return dispDateString;
        }

        /// <summary>
        /// 上位から持ってきた表示用日付文字列(yyyy/MM/dd 又は MM/dd/yyyy)から
        /// RMで保存するのYYYYMMDD形式の日付文字列に生成して返す関数
        /// </summary>
        /// <param name="stData">変換する文字列</param>
        /// <returns>変換結果</returns>
        public string DispStringToRMString(string stData)
        {
            // English input is read as MM/dd/yyyy (year from positions 6-9, month 0-1, day 3-4),
            // and other languages as yyyy/MM/dd (positions 0-3, 5-6, 8-9). The slashes are skipped
            // by position, not by searching for them. Input under 8 characters returns empty text.
            string rmDateString = string.Empty;

            //ロケールに依存した文字列   
            if (stData.Length >= 8)
            {
                if (SystemManager.Instance.GetLanguage() == LanguageKind.English)
                {
                    rmDateString = stData.Substring(6, 4) + stData.Substring(0, 2) + stData.Substring(3, 2);
                }
                else
                {
                    rmDateString = stData.Substring(0, 4) + stData.Substring(5, 2) + stData.Substring(8, 2);

                }
            }
            return rmDateString;
        }

        /// <summary>
        /// 表示用の日付文字列をDateTime型に変換して返す関数
        /// </summary>
        /// <param name="stDate">変換する文字列</param>
        /// <returns>変換結果</returns>
        public DateTime DispStringToDateTime(string stDate)
        {
            // DateTime.MinValue stands for "no date". It is returned for input under 10 characters
            // and for any text that does not match the format of the current language.
            DateTime dtDate = DateTime.MinValue;
            if (stDate.Length >= 10)
            {
                try
                {
                    if (SystemManager.Instance.GetLanguage() == LanguageKind.English)
                    {
                        // A null format provider makes ParseExact use the current culture for
                        // everything except the explicit pattern.
                        dtDate = DateTime.ParseExact(stDate, "MM/dd/yyyy", null);
                    }
                    else
                    {
                        // Every non-English language is parsed with the class constant
                        // _TEMPAC_FILEDATA_DATE_FORMAT_ZH_MR.
                        dtDate = DateTime.ParseExact(stDate, _TEMPAC_FILEDATA_DATE_FORMAT_ZH_MR, null);
                    }
                }
                catch
                {
                    //フォーマットエラーが出た場合はDateTime.MinValueとして扱う。
                }
            }
            // A parse failure is swallowed in the empty catch, so the MinValue set above is
            // returned.
            return dtDate;
            
        }	

        /// <summary>
        /// プロジェクターのエラー情報を返す。
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <returns>プロジェクターのエラー情報</returns>
        public ProjectorErrorInfo GetProjectorError(Guid session_id, Guid proj_id)
        {
            // An unknown id or a non-device node leaves every field of the returned info at its
            // default, with no error entries added.
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(proj_id);

            ProjectorErrorInfo info = new ProjectorErrorInfo();

            if (node is DeviceInfoBase)
            {
                DeviceInfoBase devInfo = node as DeviceInfoBase;
                info.GroupName = devInfo.ParentName;
                info.ProjectorName = devInfo.Name;
                info.IpAddress = devInfo.IpAddress;
                // "---" is shown for a missing model name. The serial number is shown only while
                // the device is in the Connection state and has a non-empty serial; in every other
                // case "---" is shown.
                info.ModelName = String.IsNullOrEmpty(devInfo.ModelName) ? "---" : devInfo.ModelName;
                info.SerialNumber = (devInfo.ConnectStatus != ProjectorConnectStatus.Connection || String.IsNullOrEmpty(devInfo.SerialNumber)) ? "---" : devInfo.SerialNumber;

                // Each entry of the device's status list becomes one detail entry through
                // setErrorDetailInfo, keeping the list order.
                foreach (var item in devInfo.Status.List)
                {
                    var errInfo = new ProjectorErrorDetailInfo();
                    setErrorDetailInfo(item, ref errInfo);

                    info.Error.Add(errInfo);
                }
            }

            return info;
        }

        /// <summary>
        /// プロジェクターのエラー情報を返す。(cuk関係のエラーも含む)
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <returns>プロジェクターのエラー情報</returns>
        public ProjectorErrorInfo GetProjectorErrorPlus(Guid session_id, Guid proj_id)
        {
            // Works like GetProjectorError, but also appends the cuk error entries of the device
            // after its status entries.
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(proj_id);

            ProjectorErrorInfo info = new ProjectorErrorInfo();

            if (node is DeviceInfoBase)
            {
                DeviceInfoBase devInfo = node as DeviceInfoBase;
                info.GroupName = devInfo.ParentName;
                info.ProjectorName = devInfo.Name;
                info.IpAddress = devInfo.IpAddress;
                info.ModelName = String.IsNullOrEmpty(devInfo.ModelName) ? "---" : devInfo.ModelName;
                info.SerialNumber = (devInfo.ConnectStatus != ProjectorConnectStatus.Connection || String.IsNullOrEmpty(devInfo.SerialNumber)) ? "---" : devInfo.SerialNumber;

                foreach (var item in devInfo.Status.List)
                {
                    var errInfo = new ProjectorErrorDetailInfo();
                    setErrorDetailInfo(item, ref errInfo);

                    info.Error.Add(errInfo);
                }

                // cukのエラーを収集する
                var cukList = AdvanceWarningInterface.Instance.GetCukErrorStatus(devInfo.Id);
                // A null cuk list adds nothing. Its entries are converted with the same
                // setErrorDetailInfo as the status entries.
                if (cukList != null)
                {
                    foreach (var item in cukList)
                    {
                        var errInfo = new ProjectorErrorDetailInfo();
                        setErrorDetailInfo(item, ref errInfo);

                        info.Error.Add(errInfo);
                    }
                }

            }

            return info;
        }

        /// <summary>
        /// プロジェクターのメンテナンス情報を返す。
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <returns>要求結果とプロジェクターのメンテナンス情報</returns>
        public MaintenanceInfoResponse GetMaintenanceInfo(Guid session_id, Guid proj_id)
        {
            // The as cast yields null both for a missing node and for a non-device node, and both
            // cases report CLAW_NODE_TYPE_ERROR.
            DeviceInfoBase devInfo = AdvanceWarningInterface.Instance.GetNode(proj_id) as DeviceInfoBase;
            // The notification configuration supplies the threshold days passed with each parts
            // list below.
            NotificationConfig notification = AdvanceWarningInterface.Instance.GetConfiguration().Notification;

            MaintenanceInfoResponse resp = new MaintenanceInfoResponse();
            // Info is created before the checks, so every error response still carries an empty
            // MaintenanceInfo rather than null.
            resp.Info = new MaintenanceInfo();

            // The checks run in order: node type, then disconnection, then missing model
            // definition. The first failure decides the Result, and only a device passing all
            // three gets filled data.
            if (devInfo == null) {
                resp.Result = ErrorId.CLAW_NODE_TYPE_ERROR;
            }
            // 機器の接続状態を確認する。
            else if (ProjectorConnectStatus.Disconnection == devInfo.ConnectStatus) {
                resp.Result = ErrorId.CLAW_DISCONNECTED;
            }
            else if (ModelDefinitionType.DefNone == devInfo.ModelType)
            {
                resp.Result = ErrorId.CLAW_NO_MODELDEFINITION;
            }
            else {
                var data = devInfo;
                resp.Info.IsAverageRuntimeAvailable = data.IsAverageRuntimeAvailable;
                resp.Info.AveTimePer1Day = data.AverageRuntimePerDay;
                
                // Each parts list is sorted by PartsId before conversion. Replacement, cleaning
                // and overhaul each use their own notify threshold days from the configuration.
                setMentenancePartsList(data.ReplacePartsList.OrderBy(item => item.PartsId).ToList(), resp.Info.ReplaceParts, notification.NotifySettingPartsReplacement.NotifyThresholdDays);
                setMentenancePartsList(data.CleaningPartsList.OrderBy(item => item.PartsId).ToList(), resp.Info.CleaningParts, notification.NotifySettingPartsCleaning.NotifyThresholdDays);
                setMentenancePartsList(data.OverhaulPartsList.OrderBy(item => item.PartsId).ToList(), resp.Info.OverhaulParts, notification.NotifySettingOverhaul.NotifyThresholdDays);

                resp.Result = ErrorId.CLAW_SUCCESSFUL;
            }

            return resp;
        }

        /// <summary>
        /// プロジェクターのメンテナンス情報をリセットし、リセット後の情報を返す。
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <param name="parts">[in]リセットを行う部品情報</param>
        /// <returns>要求結果とプロジェクターのメンテナンス情報</returns>
        public MaintenanceInfoResponse ResetMaintenanceTime(Guid session_id, Guid proj_id, List<PartsInfo> parts)
        {
            // Stays success when parts is empty, and then the method simply returns the current
            // maintenance info.
            ErrorId result = ErrorId.CLAW_SUCCESSFUL;

            // Parts are reset one at a time in list order, and the first failure stops the loop.
            // Parts reset before the failure stay reset.
            foreach( var item in parts) {
                SyncResetMaintenanceTime adjustCmd = new SyncResetMaintenanceTime(proj_id, item.PartsID);
                result = adjustCmd.Execute();

                if (result != ErrorId.CLAW_SUCCESSFUL) {
                    break;
                }
            }

            // The response is rebuilt from the device's state after the reset. A reset failure
            // replaces its Result, so the caller sees the failure code together with the current
            // data.
            MaintenanceInfoResponse resp = GetMaintenanceInfo(session_id, proj_id);
            if (result != ErrorId.CLAW_SUCCESSFUL) {
                resp.Result = result;
            }
            return resp;
        }

        /// <summary>
        /// 指定ノードが持つメンテナンス設定を取得する
        /// </summary>
        /// <param name="session_id">[in]AWR System Driver提供のIF用予約フィールド</param>
        /// <param name="deviceId">[in]対象ノード</param>
        /// <param name="setting">[out]取得したメンテナンス設定</param>
        /// <returns>処理結果</returns>
        public ErrorId GetMaintenanceSetting(Guid session_id, Guid deviceId, out RemoteMaintenanceSetting setting)
        {
            // setting stays null on every failure path, including a successful call that returned
            // no setting.
            setting = null;

            DeviceInfoBase info = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;

            // Runs the same three checks, in the same order, as GetMaintenanceInfo and returns on
            // the first that fails.
            if (info == null)
            {
                return ErrorId.CLAW_NODE_TYPE_ERROR;
            }

            if (ProjectorConnectStatus.Disconnection == info.ConnectStatus)
            {
                return ErrorId.CLAW_DISCONNECTED;
            }

            if (ModelDefinitionType.DefNone == info.ModelType)
            {
                return ErrorId.CLAW_NO_MODELDEFINITION;
            }

            MaintenanceSetting maintenanceSetting;

            ErrorId result = AdvanceWarningInterface.Instance.GetMaintenanceSetting(deviceId, out maintenanceSetting);

            // A remote setting is built only when the call succeeds and returns a setting;
            // otherwise the call's code is returned with setting left null.
            if (result == ErrorId.CLAW_SUCCESSFUL && maintenanceSetting != null)
            {
                setting = createRemoteMaintenanceSetting(info.ModelInformation, maintenanceSetting);
            }

            return result;
        }

        /// <summary>
        /// 指定ノードのメンテナンス設定を更新する
        /// </summary>
        /// <param name="session_id">[in]AWR System Driver提供のIF用予約フィールド</param>
        /// <param name="deviceId">[in]対象ノード</param>
        /// <param name="oldValue">[in]対象ノードの取得中のに有効だったメンテナンス設定の値</param>
        /// 取得から更新の間に新たに追加された部品等があった場合はそれらを無視する。
        /// <param name="newValue">[in]対象ノードに登録するメンテナンス設定の値</param>
        /// <returns>処理結果</returns>
        public ErrorId SetMaintenanceSetting(Guid session_id, Guid deviceId, RemoteMaintenanceSetting oldValue, RemoteMaintenanceSetting newValue)
        {
            // Runs the same node, connection and model checks as GetMaintenanceSetting before
            // looking at the values.
            DeviceInfoBase info = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;

            if (info == null)
            {
                return ErrorId.CLAW_NODE_TYPE_ERROR;
            }

            if (ProjectorConnectStatus.Disconnection == info.ConnectStatus)
            {
                return ErrorId.CLAW_DISCONNECTED;
            }

            if (ModelDefinitionType.DefNone == info.ModelType)
            {
                return ErrorId.CLAW_NO_MODELDEFINITION;
            }

            // Identical old and new values mean there is nothing to send, so success is returned
            // without reading the server setting.
            if (oldValue.Equals(newValue))
            {
                return ErrorId.CLAW_SUCCESSFUL;
            }

            MaintenanceSetting setting;

            // 現在のメンテナンス設定を取得
            ErrorId result = AdvanceWarningInterface.Instance.GetMaintenanceSetting(info.Id, out setting);

            // The current server setting is the base for the update; if it cannot be read, that
            // error is returned.
            if (result != ErrorId.CLAW_SUCCESSFUL)
            {
                return result;
            }

            // 変更箇所の抽出
            List<PartsMaintenanceSetting> differencePartsList =
                new List<PartsMaintenanceSetting>();

            // Walks the parts of the current server setting and matches each one by PartsDefId. A
            // part missing from either the old or the new client value is skipped. Parts added on
            // the server after the client fetched its copy, and parts known only to the client,
            // are therefore left alone.
            foreach (var parts in setting.PartsSettingList)
            {
                RemotePartMaintenanceSetting oldPartsValue =
                    oldValue.PartsList.Find(item => item.PartsDefId == parts.PartsDefId);

                RemotePartMaintenanceSetting newPartsValue =
                    newValue.PartsList.Find(item => item.PartsDefId == parts.PartsDefId);

                if (oldPartsValue == null || newPartsValue == null)
                {
                    continue;
                }

                // Only parts whose old and new client values differ are copied from the server
                // part. checkChengedValue picks each field from the old value, the new value and
                // the server's current value. ThresholdDataId is taken from the model information
                // only when the new value asks for threshold data, and is null otherwise.
                if (!oldPartsValue.Equals(newPartsValue))
                {
                    var differenceSetting = new PartsMaintenanceSetting(parts)
                    {
                        IsAvailableParts = checkChengedValue(oldPartsValue.IsAvailableParts, newPartsValue.IsAvailableParts, parts.IsAvailableParts),
                        IsValueValid = checkChengedValue(oldPartsValue.IsValueValid, newPartsValue.IsValueValid, parts.IsValueValid),
                        Threshold = checkChengedValue(oldPartsValue.Value, newPartsValue.Value, parts.Threshold),
                        ThresholdDataId = newPartsValue.UseThresholdData == true ? info.ModelInformation.GetThresholdDataId(parts.PartsDefId) : null
                    };

                    differencePartsList.Add(differenceSetting);
                }
            }

            // When every submitted difference matched nothing on the server, success is returned
            // without calling SetMaintenanceSetting.
            if (differencePartsList.Count == 0)
            {
                return ErrorId.CLAW_SUCCESSFUL;
            }

            // Only the changed parts are sent; parts not in the list keep their server values.
            return AdvanceWarningInterface.Instance.SetMaintenanceSetting(deviceId, differencePartsList);
        }

        /// <summary>
        /// 指定ノードが属する機種に応じたメンテナンス設定の既定値を取得する
        /// </summary>
        /// <param name="sesion_id">[in]AWR System Driver提供のIF用予約フィールド</param>
        /// <param name="modelName">[in]対象機種名</param>
        /// <param name="setting">[out]取得したメンテナンス設定既定値</param>
        /// <returns>処理結果</returns>
        public ErrorId GetDefaultMaintenanceSetting(Guid sesion_id, string modelName, out RemoteMaintenanceSetting setting)
        {
            // The default values come from the model name alone, with no device lookup. setting is
            // built only when the call succeeds and returns both the setting and the model
            // information.
            setting = null;

            MaintenanceSetting maintenanceSetting;
            ModelInfo modelInformation;

            ErrorId result = AdvanceWarningInterface.Instance.GetDefaultMaintenanceSetting(modelName, out maintenanceSetting, out modelInformation);

            if (result == ErrorId.CLAW_SUCCESSFUL && (maintenanceSetting != null && modelInformation != null))
            {
                setting = createRemoteMaintenanceSetting(modelInformation, maintenanceSetting);
            }

            return result;
        }

        /// <summary>
        /// 指定ノードの持つメンテナンス設定をRemoteMaintenanceSetting型に変換する
        /// </summary>
        /// <param name="modelInfo">[in]対象ノードの機種情報</param>
        /// <param name="setting">[in]メンテナンス設定値</param>
        /// <returns>変換後の値</returns>
        private RemoteMaintenanceSetting createRemoteMaintenanceSetting(ModelInfo modelInfo, MaintenanceSetting setting)
        {
            // CanReset is false when there is no model information or the model is a PJLink model,
            // and true otherwise.
            RemoteMaintenanceSetting remoteSetting = new RemoteMaintenanceSetting();
            remoteSetting.CanReset = (modelInfo == null || modelInfo.IsPjLinkModel) ? false : true;
            remoteSetting.ReplacePartsList = createRemoteMaintenanceSettingPartsList(modelInfo, setting, PartsType.PartsTypeReplace);
            remoteSetting.CleaningPartsList = createRemoteMaintenanceSettingPartsList(modelInfo, setting, PartsType.PartsTypeCleaning);
            remoteSetting.OverhaulPartsList = createRemoteMaintenanceSettingPartsList(modelInfo, setting, PartsType.PartsTypeOverhaul);

            return remoteSetting;
        }

        /// <summary>
        /// リモートで要求されたノードの対象部品
        /// </summary>
        private List<RemotePartMaintenanceSetting> createRemoteMaintenanceSettingPartsList(ModelInfo modelInfo, MaintenanceSetting setting, PartsType type)
        {
            // Keeps the parts of the requested type and adds each one's resource part name and
            // whether the model has threshold data for it. The result is sorted by PartsID, so the
            // order does not depend on the server list.
            return setting.PartsSettingList.FindAll(item => type == item.PartsType).ConvertAll(item =>
                new RemotePartMaintenanceSetting(
                    item,
                    ResourceManager.Instance.GetPartsName(item.PartsId),
                    modelInfo.GetThresholdDataId(item.PartsDefId).HasValue)).OrderBy(item => item.PartsID).ToList();
        }

        #region メール履歴
        /// <summary>
        /// メール履歴情報の取得を行う。
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <returns>要求結果とメール情報</returns>
        public List<HistoryInfo> GetHistoryInfo(Guid session_id, Guid proj_id)
        {
            // Returns an empty list when the mail contents cannot be read for the node.
            List<NotificationMailContent> mailContentsList;

            List<HistoryInfo> hisInfoList = new List<HistoryInfo>();

            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(proj_id);

            if (getNotificationMailContentList(node, out mailContentsList) == ErrorId.CLAW_SUCCESSFUL)
            {
                foreach (NotificationMailContent content in mailContentsList) {
                    HistoryInfo hisInfo = new HistoryInfo();
                    hisInfo.MailId = content.MailId;
                    // The detection time is passed as text produced by its own ToString.
                    hisInfo.Date = content.DetectionDateTime.ToString();
                    hisInfo.Detail = content.BodyString;
                    hisInfo.HasSystemLogFile = content.HasSystemLogFile;

                    hisInfoList.Add(hisInfo);
                }
            }
            return hisInfoList;
        }

        /// <summary>
        /// メール情報CSVファイルを作成し、ファイル名を返す。
        /// （メール添付対応に伴い、保存先を施設別フォルダ内に変更。）
        /// </summary>
        /// <param name="proj_id">[in]対象プロジェクター</param>
        /// <param name="path">[in]メールCSVファイル保存先パス</param>
        /// <returns>要求結果とメールCSVファイル名</returns>
        public FileResponse CreateHistoryFile(Guid session_id, Guid proj_id, Guid mail_id, string path)
        {
            List<NotificationMailContent> mailContentsList;

            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(proj_id);
            // The response starts as CLAW_UNKNOWN_ERROR with an empty file name and is overwritten
            // by the steps below.
            FileResponse response = new FileResponse(ErrorId.CLAW_UNKNOWN_ERROR, "");

            response.Result = getNotificationMailContentList(node, out mailContentsList);
            if (response.Result == ErrorId.CLAW_SUCCESSFUL)
            {
                // The mail is looked up by id among the node's notification mails; an unknown id
                // gives CLAW_FILE_TARGET_NOT_FOUND.
                NotificationMailContent mailContents = mailContentsList.Find(item => { return item.MailId.Equals(mail_id); });
                if(mailContents != null)
                {
                    string filename;
                    // The file is written into a subfolder of path named after the node id. The
                    // returned FileName is relative to path: the node-id folder joined with the
                    // created file name.
                    response.Result = createHistoryFile(mailContents, Path.Combine(path, node.Id.ToString()), getHistoryFileName(mailContents), out filename);

                    response.FileName = Path.Combine(node.Id.ToString(), filename);
                }
                else
                {
                    response.Result = ErrorId.CLAW_FILE_TARGET_NOT_FOUND;
                }
            }
            return response;
        }
        #endregion

        #region グループ情報
        /// <summary>
        /// グループに紐づいた情報を返す。
        /// </summary>
        /// <param name="grp_id">[in]対象グループID</param>
        /// <returns>グループの情報</returns>
        public RemoteGroupInfo GetGroupInfo(Guid session_id, Guid grp_id)
        {
            // Returns null unless the id resolves to a GroupInfo node. The node's Memo is returned
            // as Memo1.
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(grp_id);

            RemoteGroupInfo info = node is GroupInfo ? new RemoteGroupInfo() : null;
            if(info != null){
                info.Name = node.Name;
                info.Memo1 = node.Memo;
            }

            return info;
        }
        #endregion

        #region システム履歴
        /// <summary>
        /// システム履歴情報を取得し返す
        /// </summary>
        /// <returns>システム履歴情報</returns>
        public List<SystemHistoryInfo> GetSystemHistory(Guid session_id)
        {
            // Start and end times are logged around the synchronous load as yyyyMMddHHmmss; the
            // list is read from the command after Execute finishes.
            Logger.Instance.WriteInfoTrace(String.Format("GetSystemHistory start:{0:yyyyMMddHHmmss}", DateTime.Now));
            
            SyncLoadErrorLog command = new SyncLoadErrorLog();
            command.Execute();

            Logger.Instance.WriteInfoTrace(String.Format("GetSystemHistory end:{0:yyyyMMddHHmmss}", DateTime.Now));
            return command.SystemHistoryList;
        }

        /// <summary>
        /// システム履歴CSVファイルを作成し、ファイル名を返す。
        /// </summary>
        /// <returns>エラーステータスとシステム履歴CSVファイル名</returns>
        public FileResponse CreateSystemHistoryFile(Guid session_id, string path, bool needAllInfo)
        {
            FileResponse response = new FileResponse(ErrorId.CLAW_UNKNOWN_ERROR, "");

            // Reuses GetSystemHistory, so each file creation also loads the history again and
            // writes its start and end trace lines.
            List<SystemHistoryInfo> historyInfoList = GetSystemHistory(session_id);

            string filename;
            // needAllInfo is passed to createSystemHistoryFile, and FileName is taken from its out
            // value whatever Result it returns.
            response.Result = createSystemHistoryFile(historyInfoList, path, getSystemHistoryFileName(), out filename, needAllInfo);
            response.FileName = filename;
            return response;


        }

        /// <summary>
        /// システム履歴を削除する
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId DeleteHistory(Guid session_id)
        {
            // Clearing is delegated to ClearErrorLog, and its code is returned unchanged.
            return AdvanceWarningInterface.Instance.ClearErrorLog();
        }
        #endregion

        /// <summary>
        /// プロジェクター情報更新日時取得 
        /// </summary>
        /// <returns>プロジェクター情報更新日時</returns>
        public LastUpdateDate GetLastUpdateDate(Guid session_id)
        {
            // The last update date is sent as text produced by its own ToString.
            LastUpdateDate info = new LastUpdateDate()
            {
                Date = AdvanceWarningInterface.Instance.GetLastUpdateDate().ToString()
            };

            return info;
        }

        /// <summary>
        /// 言語情報取得
        /// </summary>
        /// <returns>言語情報</returns>
        public LanguageInfo GetLanguage()
        {
            LanguageInfo info = new LanguageInfo()
            {
                Language = AdvanceWarningInterface.Instance.GetLanguage()
            };

            return info;
        }

        /// <summary>
        /// システム履歴未読件数の取得
        /// </summary>
        public NumberUnreadErrorLogInfo GetNumberUnreadErrorLog(Guid session_id)
        {
            NumberUnreadErrorLogInfo info = new NumberUnreadErrorLogInfo();

            // The count comes from a synchronous command and is read only after Execute returns.
            SyncGetNumberUnreadErrorLog command = new SyncGetNumberUnreadErrorLog();
            command.Execute();

            info.Number = command.UnreadCount;

            return info;
        }

        /// <summary>
        /// 監視対象機器が存在するか
        /// </summary>
        public ErrorId IsExistDevice(Guid session_id, Guid proj_id)
        {
            // Only device nodes count as existing; groups and unknown ids both give
            // CLAW_COMMON_TARGET_NOT_FOUND.
            var node = AdvanceWarningInterface.Instance.GetNode(proj_id);
            if (node != null && node is DeviceInfoBase)
            {
                return ErrorId.CLAW_SUCCESSFUL;
            }

            return ErrorId.CLAW_COMMON_TARGET_NOT_FOUND;
        }

        /// <summary>
        /// Builds the asset report from the whole projector tree for the given client type. The
        /// FileResponse pairs the creator's result code with its CreatedFile name.
        /// </summary>
        public FileResponse CreateAssetReportFile(Guid session_id, ClientSoftwareType client_type, string outFolder)
        {
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetProjectorTree();

            AssetManagementListCreator creator = new AssetManagementListCreator(client_type, node);

            ErrorId resultId = creator.CreateFile(outFolder);

            return new FileResponse(resultId, creator.CreatedFile);
        }

        /// <summary>
        /// メンテナンスレポートのCSVデータを生成して、指定したフォルダ内に出力する
        /// </summary>
        /// <param name="setting">レポート出力設定</param>
        /// <param name="outFolder">レポート出力フォルダ</param>
        public FileResponse CreateMaintenanceReportFile(Guid session_id, ClientSoftwareType client_type, MaintenanceReportSetting setting, string outFolder)
        {
            // Builds the report from the whole projector tree together with the error and warning
            // device maps. The creator writes into outFolder, and its code and created file name
            // are returned.
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetProjectorTree();

            Dictionary<DeviceInfoBase, double> errorOccurDevice = AdvanceWarningInterface.Instance.GetErrorOccurDeviceList();
            Dictionary<DeviceInfoBase, double> warningOccurDevice = AdvanceWarningInterface.Instance.GetWarningOccurDeviceList();

            MaintenanceReportListCreator creator = new MaintenanceReportListCreator(client_type, setting, node, errorOccurDevice, warningOccurDevice);

            ErrorId resultId = creator.CreateFile(outFolder);

            return new FileResponse(resultId, creator.CreatedFile);
        }

        #endregion
    }
}
