/*
 * Sends commands to projectors and flat panels and reads their state over three channels. PJLink
 * goes through _syvaLin, HTTP queries through _sydaLin, and NTControl sessions through _valroLor.
 * Direct HttpWebRequest calls handle the push-notice and network-diagnostic CGI endpoints. Callers
 * use the single shared instance from GetInstance, which takes the ClsBRIRORENDataControl
 * singleton for model-table lookups. Most methods copy address and credentials out of a
 * ClsProjectorInfo, open a connection, run one or more queries, write parsed results back into
 * that same object and disconnect. The connect helpers also set InfoStatus, and capability flags
 * in ClsBRIRORENModelInfo decide which queries run at all.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SyvaLin;
using SydaLin;
using ValroLor;
using BRIRORENProjectorProfile;
using BRIROREN.Data;
using EWS.Data;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Dorvitro.Net.Http;
using System.Runtime.Serialization.Json;
using Dorvitro.Net.Http.Client;

namespace BRIROREN
{
    public class ClsBRIRORENCommand
    {
        #region Fields

        /// <summary>
        /// {0} is replaced with the projector's IPAddressStr. requestGetPushNotifyCommand tries
        /// this plain HTTP form first, and requestPostPushNotifyCommand posts only to it.
        /// </summary>
        private const string URI_PUSH_NOTICE = "http://{0}/cgi-bin/push_notice_setting.cgi";
        /// <summary>
        /// HTTPS form of the same endpoint, used by requestGetPushNotifyCommand only after the HTTP
        /// attempt has thrown.
        /// </summary>
        private const string HTTPS_URI_PUSH_NOTICE = "https://{0}/cgi-bin/push_notice_setting.cgi";
        /// <summary>
        /// User-agent text passed to HttpRequestParam for the push-notice POST; as written it ends
        /// with a CR LF pair.
        /// </summary>
        private const string DEFAULT_PUSH_USERAGENT = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko\r\n";
        /// <summary>
        /// Request timeout in milliseconds, 10 s, used for the push-notice GETs and the
        /// network-diagnostic session request.
        /// </summary>
        private const int HTTP_TIME_OUT = 10000;
        /// <summary>
        /// Shorter 5 s timeout used by the port-state, packet-log, packet-capture, wired and
        /// wireless diagnostic requests.
        /// </summary>
        private const int HTTP_TIME_OUT_5 = 5000;
        /// <summary>
        /// Network-diagnostic endpoint; callers append ?request= and, for some requests, further
        /// query parameters.
        /// </summary>
        private const string NETWORKINFO_FORMAT = "http://{0}/cgi-bin/network_info.cgi";
        /// <summary>
        /// Wired and wireless LAN status endpoints, requested as they are without any query string.
        /// </summary>
        private const string NETWORKINFO_WIRED_FORMAT = "http://{0}/cgi-bin/wired_lan_status.cgi";
        private const string NETWORKINFO_WIRELESS_FORMAT = "http://{0}/cgi-bin/wireless_lan_status.cgi";

        /// <summary>
        /// Shared instance returned by GetInstance; it is created on the first call and reused
        /// afterwards.
        /// </summary>
        private static ClsBRIRORENCommand _myInstance;
        /// <summary>
        /// Source of ClsBRIRORENModelInfo lookups by model name; the PJLink paths test it for null
        /// before reading PJLink2Setting.
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl;

        /// <summary>
        /// PJLink replies treated as error markers rather than data. A reply equal to one of these
        /// is not stored into the projector's name, developer or model fields by the methods that
        /// filter on this array.
        /// </summary>
        private readonly string[] PJLINK_ERROR_RESPONSES = { "ERR1", "ERR2", "ERR3", "ERR4" };

        /// <summary>
        /// Handles PJLink connect, query and set calls. Each PJLink method here opens its own
        /// handle through connectPjLink and releases it with Disconnect.
        /// </summary>
        private SyvaLin.SyvaLin _syvaLin = new SyvaLin.SyvaLin();
        /// <summary>
        /// Handles the HTTP-based queries. Each call takes a ClsHttpProjInfo carrying address, user
        /// and password, and the library fills its result fields.
        /// </summary>
        private SydaLin.SydaLin _sydaLin = new SydaLin.SydaLin();
        /// <summary>
        /// Handles NTControl sessions. Every call on a session needs both the handle and the hash
        /// code produced by connectNTControl.
        /// </summary>
        private ValroLor.ValroLor _valroLor = new ValroLor.ValroLor();
        #endregion

        #region Constructor
        /// <summary>
        /// Private so that GetInstance is the only way to create the object; binds to the
        /// data-control singleton once, at construction.
        /// </summary>
        private ClsBRIRORENCommand()
        {
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
        }

        /// <summary>
        /// Returns the shared instance, creating it on the first call; later calls return the same
        /// object.
        /// </summary>
        public static ClsBRIRORENCommand GetInstance()
        {
            if (_myInstance == null)
            {
                _myInstance = new ClsBRIRORENCommand();
            }
            return _myInstance;
        }
        #endregion

        #region PJLink

        /// <summary>
        /// Sends one PJLink command over a fresh model-checked connection and returns the library's
        /// result code, or the connect code if connecting fails. The handle is released after the
        /// command whatever the command itself returned.
        /// </summary>
        public int SetPJLinkCommand(ClsProjectorInfo projInfo, SyvaLin.EnuPJLinkCommand pjlinkCommand,
                                    string inputIndex, string definedParameter)
        {
            int result;
            object hPJLink;
            bool isUseInputIndex = false;
            bool isPJLink2 = false;

            // PJLink2 mode is enabled only when the model is found in the table and its
            // PJLink2Setting is exactly 1; unknown models use the plain mode.
            if (_brirorenDataControl != null)
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
                if (modelInfo != null)
                {
                    if (modelInfo.PJLink2Setting == 1)
                    {
                        isPJLink2 = true;
                    }
                }
            }

            // Uses the checkModel overload, so a model mismatch surfaces here as a non-zero code
            // after connectPjLink has already cleared projInfo; this early return does not call
            // Disconnect.
            result = connectPjLink(projInfo, out hPJLink);
            if (result != 0)
            {
                return result;
            }

            switch (pjlinkCommand)
            {
                case EnuPJLinkCommand.POWER_ON:
                case EnuPJLinkCommand.POWER_OFF:
                    result = _syvaLin.SetPower(hPJLink, pjlinkCommand);
                    break;
                case EnuPJLinkCommand.INPUT_CH1:
                case EnuPJLinkCommand.INPUT_CH2:
                case EnuPJLinkCommand.INPUT_CH3:
                case EnuPJLinkCommand.INPUT_CH4:
                case EnuPJLinkCommand.INPUT_CH5:
                    // Two model names, matched exactly, switch SetInput into its input-index form.
                    // For channel commands inputIndex is passed and the defined-parameter slot is
                    // null.
                    isUseInputIndex = IsSetCommandERR3ModelName(projInfo.ModelName);
                    result = _syvaLin.SetInput(hPJLink, pjlinkCommand, inputIndex, null, isUseInputIndex, isPJLink2);
                    break;
                case EnuPJLinkCommand.AVMUTE0_OFF:
                case EnuPJLinkCommand.AVMUTE1_OFF:
                case EnuPJLinkCommand.AVMUTE2_ON:
                case EnuPJLinkCommand.AVMUTE3_ON:
                case EnuPJLinkCommand.AVMUTE4_ON:
                case EnuPJLinkCommand.AVMUTE5_ON:
                    result = _syvaLin.SetAVMute(hPJLink, pjlinkCommand, null);
                    break;
                // The model table supplies the mute parameter from MuteCmdButton1. For an unknown
                // model the command is swapped for AVMUTE3_ON without a parameter, the same
                // command TryConvertNTControlCommand pairs with AVMUTE0_ON.
                case EnuPJLinkCommand.AVMUTE0_ON:
                    ClsBRIRORENModelInfo mi1 = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(projInfo.ModelName);
                    if (mi1 != null)
                    {
                        result = _syvaLin.SetAVMute(hPJLink, pjlinkCommand, mi1.MuteCmdButton1.ToString());
                    }
                    else
                    {
                        result = _syvaLin.SetAVMute(hPJLink, EnuPJLinkCommand.AVMUTE3_ON, null);
                    }
                    break;
                // Same pattern with MuteCmdButton2 and an AVMUTE4_ON fallback when the model is
                // not in the table.
                case EnuPJLinkCommand.AVMUTE1_ON:
                    ClsBRIRORENModelInfo mi2 = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(projInfo.ModelName);
                    if (mi2 != null)
                    {
                        result = _syvaLin.SetAVMute(hPJLink, pjlinkCommand, mi2.MuteCmdButton2.ToString());
                    }
                    else
                    {
                        result = _syvaLin.SetAVMute(hPJLink, EnuPJLinkCommand.AVMUTE4_ON, null);
                    }
                    break;
                // Freeze also goes through SetInput, but with the inputIndex slot null and
                // definedParameter carrying the value.
                case EnuPJLinkCommand.FREEZE_CTRL_1:
                    isUseInputIndex = IsSetCommandERR3ModelName(projInfo.ModelName);
                    result = _syvaLin.SetInput(hPJLink, pjlinkCommand, null, definedParameter, isUseInputIndex, isPJLink2);
                    break;
                default:
                    // Commands outside the handled set return -12 without sending anything, though
                    // the connection opened above is still closed below.
                    result = -12;
                    break;
            }

            // Runs on every path that got past a successful connect, including the -12 default.
            _syvaLin.Disconnect(ref hPJLink);

            return result;
        }

        /// <summary>
        /// True only for an exact, case-sensitive match against the two listed names; any other
        /// name, including an empty one, gives false.
        /// </summary>
        private bool IsSetCommandERR3ModelName(string modelName)
        {
            string[] models = { "D3500", "FD350" };
            if (Array.IndexOf(models, modelName) != -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Default connect used by command senders: it always asks for a model check.
        /// </summary>
        private int connectPjLink(ClsProjectorInfo projInfo, out object hPJLink)
        {
            return connectPjLink(projInfo, out hPJLink, true);
        }

        /// <summary>
        /// Opens a PJLink handle and keeps projInfo's status in step with the outcome. On success
        /// it also refreshes PowerInfo and Developer over the same handle and returns 0 even if
        /// those refresh queries fail. On failure it clears projInfo and sets InfoStatus from the
        /// code: -15 becomes model different, -31 no info, anything else network error. The caller
        /// must Disconnect a handle obtained with a 0 result.
        /// </summary>
        private int connectPjLink(ClsProjectorInfo projInfo, out object hPJLink, bool checkModel)
        {
            hPJLink = null;
            int result;
            ClsPJLinkProjInfo pjInfo = new ClsPJLinkProjInfo();
            bool isPJLink2 = false;

            // Same PJLink2 lookup as SetPJLinkCommand, so every connect uses the mode the model
            // table selects.
            if (_brirorenDataControl != null)
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
                if (modelInfo != null)
                {
                    if (modelInfo.PJLink2Setting == 1)
                    {
                        isPJLink2 = true;
                    }
                }
            }

            pjInfo.IPAddress = projInfo.IPAddressStr;
            pjInfo.Password = projInfo.PJLinkPassword;
            // A requested model check is dropped when projInfo has an empty ModelName. For
            // example, checkModel true with ModelName "" connects without a check, and
            // pjInfo.ModelName is never set.
            if (checkModel)
            {
                if (projInfo.ModelName != string.Empty)
                {
                    pjInfo.ModelName = projInfo.ModelName;
                }
                else
                {
                    checkModel = false;
                }
            }

            // isPJLink2 is passed so the library connects in the mode chosen above.
            result = _syvaLin.Connect(ref hPJLink, pjInfo, checkModel, isPJLink2);

            if (result == 0)
            {
                projInfo.InfoStatus = EnuInfoStatus.OK;
                string informationCode = string.Empty;
                // Power state is refreshed as a side effect of every successful connect; a failed
                // power query leaves the previous PowerInfo in place.
                result = _syvaLin.GetPowerInfo(hPJLink, ref informationCode);
                if (result == 0)
                {
                    projInfo.PowerInfo = convertPowerInfo(informationCode);
                }

                informationCode = string.Empty;
                result = _syvaLin.GetDeveloperInfo(hPJLink, ref informationCode);
                // Developer is stored only for a successful reply that is not one of ERR1 to ERR4;
                // a null reply becomes an empty string.
                if (result == 0 && Array.IndexOf(PJLINK_ERROR_RESPONSES, informationCode) < 0)
                {
                    projInfo.Developer = informationCode ?? "";
                }
                // Resets the code so that a failed power or developer query does not make the
                // connection look failed to callers.
                result = 0;
            }
            else if (result == -15)
            {
                // Every failure path clears projInfo first, then InfoStatus records which kind of
                // failure occurred.
                projInfo.ClearAll();
                projInfo.InfoStatus = EnuInfoStatus.MODEL_DIFFERENT;
            }
            else if (result == -31)
            {
                projInfo.ClearAll();
                projInfo.InfoStatus = EnuInfoStatus.NO_INFO;
            }
            else
            {
                projInfo.ClearAll();
                projInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
            }

            return result;
        }

        /// <summary>
        /// Refreshes PowerInfo without a model check and returns true only when both the connect
        /// and the power query return 0. Because the connect already refreshes PowerInfo once, a
        /// successful call queries power twice.
        /// </summary>
        public bool GetPowerInfo(ClsProjectorInfo projInfo)
        {
            bool result = false;
            int result1;
            object hPJLink;
            result1 = connectPjLink(projInfo, out hPJLink, false);
            if (result1 == 0)
            {
                string informationCode = string.Empty;
                result1 = _syvaLin.GetPowerInfo(hPJLink, ref informationCode);
                if (result1 == 0)
                {
                    projInfo.PowerInfo = convertPowerInfo(informationCode);
                }
                // Disconnect is called only after a successful connect.
                _syvaLin.Disconnect(ref hPJLink);
            }
            if (result1 == 0)
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Reads the developer string without a model check and returns the PJLink code. Unlike
        /// connectPjLink, it stores any successful reply as given, including ERR1 to ERR4.
        /// </summary>
        public int GetDeveloperInfo(ClsProjectorInfo projInfo)
        {
            int result;
            object hPJLink;
            result = connectPjLink(projInfo, out hPJLink, false);
            if (result == 0)
            {
                string informationCode = string.Empty;
                result = _syvaLin.GetDeveloperInfo(hPJLink, ref informationCode);
                if (result == 0)
                {
                    projInfo.Developer = informationCode;
                }
                _syvaLin.Disconnect(ref hPJLink);
            }
            return result;
        }

        /// <summary>
        /// Turns power on or off over a model-checked connection; returns true only when the
        /// connect and the power command both return 0.
        /// </summary>
        public bool SetPower(ClsProjectorInfo projInfo, bool isOn)
        {
            bool result = false;
            int result1;
            object hPJLink;
            result1 = connectPjLink(projInfo, out hPJLink);
            if (result1 == 0)
            {
                if (isOn)
                {
                    result1 = _syvaLin.SetPower(hPJLink, EnuPJLinkCommand.POWER_ON);
                }
                else
                {
                    result1 = _syvaLin.SetPower(hPJLink, EnuPJLinkCommand.POWER_OFF);
                }
                _syvaLin.Disconnect(ref hPJLink);
            }
            if (result1 == 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Measures how long one power query takes on an open connection and records it with the
        /// current time. Only the query is timed, not the connect. The timing is recorded even when
        /// the query fails, while the return value still reports that failure.
        /// </summary>
        public bool GetPJLinkCommandResponse(ClsProjectorInfo projInfo)
        {
            bool result = false;
            int result1;
            object hPJLink;
            result1 = connectPjLink(projInfo, out hPJLink, false);
            if (result1 == 0)
            {
                System.Diagnostics.Stopwatch countUpTimer = new System.Diagnostics.Stopwatch();
                countUpTimer.Start();
                string informationCode = string.Empty;
                result1 = _syvaLin.GetPowerInfo(hPJLink, ref informationCode);
                countUpTimer.Stop();
                projInfo.SetPJLinkCommandResponse(DateTime.Now, countUpTimer.ElapsedMilliseconds);
                _syvaLin.Disconnect(ref hPJLink);
            }
            if (result1 == 0)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Probes connectivity by opening and immediately closing a handle, returning the connect
        /// code. On failure connectPjLink has already cleared projInfo and set its status.
        /// </summary>
        public int CheckConnectPJLink(ClsProjectorInfo projInfo, bool checkModel)
        {
            object hPJLink = null;
            int errorcode = connectPjLink(projInfo, out hPJLink, checkModel);
            if (errorcode != ClsPJLinkErrorCode.SUCCESS)
            {
                return errorcode;
            }
            _syvaLin.Disconnect(ref hPJLink);
            return errorcode;
        }
        /// <summary>
        /// Public entry that forwards unchanged to GetPJLinkInfoCore.
        /// </summary>
        public int GetPJLinkInfo(ClsProjectorInfo projInfo, bool checkModel)
        {
            return GetPJLinkInfoCore(projInfo, checkModel);
        }
        /// <summary>
        /// Reads name, developer, model and class over one connection and writes them into
        /// projInfo. The returned code is that of the last query made, the class query, so a
        /// failure in an earlier query does not show in the result.
        /// </summary>
        public int GetPJLinkInfoCore(ClsProjectorInfo projInfo, bool checkModel)
        {
            int result;
            object hPJLink = null;
            result = connectPjLink(projInfo, out hPJLink, checkModel);
            // The lock is taken after connecting, so other code locking the same projInfo cannot
            // interleave with these field writes; a failed connect still takes and releases the
            // lock.
            lock (projInfo)
            {
                if (result == 0)
                {
                    try
                    {
                        string informationCode;

                        informationCode = string.Empty;
                        result = _syvaLin.GetNameInfo(hPJLink, ref informationCode);
                        // Each field is written only for a successful reply that is not an ERR
                        // marker, so a rejected reply keeps the previous value.
                        if (result == 0 && Array.IndexOf(PJLINK_ERROR_RESPONSES, informationCode) < 0)
                        {
                            projInfo.Name = informationCode;
                        }

                        informationCode = string.Empty;
                        result = _syvaLin.GetDeveloperInfo(hPJLink, ref informationCode);
                        if (result == 0 && Array.IndexOf(PJLINK_ERROR_RESPONSES, informationCode) < 0)
                        {
                            projInfo.Developer = informationCode;
                        }

                        // ModelName is cleared before the model query and refilled only when
                        // checkModel is false. With checkModel true, the name used for the check
                        // is left empty after this call.
                        projInfo.ModelName = string.Empty;
                        if (!checkModel)
                        {
                            informationCode = string.Empty;
                            result = _syvaLin.GetModelInfo(hPJLink, ref informationCode);
                            if (result == 0 && Array.IndexOf(PJLINK_ERROR_RESPONSES, informationCode) < 0)
                            {
                                projInfo.ModelName = informationCode;
                            }
                        }

                        informationCode = string.Empty;
                        // Class info is stored for any successful reply; it is not compared
                        // against the ERR markers the other fields use.
                        result = _syvaLin.GetClassInfo(hPJLink, ref informationCode);
                        if (result == 0)
                        {
                            projInfo.ClassInfo = informationCode;
                        }
                    }
                    catch { }
                    // Disconnect sits after the empty catch, so an exception in any query still
                    // releases the handle. Results written before the exception stay in projInfo.
                    _syvaLin.Disconnect(ref hPJLink);
                }
            }
            return result;
        }
        #endregion

        #region NTControl
        /// <summary>
        /// Sends one NTControl command without a model check and returns the library's code.
        /// Disconnect is called whether or not the connect succeeded.
        /// </summary>
        public int SetNTControlCommand(ClsProjectorInfo pInfo, EnuNTControlCommand ntctrlCommand)
        {
            object hNTControl = null;
            string hashcode;
            var receiveData = string.Empty;
            string errcount;
            int result = connectNTControl(pInfo, out hNTControl, out hashcode, false, out errcount);
            if (result == ClsHttpErrorCode.SUCCESS)
            {
                result = _valroLor.SetNTControlCommand(hNTControl, hashcode, ntctrlCommand, ref receiveData);
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// Maps a PJLink command to its NTControl equivalent, but only for devices whose Developer
        /// is exactly "Lorvolin", the value TryGetNTControlInfo writes after a successful read. Any
        /// other developer or unmapped command returns false with NONE. The mute pairs mirror
        /// SetPJLinkCommand: AVMUTE0_ON and its fallback AVMUTE3_ON both become MUTE_ON, and
        /// AVMUTE1_ON with AVMUTE4_ON become FUCETION_KEY.
        /// </summary>
        public bool TryConvertNTControlCommand(ClsProjectorInfo pInfo, EnuPJLinkCommand pjlinkCommand, out EnuNTControlCommand ntCtrlCommand)
        {
            ntCtrlCommand = EnuNTControlCommand.NONE;
            if (pInfo.Developer != "Lorvolin")
            {
                return false;
            }

            switch (pjlinkCommand)
            {
                case EnuPJLinkCommand.POWER_ON:
                    ntCtrlCommand = EnuNTControlCommand.POWER_ON;
                    return true;
                case EnuPJLinkCommand.POWER_OFF:
                    ntCtrlCommand = EnuNTControlCommand.POWER_OFF;
                    return true;
                case EnuPJLinkCommand.AVMUTE3_ON:
                case EnuPJLinkCommand.AVMUTE0_ON:
                    ntCtrlCommand = EnuNTControlCommand.MUTE_ON;
                    return true;
                case EnuPJLinkCommand.AVMUTE4_ON:
                case EnuPJLinkCommand.AVMUTE1_ON:
                    ntCtrlCommand = EnuNTControlCommand.FUCETION_KEY;
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Queries the contents-send state, using the start query when start is true and the end
        /// query otherwise. A reply is accepted only if the query succeeded, has no ER_RESP marker,
        /// is at least 12 characters long and begins with 00 for start or 01 for end. Anything else
        /// returns an empty string.
        /// </summary>
        public string GetFlatContentsSendInfo(ClsProjectorInfo fpInfo, bool start, bool checkModel)
        {
            string result = string.Empty;
            string hashcode;
            string errcount;
            object hNTControl = null;

            if (start == true)
            {
                string informationCode = String.Empty;
                int errorcode;

                connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                errorcode = _valroLor.GetFPContentsSendStartInfo(hNTControl, hashcode, ref informationCode);
                if (errorcode == ClsNTControlErrorCode.SUCCESS
                    && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    && informationCode.Length >= 12
                    && (informationCode[0] == '0' && informationCode[1] == '0'))
                {
                    // Takes the three characters at positions 9 to 11. For example, a reply of 00,
                    // then seven characters, then XYZ gives XYZ.
                    result = informationCode.Substring(9, 3);
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            else
            {
                string informationCode = String.Empty;
                int errorcode;

                connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                errorcode = _valroLor.GetFPContentsSendEndInfo(hNTControl, hashcode, ref informationCode);
                if (errorcode == ClsNTControlErrorCode.SUCCESS
                    && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    && informationCode.Length >= 12
                    && (informationCode[0] == '0' && informationCode[1] == '1'))
                {
                    result = informationCode.Substring(9, 3);
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Reads the media-player state in at most two attempts. Only a -11 code from the query
        /// causes a retry, after a one-second pause; any other code ends the loop. A successful
        /// reply starting with 00 yields the six characters at positions 5 to 10, or ERROR when it
        /// is shorter than 11. A -11 code or ER_RESP reply gives ERROR, and other failures return
        /// an empty string.
        /// </summary>
        public string GetFlatContentsUSBMediaInfo(ClsProjectorInfo fpInfo, bool checkModel)
        {
            string result = string.Empty;

            string informationCode;
            int errorcode;
            string hashcode;
            string errcount;
            object hNTControl = null;

            informationCode = string.Empty;
            for (int count = 0; count < 2; count++)
            {
                // The connect code is replaced by the query code on the next line, so only the
                // query result steers the retry.
                errorcode = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                errorcode = _valroLor.GetFPMediaPlayerInfo(hNTControl, hashcode, ref informationCode);
                if (errorcode == ClsNTControlErrorCode.SUCCESS
                        && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                {
                    // A successful reply with any other prefix leaves result as the previous pass
                    // set it.
                    if (informationCode[0] == '0' && informationCode[1] == '0')
                    {
                        if (informationCode.Length >= 11)
                        {
                            result = informationCode.Substring(5, 6);
                        }
                        else
                        {
                            result = "ERROR";
                        }
                    }
                }
                else if (errorcode == -11
                        || informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) != -1)
                {
                    result = "ERROR";
                }

                _valroLor.Disconnect(ref hNTControl);

                if (errorcode != -11)
                {
                    break;
                }
                // Reached only after a -11 code. A second -11 also sleeps before the loop ends, so
                // a persistent -11 costs two seconds of waiting.
                System.Threading.Thread.Sleep(1000);
            }

            return result;
        }

        /// <summary>
        /// Stores self-diagnosis text in fpInfo.SelfDiagnosis and returns only a status string:
        /// ERROR for a -11 code or an ER_RESP reply, empty otherwise. For a reply starting with 01
        /// and longer than 10 characters, the text drops the first eight and last two characters. A
        /// 20-character reply gives the 10 characters at positions 8 to 17.
        /// </summary>
        public string GetFlatSelfDiagnosesInfo(ClsProjectorInfo fpInfo, bool checkModel)
        {
            string result = string.Empty;

            string informationCode;
            int errorcode;
            string hashcode;
            string errcount;
            object hNTControl = null;

            informationCode = string.Empty;
            errorcode = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            errorcode = _valroLor.GetSelfDiagInfo(hNTControl, hashcode, ref informationCode);
            if (errorcode == ClsNTControlErrorCode.SUCCESS
                    && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
            {
                // A successful reply with another prefix, or one of 10 characters or fewer, leaves
                // SelfDiagnosis unchanged.
                if (informationCode[0] == '0' && informationCode[1] == '1')
                {
                    int dataLen = informationCode.Length;
                    if (dataLen > 10)
                    {
                        fpInfo.SelfDiagnosis = informationCode.Substring(8, dataLen - 10);
                    }
                }
            }
            else if (errorcode == -11
                    || informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) != -1)
            {
                result = "ERROR";
            }

            _valroLor.Disconnect(ref hNTControl);

            return result;
        }

        /// <summary>
        /// Issues the media-player reset and discards both the connect code and the reply.
        /// </summary>
        public void SetFlatContentsUSBMediaReset(ClsProjectorInfo fpInfo, bool checkModel)
        {
            string informationCode;
            string hashcode;
            string errcount;
            object hNTControl = null;

            informationCode = string.Empty;
            connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            _valroLor.GetFPMediaPlayerReset(hNTControl, hashcode, ref informationCode);
            _valroLor.Disconnect(ref hNTControl);
        }

        #endregion

        #region Internal
        /// <summary>
        /// Maps the PJLink power reply to EnmPowerInfos; any reply that matches none of the four
        /// codes, including an empty string, becomes NO_INFO.
        /// </summary>
        private static EnmPowerInfos convertPowerInfo(string recvInfo)
        {
            EnmPowerInfos result;
            switch (recvInfo)
            {
                case ClsPJLinkInformationCode.POWERINFO_OFF:
                    result = EnmPowerInfos.POWER_OFF;
                    break;
                case ClsPJLinkInformationCode.POWERINFO_ON:
                    result = EnmPowerInfos.POWER_ON;
                    break;
                case ClsPJLinkInformationCode.POWERINFO_COOLING:
                    result = EnmPowerInfos.POWER_COOLING;
                    break;
                case ClsPJLinkInformationCode.POWERINFO_WARMUP:
                    result = EnmPowerInfos.POWER_WARMUP;
                    break;
                default:
                    result = EnmPowerInfos.NO_INFO;
                    break;
            }
            return result;
        }
        #endregion

        #region Lightia
        /// <summary>
        /// Refreshes the HTTP-readable state of one projector into projInfo, running one query for
        /// each capability flag the model table enables. Each block first nulls its target fields
        /// and fills them only when its query returns SUCCESS, so a failed query leaves null rather
        /// than a stale value. execError is overwritten query by query and never stops the
        /// sequence. The method returns SUCCESS whenever it returns normally. All queries share one
        /// ClsHttpProjInfo, whose fields the library fills and this method copies out.
        /// </summary>
        public int GetHttpProjInfo(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            var execError = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            // Global execution flags; IsCcSetting also gates the closed-caption query further
            // down.
            ClsHttpExecuteFlags flags = ClsBRIRORENDataControl.GetInstance().HttpFlags;

            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            // Clears the HTTP-derived fields before the refresh. The blocks below also null their
            // own fields, so a disabled flag leaves whatever ClearHttp left.
            projInfo.ClearHttp();

            if (modelInfo.LampSelect != 0)
            {
                projInfo.LampSelect = null;
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMPSELECT, 0);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        projInfo.LampSelect = httpInfo.LampSelect;
                    }
                }
            }
            // Two queries feed LampOutput. When both succeed, the second, the AMB picture-monitor
            // query, wins; when only the first succeeds, its value stays.
            if (modelInfo.LampOutput != 0)
            {
                projInfo.LampOutput = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_PICMONITOR, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.LampOutput = httpInfo.LampOutput;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_AMB_PICMONITOR, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.LampOutput = httpInfo.LampOutput;
                }
            }
            if (modelInfo.IntakeTemp != 0)
            {
                projInfo.InputAirTemperature.DegC = null;
                projInfo.InputAirTemperature.DegF = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INTAKETEMP, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.InputAirTemperature.DegC = httpInfo.IntakeTemp.DegC;
                    projInfo.InputAirTemperature.DegF = httpInfo.IntakeTemp.DegF;
                }
            }

            // Threshold block keyed on IntaleTempErr; one query fills both the warning and the
            // error thresholds.
            if (modelInfo.IntaleTempErr != 0)
            {
                projInfo.InputAirWarningTemp.DegC = null;
                projInfo.InputAirWarningTemp.DegF = null;
                projInfo.InputAirErrorTemp.DegC = null;
                projInfo.InputAirErrorTemp.DegF = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INTAKETEMP_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.InputAirWarningTemp.DegC = httpInfo.IntakeWarningTemp.DegC;
                    projInfo.InputAirWarningTemp.DegF = httpInfo.IntakeWarningTemp.DegF;
                    projInfo.InputAirErrorTemp.DegC = httpInfo.IntakeErrorTemp.DegC;
                    projInfo.InputAirErrorTemp.DegF = httpInfo.IntakeErrorTemp.DegF;
                }
            }

            // Five exhaust readings, the main one and four LD ones, each come from their own
            // query, so one failing reading does not clear the others.
            if (modelInfo.ExhaustTemp != 0)
            {
                projInfo.OutputAirTemperature.DegC = null;
                projInfo.OutputAirTemperature.DegF = null;
                projInfo.OutputAirLD1Temperature.DegC = null;
                projInfo.OutputAirLD1Temperature.DegF = null;
                projInfo.OutputAirLD2Temperature.DegC = null;
                projInfo.OutputAirLD2Temperature.DegF = null;
                projInfo.OutputAirLD3Temperature.DegC = null;
                projInfo.OutputAirLD3Temperature.DegF = null;
                projInfo.OutputAirLD4Temperature.DegC = null;
                projInfo.OutputAirLD4Temperature.DegF = null;

                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirTemperature.DegC = httpInfo.ExhaustTemp.DegC;
                    projInfo.OutputAirTemperature.DegF = httpInfo.ExhaustTemp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD1, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirLD1Temperature.DegC = httpInfo.ExhaustLD1Temp.DegC;
                    projInfo.OutputAirLD1Temperature.DegF = httpInfo.ExhaustLD1Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD2, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirLD2Temperature.DegC = httpInfo.ExhaustLD2Temp.DegC;
                    projInfo.OutputAirLD2Temperature.DegF = httpInfo.ExhaustLD2Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD3, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirLD3Temperature.DegC = httpInfo.ExhaustLD3Temp.DegC;
                    projInfo.OutputAirLD3Temperature.DegF = httpInfo.ExhaustLD3Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD4, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirLD4Temperature.DegC = httpInfo.ExhaustLD4Temp.DegC;
                    projInfo.OutputAirLD4Temperature.DegF = httpInfo.ExhaustLD4Temp.DegF;
                }

            }

            // Each threshold query fills one warning and error pair; the five queries mirror the
            // five exhaust readings above.
            if (modelInfo.ExhaustTempErr != 0)
            {
                projInfo.OutputAirWarningTemp.DegC = null;
                projInfo.OutputAirWarningTemp.DegF = null;
                projInfo.OutputAirErrorTemp.DegC = null;
                projInfo.OutputAirErrorTemp.DegF = null;
                projInfo.OutputAirWarningLD1Temp.DegC = null;
                projInfo.OutputAirWarningLD1Temp.DegF = null;
                projInfo.OutputAirErrorLD1Temp.DegC = null;
                projInfo.OutputAirErrorLD1Temp.DegF = null;
                projInfo.OutputAirWarningLD2Temp.DegC = null;
                projInfo.OutputAirWarningLD2Temp.DegF = null;
                projInfo.OutputAirErrorLD2Temp.DegC = null;
                projInfo.OutputAirErrorLD2Temp.DegF = null;
                projInfo.OutputAirWarningLD3Temp.DegC = null;
                projInfo.OutputAirWarningLD3Temp.DegF = null;
                projInfo.OutputAirErrorLD3Temp.DegC = null;
                projInfo.OutputAirErrorLD3Temp.DegF = null;
                projInfo.OutputAirWarningLD4Temp.DegC = null;
                projInfo.OutputAirWarningLD4Temp.DegF = null;
                projInfo.OutputAirErrorLD4Temp.DegC = null;
                projInfo.OutputAirErrorLD4Temp.DegF = null;


                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirWarningTemp.DegC = httpInfo.ExhaustWarningTemp.DegC;
                    projInfo.OutputAirWarningTemp.DegF = httpInfo.ExhaustWarningTemp.DegF;
                    projInfo.OutputAirErrorTemp.DegC = httpInfo.ExhaustErrorTemp.DegC;
                    projInfo.OutputAirErrorTemp.DegF = httpInfo.ExhaustErrorTemp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD1_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirWarningLD1Temp.DegC = httpInfo.ExhaustWarningLD1Temp.DegC;
                    projInfo.OutputAirWarningLD1Temp.DegF = httpInfo.ExhaustWarningLD1Temp.DegF;
                    projInfo.OutputAirErrorLD1Temp.DegC = httpInfo.ExhaustErrorLD1Temp.DegC;
                    projInfo.OutputAirErrorLD1Temp.DegF = httpInfo.ExhaustErrorLD1Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD2_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirWarningLD2Temp.DegC = httpInfo.ExhaustWarningLD2Temp.DegC;
                    projInfo.OutputAirWarningLD2Temp.DegF = httpInfo.ExhaustWarningLD2Temp.DegF;
                    projInfo.OutputAirErrorLD2Temp.DegC = httpInfo.ExhaustErrorLD2Temp.DegC;
                    projInfo.OutputAirErrorLD2Temp.DegF = httpInfo.ExhaustErrorLD2Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD3_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirWarningLD3Temp.DegC = httpInfo.ExhaustWarningLD3Temp.DegC;
                    projInfo.OutputAirWarningLD3Temp.DegF = httpInfo.ExhaustWarningLD3Temp.DegF;
                    projInfo.OutputAirErrorLD3Temp.DegC = httpInfo.ExhaustErrorLD3Temp.DegC;
                    projInfo.OutputAirErrorLD3Temp.DegF = httpInfo.ExhaustErrorLD3Temp.DegF;
                }
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_EXHAUSTTEMP_LD4_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OutputAirWarningLD4Temp.DegC = httpInfo.ExhaustWarningLD4Temp.DegC;
                    projInfo.OutputAirWarningLD4Temp.DegF = httpInfo.ExhaustWarningLD4Temp.DegF;
                    projInfo.OutputAirErrorLD4Temp.DegC = httpInfo.ExhaustErrorLD4Temp.DegC;
                    projInfo.OutputAirErrorLD4Temp.DegF = httpInfo.ExhaustErrorLD4Temp.DegF;
                }
            }
            if (modelInfo.OptTemp != 0)
            {
                projInfo.OpticalModuleTemperature.DegC = null;
                projInfo.OpticalModuleTemperature.DegF = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_OPTICALTEMP, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OpticalModuleTemperature.DegC = httpInfo.OptTemp.DegC;
                    projInfo.OpticalModuleTemperature.DegF = httpInfo.OptTemp.DegF;
                }
            }

            if (modelInfo.OptTempErr != 0)
            {
                projInfo.OpticalModuleWarningTemp.DegC = null;
                projInfo.OpticalModuleWarningTemp.DegF = null;
                projInfo.OpticalModuleErrorTemp.DegC = null;
                projInfo.OpticalModuleErrorTemp.DegF = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_OPTICALTEMP_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.OpticalModuleWarningTemp.DegC = httpInfo.OptWarningTemp.DegC;
                    projInfo.OpticalModuleWarningTemp.DegF = httpInfo.OptWarningTemp.DegF;
                    projInfo.OpticalModuleErrorTemp.DegC = httpInfo.OptErrorTemp.DegC;
                    projInfo.OpticalModuleErrorTemp.DegF = httpInfo.OptErrorTemp.DegF;
                }
            }

            // Lamp status slots are indexed from 0 here. If GetLampStatus returns null for the
            // slot, the query is skipped and nothing is reset.
            if (modelInfo.Lamp1RunTime != 0)
            {
                ClsLampStatus lampInfo = projInfo.LampInfo.GetLampStatus(0);
                if (lampInfo != null)
                {
                    lampInfo.SetUsedTime(null);
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_1HOUR, 0);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        lampInfo.SetUsedTime(httpInfo.Lamp1Hour);
                    }
                }
            }

            // Lamp threshold blocks run only when the flag is exactly 1, while the runtime blocks
            // accept any non-zero value.
            if (modelInfo.Lamp1RunTimeErr == 1)
            {
                projInfo.Lamp1LifeTime = null;
                projInfo.Lamp1WarningHour = null;
                projInfo.Lamp1ErrorHour = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_1HOUR_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp1LifeTime = httpInfo.Lamp1LifeTime;
                    projInfo.Lamp1WarningHour = httpInfo.Lamp1WarningHour;
                    projInfo.Lamp1ErrorHour = httpInfo.Lamp1ErrorHour;
                }
            }

            // Lamps 2 to 4 repeat the lamp 1 pattern with status slots 1 to 3 and their own
            // commands.
            if (modelInfo.Lamp2RunTime != 0)
            {
                ClsLampStatus lampInfo = projInfo.LampInfo.GetLampStatus(1);
                if (lampInfo != null)
                {
                    lampInfo.SetUsedTime(null);
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_2HOUR, 0);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        lampInfo.SetUsedTime(httpInfo.Lamp2Hour);
                    }
                }
            }

            if (modelInfo.Lamp2RunTimeErr == 1)
            {
                projInfo.Lamp2LifeTime = null;
                projInfo.Lamp2WarningHour = null;
                projInfo.Lamp2ErrorHour = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_2HOUR_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp2LifeTime = httpInfo.Lamp2LifeTime;
                    projInfo.Lamp2WarningHour = httpInfo.Lamp2WarningHour;
                    projInfo.Lamp2ErrorHour = httpInfo.Lamp2ErrorHour;
                }
            }

            if (modelInfo.Lamp3RunTime != 0)
            {
                ClsLampStatus lampInfo = projInfo.LampInfo.GetLampStatus(2);
                if (lampInfo != null)
                {
                    lampInfo.SetUsedTime(null);
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_3HOUR, 0);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        lampInfo.SetUsedTime(httpInfo.Lamp3Hour);
                    }
                }
            }

            if (modelInfo.Lamp3RunTimeErr == 1)
            {
                projInfo.Lamp3LifeTime = null;
                projInfo.Lamp3WarningHour = null;
                projInfo.Lamp3ErrorHour = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_3HOUR_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp3LifeTime = httpInfo.Lamp3LifeTime;
                    projInfo.Lamp3WarningHour = httpInfo.Lamp3WarningHour;
                    projInfo.Lamp3ErrorHour = httpInfo.Lamp3ErrorHour;
                }
            }

            if (modelInfo.Lamp4RunTime != 0)
            {
                ClsLampStatus lampInfo = projInfo.LampInfo.GetLampStatus(3);
                if (lampInfo != null)
                {
                    lampInfo.SetUsedTime(null);
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_4HOUR, 0);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        lampInfo.SetUsedTime(httpInfo.Lamp4Hour);
                    }
                }
            }

            if (modelInfo.Lamp4RunTimeErr == 1)
            {
                projInfo.Lamp4LifeTime = null;
                projInfo.Lamp4WarningHour = null;
                projInfo.Lamp4ErrorHour = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_4HOUR_THRESHOLD, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp4LifeTime = httpInfo.Lamp4LifeTime;
                    projInfo.Lamp4WarningHour = httpInfo.Lamp4WarningHour;
                    projInfo.Lamp4ErrorHour = httpInfo.Lamp4ErrorHour;
                }
            }

            // Total projector runtime, nulled first and filled only on success.
            if (modelInfo.SetRunTime != 0)
            {
                projInfo.ProjectorUsedTime = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_PJ_USEDTIME, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.ProjectorUsedTime = httpInfo.ProjectorHour;
                }
            }
            // SelfDiagnoses acts both as the enabling flag and as a parameter passed to the
            // library. Non-zero values up to 2 take a two-step read with a fallback; values above
            // 2 take the same two steps with no fallback.
            if (modelInfo.SelfDiagnoses != 0)
            {
                projInfo.SelfDiagnosis = null;

                if (modelInfo.SelfDiagnoses <= 2)
                {
                    bool bRetryFlg = false;

                    // Step one must give a non-null SelfDiagnosesLen without ER_RESP before step
                    // two, the over-256 read, fetches the text itself; that text must also be
                    // non-null and free of ER_RESP.
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_STATUS,
                                                        modelInfo.SelfDiagnoses);
                    if ((execError == ClsHttpErrorCode.SUCCESS)
                        && (httpInfo.SelfDiagnosesLen != null)
                        && (httpInfo.SelfDiagnosesLen.IndexOf(ClsHttpErrorCode.ER_RESP) == -1))
                    {
                        execError = _sydaLin.GetInfo256Over(httpInfo, EnuHttpCommand.GET_STATUS_256OVER,
                                                                modelInfo.SelfDiagnoses);
                        if ((execError == ClsHttpErrorCode.SUCCESS)
                            && (httpInfo.SelfDiagnoses != null)
                            && (httpInfo.SelfDiagnoses.IndexOf(ClsHttpErrorCode.ER_RESP) == -1))
                        {
                            projInfo.SelfDiagnosis = httpInfo.SelfDiagnoses;
                            bRetryFlg = true;
                        }
                    }

                    // If either step fails or returns ER_RESP, GET_STATUS_2 is tried as a
                    // fallback, and its reply is stored on success without an ER_RESP check.
                    if (bRetryFlg != true)
                    {
                        execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_STATUS_2,
                                                            modelInfo.SelfDiagnoses);
                        if (execError == ClsHttpErrorCode.SUCCESS)
                        {
                            projInfo.SelfDiagnosis = httpInfo.SelfDiagnoses;
                        }
                    }
                }
                else
                {
                    // For values above 2 a failure at either step leaves SelfDiagnosis null, and
                    // neither reply is checked for ER_RESP.
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_STATUS,
                                                        modelInfo.SelfDiagnoses);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        execError = _sydaLin.GetInfo256Over(httpInfo, EnuHttpCommand.GET_STATUS_256OVER,
                                                                modelInfo.SelfDiagnoses);
                        if (execError == ClsHttpErrorCode.SUCCESS)
                        {
                            projInfo.SelfDiagnosis = httpInfo.SelfDiagnoses;
                        }
                    }
                }
            }

            // InputSignal acts as flag and as parameter. The main reply becomes SourceSignal. The
            // qualifier query then maps InputSignalSub to a label for models whose WirelessSetting
            // is 1. The sub query, when it succeeds, replaces that label.
            if (modelInfo.InputSignal != 0)
            {
                projInfo.SourceSignal = null;

                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2, modelInfo.InputSignal);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.SourceSignal = httpInfo.InputSignal;

                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2_QUALIFIER, modelInfo.InputSignal);
                    if ((execError == ClsHttpErrorCode.SUCCESS) && (modelInfo.WirelessSetting == 1))
                    {
                        string sWirelessSetting;
                        // Label mapping: 1 and 2 give HDMI1 and HDMI2, Q the application input, R
                        // Miracast or MIRRORING depending on MirroringSupport, A, B and S the
                        // viewer, signage and lighting inputs, and any other code NETWORK.
                        if (httpInfo.InputSignalSub == "1")
                        {
                            sWirelessSetting = string.Format("HDMI1");
                        }
                        else if (httpInfo.InputSignalSub == "2")
                        {
                            sWirelessSetting = string.Format("HDMI2");
                        }
                        else if (httpInfo.InputSignalSub == "Q")
                        {
                            sWirelessSetting = string.Format("Lorvolin APPLICATION");
                        }
                        else if (httpInfo.InputSignalSub == "R")
                        {
                            if (modelInfo.MirroringSupport == 0)
                            {
                                sWirelessSetting = string.Format("Miracast");
                            }
                            else
                            {
                                sWirelessSetting = string.Format("MIRRORING");
                            }
                        }
                        else if (httpInfo.InputSignalSub == "A")
                        {
                            sWirelessSetting = string.Format("MEMORY VIEWER");
                        }
                        else if (httpInfo.InputSignalSub == "B")
                        {
                            sWirelessSetting = string.Format("SIGNAGE");
                        }
                        else if (httpInfo.InputSignalSub == "S")
                        {
                            sWirelessSetting = string.Format("LIGHTING");
                        }
                        else
                        {
                            sWirelessSetting = string.Format("NETWORK");
                        }
                        projInfo.InputChSub = sWirelessSetting;
                    }
                    // Runs whether or not the qualifier query succeeded; on success it overwrites
                    // InputChSub with what httpInfo.InputSignal holds after this call.
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2_SUB, modelInfo.InputSignal);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        projInfo.InputChSub = httpInfo.InputSignal;
                    }
                }
            }


            // Remaining-life readings for up to four lamps, each gated, nulled and queried
            // independently.
            if (modelInfo.Lamp1Remain != 0)
            {
                projInfo.Lamp1Remain = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_REMAIN_1, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp1Remain = httpInfo.Lamp1Remain;
                }
            }
            if (modelInfo.Lamp2Remain != 0)
            {
                projInfo.Lamp2Remain = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_REMAIN_2, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp2Remain = httpInfo.Lamp2Remain;
                }
            }
            if (modelInfo.Lamp3Remain != 0)
            {
                projInfo.Lamp3Remain = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_REMAIN_3, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp3Remain = httpInfo.Lamp3Remain;
                }
            }
            if (modelInfo.Lamp4Remain != 0)
            {
                projInfo.Lamp4Remain = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_LAMP_REMAIN_4, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.Lamp4Remain = httpInfo.Lamp4Remain;
                }
            }

            // Serial number is nulled first and filled only on success.
            if (modelInfo.SerialNumber != 0)
            {
                projInfo.SerialNumber = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_SERIAL_NUMBER, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.SerialNumber = httpInfo.SerialNumber;
                }
            }
            // SubSoftVer is also passed to the library as the query parameter.
            if (modelInfo.SubSoftVer != 0)
            {
                projInfo.SubMicomVersion = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_SUBMICOM_VERSION, modelInfo.SubSoftVer);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.SubMicomVersion = httpInfo.SubMicomVersion;
                }
            }

            // Closed captions need both the model flag and the global IsCcSetting flag.
            if ((modelInfo.CcSetting != 0) && (flags.IsCcSetting))
            {
                projInfo.ClosedCaption = null;
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_SPECIFIC_CC_SETTING, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.ClosedCaption = httpInfo.ClosedCaption;
                }
            }

            // Both eco fields are set to -1 as unknown first. GetEcoLevel then stores the raw
            // value in EcoLevelValue and returns the converted step, which replaces EcoLevel.
            // Models without eco support keep their old values.
            if (modelInfo.EcoSupport == EnuEcoSupport.Supporting)
            {
                projInfo.EcoLevel = -1;
                projInfo.EcoLevelValue = -1;
                projInfo.EcoLevel = GetEcoLevel(projInfo, modelInfo);
            }

            // Unsupported models and projectors whose last connect left a failure status show
            // NO_INFO. For inputs other than NETWORK, a known state is demoted to NO_IMAGE while
            // NO_INFO stays. Models that confirm by query ask GetImgCondition; the rest infer the
            // state from power.
            if ((modelInfo.ImageDistSupport == EnuImageDistSupport.NotSupporting)
                || (projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
                || (projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR)
                || (projInfo.InfoStatus == EnuInfoStatus.NO_INFO))
            {
                projInfo.ImageDistState = EnuImageDistState.NO_INFO;
            }
            else if (projInfo.InputInfo != EnuInputInfos.NETWORK)
            {
                if (projInfo.ImageDistState != EnuImageDistState.NO_INFO)
                {
                    projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                }
            }
            else if (modelInfo.ImageDistSupport == EnuImageDistSupport.SupportingWithConfirmation)
            {
                execError = ClsHttpErrorCode.SUCCESS;
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    int resVer = 0;
                    EnuImageDistState resImgDist = projInfo.ImageDistState;

                    // DISP_IMAGE from the query is always taken. NO_IMAGE is taken only when the
                    // state was already known, so NO_INFO survives a NO_IMAGE answer. A failed
                    // query forces NO_IMAGE.
                    if (GetImgCondition(projInfo, modelInfo, ref resVer, ref resImgDist))
                    {
                        if (resImgDist == EnuImageDistState.DISP_IMAGE)
                        {
                            projInfo.ImageDistState = resImgDist;
                        }
                        else if ((resImgDist == EnuImageDistState.NO_IMAGE)
                                && (projInfo.ImageDistState != EnuImageDistState.NO_INFO))
                        {
                            projInfo.ImageDistState = resImgDist;
                        }
                    }
                    else
                    {
                        projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                    }
                }
            }
            else
            {
                // Without confirmation, a projector that is not powered on shows NO_IMAGE, and
                // NO_INFO is turned into NO_IMAGE too, so this branch never leaves NO_INFO. A
                // powered-on projector keeps any other state.
                if ((projInfo.PowerInfo != EnmPowerInfos.POWER_ON)
                    && (projInfo.ImageDistState != EnuImageDistState.NO_INFO))
                {
                    projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                }
                if (projInfo.ImageDistState == EnuImageDistState.NO_INFO)
                {
                    projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                }
            }

            // GetWirelessSetting returns an empty string when its own gate fails, for example when
            // InfoStatus is MODEL_DIFFERENT.
            if (modelInfo.WirelessSetting != 0)
            {
                projInfo.WirelessSetting = null;
                projInfo.WirelessSetting = GetWirelessSetting(projInfo, modelInfo);
            }

            // SignageSetting becomes ---, Stop or Play: --- when the model lacks support or the
            // query fails, Stop when the on/off value is 0, and Play for any other value.
            if (modelInfo.SignageSupport == (int)EnuSignageSupport.Supporting)
            {
                projInfo.SignageSetting = "---";
                execError = ClsHttpErrorCode.SUCCESS;
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    int resSignageOnOff = 0;
                    int resPreview = 0;
                    int resSlideShow = 0;
                    if (GetSignageSetting(projInfo, modelInfo, ref resSignageOnOff, ref resPreview, ref resSlideShow))
                    {
                        if (resSignageOnOff == 0)
                        {
                            projInfo.SignageSetting = "Stop";
                        }
                        else
                        {
                            projInfo.SignageSetting = "Play";
                        }
                    }
                    else
                    {
                        projInfo.SignageSetting = "---";
                    }
                }
            }
            else
            {
                projInfo.SignageSetting = "---";
            }

            // The library returns --- when a reading is unavailable, and the fields are then set
            // to --- explicitly. These three readings run for every model, with no capability
            // flag.
            if (_sydaLin.GetLDUsedTimeInfo(httpInfo) != "---")
            {
                projInfo.LD1RemainTime = httpInfo.LD1UsedtimeInfo;
                projInfo.LD2RemainTime = httpInfo.LD2UsedtimeInfo;

            }
            else
            {
                projInfo.LD1RemainTime = "---";
                projInfo.LD2RemainTime = "---";
            }
            if (_sydaLin.GetOSDSettingInfo(httpInfo) != "---")
            {
                projInfo.OSDSetting = httpInfo.OSDSetting;
            }
            else
            {
                projInfo.OSDSetting = "---";
            }
            if (_sydaLin.GetACVoltageInfo(httpInfo) != "---")
            {
                projInfo.ACVoltage = httpInfo.ACVoltage;
            }
            else
            {
                projInfo.ACVoltage = "---";
            }
            return ClsHttpErrorCode.SUCCESS;
        }

        /// <summary>
        /// Pass-through getters like this one build a fresh ClsHttpProjInfo from projInfo's address
        /// and credentials and return the library's string as given, with no capability gate.
        /// </summary>
        public string GetAdjustmentMode(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            result = _sydaLin.GetAdjustmentMode(httpInfo);
            return result;
        }
        public string GetTargetGain(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            result = _sydaLin.GetTargetGain(httpInfo);
            return result;
        }

        /// <summary>
        /// Sends the maximum target gain unchanged and returns the library's code.
        /// </summary>
        public int SetMaxTargetGain(ClsProjectorInfo projInfo, int gain)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            return _sydaLin.SetMaxTargetGain(httpInfo, gain);
        }

        /// <summary>
        /// Standalone closed-caption refresh. Unlike GetHttpProjInfo, it does not check IsCcSetting
        /// and nulls ClosedCaption only on failure. It returns SUCCESS without a request when the
        /// model has no CC support.
        /// </summary>
        public int GetHttpClosedCaption(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            int execError = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if (modelInfo.CcSetting != 0)
            {
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_SPECIFIC_CC_SETTING, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.ClosedCaption = httpInfo.ClosedCaption;
                }
                else
                {
                    projInfo.ClosedCaption = null;
                }

            }
            return execError;
        }

        /// <summary>
        /// Skips flat panels as well as models without serial support, returning SUCCESS in those
        /// cases without touching SerialNumber.
        /// </summary>
        public int GetHttpSerialNumber(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            int execError = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if ((modelInfo.SerialNumber != 0) && (modelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel))
            {
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_SERIAL_NUMBER, 0);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.SerialNumber = httpInfo.SerialNumber;
                }
                else
                {
                    projInfo.SerialNumber = null;
                }
            }
            return execError;
        }

        /// <summary>
        /// Standalone version of the input-signal block in GetHttpProjInfo. Here SourceSignal is
        /// nulled only when the first query fails, and the returned code is that of the last query
        /// made.
        /// </summary>
        public int GetHttpInputSignal(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            int execError = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if (modelInfo.InputSignal != 0)
            {
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2, modelInfo.InputSignal);
                if (execError == ClsHttpErrorCode.SUCCESS)
                {
                    projInfo.SourceSignal = httpInfo.InputSignal;

                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2_QUALIFIER, modelInfo.InputSignal);
                    // Same label mapping as in GetHttpProjInfo; the two refresh paths show the
                    // same labels only while both copies match.
                    if ((execError == ClsHttpErrorCode.SUCCESS) && (modelInfo.WirelessSetting == 1))
                    {
                        string sWirelessSetting;
                        if (httpInfo.InputSignalSub == "1")
                        {
                            sWirelessSetting = string.Format("HDMI1");
                        }
                        else if (httpInfo.InputSignalSub == "2")
                        {
                            sWirelessSetting = string.Format("HDMI2");
                        }
                        else if (httpInfo.InputSignalSub == "Q")
                        {
                            sWirelessSetting = string.Format("Lorvolin APPLICATION");
                        }
                        else if (httpInfo.InputSignalSub == "R")
                        {
                            if (modelInfo.MirroringSupport == 0)
                            {
                                sWirelessSetting = string.Format("Miracast");
                            }
                            else
                            {
                                sWirelessSetting = string.Format("MIRRORING");
                            }
                        }
                        else if (httpInfo.InputSignalSub == "A")
                        {
                            sWirelessSetting = string.Format("MEMORY VIEWER");
                        }
                        else if (httpInfo.InputSignalSub == "B")
                        {
                            sWirelessSetting = string.Format("SIGNAGE");
                        }
                        else if (httpInfo.InputSignalSub == "S")
                        {
                            sWirelessSetting = string.Format("LIGHTING");
                        }
                        else
                        {
                            sWirelessSetting = string.Format("NETWORK");
                        }
                        projInfo.InputChSub = sWirelessSetting;
                    }
                    execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_INPUT_SIGNAL2_SUB, modelInfo.InputSignal);
                    if (execError == ClsHttpErrorCode.SUCCESS)
                    {
                        projInfo.InputChSub = httpInfo.InputSignal;
                    }
                }
                else
                {
                    projInfo.SourceSignal = null;
                }
            }
            return execError;
        }

        /// <summary>
        /// Reads self-diagnosis with GET_STATUS_2 directly, without the two-step over-256 read. On
        /// failure it returns the code and leaves SelfDiagnosis unchanged.
        /// </summary>
        public int GetHttpSelfDiagnoses(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            int execError = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if (modelInfo.SelfDiagnoses != 0)
            {
                execError = _sydaLin.GetInfo(httpInfo, EnuHttpCommand.GET_STATUS_2, modelInfo.SelfDiagnoses);
                if (execError != ClsHttpErrorCode.SUCCESS)
                {
                    return execError;
                }
                projInfo.SelfDiagnosis = httpInfo.SelfDiagnoses;
            }

            return execError;
        }

        /// <summary>
        /// Reads the system log for models with PassSysLogSetting set, over the address range in
        /// the model table, passing log index 0. Both bounds become 0x plus at least four lowercase
        /// hex digits, and the end value is reduced by one first: start 256 and end 512 give 0x0100
        /// and 0x01ff. When the setting is off, it returns an empty string.
        /// </summary>
        public string GetSystemLog(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpProjInfo = new ClsHttpProjInfo();
            string szMemoryKey = "0x";
            string upper = string.Empty;
            string lower = string.Empty;

            string response = string.Empty;

            if (modelInfo.PassSysLogSetting != 0)
            {
                httpProjInfo.IPAddress = projInfo.IPAddressStr;
                httpProjInfo.User = projInfo.User;
                httpProjInfo.Password = projInfo.Password;

                upper = szMemoryKey + modelInfo.PassSysLogStart.ToString("x4");
                lower = szMemoryKey + (modelInfo.PassSysLogEnd - 1).ToString("x4");

                response = _sydaLin.GetLog(httpProjInfo, 0, upper, lower, false);
            }
            return response;
        }

        /// <summary>
        /// Returns exactly four entries, one per lamp slot. LampSelect sets how many lamps are
        /// queried: 0 gives 1, 2 gives 2, 3 gives 4, and any other value, 1 included, gives none.
        /// Lamp indices passed to GetLog start at 1, and a PassLampLogSetting of 2 requests the
        /// extended log form.
        /// </summary>
        public List<String> GetLampLog(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpProjInfo = new ClsHttpProjInfo();
            string szMemoryKey = "0x";
            string upper = string.Empty;
            string lower = string.Empty;

            string response = string.Empty;
            List<String> resLst = new List<String>();

            if (modelInfo.PassLampLogSetting != 0)
            {
                httpProjInfo.IPAddress = projInfo.IPAddressStr;
                httpProjInfo.User = projInfo.User;
                httpProjInfo.Password = projInfo.Password;

                upper = szMemoryKey + modelInfo.PassLampLogStart.ToString("x4");
                lower = szMemoryKey + (modelInfo.PassLampLogEnd - 1).ToString("x4");

                int limit = 0;

                switch (modelInfo.LampSelect)
                {
                    case 0:
                        limit = 1;
                        break;

                    case 2:
                        limit = 2;
                        break;

                    case 3:
                        limit = 4;
                        break;

                    default:
                        break;
                }

                bool isExtendedLog = false;
                if (modelInfo.PassLampLogSetting == 2)
                {
                    isExtendedLog = true;
                }

                for (int index = 1; index <= limit; index++)
                {
                    response = _sydaLin.GetLog(httpProjInfo, index, upper, lower, isExtendedLog);
                    resLst.Add(response);
                }

                // Pads from limit up to four; with LampSelect 2 this adds two empty entries after
                // the two replies.
                for (; limit < 4; limit++)
                {
                    resLst.Add(string.Empty);
                }
            }
            else
            {
                for (int index = 0; index < 4; index++)
                {
                    resLst.Add(string.Empty);
                }
            }

            return resLst;
        }

        /// <summary>
        /// Same range handling as GetSystemLog, gated on PassAcfLogSetting, with log index 5.
        /// </summary>
        public string GetAcfLog(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpProjInfo = new ClsHttpProjInfo();
            string szMemoryKey = "0x";
            string upper = string.Empty;
            string lower = string.Empty;

            string response = string.Empty;

            if (modelInfo.PassAcfLogSetting != 0)
            {
                httpProjInfo.IPAddress = projInfo.IPAddressStr;
                httpProjInfo.User = projInfo.User;
                httpProjInfo.Password = projInfo.Password;

                upper = szMemoryKey + modelInfo.PassAcfLogStart.ToString("x4");
                lower = szMemoryKey + (modelInfo.PassAcfLogEnd - 1).ToString("x4");

                response = _sydaLin.GetLog(httpProjInfo, 5, upper, lower, false);
            }
            return response;
        }

        /// <summary>
        /// Same range handling again, gated on PassBrightLogSetting, with log index 6.
        /// </summary>
        public string GetBrightnessLog(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpProjInfo = new ClsHttpProjInfo();
            string szMemoryKey = "0x";
            string upper = string.Empty;
            string lower = string.Empty;

            string response = string.Empty;

            if (modelInfo.PassBrightLogSetting != 0)
            {
                httpProjInfo.IPAddress = projInfo.IPAddressStr;
                httpProjInfo.User = projInfo.User;
                httpProjInfo.Password = projInfo.Password;

                upper = szMemoryKey + modelInfo.PassBrightLogStart.ToString("x4");
                lower = szMemoryKey + (modelInfo.PassBrightLogEnd - 1).ToString("x4");

                response = _sydaLin.GetLog(httpProjInfo, 6, upper, lower, false);
            }
            return response;
        }

        /// <summary>
        /// Same lamp-count mapping and four-entry padding as GetLampLog, but no model flag gates
        /// these queries.
        /// </summary>
        public List<String> GetLampTurnOnCount(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            String response = String.Empty;
            List<String> resLst = new List<string>();

            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            int limit = 0;

            switch (modelInfo.LampSelect)
            {
                case 0:
                    limit = 1;
                    break;

                case 2:
                    limit = 2;
                    break;

                case 3:
                    limit = 4;
                    break;

                default:
                    break;
            }

            for (int index = 1; index <= limit; index++)
            {
                response = _sydaLin.GetLampTurnOnCount(httpInfo, index);
                resLst.Add(response);
            }

            for (; limit < 4; limit++)
            {
                resLst.Add(string.Empty);
            }


            return resLst;
        }

        /// <summary>
        /// Lamp serial numbers for up to four lamps, gated on PassLampSerialNumber; the list always
        /// has four entries, all empty when the flag is off.
        /// </summary>
        public List<String> GetLampSerialNumber(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            String response = String.Empty;
            List<String> resLst = new List<String>();

            if (modelInfo.PassLampSerialNumber != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                int limit = 0;

                switch (modelInfo.LampSelect)
                {
                    case 0:
                        limit = 1;
                        break;

                    case 2:
                        limit = 2;
                        break;

                    case 3:
                        limit = 4;
                        break;

                    default:
                        break;
                }

                for (int index = 1; index <= limit; index++)
                {
                    response = _sydaLin.GetLampSerialNumber(httpInfo, index);
                    resLst.Add(response);
                }

                for (; limit < 4; limit++)
                {
                    resLst.Add(string.Empty);
                }
            }
            else
            {
                for (int index = 0; index < 4; index++)
                {
                    resLst.Add(string.Empty);
                }
            }

            return resLst;

        }

        /// <summary>
        /// The filter getters all return the library string when PassFilterSetting is non-zero and
        /// an empty string otherwise. Each builds its own ClsHttpProjInfo, so each call is a
        /// separate request.
        /// </summary>
        public string GetFilterRuntime(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterRuntime(httpInfo);
            }

            return response;

        }

        public string GetFilterWindCount(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterWindCount(httpInfo);
            }

            return response;

        }

        public string GetFilterType(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterType(httpInfo);
            }

            return response;

        }

        public string GetFilterWindInterval(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterWindInterval(httpInfo);
            }

            return response;

        }

        public string GetFilterTimeFromWind(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterTimeFromWind(httpInfo);
            }

            return response;

        }

        /// <summary>
        /// Remaining filter time, gated like the other filter getters.
        /// </summary>
        public string GetFilterRemainTime(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFilterSetting != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetFilterRemainTime(httpInfo);
            }

            return response;

        }

        /// <summary>
        /// Gated on PassSensorValue; returns an empty string when the flag is off.
        /// </summary>
        public string GetBrightSensorValue(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassSensorValue != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetBrightSensorValue(httpInfo);
            }

            return response;

        }

        /// <summary>
        /// Gated on its own flag, PassFactorySensorValue, separate from the live sensor value
        /// above.
        /// </summary>
        public string GetBrightSensorFactoryValue(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassFactorySensorValue != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetBrightSensorFactoryValue(httpInfo);
            }

            return response;

        }

        public string GetHighAltitudeMode(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            result = _sydaLin.GetHighAltitudeMode(httpInfo);
            return result;
        }

        /// <summary>
        /// Gated on PassCoolingCondition; returns an empty string when the flag is off.
        /// </summary>
        public string GetCoolingCondition(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string response = string.Empty;
            if (modelInfo.PassCoolingCondition != 0)
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                response = _sydaLin.GetCoolingCondition(httpInfo);
            }

            return response;
        }

        public string GetPJIntstallation(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            result = _sydaLin.GetPJIntstallation(httpInfo);
            return result;
        }

        /// <summary>
        /// Only a TimeZone value of exactly 1 asks the library for the time-zone form of the date.
        /// </summary>
        public string GetDateSetting(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            bool isTimeZone = (modelInfo.TimeZone == 1);
            result = _sydaLin.GetDateSetting(httpInfo, isTimeZone);
            return result;
        }

        public string GetPowerOnCount(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            var result = string.Empty;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            result = _sydaLin.GetPowerOnCount(httpInfo);
            return result;
        }

        /// <summary>
        /// Stores the raw eco value in projInfo.EcoLevelValue as a side effect and returns it
        /// reduced to a step from 0 to 10 by ConvertEcoLevel.
        /// </summary>
        public int GetEcoLevel(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            int result = -1;
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;
            result = _sydaLin.GetEcoLevel(httpInfo);
            projInfo.EcoLevelValue = result;
            return ConvertEcoLevel(result);
        }

        /// <summary>
        /// Converts a 0 to 100 eco value to tens. 0 and 100 pass through, giving 0 and 10. Values 1
        /// to 10 clamp to 10 and 90 to 99 clamp to 90, so neither end rounds to 0 or 100. Values 11
        /// to 89 round half up: 34 gives 30, then 3, and 35 gives 40, then 4. Anything else, such
        /// as -1 or 150, becomes -10 and returns -1.
        /// </summary>
        private int ConvertEcoLevel(int ecolevel)
        {
            int result = ecolevel;
            if ((0 != result) && (100 != result))
            {
                if (1 <= result
                    && result <= 10)
                {
                    result = 10;
                }
                else if (90 <= result
                    && result <= 99)
                {
                    result = 90;
                }
                else if (11 <= result
                    && result <= 89)
                {
                    result = getRoundOffValue(result);
                }
                else
                {
                    result = -10;
                }
            }
            return result / 10;
        }

        /// <summary>
        /// The cast truncates the quotient before the multiply: 34 gives 3.9, truncated to 3, then
        /// 30; 85 gives 9.0, then 90.
        /// </summary>
        private int getRoundOffValue(double val)
        {
            return (int)((val + 5) / 10) * 10;
        }

        /// <summary>
        /// Translates the library's image mode into state: 0 becomes NO_IMAGE and 1 becomes
        /// DISP_IMAGE. Any other mode, or a false return, leaves state as passed in; ver is filled
        /// by the library.
        /// </summary>
        public bool GetImgCondition(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo,
                                        ref int ver, ref EnuImageDistState state)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            int execImgMode = 0;
            var result = _sydaLin.GetImgCondition(httpInfo, ref ver, ref execImgMode);
            if (result == true)
            {
                switch (execImgMode)
                {
                    case 0:
                        state = EnuImageDistState.NO_IMAGE;
                        break;
                    case 1:
                        state = EnuImageDistState.DISP_IMAGE;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the device's model name into projInfo.ModelName over an unchecked connection. An
        /// ERR marker or failed query clears ModelName and returns -31. An empty successful reply
        /// also returns -31 but leaves ModelName as it was. A failed connect clears ModelName and
        /// returns the connect code.
        /// </summary>
        public int GetModelInfo(ClsProjectorInfo projInfo)
        {
            int result;
            object hPJLink;
            result = connectPjLink(projInfo, out hPJLink, false);
            if (result == 0)
            {
                string informationCode = string.Empty;
                result = _syvaLin.GetModelInfo(hPJLink, ref informationCode);
                if (result == 0 && Array.IndexOf(PJLINK_ERROR_RESPONSES, informationCode) < 0)
                {
                    if (informationCode == string.Empty)
                    {
                        result = -31;
                    }
                    else
                    {
                        projInfo.ModelName = informationCode;
                    }
                }
                else
                {
                    projInfo.ModelName = string.Empty;
                    result = -31;
                }
                _syvaLin.Disconnect(ref hPJLink);
            }
            else
            {
                projInfo.ModelName = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Downloads the profile blob, decrypts and uncompresses it, and parses the model-info and
        /// error-code texts into a new ClsProjectorProfile. profilelist receives names on every
        /// path. response holds the download code, which is SUCCESS on every failure after the
        /// download. Any failure returns false with profile null.
        /// </summary>
        public bool GetProjectorProfile(ClsProjectorInfo projInfo,out ClsProjectorProfile profile, out string[] profilelist, out int response)
        {
            profile = null;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            byte[] applicationList;
            string[] names = new string[4];
            bool isF350 = false;
            // Any model name containing FMP sets isF350, which selects a different download in the
            // library.
            if (projInfo.ModelName != null && projInfo.ModelName.IndexOf("FMP") >= 0)
            {
                isF350 = true;
            }

            int result = _sydaLin.GetProjectorProfile(httpInfo, out applicationList, isF350);
            if (result != ClsHttpErrorCode.SUCCESS)
            {
                profilelist = names;
                response = result;
                return false;
            }

            ProfileSource source = null;
            try
            {
                // Exceptions from decryption are swallowed, so a null source is the only sign of
                // failure below.
                source = ProfileEncription.DecryptAndUncompress(applicationList, out names);
            }
            catch(Exception)
            { }

            if (source == null)
            {
                profilelist = names;
                response = result;
                return false;
            }
            // Drops the reference to the raw blob once it has been decrypted.
            applicationList = null;

            profile = new ClsProjectorProfile();

            List<ClsBRIRORENModelInfo> modelInfos;
            // Both texts must parse; either failure discards the partly filled profile.
            if (!ModelInfoManager.ParseBRIRORENModelInfoTxt(source.BRIRORENModelInfoText, out modelInfos))
            {
                profile = null;
                profilelist = names;
                response = result;
                return false;
            }
            profile.ModelInfoList.AddRange(modelInfos);

            List<ClsPMTErrCode> errCodes;
            if (!ModelInfoManager.ParsePMTErrCodeTxt(source.PMTErrCodeText, out errCodes))
            {
                profile = null;
                profilelist = names;
                response = result;
                return false;
            }
            profile.ErrCodeList.AddRange(errCodes);

            
            profilelist = names;
            response = result;
            return true;
        }


        #region OEM Custmization Methods

        /// <summary>
        /// OEM helpers share one gate: model info present, the relevant capability non-zero, and
        /// InfoStatus not MODEL_DIFFERENT. Here a closed gate returns false without sending a
        /// request.
        /// </summary>
        public bool SetDigitalLinkBoxInput(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo, string commandParam)
        {
            bool execResult = false;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if ((modelInfo != null)
               && (0 != modelInfo.DigitalLink)
               && (EnuInfoStatus.MODEL_DIFFERENT != projInfo.InfoStatus))
            {
                execResult = _sydaLin.SetDigitalLinkBoxInput(httpInfo, commandParam);
            }

            return execResult;
        }

        /// <summary>
        /// Returns -11 when the gate is closed; otherwise the library's code, with ecoLevel and
        /// usedTime filled by the library for the given date.
        /// </summary>
        public int GetElectricPowerLog(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo,
                                         DateTime date, ref int ecoLevel, ref int usedTime)
        {
            int result = -11;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            if ((modelInfo != null)
               && (0 != modelInfo.ElectricPowerMonitor)
               && (EnuInfoStatus.MODEL_DIFFERENT != projInfo.InfoStatus))
            {
                result = _sydaLin.GetElectricPowerLog(httpInfo, date, ref ecoLevel, ref usedTime);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the gate is closed.
        /// </summary>
        public string GetWirelessSetting(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            string result = string.Empty;
            if ((modelInfo != null)
               && (0 != modelInfo.WirelessSetting)
               && (EnuInfoStatus.MODEL_DIFFERENT != projInfo.InfoStatus))
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;
                result = _sydaLin.GetWirelessSetting(httpInfo);

            }
            return result;
        }

        /// <summary>
        /// Sends a raw command string over HTTP with no capability gate and returns the library's
        /// code.
        /// </summary>
        public int SendOrderCommand(ClsProjectorInfo projInfo, string command)
        {
            int execResult = ClsHttpErrorCode.SUCCESS;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            execResult = _sydaLin.SendOrderCommand(httpInfo, command);

            return execResult;
        }

        /// <summary>
        /// signageOnOff is reset to 0 before the gate, so a closed gate reports off. preview and
        /// slideshow keep the caller's values unless the library sets them.
        /// </summary>
        public bool GetSignageSetting(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo, ref int signageOnOff,
            ref int preview, ref int slideshow)
        {
            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            signageOnOff = 0;
            bool execResult = false;
            if ((modelInfo != null)
               && (0 != modelInfo.SignageSupport)
               && (EnuInfoStatus.MODEL_DIFFERENT != projInfo.InfoStatus))
            {
                httpInfo.IPAddress = projInfo.IPAddressStr;
                httpInfo.User = projInfo.User;
                httpInfo.Password = projInfo.Password;

                execResult = _sydaLin.GetSignageCondition(httpInfo, ref signageOnOff, ref preview, ref slideshow);
            }

            return execResult;
        }

        /// <summary>
        /// Requests a reboot with no gate; the code comes straight from the library.
        /// </summary>
        public int RequestReboot(ClsProjectorInfo projInfo)
        {
            int execResult;

            ClsHttpProjInfo httpInfo = new ClsHttpProjInfo();
            httpInfo.IPAddress = projInfo.IPAddressStr;
            httpInfo.User = projInfo.User;
            httpInfo.Password = projInfo.Password;

            execResult = _sydaLin.requestRebootCommand(httpInfo);

            return execResult;
        }

        #endregion  // OEM Custmization Methods
        #endregion

        #region NTControl

        /// <summary>
        /// Forwards unchanged to GetNTControlModelInfoCore.
        /// </summary>
        public int GetNTControlModelInfo(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel, out string errcount)
        {
            return GetNTControlModelInfoCore(fpInfo, modelInfo, checkModel, out errcount);
        }

        /// <summary>
        /// Reads the model ID into fpInfo.ModelID. The first connect only tests reachability; it is
        /// closed, and a fresh connection carries the query. An ER_RESP marker at position 2 leaves
        /// ModelID unchanged. A reply containing ERRA instead yields -13. A failed first connect
        /// resets the cached NTControl readings through ClearNTControlData.
        /// </summary>
        public int GetNTControlModelInfoCore(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel, out string errcount)
        {
            int result;
            object hNTControl = null;
            errcount = string.Empty;
            string hashcode;

            result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            // Locking fpInfo keeps concurrent refreshes of the same device from interleaving their
            // field writes.
            lock (fpInfo)
            {
                if (result == 0)
                {
                    string informationCode = string.Empty;
                    informationCode = string.Empty;
                    _valroLor.Disconnect(ref hNTControl);
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetModelIDInfo(hNTControl, hashcode, ref informationCode);
                    var indexofER = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                    var bIsERR = false;
                    // Only a marker at exactly index 2 counts as an error reply here; ER_RESP
                    // elsewhere in the text does not.
                    if (indexofER != -1 && indexofER == 2)
                    {
                        bIsERR = true;
                    }

                    if ((result == ClsNTControlErrorCode.SUCCESS) && bIsERR == false)
                    {
                        if (informationCode.IndexOf(ClsBRIRORENErrorCode.ERRA) == -1)
                        {
                            // Drops the first two characters: a reply 00ABC has length 5, so
                            // retLen is 3 and ModelID becomes ABC.
                            int retLen = informationCode.Length - 2;
                            fpInfo.ModelID = informationCode.Substring(2, retLen);
                        }
                        else
                        {
                            // errcount is the second space-separated token. For tokens X and 3 it
                            // becomes 3; with no space it stays empty.
                            string[] strtmp = informationCode.Split(' ');
                            if (strtmp.Length > 1) {
                                errcount = strtmp[1];
                            }
                            result = -13;
                        }
                    }
                    _valroLor.Disconnect(ref hNTControl);
                    return result;
                }

                // Reached only when the first connect failed, since the success branch returns
                // inside the lock.
                ClearNTControlData(fpInfo, modelInfo);
            }

            return result;
        }

        public int GetNTControlInfo(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            return GetNTControlInfoCore(fpInfo, modelInfo, checkModel);
        }

        /// <summary>
        /// Refreshes model ID, serial number, optionally the media-player state, and USB memory
        /// totals and status, each over its own connection and all under a lock on fpInfo. Null
        /// model info returns -11 before connecting. The returned code is that of the final USB
        /// status query, so an earlier failure does not show. A failed first connect clears the
        /// cached readings instead.
        /// </summary>
        public int GetNTControlInfoCore(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            string hashcode;
            object hNTControl = null;

            if (modelInfo == null)
            {
                return -11;
            }

            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            lock (fpInfo)
            {
                if (result == 0)
                {
                    string informationCode = string.Empty;
                    informationCode = string.Empty;
                    _valroLor.Disconnect(ref hNTControl);
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetModelIDInfo(hNTControl, hashcode, ref informationCode);
                    var indexofER = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                    var isER = false;
                    if (indexofER != -1 && indexofER == 2)
                    {
                        isER = true;
                    }

                    // Unlike GetNTControlModelInfoCore, ERRA is compared for equality with the
                    // whole reply here, and a match simply skips the update.
                    if ((result == ClsNTControlErrorCode.SUCCESS) && (isER == false) && informationCode != ClsBRIRORENErrorCode.ERRA)
                    {
                        int retLen = informationCode.Length - 2;
                        fpInfo.ModelID = informationCode.Substring(2, retLen);
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetSerialNumberInfo(hNTControl, hashcode, ref informationCode);
                    var indexofERforNum = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                    var isERForNum = false;
                    if (indexofERforNum != -1 && indexofERforNum == 2)
                    {
                        isERForNum = true;
                    }
                    // The serial number follows the same marker rules as the model ID and drops
                    // the same two leading characters.
                    if ((result == ClsNTControlErrorCode.SUCCESS) && (isERForNum == false) && informationCode != ClsBRIRORENErrorCode.ERRA)
                    {
                        int retLen = informationCode.Length - 2;
                        fpInfo.SerialNumber = informationCode.Substring(2, retLen);
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    // Media-player state is read only for models with ContentListSupport.
                    if (modelInfo != null && modelInfo.ContentListSupport != 0)
                    {
                        informationCode = string.Empty;
                        result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                        result = _valroLor.GetFPMediaPlayerInfo(hNTControl, hashcode, ref informationCode);
                        if (result == ClsNTControlErrorCode.SUCCESS
                            && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1))
                        {
                            // The six characters at positions 5 to 10 are stored. If they contain
                            // MPM or MPS, the three characters from position 3 become
                            // FP_MultiGroup, and only MPM marks the master. For example, the slice
                            // MPM001 gives master true and group 001.
                            if (informationCode.Length >= 11 && informationCode[0] == '0' && informationCode[1] == '0')
                            {
                                var dmyTemp = string.Empty;
                                dmyTemp = informationCode.Substring(5, 6);
                                fpInfo.FP_UsbInfo = dmyTemp;

                                if (dmyTemp.IndexOf("MPM") >= 0)
                                {
                                    fpInfo.FP_MasterSetting = true;
                                    fpInfo.FP_MultiGroup = dmyTemp.Substring(3, 3);
                                }
                                else if (dmyTemp.IndexOf("MPS") >= 0)
                                {
                                    fpInfo.FP_MasterSetting = false;
                                    fpInfo.FP_MultiGroup = dmyTemp.Substring(3, 3);
                                }
                                else
                                {
                                    fpInfo.FP_MasterSetting = false;
                                    fpInfo.FP_MultiGroup = String.Empty;
                                }
                            }
                        }
                        else if (result == -11
                                || informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) != -1)
                        {
                            fpInfo.FP_UsbInfo = "ERROR";
                            fpInfo.FP_MasterSetting = false;
                            fpInfo.FP_MultiGroup = string.Empty;

                        }
                        _valroLor.Disconnect(ref hNTControl);
                    }

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    // Each USB memory query resets FP_UsbMemoryStatus to empty, so only the final
                    // status query decides what it shows.
                    result = _valroLor.GetUSBMemoryTotalInfo(hNTControl, hashcode, ref informationCode);
                    if (result == ClsNTControlErrorCode.SUCCESS
                            && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryTotal = informationCode;
                    }
                    else
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryTotal = "";
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetUSBMemoryNotUsedInfo(hNTControl, hashcode, ref informationCode);
                    if (result == ClsNTControlErrorCode.SUCCESS
                            && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryNotUsed = informationCode;
                    }
                    else
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryNotUsed = "";
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetUSBMemoryUsedInfo(hNTControl, hashcode, ref informationCode);
                    if (result == ClsNTControlErrorCode.SUCCESS
                            && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryUsed = informationCode;
                    }
                    else
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                        fpInfo.FP_UsbMemoryUsed = "";
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetUSBMemoryStatusInfo(hNTControl, hashcode, ref informationCode);
                    if (result == ClsNTControlErrorCode.SUCCESS
                            && informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1)
                    {
                        // Status replies are a plus sign and five digits, and only that exact
                        // six-character form is decoded. An unlisted code such as +00004 sets an
                        // empty status, and the Unmount and Standby texts carry a leading space as
                        // written. A reply without the leading + keeps the empty status the
                        // earlier queries set.
                        if (informationCode[0] == '+')
                        {
                            if (informationCode.Length == 6)
                            {
                                string param = informationCode.Substring(1, 5);
                                string dmyTemp = String.Empty;

                                if (param == "00000")
                                {
                                    dmyTemp = "";
                                }
                                else if (param == "00001")
                                {
                                    dmyTemp = " Unmount";
                                }
                                else if (param == "00002")
                                {
                                    dmyTemp = " Standby";
                                }
                                else if (param == "00003")
                                {
                                    dmyTemp = "Can not get the memory capacity.";
                                }
                                else if (param == "00010")
                                {
                                    dmyTemp = "Read Only";
                                }

                                fpInfo.FP_UsbMemoryStatus = dmyTemp;
                            }
                            else
                            {
                                fpInfo.FP_UsbMemoryStatus = "";
                            }
                        }
                    }
                    else
                    {
                        fpInfo.FP_UsbMemoryStatus = "";
                    }
                    _valroLor.Disconnect(ref hNTControl);
                    return result;
                }

                ClearNTControlData(fpInfo, modelInfo);
            }

            return result;
        }

        /// <summary>
        /// Identifies an NTControl device by reading model ID, serial number and device name in
        /// turn, each over its own connection. It stops at the first step whose code is not SUCCESS
        /// and returns that code, and an ERRA reply at any step becomes -31. With checkModel, a
        /// non-empty model ID that differs from ModelName returns ERROR_MODEL_DIFFERENT. On
        /// completion Developer becomes Lorvolin, which TryConvertNTControlCommand relies on.
        /// </summary>
        public int TryGetNTControlInfo(ClsProjectorInfo pInfo, bool checkModel)
        {
            object hNTControl = null;
            string hashcode;
            string errcount;
            int result = connectNTControl(pInfo, out hNTControl, out hashcode, checkModel, out errcount);
            // The first connection only probes reachability and is closed before the lock is
            // taken.
            _valroLor.Disconnect(ref hNTControl);

            lock (pInfo)
            {
                if (result == ClsNTControlErrorCode.SUCCESS)
                {
                    bool bIsGetSucceeded = false;

                    {
                        string informationCode = string.Empty;
                        result = connectNTControl(pInfo, out hNTControl, out hashcode, checkModel, out errcount);
                        result = _valroLor.GetModelIDInfo(hNTControl, hashcode, ref informationCode);
                        var startIndexOfER = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                        bool bIsER = false;
                        if (startIndexOfER != -1 && startIndexOfER == 2)
                        {
                            bIsER = true;
                        }

                        if ((result == ClsNTControlErrorCode.SUCCESS) && bIsER == false)
                        {
                            if (informationCode.IndexOf(ClsBRIRORENErrorCode.ERRA) == -1)
                            { 
                                int retLen = informationCode.Length - 2;
                                var modelId = informationCode.Substring(2, retLen);
                                // The comparison is case-sensitive and skipped for an empty model
                                // ID, so an empty reply never counts as a different model.
                                if (checkModel && string.Empty != modelId && pInfo.ModelName != modelId)
                                {
                                    _valroLor.Disconnect(ref hNTControl);
                                    return ClsNTControlErrorCode.ERROR_MODEL_DIFFERENT;
                                }
                                else
                                {
                                    // ModelName is overwritten with the device's own ID, so later
                                    // model checks compare against what the device reported.
                                    pInfo.ModelID = modelId;
                                    pInfo.ModelName = modelId;
                                    bIsGetSucceeded = true;
                                }
                            }
                            else
                            {
                                result = -31;
                            }
                        }
                        _valroLor.Disconnect(ref hNTControl);
                        if (result != ClsNTControlErrorCode.SUCCESS)
                        {
                            return result;
                        }

                        informationCode = string.Empty;
                        result = connectNTControl(pInfo, out hNTControl, out hashcode, checkModel, out errcount);
                        result = _valroLor.GetSerialNumberInfo(hNTControl, hashcode, ref informationCode);
                        var startIndexOfERNum = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                        bool bIsERNum = false;
                        if (startIndexOfERNum != -1 && startIndexOfERNum == 2)
                        {
                            bIsERNum = true;
                        }

                        if ((result == ClsNTControlErrorCode.SUCCESS) && bIsERNum == false)
                        {
                            if(informationCode.IndexOf(ClsBRIRORENErrorCode.ERRA) == -1)
                            {
                                int retLen = informationCode.Length - 2;
                                pInfo.SerialNumber = informationCode.Substring(2, retLen);
                                bIsGetSucceeded = true;
                            }
                            else
                            {
                                result = -31;
                            }
                        }
                        _valroLor.Disconnect(ref hNTControl);
                        if (result != ClsNTControlErrorCode.SUCCESS)
                        {
                            return result;
                        }

                        informationCode = string.Empty;
                        result = connectNTControl(pInfo, out hNTControl, out hashcode, checkModel, out errcount);
                        result = _valroLor.GetDeviceNameInfo(hNTControl, hashcode, ref informationCode);
                        var startIndexOfERDeviceName = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                        bool bIsERDeviceName = false;
                        if (startIndexOfERDeviceName != -1 && startIndexOfERDeviceName == 2)
                        {
                            bIsERDeviceName = true;
                        }

                        if ((result == ClsNTControlErrorCode.SUCCESS) && bIsERDeviceName == false)
                        {
                            if (informationCode.IndexOf(ClsBRIRORENErrorCode.ERRA) == -1)
                            {
                                // The name is the text after the first '='. With no '=', IndexOf
                                // gives -1, so the whole reply is kept.
                                pInfo.Name = informationCode.Substring(informationCode.IndexOf('=') + 1);
                                bIsGetSucceeded = true;
                            }
                            else
                            {
                                result = -31;
                            }
                        }
                        _valroLor.Disconnect(ref hNTControl);
                        if (result != ClsNTControlErrorCode.SUCCESS)
                        {
                            return result;
                        }
                    }
                    // Developer is set only if at least one of the three replies was accepted. A
                    // reply with ER_RESP at index 2 passes with SUCCESS but does not count.
                    if (bIsGetSucceeded)
                    {
                        pInfo.Developer = "Lorvolin";
                        result = ClsNTControlErrorCode.SUCCESS;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Forwards unchanged to GetNTControlSerialData.
        /// </summary>
        public int GetNTControlSerialInfo(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            return GetNTControlSerialData(fpInfo, modelInfo, checkModel);
        }

        /// <summary>
        /// Reads model ID and serial number only, each over its own connection, and does not clear
        /// cached readings on failure. It returns the serial query's code when the probe succeeds,
        /// otherwise the probe's code.
        /// </summary>
        public int GetNTControlSerialData(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            int result;
            object hNTControl = null;
            string hashcode;
            string errcount;

            result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            _valroLor.Disconnect(ref hNTControl);
            lock (fpInfo)
            {
                if (result == 0)
                {
                    string informationCode = string.Empty;
                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetModelIDInfo(hNTControl, hashcode, ref informationCode);
                    var indexofER = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                    var bIsER = false;
                    if (indexofER != -1 && indexofER == 2)
                    {
                        bIsER = true;
                    }

                    if ((result == ClsNTControlErrorCode.SUCCESS) && (bIsER == false) && informationCode != ClsBRIRORENErrorCode.ERRA)
                    {
                        int retLen = informationCode.Length - 2;
                        fpInfo.ModelID = informationCode.Substring(2, retLen);
                    }
                    _valroLor.Disconnect(ref hNTControl);

                    informationCode = string.Empty;
                    result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
                    result = _valroLor.GetSerialNumberInfo(hNTControl, hashcode, ref informationCode);
                    var indexofERForNum = informationCode.IndexOf(ClsBRIRORENErrorCode.ER_RESP);
                    var isERForNum = false;
                    if (indexofERForNum != -1 && indexofERForNum == 2)
                    {
                        isERForNum = true;
                    }
                    if ((result == ClsNTControlErrorCode.SUCCESS) && (isERForNum == false) && informationCode != ClsBRIRORENErrorCode.ERRA)
                    {
                        int retLen = informationCode.Length - 2;
                        fpInfo.SerialNumber = informationCode.Substring(2, retLen);
                    }
                    _valroLor.Disconnect(ref hNTControl);
                }
            }

            return result;
        }

        /// <summary>
        /// Resets the cached flat-panel readings to empty strings and zero values. Each loop runs
        /// up to the count the model table gives for that sensor group, so slots beyond those
        /// counts are left alone. A single ClsTempDataInfo holding 0 DegC and 0 DegF is passed to
        /// every temperature setter.
        /// </summary>
        private void ClearNTControlData(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo)
        {
            int index = 0;
            for (index = 0; index < modelInfo.FanTargetNum; index++)
            {
                fpInfo.SetFanTargetRpm(index, "");
                fpInfo.SetFPFanTargetRpmData(index, 0);
            }

            for (index = 0; index < modelInfo.FanRegularNum; index++)
            {
                fpInfo.SetFanRegularRpm(index, "");
                fpInfo.SetFPFanRegularRpmData(index, 0);
            }

            for (index = 0; index < modelInfo.FanWarningNum; index++)
            {
                fpInfo.SetFanWarningRpm(index, "");
                fpInfo.SetFPFanWarningRpmData(index, 0);
            }


            fpInfo.InputChannel = "";
            fpInfo.SourceSignal = "";
            fpInfo.HClock = "";
            fpInfo.VClock = "";

            fpInfo.PowerSaveSetting = "";

            ClsTempDataInfo temp = new ClsTempDataInfo();
            temp.DegC = 0;
            temp.DegF = 0;


            for (index = 0; index < modelInfo.BoardTempNum; index++)
            {
                fpInfo.SetFPBoardModuleTempData(index, temp);
                fpInfo.SetBoardTemp(index, "");
            }

            for (index = 0; index < modelInfo.ExhaustTempNum; index++)
            {
                fpInfo.SetFPExhaustTempData(index, temp);
                fpInfo.SetExhaustTemp(index, "");
            }

            for (index = 0; index < modelInfo.IntakeTempNum; index++)
            {
                fpInfo.SetFPIntakeTempData(index, temp);
                fpInfo.SetIntakeTemp(index, "");
            }

            for (index = 0; index < modelInfo.PanelTempNum; index++)
            {
                fpInfo.SetFPPanelModuleTempData(index, temp);
                fpInfo.SetPanelTemp(index, "");
            }


            // Warning groups reset both the warning and the error value for each index, but only
            // the warning text.
            for (index = 0; index < modelInfo.BoardTempWarningNum; index++)
            {
                fpInfo.SetFPBoardModuleWarningTempData(index, temp);
                fpInfo.SetFPBoardModuleErrorTempData(index, temp);
                fpInfo.SetBoardWarningTemp(index, "");
            }

            for (index = 0; index < modelInfo.ExhaustTempWarningNum; index++)
            {
                fpInfo.SetFPExhaustWarningTempData(index, temp);
                fpInfo.SetFPExhaustErrorTempData(index, temp);
                fpInfo.SetExhaustWarningTemp(index, "");
            }

            for (index = 0; index < modelInfo.IntakeTempWarningNum; index++)
            {
                fpInfo.SetFPIntakeWarningTempData(index, temp);
                fpInfo.SetFPIntakeErrorTempData(index, temp);
                fpInfo.SetIntakeWarningTemp(index, "");
            }

            for (index = 0; index < modelInfo.PanelTempWarningNum; index++)
            {
                fpInfo.SetFPPanelModuleWarningTempData(index, temp);
                fpInfo.SetFPPanelModuleErrorTempData(index, temp);
                fpInfo.SetPanelWarningTemp(index, "");
            }
        }

        /// <summary>
        /// Returns -11 for null model info. Otherwise the query runs right after connecting and its
        /// code is returned. The stored serial drops the first two characters, and an ER_RESP
        /// anywhere in the reply or an exact ERRA reply blocks the update.
        /// </summary>
        public int GetNTControlSerialNumber(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            int result;
            object hNTControl = null;

            if (modelInfo == null)
            {
                return -11;
            }

            string informationCode = string.Empty;
            string errcount;
            string hashcode;

            informationCode = string.Empty;
            result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            result = _valroLor.GetSerialNumberInfo(hNTControl, hashcode, ref informationCode);
            if (result == ClsNTControlErrorCode.SUCCESS
                    && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1) && informationCode != ClsBRIRORENErrorCode.ERRA)
            {
                int retLen = informationCode.Length - 2;
                fpInfo.SerialNumber = informationCode.Substring(2, retLen);
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// Reads InputChannel, SourceSignal, HClock and VClock from a reply starting with 01.
        /// Encoding.Unicode gives two bytes per character, so byte offsets 10, 30, 70 and 90 fall
        /// at character positions 5, 15, 35 and 45. The counts 20, 40, 20 and 20 line up with those
        /// offsets: 10 + 20 = 30, 30 + 40 = 70 and 70 + 20 = 90.
        /// </summary>
        public int GetNTControlInputChannel(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            int result;
            object hNTControl = null;

            if (modelInfo == null)
            {
                return -11;
            }

            string informationCode = string.Empty;
            string errcount;
            string hashcode;

            informationCode = string.Empty;
            result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            result = _valroLor.GetInputInfo(hNTControl, hashcode, ref informationCode);
            if (result == ClsNTControlErrorCode.SUCCESS
                && informationCode[0] == '0' && informationCode[1] == '1')
            {
                var stringDatas = System.Text.Encoding.Unicode.GetBytes(informationCode);
                fpInfo.InputChannel = _valroLor.BytesToString(stringDatas, 10, 20);
                fpInfo.SourceSignal = _valroLor.BytesToString(stringDatas, 30, 40);
                fpInfo.HClock = _valroLor.BytesToString(stringDatas, 70, 20);
                fpInfo.VClock = _valroLor.BytesToString(stringDatas, 90, 20);
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// Stores the reply minus its first character as GeometoryStatus when at least five
        /// characters remain. Shorter replies, ER_RESP and ERRA leave the field unchanged, and null
        /// model info returns -11 before connecting.
        /// </summary>
        public int GetNTControlGeoMetory(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            object hNTControl = null;

            if (modelInfo == null)
            {
                return -11;
            }
            string hashcode;
            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;
                result = _valroLor.GetGeometoryInfo(hNTControl, hashcode, ref informationCode);
                if ((result == ClsNTControlErrorCode.SUCCESS)
                        && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1) && informationCode != ClsBRIRORENErrorCode.ERRA)
                {
                    int retLen = informationCode.Length - 1;
                    var tempGeometory = informationCode.Substring(1, retLen);
                    if (tempGeometory.Length >= 5)
                    {
                        fpInfo.GeometoryStatus = tempGeometory;
                    }
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Turns the telop status reply into caption text. After the first character is dropped,
        /// 00001 reads as displaying, and any other value of three or more characters as not
        /// displayed. Shorter replies, ERRA, ER_RESP and failed queries show ---, and a failed
        /// connect leaves TelopStatus unchanged.
        /// </summary>
        public int GetNTControlTelopStatus(ClsProjectorInfo fpInfo, bool checkModel)
        {
            object hNTControl = null;
            string hashcode;
            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;
                result = _valroLor.GetTelopStatusInfo(hNTControl, hashcode, ref informationCode);
                if ((result == ClsNTControlErrorCode.SUCCESS)
                        && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1))
                {
                    if (informationCode != ClsBRIRORENErrorCode.ERRA)
                    {
                    int retLen = informationCode.Length;
                    var tempTelopStatus = informationCode.Substring(1, retLen - 1);
                    if (tempTelopStatus.Length >= 3)
                    {
                        string telopStatus = "---";
                        if (tempTelopStatus == "00001")
                        {
                            telopStatus = "Captions are displaying";
                        }
                        else
                        {
                            telopStatus = "Captions are not displayed";
                        }
                        fpInfo.TelopStatus = telopStatus;
                    }
                    else
                    {
                        fpInfo.TelopStatus = "---";
                    }
                    }
                    else
                    {
                        fpInfo.TelopStatus = "---";
                    }


                }
                else
                {
                    fpInfo.TelopStatus = "---";
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Sends one of four telop controls. Any other command returns -11 without a request but
        /// still closes the connection, and the reply text is not examined.
        /// </summary>
        public int SetNTControlTelopStatus(ClsProjectorInfo fpInfo, EnuNTControlCommand cmd, bool checkModel)
        {
            object hNTControl = null;
            string hashcode;
            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;

                switch (cmd)
                {
                    case EnuNTControlCommand.NT_TELOP_START:
                        result = _valroLor.SetTelopControlStartInfo(hNTControl, hashcode, ref informationCode);
                        break;
                    case EnuNTControlCommand.NT_TELOP_STOP:
                        result = _valroLor.SetTelopControlStopInfo(hNTControl, hashcode, ref informationCode);
                        break;
                    case EnuNTControlCommand.NT_TELOP_PAUSE:
                        result = _valroLor.SetTelopControlPauseInfo(hNTControl, hashcode, ref informationCode);
                        break;
                    case EnuNTControlCommand.NT_TELOP_RESUME:
                        result = _valroLor.SetTelopControlResumeInfo(hNTControl, hashcode, ref informationCode);
                        break;
                    default:
                        result = -11;
                        break;
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Stores a display form of the contents name, taken from position 10 of the reply onward.
        /// A two-part name a:b is shown as a...b, and a name with more parts is cut at its first
        /// colon. Results under five characters leave the field unchanged. Any exception, for
        /// example from a reply shorter than ten characters, shows ---.
        /// </summary>
        public int GetNTControlContentsName(ClsProjectorInfo fpInfo, ClsBRIRORENModelInfo modelInfo, bool checkModel)
        {
            object hNTControl = null;

            if (modelInfo == null)
            {
                return -11;
            }
            string hashcode;
            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;

                try
                {
                    result = _valroLor.GetContentsNameInfo(hNTControl, hashcode, ref informationCode);
                    if ((result == ClsNTControlErrorCode.SUCCESS)
                            && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1))
                    {
                        if (informationCode != ClsBRIRORENErrorCode.ERRA)
                        {
                        int retLen = informationCode.Length - 1;
                        // retLen - 9 equals Length - 10, so this is the whole tail from position
                        // 10; a 25-character reply gives 15 characters.
                        var tempContentsNameInfo = informationCode.Substring(10, retLen - 9);
                        if (tempContentsNameInfo.Length >= 5)
                        {
                            string contentsName = string.Empty;
                            string[] tmpContenteName = tempContentsNameInfo.Split(':');
                            if (tmpContenteName.Length == 2)
                            {
                                contentsName = tmpContenteName[0] + "..." + tmpContenteName[1];
                            }
                            else
                            {
                                contentsName = tmpContenteName[0];
                            }
                            fpInfo.FPContentsNameInfo = contentsName;
                        }
                        }
                        else
                        {
                            fpInfo.FPContentsNameInfo = "---";
                        }

                    }
                    else
                    {
                        fpInfo.FPContentsNameInfo = "---";
                    }
                }
                catch
                {
                    fpInfo.FPContentsNameInfo = "---";
                }

                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Returns OFF, ON or PC for the codes 00000, 00001 and 00002 that follow the reply's first
        /// character. Other codes, errors and exceptions give ---. It returns an empty string when
        /// the connect fails or the trimmed reply is shorter than five characters.
        /// </summary>
        public string GetNTControlAdjustmentMode(ClsProjectorInfo fpInfo, bool checkModel)
        {
            object hNTControl = null;
            string hashcode;
            string response = string.Empty;
            string errcount;
            var result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;
                try
                {
                    result = _valroLor.GetBrightAdjstmentModeInfo(hNTControl, hashcode, ref informationCode);
                    if ((result == ClsNTControlErrorCode.SUCCESS)
                            && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1))
                    {
                        if (informationCode != ClsBRIRORENErrorCode.ERRA)
                        {
                        int retLen = informationCode.Length - 1;
                        var tempInfo = informationCode.Substring(1, retLen);
                        if (tempInfo.Length >= 5)
                        {
                            switch (tempInfo)
                            {
                                case "00000":
                                    response = "OFF";
                                    break;
                                case "00001":
                                    response = "ON";
                                    break;
                                case "00002":
                                    response = "PC";
                                    break;
                                default:
                                    response = "---";
                                    break;
                            }
                        }
                        }
                        else
                        {
                            response = "---";
                        }
                    }
                    else
                    {
                        response = "---";
                    }
                }
                catch
                {
                    response = "---";
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return response;
        }

        /// <summary>
        /// Returns the gain as a decimal string parsed from the four hex digits at positions 14 to
        /// 17; for example, 03E8 gives 1000. The four hex digits at 26 to 29 must parse to 0,
        /// otherwise --- is returned. A reply shorter than 30 characters leaves minGain empty, so
        /// int.Parse throws and the catch yields ---.
        /// </summary>
        public string GetNTControlTargetGain(ClsProjectorInfo fpInfo, bool checkModel)
        {
            object hNTControl = null;
            string hashcode;
            string response = string.Empty;
            string errcount;
            var result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                var informationCode = string.Empty;
                informationCode = string.Empty;
                try
                {
                    result = _valroLor.GetBrightTargetGainInfo(hNTControl, hashcode, ref informationCode);
                    if ((result == ClsNTControlErrorCode.SUCCESS)
                            && (informationCode.IndexOf(ClsNTControlErrorCode.ER_RESP) == -1))
                    {
                        if (informationCode != ClsBRIRORENErrorCode.ERRA)
                        {
                        string minGain = string.Empty;
                        if (informationCode.Length >= 30)
                        {
                            response = System.Convert.ToString(System.Convert.ToInt32(informationCode.Substring(14, 4), 16), 10);
                            minGain = System.Convert.ToString(System.Convert.ToInt32(informationCode.Substring(26, 4), 16), 10);
                        }

                        // Only a zero value at positions 26 to 29 lets the parsed gain through.
                        if (int.Parse(minGain) != 0)
                        {
                            response = "---";
                        }
                        }
                        else
                        {
                            response = "---";
                        }
                    }
                    else
                    {
                        response = "---";
                    }
                }
                catch
                {
                    response = "---";
                }
                _valroLor.Disconnect(ref hNTControl);
            }

            return response;
        }

        /// <summary>
        /// Any exception from the library becomes -11, and the connection is closed either way.
        /// </summary>
        public int SetNTControlMaxTargetGain(ClsProjectorInfo fpInfo, bool checkModel, int gain)
        {
            object hNTControl = null;
            string hashcode;
            string errcount;
            int result = connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                try
                {
                    result = _valroLor.SetBrightMaxTargetGain(hNTControl, hashcode, gain);
                }
                catch
                {
                    result = -11;
                }
                _valroLor.Disconnect(ref hNTControl);
            }
            return result;
        }

        /// <summary>
        /// Times one serial-number query, excluding the connect, and records the duration with the
        /// current time. errcount comes from the connect, and the returned code is the query's.
        /// </summary>
        public int GetNTControlCommandResponse(ClsProjectorInfo fpInfo, bool checkModel, out string errcount)
        {
            int result;
            object hNTControl = null;

            string informationCode = string.Empty;
            informationCode = string.Empty;
            string hashcode;
            connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            System.Diagnostics.Stopwatch countUpTimer = new System.Diagnostics.Stopwatch();
            countUpTimer.Start();
            result = _valroLor.GetSerialNumberInfo(hNTControl, hashcode, ref informationCode);
            countUpTimer.Stop();
            fpInfo.SetNTControlCommandResponse(DateTime.Now, countUpTimer.ElapsedMilliseconds);
            _valroLor.Disconnect(ref hNTControl);

            return result;
        }

        /// <summary>
        /// Overload with hashcode before the handle in its parameter list; it always asks for a
        /// model check.
        /// </summary>
        private int connectNTControl(ClsProjectorInfo fpInfo, out string hashcode, out object hNTControl, out string errcount)
        {
            return connectNTControl(fpInfo, out hNTControl, out hashcode, true, out errcount);
        }

        /// <summary>
        /// Opens an NTControl session and returns the handle and the hash code every later call on
        /// it needs. With checkModel, the projector's ModelName is sent for comparison. InfoStatus
        /// follows the code: SUCCESS gives OK, ERROR_MODEL_DIFFERENT gives MODEL_DIFFERENT, -31
        /// gives NO_INFO, and anything else NETWORK_ERROR. Unlike connectPjLink, it does not clear
        /// projector info on failure.
        /// </summary>
        private int connectNTControl(ClsProjectorInfo fpInfo, out object hNTControl, out string hashcode, bool checkModel, out string errcount)
        {
            int ret = ClsNTControlErrorCode.SUCCESS;
            hNTControl = null;
            ClsNTControlFPInfo ntInfo = new ClsNTControlFPInfo();
            hashcode = String.Empty;
            errcount = String.Empty;

            try
            {
                ntInfo.IPAddress = fpInfo.IPAddressStr;
                ntInfo.User = fpInfo.User;
                ntInfo.Password = fpInfo.Password;
                if (checkModel)
                {
                    ntInfo.ModelName = fpInfo.ModelName;
                }

                // The library hands back the hash code here; callers pass it back with every
                // request on this handle.
                ret = _valroLor.Connect(ref hNTControl, ntInfo, checkModel, out hashcode, out errcount);
                if (ret == ClsNTControlErrorCode.SUCCESS)
                {
                    fpInfo.InfoStatus = EnuInfoStatus.OK;
                }
                else if (ret == ClsNTControlErrorCode.ERROR_MODEL_DIFFERENT)
                {
                    fpInfo.InfoStatus = EnuInfoStatus.MODEL_DIFFERENT;
                }
                else if (ret == -31)
                {
                    fpInfo.InfoStatus = EnuInfoStatus.NO_INFO;
                }
                else
                {
                    fpInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
                }
            }
            catch
            {
                // When fpInfo is not null, an exception marks the projector as a network error.
                if (fpInfo != null)
                {
                    fpInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
                }
            }

            return ret;

        }

        /// <summary>
        /// Fetches the device list from the EWS server whose address is in the data-control
        /// singleton. When the EWS server setting is off, it returns Undefined without contacting
        /// anything. Exceptions are swallowed and the code obtained so far is returned, and
        /// deviceList is filled only on Success.
        /// </summary>
        public EWS.Data.ErrorId GetEWSInformation(out List<EWS.Data.DeviceInfo> deviceList)
        {
            EWS.Data.ErrorId result = EWS.Data.ErrorId.Undefined;
            deviceList = null;

            if (!ClsAppConfig.EWSServerSetting)
            {
                return result;
            }

            try
            {
                EWS.EWSLinker linker = new EWS.EWSLinker(ClsBRIRORENDataControl.GetInstance().ProjectorInfo.EWSServerInfo.IPAddress);
                List<EWS.Data.DeviceInfo> tmpDeviceInfos;
                result = linker.GetDeviceList(out tmpDeviceInfos);
                if (result == EWS.Data.ErrorId.Success)
                {
                    deviceList = tmpDeviceInfos;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Sends a command over a model-checked connection; binType and index go to the library as
        /// given.
        /// </summary>
        public int SendNTControlOrderCommand(ClsProjectorInfo fpInfo, string command, bool binType, int index)
        {
            int result;
            object hNTControl = null;

            string errcount;
            string hashcode;
            result = connectNTControl(fpInfo, out hNTControl, out hashcode, true, out errcount);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                result = _valroLor.SetNTControlInfo(hNTControl, hashcode, command, binType, index);
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// Reads a reply string into recv, which keeps the caller's value unless the query
        /// succeeds; the query's code is returned.
        /// </summary>
        public int GetNTControlOrderCommand(ClsProjectorInfo fpInfo, string command, ref string recv, bool checkModel)
        {
            int result;
            object hNTControl = null;
            string receiveData = string.Empty;
            receiveData = string.Empty;
            string errcount;
            string hashcode;
            connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            result = _valroLor.GetNTControlInfoString(hNTControl, hashcode, command, ref receiveData, 0);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                recv = receiveData;
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// Same pattern for log commands through GetNTControlLogInfoString.
        /// </summary>
        public int GetNTControlLogCommand(ClsProjectorInfo fpInfo, string command, ref string recv, bool checkModel)
        {
            int result;
            object hNTControl = null;
            string receiveData = string.Empty;
            receiveData = string.Empty;
            string errcount;
            string hashcode;
            connectNTControl(fpInfo, out hNTControl, out hashcode, checkModel, out errcount);
            result = _valroLor.GetNTControlLogInfoString(hNTControl, hashcode, command, ref receiveData, 0);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                recv = receiveData;
            }
            _valroLor.Disconnect(ref hNTControl);
            return result;
        }

        /// <summary>
        /// First call of a three-call sequence for reading several logs over one session:
        /// ConnectNTControlLogCommand, any number of calls to the handle-taking
        /// GetNTControlLogCommand, then DisconnectNTControlLogCommand. The caller holds the
        /// returned handle and hash code until it disconnects.
        /// </summary>
        public int ConnectNTControlLogCommand(ClsProjectorInfo fpInfo, ref object hNTControl, ref string hashcode, bool checkModel)
        {
            string hashcodeTmp;
            object hNTControlTmp = null;
            string errcount;
            var result = connectNTControl(fpInfo, out hNTControlTmp, out hashcodeTmp, checkModel, out errcount);

            hNTControl = hNTControlTmp;
            hashcode = hashcodeTmp;
            return result;
        }

        /// <summary>
        /// hNTControl is a by-value parameter, so Disconnect receives the local copy and the
        /// caller's variable is not cleared.
        /// </summary>
        public void DisconnectNTControlLogCommand(object hNTControl)
        {
            if (hNTControl != null)
            {
                _valroLor.Disconnect(ref hNTControl);
            }
        }

        /// <summary>
        /// Runs one log query on a session opened by ConnectNTControlLogCommand; recv changes only
        /// on SUCCESS.
        /// </summary>
        public int GetNTControlLogCommand(object hNTControl, string hashcode, string command, ref string recv, bool checkModel)
        {
            var receiveData = string.Empty;
            var result = _valroLor.GetNTControlLogInfoString(hNTControl, hashcode, command, ref receiveData, 0);
            if (result == ClsNTControlErrorCode.SUCCESS)
            {
                recv = receiveData;
            }
            return result;
        }
        #endregion

        #region Push notice setting (get)
        /// <summary>
        /// Reads the push-notice settings as JSON, trying HTTP first and HTTPS only if the HTTP
        /// attempt throws. Both attempts use a NetworkCredential built from User and Password, a 10
        /// s timeout and an empty WebProxy, so requests go direct. When both fail, the result is a
        /// default object with push_notice_max_no set to 0.
        /// </summary>
        public PushNoticeResponse requestGetPushNotifyCommand(ClsProjectorInfo pjInfo)
        {
            PushNoticeResponse result = new PushNoticeResponse();
            result.push_notice_max_no = "0";
            bool isSuccessed = false;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(string.Format(URI_PUSH_NOTICE, pjInfo.IPAddressStr));
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy() ;
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer setting = new DataContractJsonSerializer(typeof(PushNoticeResponse));
                    // A JSON parse failure throws into the catch as well, so it also leads to the
                    // HTTPS attempt.
                    result = (PushNoticeResponse)setting.ReadObject(stream);
                }
                response.Dispose();

                isSuccessed = true;
                return result;
            }
            catch (Exception)
            {
            }
            if (!isSuccessed)
            {
                try
                {
                    string URL = string.Format(HTTPS_URI_PUSH_NOTICE, pjInfo.IPAddressStr);
                    HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(URL);
                    // Projectors use self-signed certificates; accept them for this request only.
                    myReq.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                    myReq.Method = "GET";
                    myReq.Timeout = HTTP_TIME_OUT;
                    myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                    myReq.Proxy = new WebProxy();
                    myReq.Headers.Add("Accept-Charset", "UTF-8");
                    HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                    using (var stream = response.GetResponseStream())
                    {
                        DataContractJsonSerializer setting = new DataContractJsonSerializer(typeof(PushNoticeResponse));
                        result = (PushNoticeResponse)setting.ReadObject(stream);
                    }
                    response.Dispose();

                    isSuccessed = true;
                    return result;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        private bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }
        #endregion

        #region Push notice setting (set)
        /// <summary>
        /// Posts the push-notice flag, IP address and port through the Dorvitro HTTP client, with
        /// the UI language code in the request parameters. result.ret stays at its default when no
        /// response comes back, and the client is stopped afterwards.
        /// </summary>
        public PushNoticeSettingResponse requestPostPushNotifyCommand(ClsProjectorInfo pjInfo, PushNoticeSetting setting)
        {
            PushNoticeSettingResponse result = new PushNoticeSettingResponse();

            HttpRequestParam param = new HttpRequestParam(
                string.Format(URI_PUSH_NOTICE, pjInfo.IPAddressStr),
                pjInfo.User,
                pjInfo.Password,
                DEFAULT_PUSH_USERAGENT,
                BRIROREN.Resource.ClsZendaRa.GetLanguageCode());

            // push_notice_no is fixed at 1, so this method only sets the first notice entry.
            List<PostParam> postParamLst = new List<PostParam>{
            new PostParam("push_notice_no", "1"),
            new PostParam("push_notice_flag", setting.push_notice_flag),
            new PostParam("push_notice_ip_address", setting.push_notice_ip_address),
            new PostParam("push_notice_port_no", setting.push_notice_port_no)
            };
            param.PostParams = postParamLst.ToArray();

            Dorvitro.Net.Http.Client.HttpClient httpClient = new HttpClient();
            HttpResponse response = httpClient.Post(param);
            if (response != null)
            {
                result.ret = response.Result;
            }
            httpClient.Stop();

            return result;
        }
        #endregion
        /// <summary>
        /// Session request to the network-diagnostic endpoint, and the only diagnostic call using
        /// the 10 s timeout. On any exception, the pre-filled empty ret, msg and version are
        /// returned.
        /// </summary>
        public NetworkDiagSessionResponse requestGetNetworkDiagSessionCommand(ClsProjectorInfo pjInfo, NetworkDiagRequestSetting setting)
        {
            NetworkDiagSessionResponse result = new NetworkDiagSessionResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            result.version = string.Empty;
            try
            {
                // setting.request is appended after ?request= as given.
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(string.Format(NETWORKINFO_FORMAT, pjInfo.IPAddressStr) + "?request=" + setting.request);
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagSessionResponse));
                    result = (NetworkDiagSessionResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Same request shape as the session call, with the 5 s timeout and a port-state response
        /// type.
        /// </summary>
        public NetworkDiagPortStateResponse requestGetNetworkDiagPortStateCommand(ClsProjectorInfo pjInfo, NetworkDiagRequestSetting setting)
        {
            NetworkDiagPortStateResponse result = new NetworkDiagPortStateResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            result.version = string.Empty;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(string.Format(NETWORKINFO_FORMAT, pjInfo.IPAddressStr) + "?request=" + setting.request);
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT_5;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagPortStateResponse));
                    result = (NetworkDiagPortStateResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Adds &amp;host= only when target.host is not empty; request and host are appended as
        /// given.
        /// </summary>
        public NetworkDiagPacketLogResponse requestGetNetworkDiagPacketLogCommand(ClsProjectorInfo pjInfo, NetworkDiagRequestSetting setting, TargetHost target)
        {
            NetworkDiagPacketLogResponse result = new NetworkDiagPacketLogResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            result.version = string.Empty;
            try
            {
                var builder = string.Format(NETWORKINFO_FORMAT, pjInfo.IPAddressStr);
                builder = builder + "?request=" + setting.request;
                if (target.host != string.Empty)
                {
                    builder = builder + "&host=" + target.host;
                }
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(builder);
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT_5;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagPacketLogResponse));
                    result = (NetworkDiagPacketLogResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Extra capture parameters are added only when the request text contains start; any other
        /// request sends only ?request=. Each parameter is added only when non-empty, in the fixed
        /// order host, pj_port, protocol, count, timeout. For example, start with host h and count
        /// 10 gives ?request=start&amp;host=h&amp;count=10.
        /// </summary>
        public NetworkDiagPacketCaptureResponse requestGetNetworkDiagPacketCaptureCommand(ClsProjectorInfo pjInfo, NetworkDiagRequestSetting setting, CaputureParam param)
        {
            NetworkDiagPacketCaptureResponse result = new NetworkDiagPacketCaptureResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            result.version = string.Empty;
            try
            {
                var builder = string.Format(NETWORKINFO_FORMAT, pjInfo.IPAddressStr);
                builder = builder + "?request=" + setting.request;
                if (setting.request.IndexOf("start") >= 0)
                {
                    if (param.host != string.Empty)
                    {
                        builder = builder + "&host=" + param.host;
                    }
                    if (param.pj_port != string.Empty)
                    {
                        builder = builder + "&pj_port=" + param.pj_port;
                    }
                    if (param.protocol != string.Empty)
                    {
                        builder = builder + "&protocol=" + param.protocol;
                    }
                    if (param.count != string.Empty)
                    {
                        builder = builder + "&count=" + param.count;
                    }
                    if (param.timeout != string.Empty)
                    {
                        builder = builder + "&timeout=" + param.timeout;
                    }
                }

                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(builder);
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT_5;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagPacketCaptureResponse));
                    result = (NetworkDiagPacketCaptureResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Reads wired LAN status from its own endpoint with no query string; only ret and msg are
        /// pre-filled for the failure case.
        /// </summary>
        public NetworkDiagWiredStatusResponse requestGetNetworkDiagWiredPacketInfoCommand(ClsProjectorInfo pjInfo)
        {
            NetworkDiagWiredStatusResponse result = new NetworkDiagWiredStatusResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(string.Format(NETWORKINFO_WIRED_FORMAT, pjInfo.IPAddressStr));
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT_5;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagWiredStatusResponse));
                    result = (NetworkDiagWiredStatusResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Wireless counterpart of the wired status read, with the same defaults on failure.
        /// </summary>
        public NetworkDiagWirelessStatusResponse requestGetNetworkDiagWirelessPacketInfoCommand(ClsProjectorInfo pjInfo)
        {
            NetworkDiagWirelessStatusResponse result = new NetworkDiagWirelessStatusResponse();
            result.ret = string.Empty;
            result.msg = string.Empty;
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(string.Format(NETWORKINFO_WIRELESS_FORMAT, pjInfo.IPAddressStr));
                myReq.Method = "GET";
                myReq.Timeout = HTTP_TIME_OUT_5;
                myReq.Credentials = new NetworkCredential(pjInfo.User, pjInfo.Password);
                myReq.Proxy = new WebProxy();
                myReq.Headers.Add("Accept-Charset", "UTF-8");
                HttpWebResponse response = (HttpWebResponse)myReq.GetResponse();
                using (var stream = response.GetResponseStream())
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(NetworkDiagWirelessStatusResponse));
                    result = (NetworkDiagWirelessStatusResponse)serializer.ReadObject(stream);
                }
                response.Dispose();
                return result;
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
