/*
 * Implements the GeoCuk, notification-ID, backup-file and schedule operations of one part of
 * AwsRemoteServer, mostly by delegating to AdvanceWarningInterface and to synchronous command
 * objects. The GeoCuk calls share one sequence: make sure the CameraCalibrationInfo singleton
 * holds a user name and password, falling back to the pair saved in AdvanceWarningConfig, then run
 * SyncGeoCukStart, one request command, and SyncGeoCukEnd. Those commands take their inputs from
 * that singleton and leave their replies in it, so its fields must be set before a command runs
 * and read after it. File downloads follow a create, poll-progress, notify-complete order keyed by
 * DownloadDataType and the returned data id. Schedule methods copy remote DTOs into
 * ProjectorInformation singletons or command inputs with Utility.CopyProperty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using Microsoft.Win32;

using TALTEREL;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Configuration;

namespace TALTEREL.RemoteServer
{
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        // Cuk_Project_Get
        public ErrorId GetGeoCukProjectList(Guid session_id,out List<CukProjectList> cuk_proj_list)
        {
            // Holds the start command's code; the later branches return literal codes instead of
            // reusing it.
            ErrorId result = ErrorId.Success;

            // The out list is assigned before any early return, so every error path hands back an
            // empty, non-null list.
            cuk_proj_list = new List<CukProjectList>();
            // The singleton carries the credentials to the command objects and carries the raw
            // JSON reply back in ProjectListData.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            // Credentials are only reloaded when either value in the singleton is null or empty; a
            // non-empty pair already there is used as it stands.
            if ((string.IsNullOrEmpty(calibrationInfo.UserName)) || (string.IsNullOrEmpty(calibrationInfo.Password)))
            {
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                // Both saved values must be non-empty; if either is missing the method returns
                // Error_GeoCukParamNotSetting without contacting the web service and without
                // touching the singleton.
                if ((!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.User)) && (!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.Request)))
                {
                    //記録されている値を使用する。
                    calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
                    calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;
                }
                else{
                    return ErrorId.Error_GeoCukParamNotSetting;
                }
            }

            // CUKWebService開始処理
            RemoteServer.Command.SyncGeoCukStart cukWebServiceSatrt = new RemoteServer.Command.SyncGeoCukStart();
            // If the start command fails, its own ErrorId is returned and neither the list command
            // nor the end command runs.
            result = cukWebServiceSatrt.SyncStartProcess();
            if (result == ErrorId.Success)
            {
                // プロジェクト一覧取得
                RemoteServer.Command.SyncGeoCukGetProjectList cukProjectListGet = new RemoteServer.Command.SyncGeoCukGetProjectList();
                // CUKWesService終了処理
                RemoteServer.Command.SyncGeoCukEnd cukWebServiceEnd = new RemoteServer.Command.SyncGeoCukEnd();

                // Cuk_Project_Get 実行
                if (cukProjectListGet.SyncStartProcess() == ErrorId.Success)
                {
                    //Cuk_Project_Get成功時
                    DataContractJsonSerializer serialize = new DataContractJsonSerializer(typeof(CukProjectListResponse));
                    // The JSON text in ProjectListData is encoded as UTF-8 and deserialized as
                    // CukProjectListResponse; an exception from ReadObject leaves this method
                    // before the end command below runs.
                    CukProjectListResponse res = (CukProjectListResponse)serialize.ReadObject(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(calibrationInfo.ProjectListData)));
                    // The empty list created above is replaced by the deserialized Project member;
                    // if the JSON lacks that member, the data-contract serializer leaves it null
                    // and null is returned.
                    cuk_proj_list = res.Project;
                    // The end command runs on both branches and its result is ignored, so only the
                    // list command decides the outcome.
                    cukWebServiceEnd.SyncStartProcess();
                }
                else
                {
                    //Cuk_Project_Get失敗時
                    cukWebServiceEnd.SyncStartProcess();
                    // Any failure code from the list command is collapsed into
                    // Error_CukProjectListGetFailed after the end command has run.
                    return ErrorId.Error_CukProjectListGetFailed;
                }
            }
            else
            {
                return result;
            }
            // Reached only when start and list both succeeded.
            return ErrorId.Success;
        }

        //GeoCUK WebService接続用Account Setting情報取得 
        public ErrorId GetGeoCukConfiguration(Guid session_id, out GeoCukWebServiceAccountSetting geoCukWebServiceAccount)
        {
            // Changes only when the try block throws.
            ErrorId result = ErrorId.Success;
            // Created before the try so the caller gets a non-null object even when loading fails.
            geoCukWebServiceAccount = new GeoCukWebServiceAccountSetting();
            try
            {
                // The settings file is reloaded before the configuration is read; an exception
                // from either step is caught below.
                AdvanceWarningInterface.Instance.LoadRmiaAccountSettingFile();
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                geoCukWebServiceAccount.User = advanceWarningConfig.GeoCuk.User;
                geoCukWebServiceAccount.Request = advanceWarningConfig.GeoCuk.Request;
            }
            catch
            {
                // Any exception becomes Error_InternalError, and the out object keeps whatever
                // fields were set before the throw.
                result = ErrorId.Error_InternalError;
            }
            return result;
        }


        //GeoCUK WebService接続用Account Setting情報設定
        public ErrorId SetGeoCukConfiguration(Guid session_id, string user, string password)
        {
            // The new pair is written into the configuration and persisted, then mirrored into the
            // singleton so later GeoCuk calls use it without the fallback.
            AdvanceWarningConfig  advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
            advanceWarningConfig.GeoCuk.User = user;
            advanceWarningConfig.GeoCuk.Request = password;
            // The result of SaveConfiguration is not checked; the method returns Success either
            // way.
            AdvanceWarningInterface.Instance.SaveConfiguration(advanceWarningConfig);

            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            // Empty values are accepted; an empty pair in the singleton makes later calls fall
            // back to the configuration, which now also holds them, so those calls return
            // Error_GeoCukParamNotSetting.
            calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
            calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;

            // Always Success, regardless of the save.
            return ErrorId.Success;
        }


        /// <summary>
        /// CUK依頼を行います。
        /// </summary>
        /// <param name="session_id">
        /// <para>認証成功時に取得したセッションIDを設定して 下さい</para>
        /// </param>
        /// <param name="CukProjectName">補正に使用するCUKプロジェクト名</param>
        /// <param name="ApplicationId">ApplicationId</param>
        /// <param name="AdjustmentItems">補正項目情報（オプション）</param>
        /// <param name="Target">Target情報（オプション）</param>
        /// <returns></returns>
        public ErrorId SetGeoCukRecalibration(Guid session_id, string CukProjectName, int ApplicationId, int AdjustmentItems = 0, int Target = 0)
        {
            int Result;
            // Reloads the account settings file, then delegates; the numeric service result is
            // discarded and only the ErrorId reaches the caller.
            AdvanceWarningInterface.Instance.LoadRmiaAccountSettingFile();
            return SetGeoCukRecalibrationDetail(session_id, CukProjectName, ApplicationId, out Result, AdjustmentItems, Target);
        
        }

        /// <summary>
        /// （サーバー固有機能No.1） CUK依頼を行います。
        /// </summary>
        /// <param name="session_id">
        /// <para>認証成功時に取得したセッションIDを設定して 下さい</para>
        /// </param>
        /// <param name="CukProjectName">補正に使用するCUKプロジェクト名</param>
        /// <param name="ApplicationId">ApplicationId</param>
        /// <param name="Result">CUK実行結果</param>
        /// <param name="AdjustmentItems">補正項目情報（オプション）</param>
        /// <param name="Target">Target情報（オプション）</param>
        /// <returns></returns>
        public ErrorId SetGeoCukRecalibrationDetail(Guid session_id, string CukProjectName, int ApplicationId,out int Result ,int AdjustmentItems = 0, int Target=0)
        {
            // Becomes the start command's code, then may be replaced by a recalibration failure
            // code.
            ErrorId result = ErrorId.Success;
            // Result is 0 on every early return, and 0 also means success further down, so callers
            // must check the returned ErrorId rather than Result alone.
            Result = 0;

            // Same credential fallback as the other GeoCuk calls; it must succeed before any
            // command object is created.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            if ((string.IsNullOrEmpty(calibrationInfo.UserName)) || (string.IsNullOrEmpty(calibrationInfo.Password)))
            {
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                if ((!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.User)) && (!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.Request)))
                {
                    //記録されている値を使用する。
                    calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
                    calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;
                }
                else{
                    return ErrorId.Error_GeoCukParamNotSetting;
                }
            }
            
            // Only an exact empty string is rejected here; a null name passes this check and is
            // sent on to the web service.
            if (CukProjectName == "")
            {
                // Cuk_Recalibration_Requestでエラー
                return ErrorId.Error_GeoCukRecalibrationRequestFailed;
            }

            // CUKWebService開始処理
            RemoteServer.Command.SyncGeoCukStart cukWebServiceSatrt = new RemoteServer.Command.SyncGeoCukStart();
            // A failing start returns its code directly, and the request and end commands are
            // skipped.
            result = cukWebServiceSatrt.SyncStartProcess();
            if (result == ErrorId.Success)
            {
                // CUKWebService処理
                RemoteServer.Command.SyncGeoCukRecalibrationRequest Recalibration = new RemoteServer.Command.SyncGeoCukRecalibrationRequest();
                // CUKWesService終了処理
                RemoteServer.Command.SyncGeoCukEnd cukWebServiceEnd = new RemoteServer.Command.SyncGeoCukEnd();

                // CUK依頼
                calibrationInfo.RequestProjectName = CukProjectName;                    // プロジェクト名
                // These singleton fields are the recalibration command's inputs, so all of them
                // must be assigned before SyncStartProcess runs; Target and AdjustmentItems
                // default to 0 when the caller omits them.
                calibrationInfo.ApplicationId = ApplicationId;                          // ApplicationId
                calibrationInfo.Target = Target;                                        // Target情報（オプション）
                calibrationInfo.AdjustmentItems = AdjustmentItems;                      // 補正項目情報（オプション）
                // Cuk_Recalibration_Request
                if (Recalibration.SyncStartProcess() == ErrorId.Success)
                {
                    // 戻り値の取得
                    Result = calibrationInfo.RecalibrationRequestResult;
                    // A successful command is not enough: a non-zero RecalibrationRequestResult,
                    // for example 3, is passed out as Result = 3 and the call returns
                    // Error_GeoCukRecalibrationRequestFailed.
                    if (Result != 0)
                    {
                        result = ErrorId.Error_GeoCukRecalibrationRequestFailed;
                    }
                    else
                    {
                        // Only after a zero result is the adjustment result data held in the
                        // singleton reset.
                        calibrationInfo.ResetAdjustmentResultData();
                    }
                }
                else
                {
                    // Cuk_Recalibration_Requestでエラー
                    result = ErrorId.Error_GeoCukRecalibrationRequestFailed;
                }

                // CUKWebService終了処理
                cukWebServiceEnd.SyncStartProcess();
            }
            else
            {
                // Returns the start command's code unchanged.
                return result;
            }
            
            // The end command has already run on every path that reaches here.
            return result;

        }


        /// <summary>
        /// CUKが実行可能であるか状態確認を行います。(WebServerにアクセスを行います。WebServer側が落ちていた場合、かなりの時間がかかるのでUI上で表示すると良いと思います。)
        /// </summary>
        public ErrorId CheckGeoCukWebService(Guid session_id, out GeoCukWebServiceState cukWebServiceState)
        {
            // Unlike the other GeoCuk calls, no credential check is made before the state request.
            AdvanceWarningInterface.Instance.LoadRmiaAccountSettingFile();
            // After the command runs, the state it reports is read back from this singleton.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo data = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            // Created first so the out parameter is always assigned.
            cukWebServiceState = new GeoCukWebServiceState();

            //2021/3/24  エラー処理でGeoCUK状態を見ている箇所の内部状態が参照しないようデフォルトでGeoCukWebServiceは利用可能状態にして起動する。
            cukWebServiceState.IsRunningCukWebService = true;

            // CukWebService状態確認リクエスト
            TALTEREL.RemoteServer.Command.SyncCheckCukWebSerivceState cmd = new RemoteServer.Command.SyncCheckCukWebSerivceState();
            // The command's ErrorId is ignored; the default true above is always overwritten by
            // the singleton's CukWebServiceState.
            cmd.SyncStartProcess();
            cukWebServiceState.IsRunningCukWebService = data.CukWebServiceState;

            // Always Success; whether the service is reachable is conveyed only through
            // IsRunningCukWebService.
            return ErrorId.Success;
        }


        // 補正ヒストリーの取得(確認用)
        public ErrorId GetGeoCukAdjustmentHistory(Guid session_id, out List<GeoCukAdjustmentHistory> cukAdjustmentHistory)
        {
            // Returned empty when the history source yields nothing.
            cukAdjustmentHistory = new List<GeoCukAdjustmentHistory>();
            List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> CukAdjustmentRsultList = new List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>();
            // The out argument replaces the list allocated above, which is why a null result is
            // checked next.
            AdvanceWarningInterface.Instance.GetGeoCukAdjustmentHistory(out CukAdjustmentRsultList);
            // A null history simply leaves the returned list empty.
            if (CukAdjustmentRsultList != null)
            {
                foreach (var data in CukAdjustmentRsultList)
                {
                    GeoCukAdjustmentHistory dst = new GeoCukAdjustmentHistory();
                    // Properties are copied from each log entry into a new remote DTO, with the
                    // destination given first as everywhere in this class.
                    Utility.CopyProperty(dst, data);
                    cukAdjustmentHistory.Add(dst);
                }
            }
            // Always Success.
            return ErrorId.Success;
        }

        /// <summary>
        /// Misalignment_Checkを行います。
        /// </summary>
        /// <param name="session_id">
        /// <para>認証成功時に取得したセッションIDを設定して 下さい</para>
        /// </param>
        /// <param name="CukProjectName">補正に使用するCUKプロジェクト名</param>
        /// <param name="ApplicationId">ApplicationId</param>
        /// <param name="AdjustmentItems">補正項目情報（オプション）</param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignment(Guid session_id, string CukProjectName, int ApplicationId, int AdjustmentItems = 0)
        {
            int Result;
            // Reloads the account settings file, then delegates; there is no Target parameter for
            // this check and the numeric result is discarded.
            AdvanceWarningInterface.Instance.LoadRmiaAccountSettingFile();
            return SetGeoCukMisalignmentDetail(session_id, CukProjectName, ApplicationId, out Result, AdjustmentItems);

        }

        /// <summary>
        /// （サーバー固有機能No.1） Misalignment_Checkを行います。
        /// </summary>
        /// <param name="session_id">
        /// <para>認証成功時に取得したセッションIDを設定して 下さい</para>
        /// </param>
        /// <param name="CukProjectName">補正に使用するCUKプロジェクト名</param>
        /// <param name="ApplicationId">ApplicationId</param>
        /// <param name="Result">CUK実行結果</param>
        /// <param name="AdjustmentItems">補正項目情報（オプション）</param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignmentDetail(Guid session_id, string CukProjectName, int ApplicationId, out int Result, int AdjustmentItems = 0)
        {
            // Becomes the start command's code, then may be replaced by a misalignment failure
            // code.
            ErrorId result = ErrorId.Success;
            // As with recalibration, Result stays 0 on every early return, so the ErrorId is what
            // tells success from failure.
            Result = 0;

            // The same credential fallback as recalibration runs before anything is sent.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            if ((string.IsNullOrEmpty(calibrationInfo.UserName)) || (string.IsNullOrEmpty(calibrationInfo.Password)))
            {
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                if ((!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.User)) && (!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.Request)))
                {
                    //記録されている値を使用する。
                    calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
                    calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;
                }
                else {
                    return ErrorId.Error_GeoCukParamNotSetting;
                }

            }

            // Only an exact empty string is rejected; a null name passes this check.
            if (CukProjectName == "")
            {
                // Misalignment_Checkでエラー
                return ErrorId.Error_GeoCukCheckMisalignmentRequestFailed;
            }

            // CUKWebService開始処理
            RemoteServer.Command.SyncGeoCukStart cukWebServiceSatrt = new RemoteServer.Command.SyncGeoCukStart();
            // A failing start returns its code directly, and the check and end commands are
            // skipped.
            result = cukWebServiceSatrt.SyncStartProcess();
            if (result == ErrorId.Success)
            {
                // CUKWebService処理
                RemoteServer.Command.SyncCheckMisalignmentRequest CheckMisalignment = new RemoteServer.Command.SyncCheckMisalignmentRequest();
                // CUKWesService終了処理
                RemoteServer.Command.SyncGeoCukEnd cukWebServiceEnd = new RemoteServer.Command.SyncGeoCukEnd();

                // CUK依頼
                calibrationInfo.RequestProjectName = CukProjectName;                    // プロジェクト名
                // These singleton fields are the misalignment command's inputs and must be set
                // before it runs.
                calibrationInfo.ApplicationId = ApplicationId;                          // ApplicationId
                // Target is forced to 0 here, so a value left over from an earlier recalibration
                // request is not sent with this check.
                calibrationInfo.Target = 0;
                calibrationInfo.AdjustmentItems = AdjustmentItems;                      // 補正項目情報（オプション）
                // Misalignment_Check
                if (CheckMisalignment.SyncStartProcess() == ErrorId.Success)
                {
                    // 戻り値の取得
                    Result = calibrationInfo.MisalignmentRequestResult;
                    // A non-zero MisalignmentRequestResult becomes
                    // Error_GeoCukCheckMisalignmentRequestFailed while its value is still passed
                    // out in Result.
                    if (Result != 0)
                    {
                        result = ErrorId.Error_GeoCukCheckMisalignmentRequestFailed;
                    }
                    else
                    {
                        // Adjustment result data is reset only after a zero result.
                        calibrationInfo.ResetAdjustmentResultData();
                    }
                }
                else
                {
                    // Misalignment_Checkでエラー
                    result = ErrorId.Error_GeoCukCheckMisalignmentRequestFailed;
                }

                // CUKWebService終了処理
                cukWebServiceEnd.SyncStartProcess();
            }
            else
            {
                // Returns the start command's code unchanged.
                return result;
            }

            // The end command has already run on every path that reaches here.
            return result;

        }

        // GeoCUK WebServiceから情報取得    GeoProの情報を取得
        public ErrorId GetGeoCukRMIAInformation(Guid session_id ,out CukRMIAInformation cukRMIAInformation)
        {
            // Becomes the start command's code; the other branches return literal codes.
            ErrorId result = ErrorId.Success;
            cukRMIAInformation = new CukRMIAInformation();
            // Each field starts as "---" so that it still has a value when the service does not
            // answer or the call ends early.
            cukRMIAInformation.RMIAGeoPro = "---";
            cukRMIAInformation.RMIACUK = "---";
            cukRMIAInformation.RMIAWebService = "---";

            // The same credential fallback as the other GeoCuk calls runs before any command.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            if ((string.IsNullOrEmpty(calibrationInfo.UserName)) || (string.IsNullOrEmpty(calibrationInfo.Password)))
            {
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                if ((!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.User)) && (!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.Request)))
                {
                    //記録されている値を使用する。
                    calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
                    calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;
                }
                else
                {
                    return ErrorId.Error_GeoCukParamNotSetting;
                }
            }

            // CUKWebService開始処理
            RemoteServer.Command.SyncGeoCukStart cukWebServiceSatrt = new RemoteServer.Command.SyncGeoCukStart();
            // A failing start returns its code and no information request is made.
            result = cukWebServiceSatrt.SyncStartProcess();
            if (result == ErrorId.Success)
            {
                // RMIA情報取得
                RemoteServer.Command.SyncGeoCukGetRMIAInformation cukGetRMIAInformation = new RemoteServer.Command.SyncGeoCukGetRMIAInformation();
                // CUKWesService終了処理
                RemoteServer.Command.SyncGeoCukEnd cukWebServiceEnd = new RemoteServer.Command.SyncGeoCukEnd();

                // RMIA情報取得 実行
                ErrorId ErrorResult= cukGetRMIAInformation.SyncStartProcess();
                // Only a Success code leads to reading RMIAInformationData.
                if (ErrorResult == ErrorId.Success)
                {
                    //RMIA情報取得成功時
                    DataContractJsonSerializer serialize = new DataContractJsonSerializer(typeof(CukRMIAInformationResponse));
                    // The JSON text in RMIAInformationData is deserialized as
                    // CukRMIAInformationResponse; an exception from ReadObject leaves this method
                    // before the end command runs.
                    CukRMIAInformationResponse res = (CukRMIAInformationResponse)serialize.ReadObject(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(calibrationInfo.RMIAInformationData)));
                    // The whole object is replaced by the response's Version member, so the "---"
                    // values survive only if that member itself carries them.
                    cukRMIAInformation = res.Version;
                    cukWebServiceEnd.SyncStartProcess();
                }
                else if(ErrorId.Error_CukGetRMIAInformationNoResponse == ErrorResult)
                {
                    // A no-response result is not treated as an error: the "---" values are set
                    // again, the end command runs, and the method returns Success.
                    cukRMIAInformation.RMIAGeoPro = "---";
                    cukRMIAInformation.RMIACUK = "---";
                    cukRMIAInformation.RMIAWebService = "---";
                    cukWebServiceEnd.SyncStartProcess();
                }
                else
                {
                    //RMIA情報取得失敗時
                    cukWebServiceEnd.SyncStartProcess();
                    // Any other failure code is collapsed into Error_GetCukInformationFailed after
                    // the end command runs.
                    return ErrorId.Error_GetCukInformationFailed;
                }
            }
            else
            {
                return result;
            }
            // Covers both the success branch and the no-response branch.
            return ErrorId.Success;
        }



        #region 通知IDの取得と登録

        /// <summary>
        /// 通知IDを取得する。
        /// </summary>
        public List<NotificationIDInfo> GetNotificationIDInfo(Guid session_id)
        {
            // Built in two passes, prohibited IDs first and then IDs from the system history, with
            // no MessageID appearing twice.
            List<NotificationIDInfo> listNotificationID = new List<NotificationIDInfo>();
            //禁止する。
            foreach (TALTEREL.Configuration.ProhibitionID messageID in AdvanceWarningInterface.Instance.GetConfiguration().ProhibitionIDInfo.ProhibitionIDList)
            {
                // Prohibited IDs go in first, so when the same ID also appears in the history, the
                // checked entry from the configuration is kept and the history entry is skipped.
                if (!listNotificationID.Exists(x => x.MessageID == messageID.ID))
                {
                    NotificationIDInfo cukNotificationIDInfo = new NotificationIDInfo();
                    // Entries from the prohibition list are always marked Checked; history entries
                    // keep NotificationIDInfo's default.
                    cukNotificationIDInfo.Checked = true;// 禁止指定の場合は必ずtrue
                    cukNotificationIDInfo.MessageID = messageID.ID;
                    // A new, empty ErrorStatusValue is passed, so the message text is built from
                    // the ID alone without any live status values.
                    TALTEREL.ProjectorInformation.ErrorStatusValue getVal = new TALTEREL.ProjectorInformation.ErrorStatusValue();
                    cukNotificationIDInfo.Message = ResourceManager.Instance.GetDetailMessage(messageID.ID, getVal);
                    listNotificationID.Add(cukNotificationIDInfo);
                }
            }

            //通知IDを取得する。//SubErrorLogがある場合は、SubErrorLogを取得する。
            foreach (SystemHistoryInfo sysHistoryInfo in GetSystemHistory(session_id))
            {
                // A history record contributes its main log only when it has no sub logs;
                // otherwise only its sub logs are listed. For example, with prohibition [A] and
                // history records (main A, no subs) and (main C, subs B and A), the result is A
                // checked then B, and C is left out.
                if (sysHistoryInfo.SubErrorLog.Count == 0)
                {
                    // The linear Exists search keeps the first occurrence of each ID in history
                    // order.
                    if (!listNotificationID.Exists(x => x.MessageID == sysHistoryInfo.ErrorLog.DetailMessageId))
                    {
                        NotificationIDInfo cukNotificationIDInfo = new NotificationIDInfo();
                        cukNotificationIDInfo.MessageID = sysHistoryInfo.ErrorLog.DetailMessageId;
                        cukNotificationIDInfo.Message = sysHistoryInfo.ErrorLog.Detail;
                        // The message text is taken from the history entry as stored, not from the
                        // resource manager.
                        listNotificationID.Add(cukNotificationIDInfo);
                    }
                }
                else
                {
                    // The main log of a record that has sub logs is never added.
                    foreach (SystemErrorLog subErrorLog in sysHistoryInfo.SubErrorLog)
                    {
                        if (!listNotificationID.Exists(x => x.MessageID == subErrorLog.DetailMessageId))
                        {
                            NotificationIDInfo cukNotificationIDInfo = new NotificationIDInfo();
                            cukNotificationIDInfo.MessageID = subErrorLog.DetailMessageId;
                            cukNotificationIDInfo.Message = subErrorLog.Detail;
                            listNotificationID.Add(cukNotificationIDInfo);
                        }
                    }
                }
            }

            // The order is configuration order followed by history order.
            return listNotificationID;
        }


        /// <summary>
        /// 禁止する通知IDを設定する。
        /// </summary>
        public ErrorId SetProhibitionNotificationID(Guid session_id, List<string> listProhibitionID)
        {
            // The configuration is read, edited in place, and then saved whole.
            TALTEREL.Configuration.AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();

            // The list replaces the stored prohibitions entirely: an empty input clears all of
            // them, and duplicate strings are kept as given.
            List<TALTEREL.Configuration.ProhibitionID> listprohibition = new List<TALTEREL.Configuration.ProhibitionID>();
            // A null list throws here, before anything is saved.
            foreach (string id in listProhibitionID)
            {
                TALTEREL.Configuration.ProhibitionID messageId = new TALTEREL.Configuration.ProhibitionID();
                messageId.ID = id;
                listprohibition.Add(messageId);
            }
            advanceWarningConfig.ProhibitionIDInfo.ProhibitionIDList = listprohibition;

            // The save result is the method's result, so a failed save is reported to the caller.
            return AdvanceWarningInterface.Instance.SaveConfiguration(advanceWarningConfig);
        }

        #endregion

        #region Lampの情報を取得と登録

        /// <summary>
        /// RMの情報を取得する。
        /// </summary>
        public RmStateInfo GetRmStateInfo()
        {

            // Only IsExist is set; no other RM details are filled in.
            RmStateInfo rmState = new RmStateInfo();
            // Defaults to false so that every mode other than Server reports no RM.
            rmState.IsExist = false;

            //サーバーモードの場合のみ、RMの情報を取得する。
            if (ApplicationInfo.Mode == ApplicationMode.Server)
            {
                // Server mode is the only case that reports an RM.
                rmState.IsExist = true;
            }
            return rmState;
        }

        /// <summary>
        /// バックアップ指定のファイルリスト取得
        /// </summary>
        /// <returns>ファイルリスト</returns>
        public List<string> GetAccumulateFileList(DownloadDataType data_file_type)
        {
            // Returned as is, empty, for every rejected case.
            List<string> file_list = new List<string>();
            // Outside Server mode an empty list is returned rather than an error code.
            if (ApplicationInfo.Mode != ApplicationMode.Server)
            {
                return file_list;
            }

            // Only BackupData has a file list; every other type also returns an empty list.
            if (data_file_type == DownloadDataType.BackupData)
            {
                // The list from AdvanceWarningInterface replaces the empty one.
                file_list = AdvanceWarningInterface.Instance.GetLsBackupFileList();
            }

            return file_list;
        }

        /// <summary>
        /// バックアップ指定のファイルリストの作成
        /// </summary>
        public FileResponse CreateSelectAccumulateDataFile(DownloadDataType data_file_type, List<string> download_file ,out Guid data_id, out int interval)
        {
            // new Guid() is Guid.Empty, which is what the caller receives whenever the mode or the
            // type is rejected, along with an interval of 0.
            data_id = new Guid();
            interval = 0;
            // FileName stays empty unless the backup creation branch runs.
            FileResponse response = new FileResponse(ErrorId.Success, "");

            //サーバーモードの場合のみ、データを取得する。
            if (ApplicationInfo.Mode != ApplicationMode.Server)
            {
                // Outside Server mode no backup is created and this code is returned.
                response.Result = ErrorId.CreateAwsData_ApplicationModeError;
                return response;
            }

            // バックアップデータの作成

            string file_name;
            if (data_file_type == DownloadDataType.BackupData)
            {
                // The data id returned here is what the caller passes to
                // GetCreateAccumulateDataFileProgress and NotifyDownloadComplete; interval is
                // filled by the same call.
                response.Result = AdvanceWarningInterface.Instance.CreateBackupDataFile(download_file, out data_id, out file_name, out interval);
                // The file name is copied even when the creation result is a failure code.
                response.FileName = file_name;
            }
            else
            {
                // Only BackupData is accepted by this method.
                response.Result = ErrorId.CreateAwsData_InfoTypeError;
            }

            return response;
        }

        /// <summary>
        /// ファイルリストの作成コマンドを実行する
        /// </summary>
        public FileResponse CreateAccumulateDataFile(DownloadDataType data_file_type, out Guid data_id, out int interval)
        {
            // Guid.Empty and 0 are returned for an unsupported type.
            data_id = new Guid();
            interval = 0;
            // FileName remains empty unless one of the creation branches runs.
            FileResponse response = new FileResponse(ErrorId.Success, "");

            //データの作成コマンドを実行する

            string file_name;
            // Unlike CreateSelectAccumulateDataFile, there is no Server-mode check before
            // dispatching.
            if (data_file_type == DownloadDataType.AutoBackUpData)
            {
                // Automatic backup data reports both a data id and an interval.
                response.Result = AdvanceWarningInterface.Instance.CreateLsAccumulateData(out data_id, out file_name, out interval);
                response.FileName = file_name;
            }
            else if (data_file_type == DownloadDataType.MaintenenceData)
            {
                // Maintenance data has no interval, so interval stays 0 for this type.
                response.Result = AdvanceWarningInterface.Instance.CreateMaintenanceInfoFile(out data_id, out file_name);
                response.FileName = file_name;
            }
            else
            {
                // BackupData is not handled here; it goes through CreateSelectAccumulateDataFile.
                response.Result = ErrorId.CreateAwsData_InfoTypeError;
            }

            // The response carries the creation result together with whatever file name was
            // produced.
            return response;

        }

        /// <summary>
        /// ファイルリストの作成進捗取得
        /// </summary>
        public ErrorId GetCreateAccumulateDataFileProgress(DownloadDataType data_file_type,Guid data_id, out int progress, out string zipFileName)
		{
			// progress stays 0 and zipFileName stays empty unless the matching branch sets them.
			progress = 0;
			zipFileName = string.Empty;
			// Replaced in every branch below.
			ErrorId result = ErrorId.Success;

			//データの作成コマンドに対して進捗を取得する。
			if (data_file_type == DownloadDataType.AutoBackUpData)
			{
				// data_id must be the id returned by CreateAccumulateDataFile for the same type.
				result = AdvanceWarningInterface.Instance.GetCreateLsAccumulateDataProgress(data_id, out progress);
			}
			else if (data_file_type == DownloadDataType.MaintenenceData)
			{
				// Only the maintenance branch reports a zip file name.
				result = AdvanceWarningInterface.Instance.GetCreateMaintenanceInfoFileProgress(data_id, out progress, out zipFileName);
			}
            else if (data_file_type == DownloadDataType.BackupData)
            {
                // The id here comes from CreateSelectAccumulateDataFile.
                result = AdvanceWarningInterface.Instance.GetCreateBackupDataFileProgress(data_id, out progress);
            }
            else
			{
				// Any other type leaves progress at 0.
				result = ErrorId.CreateAwsData_InfoTypeError;
			}

			// The progress value is only meaningful when this result is Success.
			return result;
		}

        

        /// <summary>
        /// ダウンロードが完了したら、その旨を通知する
        /// </summary>
        public ErrorId NotifyDownloadComplete(DownloadCompleteFileInfo info)
        {
            // Replaced in every branch below.
            ErrorId result = ErrorId.Success;

            // The data id and IsCompleted are handed on to the type-specific post-processing,
            // which closes the create and poll sequence for that id.
            if (info.DataFileType == DownloadDataType.AutoBackUpData)
            {
                result = AdvanceWarningInterface.Instance.PostProcessLsAccumulateDataDownload(info.DataId, info.IsCompleted);
            }
            else if (info.DataFileType == DownloadDataType.BackupData)
            {
                // BackupData completes here even though it is created by
                // CreateSelectAccumulateDataFile.
                result = AdvanceWarningInterface.Instance.PostProcessBackupDataDownload(info.DataId, info.IsCompleted);
            }
            else if (info.DataFileType == DownloadDataType.MaintenenceData)
            {
                // Maintenance data follows the same notification as the other two types.
                result = AdvanceWarningInterface.Instance.PostProcessMaintenanceInfoFileDownload(info.DataId, info.IsCompleted);
            }
            else
            {
                // Any other type is rejected without post-processing.
                result = ErrorId.CreateAwsData_InfoTypeError;
            }

            // Returns the post-processing result or the type error.
            return result;
        }

        /// <summary>
        /// バックアップデータ一覧画面に組み込まれている、LedLampの状態を取得する。
        /// </summary>
        public LsStateInfo GetLsStateInfo()
        {
            // FileList and BackupDirectoryPath stay unset when IsExist is false.
            LsStateInfo lsState = new LsStateInfo();
            // The existence flag decides whether the directory listing is read at all.
            lsState.IsExist = AdvanceWarningInterface.Instance.GetLsStateInfo();

            if (lsState.IsExist)
            {
                // Filled by the call below through its out parameter.
                string path = string.Empty;
                // The directory path is reported through the out parameter alongside the file
                // list.
                lsState.FileList = AdvanceWarningInterface.Instance.GetLsBackUpDirectoryFileList(out path);
                // Set only when the state reports that it exists.
                lsState.BackupDirectoryPath = path;
            }

            // Returned whether or not the listing was read.
            return lsState;
        }




        #endregion

        #region スケジューラ情報

        /// <summary>
        /// PJMCスケジューラに実機情報１覧を設定する。
        /// </summary>
        public List<EWS.Data.DeviceInfo> GetProjectorListForPJMC()
        {
            // The current projector tree is the source for the list.
            ProjectorInformation.TreeNodeBase treeBase = AdvanceWarningInterface.Instance.GetProjectorTree();

            // The creator is told the list is for the Pjmc client type.
            AssetManagementListCreator creator = new AssetManagementListCreator(ClientSoftwareType.Pjmc, treeBase);
            // CreateInfo must run before List is read, since it fills that list.
            creator.CreateInfo();
            // Each entry is turned into one DeviceInfo below.
            List<ProjectorListInfo> infos = creator.List;

            // One entry per ProjectorListInfo, in the creator's order.
            List<EWS.Data.DeviceInfo> list = new List<EWS.Data.DeviceInfo>();
            foreach (ProjectorListInfo info in infos)
            {
                // Only name, address, model, serial number and the three status flags are carried
                // over.
                var deviceInfo = new EWS.Data.DeviceInfo()
                {
                    ProjectorName = info.ProjectorName,
                    IpAddress = info.IpAddress,
                    ModelName = info.ModelName,
                    SerialNumber = info.SerialNumber,
                    IsExistError = info.IsExistError,
                    IsExistWarning = info.IsExistWarning,
                    IsExistInformation= info.IsExistInformation,
                };
                // Added in the same order as the creator's list.
                list.Add(deviceInfo);
            }

            // Empty when the creator yields no entries.
            return list;
        }

        #endregion

        #region スケジューラ情報

        /// <summary>
        /// MMCSスケジュール情報を任意のタイミングで設定する。
        /// </summary>
        public ErrorId SetIxritecToRMIAScheduleListInfo(Guid session_id, List<CommandListScheduleInfo> infos)
        {
            // Becomes the start command's code unless a later step changes it.
            ErrorId result = ErrorId.Success;
            // Credentials must be present before the schedule is sent, using the same fallback as
            // the GeoCuk calls.
            TALTEREL.ProjectorInformation.CameraCalibrationInfo calibrationInfo = TALTEREL.ProjectorInformation.CameraCalibrationInfo.Instance;
            if ((string.IsNullOrEmpty(calibrationInfo.UserName)) || (string.IsNullOrEmpty(calibrationInfo.Password)))
            {
                AdvanceWarningConfig advanceWarningConfig = AdvanceWarningInterface.Instance.GetConfiguration();
                // If either saved value is empty, nothing is sent and Error_GeoCukParamNotSetting
                // is returned.
                if ((!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.User)) && (!string.IsNullOrEmpty(advanceWarningConfig.GeoCuk.Request)))
                {
                    //記録されている値を使用する。
                    calibrationInfo.UserName = advanceWarningConfig.GeoCuk.User;
                    calibrationInfo.Password = advanceWarningConfig.GeoCuk.Request;
                }
                else
                {
                    // Returned before any schedule data is copied.
                    return ErrorId.Error_GeoCukParamNotSetting;
                }

            }

            // Unlike SetIxritecCommandScheduleInfo, the converted schedule goes only to the
            // command and not into a shared singleton.
            List<IxritecScheduleInfo> setinfo = new List<IxritecScheduleInfo>();
            // The try covers the copying and all three commands, so an exception from any of them
            // becomes Error_InternalError.
            try
            {
                // An empty input still starts the service and sends an empty schedule list; a null
                // input throws here and is caught below.
                if (infos.Count > 0)
                {
                    foreach (var info in infos)
                    {
                        IxritecScheduleInfo data = new IxritecScheduleInfo();
                        // The top-level properties are copied, then each command list item is
                        // converted one by one into the ProjectorInformation item type.
                        Utility.CopyProperty(data, info);
                        foreach (var listinfo in info.CommandList)
                        {
                            TALTEREL.ProjectorInformation.CommandListInfo list = new TALTEREL.ProjectorInformation.CommandListInfo();
                            Utility.CopyProperty(list, listinfo);
                            data.CommandList.Add(list);
                        }
                        // Added in input order.
                        setinfo.Add(data);
                    }
                }

                // スケジュール設定処理を開始する。

                // CUKWebService開始処理
                RemoteServer.Command.SyncGeoCukStart cukWebServiceSatrt = new RemoteServer.Command.SyncGeoCukStart();
                // A failing start returns its code and no schedule is sent.
                result = cukWebServiceSatrt.SyncStartProcess();
                if (result == ErrorId.Success)
                {
                    // スケジュール一覧設定
                    RemoteServer.Command.SyncSetScheduleList syncSetList = new RemoteServer.Command.SyncSetScheduleList(setinfo);
                    // CUKWesService終了処理
                    RemoteServer.Command.SyncGeoCukEnd cukWebServiceEnd = new RemoteServer.Command.SyncGeoCukEnd();

                    // Recalibration_GetIXRITECSchedule 実行
                    ErrorId ErrorResult = syncSetList.SyncStartProcess();
                    // The end command runs on both branches; a failing set is collapsed into
                    // Error_CukSetIxritecScheduleListFailed.
                    if (ErrorResult == ErrorId.Success)
                    {
                        //Recalibration_GetIXRITECSchedule成功時
                        cukWebServiceEnd.SyncStartProcess();
                    }
                    else
                    {
                        //Recalibration_GetIXRITECSchedule失敗時
                        cukWebServiceEnd.SyncStartProcess();
                        // Returned after the end command has run.
                        return ErrorId.Error_CukSetIxritecScheduleListFailed;
                    }
                }
                else
                {
                    // Returns the start command's code unchanged.
                    return result;
                }

            }
            catch
            {
                // Any exception, including one from the commands, becomes Error_InternalError.
                result = ErrorId.Error_InternalError;
            }
            // Success only when start and set both succeeded.
            return result;
        }


        /// <summary>
        /// スケジュール情報を任意のタイミングで設定する。
        /// </summary>
        public ErrorId SetIxritecCommandScheduleInfo(Guid session_id, List<CommandListScheduleInfo> infos)
        {
            // Changes only when an exception is caught.
            ErrorId result = ErrorId.Success;

            // The schedule is held in this shared singleton, which GetIxritecCommandScheduleInfo
            // reads.
            TALTEREL.ProjectorInformation.IxritecScheduleInformation ixritecSchedulevInfomation = TALTEREL.ProjectorInformation.IxritecScheduleInformation.Instance;

            // The schedule is marked invalid and emptied before rebuilding, so while it is being
            // rebuilt or after an exception a read returns Error_NoIxritecSchedule.
            ixritecSchedulevInfomation.IsValid = false;
            // Cleared only when it holds entries.
            if (ixritecSchedulevInfomation.ScheduleInfoList.Count != 0)
            {
                ixritecSchedulevInfomation.ScheduleInfoList.Clear();
            }
            try
            {
                // With an empty input the list stays empty and IsValid stays false, but the save
                // and the notification below still run.
                if (infos.Count > 0)
                {
                    foreach (var info in infos)
                    {
                        IxritecScheduleInfo data = new IxritecScheduleInfo();
                        // The top-level properties are copied, then each command list item is
                        // converted into the ProjectorInformation item type.
                        Utility.CopyProperty(data, info);
                        foreach (var listinfo in info.CommandList)
                        {
                            TALTEREL.ProjectorInformation.CommandListInfo list = new TALTEREL.ProjectorInformation.CommandListInfo();
                            Utility.CopyProperty(list, listinfo);
                            data.CommandList.Add(list);
                        }
                        // Added in input order.
                        ixritecSchedulevInfomation.ScheduleInfoList.Add(data);
                    }

                    // Set only after every entry has been copied.
                    ixritecSchedulevInfomation.IsValid = true;
                }

                // ファイルに登録する。
                AdvanceWarningInterface.Instance.SaveIxritecScheduleInfo();
                // The save runs before the notification, so the stored schedule matches what is
                // announced.
                AdvanceWarningInterface.Instance.NotifySetCommandScheduleToSwa700();
            }
            catch
            {
                // Only the flag is reset; entries added before the exception stay in the list.
                ixritecSchedulevInfomation.IsValid = false;
                // Reported to the caller in place of Success.
                result = ErrorId.Error_InternalError;
            }

            // Success unless an exception was caught.
            return result;
        }

        /// <summary>
        /// スケジュール情報を任意のタイミングで取得する。
        /// </summary>
        public ErrorId GetIxritecCommandScheduleInfo(Guid session_id, out List<CommandListScheduleInfo> schedule_info)
        {
            // Replaced by one of the error codes below on failure.
            ErrorId result = ErrorId.Success;
            // The caller always gets a non-null list, empty when the schedule is invalid.
            schedule_info = new List<CommandListScheduleInfo>();

            // Reads the singleton filled by SetIxritecCommandScheduleInfo.
            TALTEREL.ProjectorInformation.IxritecScheduleInformation data = TALTEREL.ProjectorInformation.IxritecScheduleInformation.Instance;

            // 有効になっていないと取得しない。
            if (!data.IsValid)
            {
                // An invalid schedule, including one built from an empty input, is reported with
                // this code instead of an empty success.
                result = ErrorId.Error_NoIxritecSchedule;
                // Returned before any copying.
                return result;
            }

            // Any exception during conversion is caught below.
            try
            {
                // Each stored entry is converted back into the remote DTO, with command items
                // turned into the RemoteInterface.Data type.
                foreach (var info in data.ScheduleInfoList)
                {
                    CommandListScheduleInfo view = new CommandListScheduleInfo();
                    // Properties are copied from the stored entry into the new DTO.
                    Utility.CopyProperty(view, info);
                    foreach (var listinfo in info.CommandList)
                    {
                        TALTEREL.RemoteInterface.Data.CommandListInfo list = new TALTEREL.RemoteInterface.Data.CommandListInfo();
                        Utility.CopyProperty(list, listinfo);
                        view.CommandList.Add(list);
                    }
                    // Added in stored order.
                    schedule_info.Add(view);
                }

            }
            catch
            {
                // Entries converted before an exception remain in the out list alongside the error
                // code.
                result = ErrorId.Error_InternalError;
            }

            // Success unless an exception was caught.
            return result;
        }

        /// <summary>
        /// スケジュール更新情報を任意のタイミングで設定する。
        /// </summary>
        public ErrorId SetUpdateIxritecCommandScheduleInfo(Guid session_id,int action, List<CommandListScheduleInfo> infos)
        {
            // Replaced by an error code on failure.
            ErrorId result = ErrorId.Success;

            // This update singleton is separate from the schedule singleton used by
            // SetIxritecCommandScheduleInfo.
            TALTEREL.ProjectorInformation.IxritecScheduleUpdateInformation ixritecSchedulevInfomation =
                TALTEREL.ProjectorInformation.IxritecScheduleUpdateInformation.Instance;

            // Marked invalid and cleared first, so a failed call never leaves a half-built update
            // marked valid.
            ixritecSchedulevInfomation.IsValid = false;
            // Cleared only when it holds entries.
            if (ixritecSchedulevInfomation.ScheduleUpdateInfoList.Count != 0)
            {
                ixritecSchedulevInfomation.ScheduleUpdateInfoList.Clear();
            }

            // The action code is stored with the entries and read by the scheduler notification;
            // it is not checked here.
            ixritecSchedulevInfomation.Action = action;

            // Any exception below resets the update state.
            try
            {
                // There is no count check: an empty input still produces a valid, empty update,
                // while a null input throws and is caught below.
                foreach (var info in infos)
                {
                    IxritecScheduleInfo data = new IxritecScheduleInfo();
                    // Properties are copied from each input entry into the stored entry.
                    Utility.CopyProperty(data, info);
                    foreach (var listinfo in info.CommandList)
                    {
                        TALTEREL.ProjectorInformation.CommandListInfo list = new TALTEREL.ProjectorInformation.CommandListInfo();
                        Utility.CopyProperty(list, listinfo);
                        data.CommandList.Add(list);
                    }
                    // Added in input order.
                    ixritecSchedulevInfomation.ScheduleUpdateInfoList.Add(data);
                }

                // Set before notifying, since the notification is what delivers the update.
                ixritecSchedulevInfomation.IsValid = true;

                // When the notification fails, the update state is reset and
                // CommandScheduler_UpdateSendNoInstance is returned.
                if (AdvanceWarningInterface.Instance.NotifyUpdateCommandScheduleToIxritecScheduler() != ErrorId.Success)
                {
                    // Clears the update state set above.
                    ixritecSchedulevInfomation.ResetIxritecScheduleUpdateInformation();
                    // Reported in place of Success.
                    result = ErrorId.CommandScheduler_UpdateSendNoInstance;
                }
            }
            catch
            {
                // An exception also resets the update state before Error_InternalError is
                // returned.
                ixritecSchedulevInfomation.ResetIxritecScheduleUpdateInformation();
                // Reported in place of Success.
                result = ErrorId.Error_InternalError;
            }

            // Success unless the notification failed or an exception was caught.
            return result;
        }

        #endregion
    }
}
