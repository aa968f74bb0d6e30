/*
 * Tracks the product's activation setting and its library-held license, and drives license setup
 * through the DevDllWrap library. The timer's Execute re-checks the activation setting and the
 * license on each tick, and raises the matching event only when a result differs from the one kept
 * from before. LoadActivationInfo must run first, because it fills _setting from the main, backup
 * or default settings file and seeds the remembered activation status. Library calls follow a
 * two-step pattern: ask for the output length, then fetch JSON into a StringBuilder of that size
 * and read it with DataContractJsonSerializer. Setup by code or by base64 file applies the
 * license, then re-reads it so the remembered license and the events stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using Privatra.Crypt;
using TALTEREL.Activation;
using TALTEREL.DataAccesser;
using TALTEREL.Resource;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Runs on the base class timer, so Execute is called repeatedly while the public setup and
    /// load methods are called from outside. Both paths read and write the same _setting,
    /// _beforeActivatieStatus and _beforeLicenseInfo fields.
    /// </summary>
    class ActivationMonitor : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// Passed to the base constructor as the timer interval.
        /// </summary>
        private const int DEFAULT_INTERVAL = 60000;
        /// <summary>
        /// Negative on purpose: checkReturnDate adds it to RunDate, so a today earlier than 30 days
        /// before the last run counts as a clock set back.
        /// </summary>
        private const int DEFAULT_RETURN_DAYS = -30;

        public event ActivationExpiredEventHandler ActivationExpired;
        public event ActivationActiveEventHandler ActivationActive;
        public event LicenseExpiredEventHandler LicenseExpired;
        public event LicenseActiveEventHandler LicenseActive;

        /// <summary>
        /// Filled by LoadActivationInfo. Execute, SaveActivationSetting and RecoveryZeroFile all
        /// read it without a null check, so LoadActivationInfo has to come first.
        /// </summary>
        private ActivationSetting _setting;
        /// <summary>
        /// Last activation check result; Execute compares each new result to it so events fire only
        /// on a change of status.
        /// </summary>
        private ErrorId _beforeActivatieStatus;

        /// <summary>
        /// Baseline for license change detection. It starts as an empty LicenseInfo, so the first
        /// tick raises a license event unless LoadLicenseInfo or a setup call has already stored
        /// the current info.
        /// </summary>
        private LicenseInfo _beforeLicenseInfo = new LicenseInfo();

        /// <summary>
        /// Hands DEFAULT_INTERVAL to the timer base; the tick body is Execute.
        /// </summary>
        public ActivationMonitor()
            : base(DEFAULT_INTERVAL)
        {
        }

        protected void OnActivationExpired(ActivationEventArgs e)
        {
            if (null != this.ActivationExpired) { this.ActivationExpired(this, e); }
        }

        protected void OnActivationActive(ActivationEventArgs e)
        {
            if (null != this.ActivationActive) { this.ActivationActive(this, e); }
        }

        protected void OnLicenseExpired(LicenseEventArgs e)
        {
            if (null != this.LicenseExpired) { this.LicenseExpired(this, e); }
        }

        protected void OnLicenseActive(LicenseEventArgs e)
        {
            if (null != this.LicenseActive) { this.LicenseActive(this, e); }
        }

        /// <summary>
        /// Each tick runs the activation check, then the license check. Each raises at most one
        /// event, and only when its result differs from the stored one.
        /// </summary>
        protected override void Execute()
        {
            // Test operation mode skips all checks. Remote desktop mode is not skipped here,
            // although LoadActivationInfo treats it like test mode.
            if (ApplicationMode.TestOperation == ApplicationInfo.Mode) { return; }
            ActivationInfo info;
            ErrorId error = this.checkActivationInfo(_setting, out info);

            // Only Success and ErrorActivationExpired raise events. Any other code is still
            // stored, so a later return to one of those two does raise an event.
            if (_beforeActivatieStatus != error)
            {
                switch (error)
                {
                    case ErrorId.Success:
                        this.OnActivationActive(new ActivationEventArgs(info));
                        break;
                    case ErrorId.ErrorActivationExpired:
                        this.OnActivationExpired(new ActivationEventArgs(info));
                        break;
                }

                _beforeActivatieStatus = error;
            }

            // RunDate moves forward only while activation is valid, and only in memory.
            // SaveActivationSetting has to be called for it to reach the file, and checkReturnDate
            // measures the 30 day rollback against it.
            if (error == ErrorId.Success)
            {
                _setting.RunDate = DateTime.Today;
            }

            LicenseInfo currentLicenseInfo;
            ErrorId currentError = GetLicenseInfo(out currentLicenseInfo);

            // Comparison decides whether anything changed. An unchanged license, whether good or
            // bad, raises nothing.
            if (!_beforeLicenseInfo.Comparison(currentLicenseInfo))
            {
                // Active needs all three: a successful call, a library error code of 0 and the
                // Activated status. A failed fetch, a nonzero code or any other status all raise
                // LicenseExpired with the info as read.
                if (currentError == ErrorId.Success && currentLicenseInfo.ErrorID == 0 && currentLicenseInfo.Status == LicenseStatus.Activated)
                {
                    OnLicenseActive(new LicenseEventArgs(currentLicenseInfo));
                }
                else
                {
                    OnLicenseExpired(new LicenseEventArgs(currentLicenseInfo));
                }
                _beforeLicenseInfo = currentLicenseInfo;
            }
        }

        /// <summary>
        /// Seeds the license baseline without raising events, so the next Execute tick stays quiet
        /// when nothing changed. On failure the baseline is left as it was.
        /// </summary>
        public ErrorId LoadLicenseInfo(out LicenseInfo licenseInfo)
        {
            ErrorId result = GetLicenseInfo(out licenseInfo);
            if (result == ErrorId.Success)
            {
                //管理者画面の「USER LICENSE」を変更する
                _beforeLicenseInfo = licenseInfo;
            }
            return result;
        }

        /// <summary>
        /// License情報を取得する
        /// </summary>
        /// <param name="liceseInfo"></param>
        /// <returns>成功:0/失敗:それ以外</returns>
        public ErrorId GetLicenseInfo(out LicenseInfo licenseInfo)
        {
            ErrorId retval = ErrorId.Success;
            licenseInfo = new LicenseInfo();
            // These key names become the JSON array request sent to the library, which names the
            // sections it should return.
            List<String> Keys = new List<String> { "Version", "RequestCode", "License_0" };

            // The loop builds ["Version","RequestCode","License_0"], with a comma before each key
            // after the first. Key names are not escaped, so they must not contain quotes.
            string submitData = "[\"";
            for (int i = 0; i < Keys.Count; i++)
            {
                if (i > 0)
                {
                    submitData += (",\"");
                }
                submitData += (Keys[i]);
                submitData += ("\"");
            }
            submitData += ("]");

            try
            {
                DevDllWrap wrap = new DevDllWrap();
                // First call asks the library how large the JSON reply will be. A positive length
                // leads to the real fetch.
                int length = wrap.getLicenseInfoLength(submitData, submitData.Length);
                if (0 < length)
                {
                    // The builder is created with the reported length as capacity, then emptied,
                    // so any text in it after the call comes from getLicenseInfo.
                    StringBuilder outValue = new StringBuilder(length);
                    outValue.Length = 0;
                    outValue.Clear();
                    // The error code is kept apart from the text, because the library may return
                    // JSON together with a nonzero code. Both are recorded below.
                    int errorCode = wrap.getLicenseInfo(submitData, submitData.Length, outValue, length);

                    // 正常にライセンス情報が取得できた場合は、ユーザ情報管理のライセンス情報をを変更する
                    if (0 < outValue.Length)
                    {
                        DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(RMLicenseInfo));
                        // The UTF-8 bytes of the reply are read as RMLicenseInfo, and only the
                        // License_0 entry is copied into the flat LicenseInfo.
                        RMLicenseInfo data = (RMLicenseInfo)json.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(outValue.ToString())));
                        licenseInfo.Version = data.Version;
                        licenseInfo.RequestCode = data.RequestCode;
                        licenseInfo.TypeName = data.License_0.TypeName;
                        licenseInfo.Status = data.License_0.Status;
                        licenseInfo.StartDate = data.License_0.StartDate;
                        licenseInfo.EndDate = data.License_0.EndDate;
                    }

                    // ErrorID keeps the raw library code for callers such as Execute. The method's
                    // own return only says whether that code was zero.
                    licenseInfo.ErrorID = errorCode;
                    if (0 != errorCode) { retval = ErrorId.ErrorFailureActivationSetup; }
                }
                else
                {
                    // With no length reported, the library is called with an empty buffer just to
                    // get its error code into ErrorID. The return value stays Success in this
                    // branch.
                    StringBuilder outValue = new StringBuilder(0);
                    licenseInfo.ErrorID = wrap.getLicenseInfo(submitData, submitData.Length, outValue, 0);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a JSON parse failure, is logged. ErrorID then holds
                // InternalError and the return is ErrorFailureLicenseFileAccess.
                Logger.Instance.WriteTrace(ex);
                licenseInfo.ErrorID = (int)DevDllWrap.DomainErrorCodes.InternalError;
                retval = ErrorId.ErrorFailureLicenseFileAccess;
            }
            return retval;
        }
        /// <summary>
        /// License情報を取得する
        /// </summary>
        /// <param name="liceseInfo"></param>
        /// <returns>成功:0/失敗:それ以外</returns>
        public ErrorId GetLicenseInfoAll(out LicenseInfo licenseInfo, out List<LicenseInfo> warehouseList)
        {
            // The position is fixed to License here, so the switch below reads LicenseInfo0; the
            // other cases pick the numbered lists.
            int licenseInfoWarehousePosition = (int)LicenseInfoWarehousePosition.License;
            ErrorId retval = ErrorId.Success;
            warehouseList = new List<LicenseInfo>();
            licenseInfo = new LicenseInfo();
            List<String> Keys = new List<String> { "Version", "RequestCode", "License_0", "LicenseWarehouse" };

            string submitData = "[\"";
            for (int i = 0; i < Keys.Count; i++)
            {
                if (i > 0)
                {
                    submitData += (",\"");
                }
                submitData += (Keys[i]);
                submitData += ("\"");
            }
            submitData += ("]");

            try
            {
                DevDllWrap wrap = new DevDllWrap();
                int length = wrap.getLicenseInfoLength(submitData, submitData.Length);
                if (0 < length)
                {
                    StringBuilder outValue = new StringBuilder(length);

                    outValue.Length = 0;
                    outValue.Clear();
                    int errorCode = wrap.getLicenseInfo(submitData, submitData.Length, outValue, length);

                    if (0 < outValue.Length)
                    {
                        DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(RMLicenseInfoWarehouse));
                        RMLicenseInfoWarehouse data = (RMLicenseInfoWarehouse)json.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(outValue.ToString())));
                        licenseInfo.Version = data.Version;
                        licenseInfo.RequestCode = data.RequestCode;
                        licenseInfo.TypeName = data.License_0.TypeName;
                        licenseInfo.Status = data.License_0.Status;
                        licenseInfo.StartDate = data.License_0.StartDate;
                        licenseInfo.EndDate = data.License_0.EndDate;
                        if (data.LicenseWarehouse != null)
                        {
                            List<LMLicense> warehouse = null;
                            // Maps the chosen position to one of the LicenseInfo0 to LicenseInfo9
                            // lists of the warehouse reply. Unknown positions fall back to
                            // LicenseInfo0.
                            switch (licenseInfoWarehousePosition)
                            {
                                case (int)LicenseInfoWarehousePosition.License:
                                    warehouse = data.LicenseWarehouse.LicenseInfo0;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse1:
                                    warehouse = data.LicenseWarehouse.LicenseInfo1;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse2:
                                    warehouse = data.LicenseWarehouse.LicenseInfo2;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse3:
                                    warehouse = data.LicenseWarehouse.LicenseInfo3;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse4:
                                    warehouse = data.LicenseWarehouse.LicenseInfo4;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse5:
                                    warehouse = data.LicenseWarehouse.LicenseInfo5;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse6:
                                    warehouse = data.LicenseWarehouse.LicenseInfo6;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse7:
                                    warehouse = data.LicenseWarehouse.LicenseInfo7;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse8:
                                    warehouse = data.LicenseWarehouse.LicenseInfo8;
                                    break;
                                case (int)LicenseInfoWarehousePosition.Warehouse9:
                                    warehouse = data.LicenseWarehouse.LicenseInfo9;
                                    break;
                                default:
                                    warehouse = data.LicenseWarehouse.LicenseInfo0;
                                    break;
                            }
                            if (warehouse != null)
                            {
                                // Entries are copied in order until the first null one; the loop
                                // stops there, so anything after a null entry is not returned.
                                // Only the type name, status and dates are copied.
                                for (int i = 0; i < warehouse.Count; i++)
                                {
                                    LMLicense LicenseNode = warehouse[i];
                                    if (LicenseNode == null)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        LicenseInfo LicenseInfoWarehouse = new LicenseInfo()
                                        {
                                            TypeName = LicenseNode.TypeName,
                                            Status = LicenseNode.Status,
                                            StartDate = LicenseNode.StartDate,
                                            EndDate = LicenseNode.EndDate,
                                        };
                                        warehouseList.Add(LicenseInfoWarehouse);
                                    }
                                }
                            }
                        }
                    }
                    // As in GetLicenseInfo, the main info and the warehouse list are filled from
                    // the JSON even when the library code is nonzero.
                    licenseInfo.ErrorID = errorCode;
                    if (0 != errorCode) { retval = ErrorId.ErrorFailureActivationSetup; }
                }
                else
                {
                    StringBuilder outValue = new StringBuilder(0);
                    licenseInfo.ErrorID = wrap.getLicenseInfo(submitData, submitData.Length, outValue, 0);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                licenseInfo.ErrorID = (int)DevDllWrap.DomainErrorCodes.InternalError;
                retval = ErrorId.ErrorFailureLicenseFileAccess;
            }
            return retval;
        }
        /// <summary>
        /// setup code => activation info
        /// </summary>
        /// <param name="out_setupErrorId">setup結果のエラーID</param>
        /// <param name="out_remainingAttempts">残り設置回数</param>
        /// <param name="out_unavailableUntil">setup使用不可開始日(yyyy-mm-dd)</param>
        /// <returns>成功:0/失敗:エラーID</returns>
        public ErrorId GetActivationInfoFromCode(string setupCode,
                                        string licenseType,
                                        string startDate,
                                        string endDate,
                                        out int setupErrorId,
                                        out int remainingAttempts,
                                        out string unavailableUntil)
        {
            // setupErrorId starts as InternalError, so a failure before the library call, such as
            // a bad licenseType, reports that code. The result is Success or
            // ErrorFailureActivationSetup; remainingAttempts and unavailableUntil stay 0 and empty
            // unless the reply JSON is read.
            ErrorId retval = ErrorId.Success;
            setupErrorId = (int)DevDllWrap.DomainErrorCodes.InternalError;
            remainingAttempts = 0;
            unavailableUntil = "";

            try
            {
                // May throw FormatException from long.Parse when licenseType is not an integer;
                // the catch below turns that into ErrorFailureActivationSetup.
                var inputJsonString = BuildActivationCodeJson(setupCode, licenseType, startDate, endDate);

                DevDllWrap wrap = new DevDllWrap();
                int length = wrap.getActivationInfoFromCodeLength(inputJsonString, inputJsonString.Length);
                if (0 < length)
                {
                    StringBuilder outValue = new StringBuilder(length);
                    outValue.Length = 0;
                    outValue.Clear();
                    setupErrorId = wrap.getActivationInfoFromCode(inputJsonString, inputJsonString.Length, outValue, length);

                    if (0 < outValue.Length)
                    {
                        DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(RMSetupResultInfo));
                        RMSetupResultInfo data = (RMSetupResultInfo)json.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(outValue.ToString())));
                        remainingAttempts = data.RemainingAttempts;
                        unavailableUntil = data.UnavailableUntil;
                    }

                    // A nonzero library code fails the call, even though the reply fields above
                    // may already be filled.
                    if (0 != setupErrorId) { retval = ErrorId.ErrorFailureActivationSetup; }
                }
                else
                {
                    StringBuilder outValue = new StringBuilder(0);
                    setupErrorId = wrap.getActivationInfoFromCode(inputJsonString, inputJsonString.Length, outValue, 0);
                    // No reply length always means failure here, whatever code the empty-buffer
                    // call returns.
                    retval = ErrorId.ErrorFailureActivationSetup;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                retval = ErrorId.ErrorFailureActivationSetup;
            }
            return retval;
        }

        /// <summary>
        /// setup code
        /// </summary>
        /// <param name="out_setupErrorId">setup結果のエラーID</param>
        /// <returns>成功:0/失敗:エラーID</returns>
        public ErrorId SetupLicenseWithCode(string setupCode,
                                        string licenseType,
                                        string startDate,
                                        string endDate,
                                        out int setupErrorId)
        {
            // Applies a license from a code. Callers only ever get Success or
            // ErrorFailureLicenseApply, because every failure, including the
            // ErrorFailureActivationSetup set below, is turned into ErrorFailureLicenseApply by
            // the final check.
            ErrorId retval = ErrorId.Success;
            setupErrorId = (int)DevDllWrap.DomainErrorCodes.InternalError;

            try
            {
                var inputJsonString = BuildActivationCodeJson(setupCode, licenseType, startDate, endDate);

                DevDllWrap wrap = new DevDllWrap();
                setupErrorId = wrap.setLicenseWithCode(inputJsonString, inputJsonString.Length);
                if (0 != setupErrorId) { retval = ErrorId.ErrorFailureActivationSetup; }

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                retval = ErrorId.ErrorFailureLicenseApply;
            }

            // Both checks are needed: retval catches exceptions, and setupErrorId still holds
            // InternalError when the library was never reached.
            if ((retval == ErrorId.Success) && (setupErrorId == (int)DevDllWrap.DomainErrorCodes.Success))
            {
                // License情報を管理者画面の「USER LICENSE」表示に反映する
                LicenseInfo currentLicenseInfo;
                ErrorId currentError = GetLicenseInfo(out currentLicenseInfo);
                if (currentError == ErrorId.Success)
                {
                    // Storing the new info before raising the event keeps the next Execute tick
                    // from raising the same change again.
                    _beforeLicenseInfo = currentLicenseInfo;
                    if (currentLicenseInfo.ErrorID == (int)LicenseInfoStatusSuccess.StatusSuccess && currentLicenseInfo.Status == LicenseStatus.Activated)
                    {
                        OnLicenseActive(new LicenseEventArgs(currentLicenseInfo));
                    }
                    else
                    {
                        OnLicenseExpired(new LicenseEventArgs(currentLicenseInfo));
                    }
                }
            }
            else
            {
                retval = ErrorId.ErrorFailureLicenseApply;
            }
            return retval;
        }

        /// <summary>
        /// ファイルからactivation情報を取得
        /// </summary>
        /// <param name="out_setupErrorId">setup結果のエラーID</param>
        /// <param name="out_remainingAttempts">残り設置回数</param>
        /// <param name="out_unavailableUntil">setup使用不可開始日(yyyy-mm-dd)</param>
        /// <returns>成功:0/失敗:エラーID</returns>
        public ErrorId GetActivationInfoFromFile(string base64FileInfo,
                                        out int setupErrorId,
                                        out int type,
                                        out string typeName,
                                        out string startDate,
                                        out string endDate,
                                        out int remainingAttempts,
                                        out string unavailableUntil,
                                        out string locationId,
                                        out string userName,
                                        out string password)
        {

            // All outputs get defaults first, so a failed call leaves empty strings and zeros
            // rather than unset values. setupErrorId stays InternalError until the library is
            // reached.
            ErrorId retval = ErrorId.Success;
            setupErrorId = (int)DevDllWrap.DomainErrorCodes.InternalError;
            string tempFolder = null;
            type = 0;
            typeName = string.Empty;
            startDate = string.Empty;
            endDate = string.Empty;
            remainingAttempts = 0;
            unavailableUntil = string.Empty;
            locationId = string.Empty;
            userName = string.Empty;
            password = string.Empty;

            try
            {
                // base64 decode
                byte[] byteFileInfo = Convert.FromBase64String(base64FileInfo);
                // An invalid base64 string throws FormatException here, which the catch reports as
                // ErrorFailureActivationSetup. The bytes are read as UTF-8 before being written to
                // the temp file.
                string fileInfo = new UTF8Encoding().GetString(byteFileInfo);

                // tempFolderにデータファイル作成
                string activationInfoPath = CreateActivationInfoFile(fileInfo, out tempFolder);

                if (activationInfoPath != string.Empty)
                {
                    //ライセンス認証
                    DevDllWrap wrap = new DevDllWrap();
                    // The library reads from a file path rather than a string, which is why the
                    // content is first written to a temporary file.
                    int length = wrap.getActivationInfoPlusFromFileLength(activationInfoPath, activationInfoPath.Length);
                    if (0 < length)
                    {
                        StringBuilder outValue = new StringBuilder(length);
                        outValue.Length = 0;
                        outValue.Clear();
                        setupErrorId = wrap.getActivationInfoPlusFromFile(activationInfoPath, activationInfoPath.Length, outValue, length);

                        if (0 < outValue.Length)
                        {
                            DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(RMActivationFileInfoPlus));
                            RMActivationFileInfoPlus data = (RMActivationFileInfoPlus)json.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(outValue.ToString())));
                            // Only the first License entry and the first SWA750 entry are read. An
                            // empty array throws, and the catch turns that into
                            // ErrorFailureActivationSetup.
                            type = data.License[0].Status;
                            typeName = data.License[0].TypeName;
                            startDate = data.License[0].StartDate;
                            endDate = data.License[0].EndDate;
                            remainingAttempts = data.RemainingAttempts;
                            unavailableUntil = data.UnavailableUntil;
                            locationId = data.SWA750[0].LocationID;
                            userName = data.SWA750[0].UserName;
                            password = data.SWA750[0].Password;
                        }

                        if (0 != setupErrorId) { retval = ErrorId.ErrorFailureActivationSetup; }
                    }
                    else
                    {
                        StringBuilder outValue = new StringBuilder(0);
                        setupErrorId = wrap.getActivationInfoFromFile(activationInfoPath, activationInfoPath.Length, outValue, 0);
                        retval = ErrorId.ErrorFailureActivationSetup;
                    }
                }
                else
                {
                    retval = ErrorId.ErrorFailureActivationSetup;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                retval = ErrorId.ErrorFailureActivationSetup;
            }
            finally
            {
                // Runs on success and on failure, and removes the temp folder holding the file,
                // which contains the password field. tempFolder may be set even when no file was
                // written.
                if (tempFolder != null)
                {
                    Utility.DeleteFolder(tempFolder);
                }
            }
            return retval;
        }

        /// <summary>
        /// activation file
        /// </summary>
        /// <param name="out_setupErrorId">setup結果のエラーID</param>
        /// <returns>成功:0/失敗:エラーID</returns>
        public ErrorId SetupLicenseWithFile(string base64FileInfo,
                                        out int setupErrorId)
        {
            // Same flow as SetupLicenseWithCode, but the license comes from base64 file content
            // that is written to a temporary file first.
            ErrorId retval = ErrorId.Success;
            setupErrorId = (int)DevDllWrap.DomainErrorCodes.InternalError;
            string tempFolder = null;

            try
            {
                // base64 decode
                byte[] byteFileInfo = Convert.FromBase64String(base64FileInfo);
                string fileInfo = new UTF8Encoding().GetString(byteFileInfo);

                // tempFolderにデータファイル作成
                string activationInfoPath = CreateActivationInfoFile(fileInfo, out tempFolder);

                // If the file could not be written, the library is not called and setupErrorId
                // stays InternalError, so the check below still returns ErrorFailureLicenseApply.
                if (activationInfoPath != string.Empty)
                {
                    //ライセンス認証
                    DevDllWrap wrap = new DevDllWrap();
                    setupErrorId = wrap.setLicenseWithFile(activationInfoPath, activationInfoPath.Length);
                    if (0 != setupErrorId) { retval = ErrorId.ErrorFailureActivationSetup; }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                retval = ErrorId.ErrorFailureLicenseApply;
            }
            finally
            {
                if (tempFolder != null)
                {
                    Utility.DeleteFolder(tempFolder);
                }
            }

            // After a good setup, the license is re-read and becomes the new baseline before the
            // event, as in SetupLicenseWithCode.
            if ((retval == ErrorId.Success) && (setupErrorId == (int)DevDllWrap.DomainErrorCodes.Success))
            {
                // License情報を管理者画面の「USER LICENSE」表示に反映する
                LicenseInfo currentLicenseInfo;
                ErrorId currentError = GetLicenseInfo(out currentLicenseInfo);
                if (currentError == ErrorId.Success)
                {
                    _beforeLicenseInfo = currentLicenseInfo;
                    if (currentLicenseInfo.ErrorID == (int)LicenseInfoStatusSuccess.StatusSuccess && currentLicenseInfo.Status == LicenseStatus.Activated)
                    {
                        OnLicenseActive(new LicenseEventArgs(currentLicenseInfo));
                    }
                    else
                    {
                        OnLicenseExpired(new LicenseEventArgs(currentLicenseInfo));
                    }
                }
            }
            else
            {
                retval = ErrorId.ErrorFailureLicenseApply;
            }
            return retval;
        }

        /// <summary>
        /// 受け取ったactivation情報をファイルにして保存。パスを返答。
        /// </summary>
        /// <param name="ActivationInfo">ActivationInfo</param>
        /// <param name="tempFolder">作成した一時フォルダ<param>
        /// <returns>成功:activationfileファイルパス/失敗:空文字</returns>
        public string CreateActivationInfoFile(string ActivationInfo, out string tempFolder)
        {
            // Returns the path of the written file, or an empty string on any failure. tempFolder
            // is set as soon as a folder is obtained, so the caller must delete it even when the
            // path is empty.
            string infoFilePath = string.Empty;
            tempFolder = null;
            try
            {
                tempFolder = TempManager.Instance.GetUniqueTempFolder();
                if (tempFolder != null)
                {
                    // The name comes from the current time down to milliseconds with the .acfi
                    // extension. It only has to be unique inside a folder that is already unique.
                    String filename = DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".acfi";
					String filepath = Path.Combine(tempFolder, filename);

                    //ActivationInfoをUTF-8 BOMなしでファイルに書き込み
                    var encode = new UTF8Encoding(false);
                    // The file is written without a byte order mark, and an existing file of the
                    // same name is overwritten.
                    using (var sw = new StreamWriter(filepath, false, encode))
                    {
                        sw.Write(ActivationInfo);
                    }
                    infoFilePath = filepath;
                }
            }
            catch
            {
                // Every exception is swallowed, so callers see only the empty path and must treat
                // it as failure.
                infoFilePath = string.Empty;
            }

            return infoFilePath;
        }
        
        /// <summary>
        /// Fills _setting by trying the main settings file, then its .bak copy, then the default
        /// file, and finally a new expired setting. A good source is copied over the missing
        /// targets, so later runs find the main file again.
        /// </summary>
        public ErrorId LoadActivationInfo(out ActivationInfo info)
        {
            info = null;

            // Test and remote desktop modes get a made-up setting valid for three more years from
            // today. It is reported as activated and never touches the files.
            if (ApplicationMode.TestOperation == ApplicationInfo.Mode || ApplicationMode.Remotedesktop == ApplicationInfo.Mode)
            {
                _setting = new ActivationSetting(DateTime.Today.Date.AddYears(3), ActivationGrade.Medium, 20, "ET-SWA100F", "", ApplicationInfo.GetVersion());
                info = new ActivationInfo(ActivateStatus.Activated, _setting.LimitDate, _setting.Grade,
                                          _setting.RegisterableDeviceNum, _setting.StockNumber, _setting.SerialVolume, _setting.VersionInfo);
                return ErrorId.Success;
            }

            String activationSettingFilePath = ApplicationInfo.ActivationSettingFile;
            String activationSettingBackupFilePath = ApplicationInfo.ActivationSettingFile + ".bak";

            string defaultActivationSettingPath
                = Path.Combine(ApplicationInfo.InitSettingFileFolder, "Default_PJAW.as");

            try
            {
                // IsFilledZeroFile gates every read. A file it reports is skipped, and the next
                // source is tried.
                if (!Privatra.Crypt.Crypt.IsFilledZeroFile(activationSettingFilePath))
                {
                    using (var fa = new XmlFileAccess<ActivationSetting>(activationSettingFilePath, false, true))
                    {
                        // After a good read of the main file, the default file is written only
                        // when IsFilledZeroFile reports it, so an existing default is never
                        // replaced from here.
                        if (fa.GetData(out _setting)
                            && (null != _setting)
                            && Privatra.Crypt.Crypt.IsFilledZeroFile(defaultActivationSettingPath))
                        {
                            File.Copy(activationSettingFilePath, defaultActivationSettingPath, true);
                        }
                    }
                }
            }
            catch (Exception) { }
            // GetData may leave _setting null, and read errors are swallowed, so null is the only
            // signal that the backup should be tried.
            if (null == _setting)
            {
                try
                {
                    if (!Privatra.Crypt.Crypt.IsFilledZeroFile(activationSettingBackupFilePath))
                    {
                        using (var fa = new XmlFileAccess<ActivationSetting>(activationSettingBackupFilePath, false, true))
                        {
                            if (fa.GetData(out _setting) && null != _setting)
                            {
                                File.Copy(activationSettingBackupFilePath, activationSettingFilePath, true);
                                if (Privatra.Crypt.Crypt.IsFilledZeroFile(defaultActivationSettingPath))
                                {
                                    File.Copy(activationSettingBackupFilePath, defaultActivationSettingPath, true);
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            // The default file is the last file source. A good read restores the main file from it
            // and logs the restore.
            if (null == _setting)
            {
                try
                {
                    if (!Privatra.Crypt.Crypt.IsFilledZeroFile(defaultActivationSettingPath))
                    {
                        using (var fa = new XmlFileAccess<ActivationSetting>(defaultActivationSettingPath, false, true))
                        {
                            if (fa.GetData(out _setting) && null != _setting)
                            {
                                File.Copy(defaultActivationSettingPath, activationSettingFilePath, true);
                                Logger.Instance.WriteInfoTrace(("Initialize File :" + Path.GetFileName(activationSettingFilePath)));
                            }
                        }
                    }
                }
                catch (Exception) { }
            }

            // When no file gives a setting, a new one with yesterday as its limit date is used, so
            // the check below reports expired.
            if (null == _setting) { _setting = this.createNewActivationSetting(); }

            // The check result is stored as the baseline for Execute and is also this method's
            // return value.
            _beforeActivatieStatus = checkActivationInfo(_setting, out info);

            // If the C drive serial volume differs from the stored one, the info reported is
            // UnActivated, but the return value and the stored status still come from the date
            // checks, so they can say Success.
            if (Utility.GetSerialVolume("C") != _setting.SerialVolume)
            {
                info = new ActivationInfo(ActivateStatus.UnActivated, _setting.LimitDate, _setting.Grade,
                                          _setting.RegisterableDeviceNum, _setting.StockNumber, _setting.SerialVolume, _setting.VersionInfo);
            }

            return _beforeActivatieStatus;
        }

        /// <summary>
        /// Before writing, the current main file is copied to .bak, unless IsFilledZeroFile reports
        /// it, so the backup holds the previous good contents. Exceptions from File.Copy or the
        /// file access are not caught here and reach the caller.
        /// </summary>
        public ErrorId SaveActivationSetting()
        {
            String activationSettingFilePath = ApplicationInfo.ActivationSettingFile;
            using (var fa = new XmlFileAccess<ActivationSetting>(activationSettingFilePath, false, true))
            {
                String activationSettingBackupFilePath = ApplicationInfo.ActivationSettingFile + ".bak";
                if (!Privatra.Crypt.Crypt.IsFilledZeroFile(activationSettingFilePath))
                {
                    File.Copy(activationSettingFilePath, activationSettingBackupFilePath, true);
                }

                // A failed write returns ErrorFailureSaveActivationFile, and the backup copy made
                // above stays in place.
                if (false == fa.SetData(_setting))
                {
                    return ErrorId.ErrorFailureSaveActivationFile;
                }
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// Rewrites the main file and its .bak copy from the in-memory _setting, each only when
        /// IsFilledZeroFile reports that file. The result counts the successful writes, from 0 to
        /// 2, and any exception stops the work and returns the count so far.
        /// </summary>
        public int RecoveryZeroFile()
        {
            int recoveryCount = 0;

            try
            {
                String saveFilePath = ApplicationInfo.ActivationSettingFile;
                if (Privatra.Crypt.Crypt.IsFilledZeroFile(saveFilePath))
                {
                    Logger.Instance.WriteInfoTrace("Recover PJAW.as");
                    using (var fa = new XmlFileAccess<ActivationSetting>(saveFilePath, false, true))
                    {
                        if (fa.SetData(_setting))
                        {
                            recoveryCount++;
                        }
                    }
                }

                // The backup is checked even when the main file did not need repair, so each file
                // is handled on its own.
                String saveBackupFilePath = saveFilePath + ".bak";
                if (Privatra.Crypt.Crypt.IsFilledZeroFile(saveBackupFilePath))
                {
                    Logger.Instance.WriteInfoTrace("Recover PJAW.as.bak");
                    using (var fa = new XmlFileAccess<ActivationSetting>(saveBackupFilePath, false, true))
                    {
                        if (fa.SetData(_setting))
                        {
                            recoveryCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            return recoveryCount;
        }
        
        /// <summary>
        /// The clock rollback check runs before the limit date check. Both failures return
        /// ErrorActivationExpired with UnActivated info; otherwise the info is Activated. All three
        /// outcomes copy the same fields from setting.
        /// </summary>
        private ErrorId checkActivationInfo(ActivationSetting setting, out ActivationInfo info)
        {

            if (ErrorId.ErrorActivationExpired == checkReturnDate(setting))
            {
                info = new ActivationInfo(ActivateStatus.UnActivated, setting.LimitDate, setting.Grade,
                                          setting.RegisterableDeviceNum, setting.StockNumber, setting.SerialVolume, setting.VersionInfo);
                return ErrorId.ErrorActivationExpired;
            }

            if (ErrorId.ErrorActivationExpired == checkLimitDate(setting))
            {
                info = new ActivationInfo(ActivateStatus.UnActivated, setting.LimitDate, setting.Grade,
                                          setting.RegisterableDeviceNum, setting.StockNumber, setting.SerialVolume, setting.VersionInfo);
                return ErrorId.ErrorActivationExpired;
            }

            info = new ActivationInfo(ActivateStatus.Activated, setting.LimitDate, setting.Grade,
                                      setting.RegisterableDeviceNum, setting.StockNumber, setting.SerialVolume, setting.VersionInfo);
            return ErrorId.Success;
        }

        private ErrorId checkLimitDate(ActivationSetting setting)
        {
            // Only the date parts are compared, so a limit date of today is still valid and it
            // expires on the following day.
            if (setting.LimitDate.Date < DateTime.Today)
            {
                // 期限切れ
                return ErrorId.ErrorActivationExpired;
            }
            return ErrorId.Success;
        }

        private ErrorId checkReturnDate(ActivationSetting setting)
        {

            try
            {
                // Example: with RunDate on day D, a today of D minus 31 days is below D minus 30
                // and counts as a rollback, while D minus 30 days passes because the comparison is
                // strict.
                if (DateTime.Today < setting.RunDate.AddDays(DEFAULT_RETURN_DAYS))
                {
                    // 日付戻し
                    Logger.Instance.WriteWarningTrace(string.Format(@"Returned date({0} -> {1}).", setting.RunDate.ToString("yyyy/MM/dd"), DateTime.Today.ToString("yyyy/MM/dd")), ErrorId.ErrorActivationExpired);
                    return ErrorId.ErrorActivationExpired;
                }
            }
            catch (Exception ex)
            {
                // An error while checking, for example a date at the edge of the DateTime range,
                // is logged and treated as no rollback.
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.Success;
        }

        private static string BuildActivationCodeJson(string setupCode, string licenseType, string startDate, string endDate)
        {
            // licenseType must be a plain integer text in the invariant culture, or
            // FormatException is thrown. It is written back unquoted as a JSON number.
            long type = long.Parse(licenseType, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // The digits 000000 are added after the start date and 235959 after the end date,
            // exactly as written. A start date D becomes the JSON string D000000, and all string
            // values are escaped first.
            return "{ " + "\"ActivationCode\": \"" + EscapeJsonString(setupCode) + "\", " + "\"License\": { " + "\"Type\": " + type.ToString(CultureInfo.InvariantCulture) + ", " + "\"StartDate\": \"" + EscapeJsonString(startDate) + "000000\", " + "\"EndDate\": \"" + EscapeJsonString(endDate) + "235959\" } }";
        }

        /// <summary>
        /// Escapes text for use inside a JSON string literal. A null or empty value gives an empty
        /// string.
        /// </summary>
        private static string EscapeJsonString(string value)
        {
            if (string.IsNullOrEmpty(value)) { return string.Empty; }
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20) { sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture)); }
                        else { sb.Append(c); }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the setting used when no file could be read. Its limit date is yesterday, so
        /// checkActivationInfo reports it expired straight away.
        /// </summary>
        private ActivationSetting createNewActivationSetting()
        {
            var limitDate = DateTime.Today.AddDays(-1);
            var grade = ActivationGrade.Unknown;
            // The registerable device count is the numeric value of ActivationGrade.Unknown, so it
            // follows that enum value.
            var deviceNum = (int)grade;
            var stockNum = "---";
            var serialVolume = Utility.GetSerialVolume("C");
            var version = ApplicationInfo.GetVersion();
            return new ActivationSetting(limitDate, grade, deviceNum, stockNum, serialVolume, version);
        }
    }
}
