/*
 * Copies one polled device record into the matching ClsProjectorInfo, field by field, as one
 * method of a partial class that updates projector information. SaveDeviceInfo first maps
 * connection, power, input, version, temperature, USB and lamp data, writing the "---" placeholder
 * for blank values. When the model is in the model list, it fills model-gated fields and makes
 * more live queries through _BRIRORENCommand (image state, signage, contents, geometry, command
 * response); otherwise it writes fixed defaults and asks for a PJLink response. It may then fetch
 * a projector profile, and it runs a route trace when no route is stored yet.
 */
using BRIROREN.Common;
using BRIROREN.Command;
using BRIROREN.Data;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net;

namespace BRIROREN
{
    /// <summary>
    /// プロジェクタ情報を更新するスレッドクラス
    /// </summary>
    public partial class ClsBRIRORENThread
    {
        /// <summary>
        /// Writes the state held in dataInfo onto projInfo in place and returns nothing, so callers
        /// read the results from projInfo. bPjmiUpdate makes the profile step near the end run even
        /// when projInfo's category is not PJMI. The steps run strictly top to bottom, and the
        /// order matters. The connect status is mapped first because later steps (NotSetPassword,
        /// serial number, image state) test projInfo.InfoStatus. InputInfo is set before the
        /// image-distribution step that reads it. Several steps are network calls, including a
        /// route trace called with a 10-hop limit and a 1000 ms value, so one call can take a long
        /// time.
        /// </summary>
        private void SaveDeviceInfo(ClsProjectorInfo projInfo, TALTEREL.RemoteInterface.Data.RemoteProjectorInfo dataInfo, bool bPjmiUpdate)
        {
            // The whole body sits in one try whose catch is empty. The first exception stops the
            // update at that point: a failed parse, a too-short string given to Substring, or a
            // throwing command call. Fields already written keep their new values and later fields
            // keep their old ones. The caller gets no return value or flag telling it that the
            // update stopped partway.
            try
            {
                // _oldErrorInfo and _oldProjName are class fields, so other members of the class
                // can still read the error text and name as they were before this update. The
                // snapshot must be taken here, before ErrorInfo is overwritten further down. If
                // these lines were moved below that assignment, the old and new values would be
                // identical.
                _oldErrorInfo = projInfo.ErrorInfo;
                _oldProjName = projInfo.Name;

                // Looks up the model entry by projInfo.ModelName. A null result sends the method
                // into the fallback branch near the end, which writes placeholders instead of
                // model-gated values. A non-null entry's numeric flags decide which record fields
                // are read at all: LampSelect, InputSignal, LampOutput, SubSoftVer, CcSetting,
                // SelfDiagnoses, WirelessSetting, SerialNumber, and the support enums.
                ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);

                // The wait time is cleared on every call and filled again only in the
                // Can_Not_Get_Info branch. A wait time from an earlier failed poll therefore never
                // survives into a later poll that reports a different status.
                projInfo.ConnectAccessWaitTime = string.Empty;
                //接続状態(ステータス)を保存する
                //接続確認コマンドで保存する内容と同様の内容(現状、アクセス時間のみ相違)
                
                if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                {
                    // Each of the six connect statuses maps to one EnuInfoStatus. A status that
                    // matches none of the six branches does not reset InfoStatus; it keeps the
                    // value from the previous update. Connect maps to OK. The serial-number step
                    // depends on this because it stores a new serial only for OK or
                    // MODEL_DIFFERENT.
                    projInfo.InfoStatus = EnuInfoStatus.OK;
                }
                else if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.NetWpork_Error)
                {
                    projInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
                }
                else if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.AUTHENTICATION_Error)
                {
                    projInfo.InfoStatus = EnuInfoStatus.AUTHENTICATION_ERROR;
                }
                else if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Can_Not_Get_Info)
                {
                    projInfo.InfoStatus = EnuInfoStatus.INFORMATION_ERROR;
					// This is the only status that copies a wait time from the record. Combined
					// with the reset above, ConnectAccessWaitTime can be non-empty only while
					// InfoStatus is INFORMATION_ERROR.
					projInfo.ConnectAccessWaitTime = dataInfo.ConnectStatusWaitTime;

                }
                else if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Different_Model)
                {
                    projInfo.InfoStatus = EnuInfoStatus.MODEL_DIFFERENT;
                }
                else if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Duplicate_DeviceID_Error)
                {
                    projInfo.InfoStatus = EnuInfoStatus.DUPLICATE_DEVICEID_ERROR;
                }

                // The flag is cleared on every call. A device flagged in an earlier poll loses the
                // flag as soon as its status is no longer an authentication error.
                projInfo.NotSetPassword = false;
                // The && stops at the first false test, so CheckSetInitialPassword runs only for
                // an authentication error. Only a return value of 1 sets the flag; any other value
                // leaves it false. Example: with InfoStatus NETWORK_ERROR the check is never
                // called and NotSetPassword stays false.
                if (projInfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR && CheckSetInitialPassword(projInfo.IPAddressStr) == 1)
                {
                    projInfo.NotSetPassword = true;
                }

                //電源情報を保存する
                
                if (dataInfo.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.ON)
                {
                    // ON, STANDBY, COOLING and WARMUP each map to a power state, with STANDBY
                    // stored as POWER_OFF. Every other value becomes NO_INFO, so unlike the
                    // connect status this field never keeps its previous value. Later, the
                    // image-distribution step treats any state other than POWER_ON as no signal
                    // when the model does not need confirmation.
                    projInfo.PowerInfo = EnmPowerInfos.POWER_ON;
                }
                else if (dataInfo.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.STANDBY)
                {
                    projInfo.PowerInfo = EnmPowerInfos.POWER_OFF;
                }
                else if (dataInfo.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.COOLING)
                {
                    projInfo.PowerInfo = EnmPowerInfos.POWER_COOLING;
                }
                else if (dataInfo.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.WARMUP)
                {
                    projInfo.PowerInfo = EnmPowerInfos.POWER_WARMUP;
                }
                else
                {
                    projInfo.PowerInfo = EnmPowerInfos.NO_INFO;
                }

                //EWシステム登録対応可否を保存する

                projInfo.EWSRigistSupport = dataInfo.SupportEws;

                //デベロッパを保存する

                if (dataInfo.Manufacturer != string.Empty)
                {
                    // The text fields from here down follow one rule: an empty record value
                    // becomes the "---" placeholder, otherwise the value is copied unchanged. The
                    // test compares only against string.Empty. A null value is not equal to it, so
                    // null would be copied through as null rather than becoming "---".
                    projInfo.Developer = dataInfo.Manufacturer;
                }
                else
                {
                    projInfo.Developer = "---";
                }

                //点灯回数を保存する

                if (dataInfo.PowerOnCount != string.Empty)
                {
                    // The power-on count is kept as the received text and is never parsed.
                    // Whatever number format the device sends reaches projInfo unchanged.
                    projInfo.PowerOnCount = dataInfo.PowerOnCount;
                }
                else
                {
                    projInfo.PowerOnCount = "---";
                }

                //省電力設定を保存する

                if (dataInfo.PowerReductionSetting != string.Empty)
                {
                    // The power-reduction setting is copied as text under the same empty-to-"---"
                    // rule. Its values are not checked against any list here.
                    projInfo.PowerSaveSetting = dataInfo.PowerReductionSetting;
                }
                else
                {
                    projInfo.PowerSaveSetting = "---";
                }

                //AVミュート情報を保存する                

                switch (dataInfo.AvMuteStatus)
                {
                case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AudioCutOffVideoMuteOFF:
                    // Each of the four mute combinations is stored as a fixed two-character code,
                    // not as readable text. Every other enum value falls through to the default
                    // and becomes "---".
                    projInfo.AVMuteInfo = "21";
                    break;
                case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AudioCutOffVideoMuteON:
                    projInfo.AVMuteInfo = "11";
                    break;
                case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AudioCutOffONVideoMuteON:
                    projInfo.AVMuteInfo = "31";
                    break;
                case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AudioCutONVideoMuteON:
                    projInfo.AVMuteInfo = "30";
                    break;
                default:
                    projInfo.AVMuteInfo = "---";
                    break;
                }

                //入力情報
                if (dataInfo.InputSelect != string.Empty)
                {
                    // InputChannel receives the raw input name, or "---" when it is empty.
                    // InputInfo is handled separately just below.
                    projInfo.InputChannel = dataInfo.InputSelect;
                }
                else
                {
                    projInfo.InputChannel = "---";
                }
                // Only these two exact, case-sensitive input names set InputInfo to NETWORK. Any
                // other name, including an empty one, leaves InputInfo as it was rather than
                // clearing it. A device that switches away from one of these inputs therefore
                // still shows NETWORK here. The image-distribution step later reads that value.
                if ( dataInfo.InputSelect == "Lorvolin APPLICATION" || dataInfo.InputSelect == "NETWORK")
                {
                    projInfo.InputInfo = EnuInputInfos.NETWORK;
                }

                //水平・垂直周波数情報
                if (dataInfo.SignalFreq.SignalFreq != "---")
                {
                    // The frequency text is split on '/'. The first part becomes HClock and the
                    // second VClock; any further parts are ignored. Example: "31.5/60.0" gives
                    // HClock "31.5" and VClock "60.0". A value with no '/' that is not "---" (an
                    // empty string, for instance) produces one element, so reading index 1 throws
                    // and the outer catch ends the update.
                    string[] itemSplite = dataInfo.SignalFreq.SignalFreq.Split('/');
                    // Only the exact placeholder "---" takes the else branch. Any other text is
                    // split, so this step assumes the record uses "---" for an unknown frequency.
                    projInfo.HClock = itemSplite[0];
                    projInfo.VClock = itemSplite[1];
                }
                else
                {
                    projInfo.HClock = "---";
                    projInfo.VClock = "---";                    
                }

                //Micomバージョン情報

                if ((dataInfo.MainVersion != null && dataInfo.MainVersion != string.Empty) &&
					(dataInfo.NetworkVersion != null && dataInfo.NetworkVersion != string.Empty))
                {
                    // Both versions present gives the combined text. Example: MainVersion "1.20"
                    // and NetworkVersion "3.05" give OtherInfo "Version:1.20 Network:3.05". Both
                    // raw values are also kept separately in MainMicomVersion and
                    // NetworkMicomVersion. These checks test null as well as empty, unlike most
                    // fields in this method.
                    projInfo.OtherInfo = string.Format("Version:{0} Network:{1}", dataInfo.MainVersion, dataInfo.NetworkVersion);
                    projInfo.MainMicomVersion = dataInfo.MainVersion;
                    projInfo.NetworkMicomVersion = dataInfo.NetworkVersion;
                }
                else if (dataInfo.MainVersion != null && dataInfo.MainVersion != string.Empty)
                {
                    // Only the main version is present. OtherInfo shows only that part (for
                    // example "Version:1.20") and the network version field gets "---".
                    projInfo.OtherInfo = string.Format("Version:{0}", dataInfo.MainVersion);
                    projInfo.MainMicomVersion = dataInfo.MainVersion;
                    projInfo.NetworkMicomVersion = "---";
                }
                else if ( dataInfo.NetworkVersion != null && dataInfo.NetworkVersion != string.Empty)
                {
                    // Only the network version is present. OtherInfo becomes, for example,
                    // "Network:3.05", and the main version field gets "---".
                    projInfo.OtherInfo = string.Format("Network:{0}", dataInfo.NetworkVersion);
                    projInfo.MainMicomVersion = "---";
                    projInfo.NetworkMicomVersion = dataInfo.NetworkVersion;
                }
                else 
                {
                    // Neither version is present, so all three version fields get "---".
                    projInfo.OtherInfo = "---";
                    projInfo.MainMicomVersion = "---";
                    projInfo.NetworkMicomVersion = "---";                    
                }

                //AC入力電圧
                if (dataInfo.InputVoltage.InputVoltage != string.Empty)
                {
                    // The voltage is read through a nested object. dataInfo.InputVoltage itself
                    // must be non-null, or the access throws into the outer catch before the later
                    // fields are written.
                    projInfo.ACVoltage = dataInfo.InputVoltage.InputVoltage;
                }
                else
                {
                    projInfo.ACVoltage = "---";
                }

                //プロジェクタの使用時間
                if (dataInfo.TotalUsedTime != string.Empty)
                {
                    // The same total-use text goes into both SetRunTime and ProjectorUsedTime, so
                    // the two properties always match after an update, whether they hold the value
                    // or "---".
                    projInfo.SetRunTime = dataInfo.TotalUsedTime;
                    projInfo.ProjectorUsedTime = dataInfo.TotalUsedTime;
                }
                else
                {
                    projInfo.SetRunTime = "---";
                    projInfo.ProjectorUsedTime = "---";
                }

                //状態表示文言
                if (dataInfo.ErrorInfo != string.Empty)
                {
                    // This runs after _oldErrorInfo was captured at the top. From here on, the
                    // class field holds the previous status text and projInfo.ErrorInfo holds the
                    // current one.
                    projInfo.ErrorInfo = dataInfo.ErrorInfo;
                }
                else
                {
                    //状態表示文言が入ってこない場合は空白で戻る為「ステータス情報はありません。」とする
                    projInfo.ErrorInfo = DEVICE_STATUS_NORMAL;
                }

                //温度情報の初期化
                ClsTemperatureInfo emptyTemp = new ClsTemperatureInfo();
                // All 21 properties receive the same ClsTemperatureInfo instance and share it
                // until the loop below replaces some of them with new objects. A part missing from
                // the record leaves its property pointing at this shared empty object. The YLD1,
                // YLD2, BLD, RLD1 and RLD2 properties written by the loop are not reset here, so
                // they keep the previous update's objects when their parts are absent.
                projInfo.InputAirTemperature = emptyTemp;
                projInfo.InputAirWarningTemp = emptyTemp;
                projInfo.InputAirErrorTemp = emptyTemp;
                projInfo.OpticalModuleTemperature = emptyTemp;
                projInfo.OpticalModuleWarningTemp = emptyTemp;
                projInfo.OpticalModuleErrorTemp = emptyTemp;
                projInfo.OutputAirTemperature = emptyTemp;
                projInfo.OutputAirWarningTemp = emptyTemp;
                projInfo.OutputAirErrorTemp = emptyTemp;
                projInfo.OutputAirLD1Temperature = emptyTemp;
                projInfo.OutputAirWarningLD1Temp = emptyTemp;
                projInfo.OutputAirErrorLD1Temp = emptyTemp;
                projInfo.OutputAirLD2Temperature = emptyTemp;
                projInfo.OutputAirWarningLD2Temp = emptyTemp;
                projInfo.OutputAirErrorLD2Temp = emptyTemp;
                projInfo.OutputAirLD3Temperature = emptyTemp;
                projInfo.OutputAirWarningLD3Temp = emptyTemp;
                projInfo.OutputAirErrorLD3Temp = emptyTemp;
                projInfo.OutputAirLD4Temperature = emptyTemp;
                projInfo.OutputAirWarningLD4Temp = emptyTemp;
                projInfo.OutputAirErrorLD4Temp = emptyTemp;
                

                //温度情報
                foreach (TALTEREL.RemoteInterface.Data.TemperatureParts temInfo in dataInfo.Temperature)
                {
                    // Each record entry gets three new objects, so separate entries never share a
                    // temperature object. The exception is a case that stores the same instances
                    // under two property names. Entries whose PartsId matches no case are skipped
                    // silently. When two ids feed the same property, the one later in the list
                    // overwrites the earlier one.
                    ClsTemperatureInfo InputTemperature = new ClsTemperatureInfo();
                    ClsTemperatureInfo WarningTemp = new ClsTemperatureInfo();
                    ClsTemperatureInfo ErrorTemp = new ClsTemperatureInfo();

                    // boardTemp, result and tempDataInfo are used only by the FP-prefixed cases,
                    // which build a display string and a pair of integers. The plain T-cases store
                    // the record's strings directly.
                    string boardTemp = string.Empty;
                    int result = 0;
                    ClsTempDataInfo tempDataInfo;

                    switch (temInfo.PartsId)
                    {
                        // T0001 feeds the InputAir trio. The reading keeps the Celsius and
                        // Fahrenheit strings exactly as received. The warning and error thresholds
                        // pass through ConvertDoubleToString into DegC only, so their DegF is left
                        // as the constructor set it.
                        case "T0001":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.InputAirTemperature = InputTemperature;
                            projInfo.InputAirWarningTemp = WarningTemp;
                            projInfo.InputAirErrorTemp = ErrorTemp;
                            break;
                        // T0002 feeds the OpticalModule trio by the same rule: the reading keeps
                        // both strings, the thresholds fill only DegC.
                        case "T0002":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OpticalModuleTemperature = InputTemperature;
                            projInfo.OpticalModuleWarningTemp = WarningTemp;
                            projInfo.OpticalModuleErrorTemp = ErrorTemp;
                            break;
                        // Two ids share the OutputAir trio. If both appear in one record, the
                        // later entry's objects are the ones kept.
                        case "T0003":
                        case "T0007":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirTemperature = InputTemperature;
                            projInfo.OutputAirWarningTemp = WarningTemp;
                            projInfo.OutputAirErrorTemp = ErrorTemp;
                            break;
                        // Five different ids all feed the LD1 trio. The first one met is stored
                        // and any later one replaces it. T0012 below also writes LD1.
                        case "T0004":
                        case "T0008":
                        case "T0010":
                        case "T0035":
                        case "T0044":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD1Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD1Temp = WarningTemp;
                            projInfo.OutputAirErrorLD1Temp = ErrorTemp;
                            break;
                        // Five ids feed the LD2 trio under the same last-one-wins rule. T0013
                        // below also writes LD2.
                        case "T0005":
                        case "T0009":
                        case "T0011":
                        case "T0036":
                        case "T0045":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD2Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD2Temp = WarningTemp;
                            projInfo.OutputAirErrorLD2Temp = ErrorTemp;
                            break;
                        // T0012 stores the same three objects under both LD1 and LD3, so each pair
                        // of properties refers to one instance, and a later change to one is seen
                        // through the other. If T0013 or T0014 comes later in the list, it
                        // replaces LD3 and the sharing ends. If T0004, T0008, T0010, T0035 or
                        // T0044 comes later, it replaces LD1.
                        case "T0012":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD1Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD1Temp = WarningTemp;
                            projInfo.OutputAirErrorLD1Temp = ErrorTemp;
                            projInfo.OutputAirLD3Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD3Temp = WarningTemp;
                            projInfo.OutputAirErrorLD3Temp = ErrorTemp;
                            break;
                        // T0013 stores the same objects under LD2 and LD3. If T0012 and T0013 are
                        // both present, LD3 ends up with whichever of them is later in the list.
                        case "T0013":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD2Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD2Temp = WarningTemp;
                            projInfo.OutputAirErrorLD2Temp = ErrorTemp;
                            projInfo.OutputAirLD3Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD3Temp = WarningTemp;
                            projInfo.OutputAirErrorLD3Temp = ErrorTemp;
                            break;
                        // T0014 writes only the LD3 trio. It overrides any LD3 objects set earlier
                        // in the same pass by T0012 or T0013.
                        case "T0014":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD3Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD3Temp = WarningTemp;
                            projInfo.OutputAirErrorLD3Temp = ErrorTemp;
                            break;
                        // T0015 is the only id that writes the LD4 trio, so LD4 stays on the
                        // shared empty object whenever this part is missing.
                        case "T0015":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirLD4Temperature = InputTemperature;
                            projInfo.OutputAirWarningLD4Temp = WarningTemp;
                            projInfo.OutputAirErrorLD4Temp = ErrorTemp;
                            break;
                        // The YLD1, YLD2, BLD, RLD1 and RLD2 cases follow the same pattern.
                        // Because their properties were not reset before the loop, a record
                        // without these parts leaves the values from the previous update in place.
                        case "T0039":
                        case "T0057":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirYLD1Temperature = InputTemperature;
                            projInfo.OutputAirWarningYLD1Temp = WarningTemp;
                            projInfo.OutputAirErrorYLD1Temp = ErrorTemp;
                            break;
                        case "T0040":
                        case "T0058":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirYLD2Temperature = InputTemperature;
                            projInfo.OutputAirWarningYLD2Temp = WarningTemp;
                            projInfo.OutputAirErrorYLD2Temp = ErrorTemp;
                            break;
                        case "T0041":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirBLDTemperature = InputTemperature;
                            projInfo.OutputAirWarningBLDTemp = WarningTemp;
                            projInfo.OutputAirErrorBLDTemp = ErrorTemp;
                            break;
                        case "T0042":
                        case "T0064":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirRLD1Temperature = InputTemperature;
                            projInfo.OutputAirWarningRLD1Temp = WarningTemp;
                            projInfo.OutputAirErrorRLD1Temp = ErrorTemp;
                            break;
                        case "T0043":
                        case "T0065":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);
                            projInfo.OutputAirRLD2Temperature = InputTemperature;
                            projInfo.OutputAirWarningRLD2Temp = WarningTemp;
                            projInfo.OutputAirErrorRLD2Temp = ErrorTemp;
                            break;
                        // The FP-prefixed ids fill numbered slots instead of named properties.
                        // This pair writes board slot 0. Each later pair moves one slot up, ending
                        // with the …T0010/…T0050 pair at board slot 9.
                        case "FP-115184d8FP_T0001":
                        case "FP-115184d8FP_T0041":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            // boardTemp starts empty and is built with +=, and tempDataInfo is a
                            // new object for each entry. A slot therefore receives text and
                            // numbers from this reading only.
                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();

                            // The slot is written only if at least one of the two readings is not
                            // "---". When both are "---", the slot keeps its previous text and
                            // data. When exactly one is "---", int.Parse throws on it and the
                            // outer catch ends the whole update. Both strings must be integer text
                            // (for example "45", not "45.5") for the slot to be written.
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                // _language_JP changes only the separator in the display text.
                                // With DegC "45" and DegF "113", the non-Japanese form is "45 degC
                                // / 113 degF" and the Japanese form is "45 degC ( 113 degF )". The
                                // integers stored in tempDataInfo are the same either way.
                                if (!_language_JP)
                                {
                                    // Each string is parsed before it is appended. If a parse
                                    // fails, the half-built boardTemp is abandoned, because the
                                    // catch skips the two setter calls and neither setter sees a
                                    // partial value.
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                // The data object and the display text are written to the same
                                // index through two setters, called one after the other. Slot n of
                                // the data and slot n of the text therefore describe the same
                                // reading after a complete pass.
                                projInfo.SetFPBoardModuleTempData(0, tempDataInfo);
                                projInfo.SetBoardTemp(0, boardTemp);
                            }
                            break;
                        // This pair writes board slot 1. The parse and format steps are the same
                        // as for slot 0; only the index passed to the two setters changes.
                        case "FP-115184d8FP_T0002":
                        case "FP-115184d8FP_T0042":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(1, tempDataInfo);
                                projInfo.SetBoardTemp(1, boardTemp);
                            }
                            break;
                        // Board slot 2. The alternate id in each board pair differs by 40 (…T0003
                        // and …T0043 here), and both ids lead to the same slot.
                        case "FP-115184d8FP_T0003":
                        case "FP-115184d8FP_T0043":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(2, tempDataInfo);
                                projInfo.SetBoardTemp(2, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0004":
                        case "FP-115184d8FP_T0044":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(3, tempDataInfo);
                                projInfo.SetBoardTemp(3, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0005":
                        case "FP-115184d8FP_T0045":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(4, tempDataInfo);
                                projInfo.SetBoardTemp(4, boardTemp);
                            }
                            break;
                        // Board slot 5. When a record carries both ids of one pair, the later
                        // entry's slot value replaces the earlier one.
                        case "FP-115184d8FP_T0006":
                        case "FP-115184d8FP_T0046":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(5, tempDataInfo);
                                projInfo.SetBoardTemp(5, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0007":
                        case "FP-115184d8FP_T0047":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(6, tempDataInfo);
                                projInfo.SetBoardTemp(6, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0008":
                        case "FP-115184d8FP_T0048":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(7, tempDataInfo);
                                projInfo.SetBoardTemp(7, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0009":
                        case "FP-115184d8FP_T0049":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(8, tempDataInfo);
                                projInfo.SetBoardTemp(8, boardTemp);
                            }
                            break;
                        // Board slot 9, the last board slot. The ids after this point use separate
                        // setter pairs.
                        case "FP-115184d8FP_T0010":
                        case "FP-115184d8FP_T0050":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPBoardModuleTempData(9, tempDataInfo);
                                projInfo.SetBoardTemp(9, boardTemp);
                            }
                            break;
                        // From …T0011 to …T0020 the ids feed intake slots 0 to 9 through
                        // SetFPIntakeTempData and SetIntakeTemp. Unlike the board ids, each intake
                        // slot has a single id.
                        case "FP-115184d8FP_T0011":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                // Intake slot 0 gets the pair of integers and the localized text
                                // together. The "---" and parse rules are the same as for the
                                // board slots.
                                projInfo.SetFPIntakeTempData(0, tempDataInfo);
                                projInfo.SetIntakeTemp(0, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0012":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(1, tempDataInfo);
                                projInfo.SetIntakeTemp(1, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0013":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(2, tempDataInfo);
                                projInfo.SetIntakeTemp(2, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0014":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(3, tempDataInfo);
                                projInfo.SetIntakeTemp(3, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0015":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(4, tempDataInfo);
                                projInfo.SetIntakeTemp(4, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0016":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(5, tempDataInfo);
                                projInfo.SetIntakeTemp(5, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0017":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(6, tempDataInfo);
                                projInfo.SetIntakeTemp(6, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0018":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(7, tempDataInfo);
                                projInfo.SetIntakeTemp(7, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0019":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(8, tempDataInfo);
                                projInfo.SetIntakeTemp(8, boardTemp);
                            }
                            break;
                        // …T0020 fills intake slot 9, the last intake slot.
                        case "FP-115184d8FP_T0020":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPIntakeTempData(9, tempDataInfo);
                                projInfo.SetIntakeTemp(9, boardTemp);
                            }
                            break;
                        // From …T0021 to …T0030 the ids feed exhaust slots 0 to 9 through
                        // SetFPExhaustTempData and SetExhaustTemp, one id per slot.
                        case "FP-115184d8FP_T0021":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                // Exhaust slot 0 gets the data and text together. A reading that
                                // is "---" in both units leaves this slot at its previous value.
                                projInfo.SetFPExhaustTempData(0, tempDataInfo);
                                projInfo.SetExhaustTemp(0, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0022":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(1, tempDataInfo);
                                projInfo.SetExhaustTemp(1, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0023":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(2, tempDataInfo);
                                projInfo.SetExhaustTemp(2, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0024":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(3, tempDataInfo);
                                projInfo.SetExhaustTemp(3, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0025":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(4, tempDataInfo);
                                projInfo.SetExhaustTemp(4, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0026":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(5, tempDataInfo);
                                projInfo.SetExhaustTemp(5, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0027":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(6, tempDataInfo);
                                projInfo.SetExhaustTemp(6, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0028":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(7, tempDataInfo);
                                projInfo.SetExhaustTemp(7, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0029":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(8, tempDataInfo);
                                projInfo.SetExhaustTemp(8, boardTemp);
                            }
                            break;
                        // …T0030 fills exhaust slot 9, the last exhaust slot.
                        case "FP-115184d8FP_T0030":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPExhaustTempData(9, tempDataInfo);
                                projInfo.SetExhaustTemp(9, boardTemp);
                            }
                            break;
                        // From …T0031 to …T0040 the ids feed panel slots 0 to 9 through
                        // SetFPPanelModuleTempData and SetPanelTemp, one id per slot.
                        case "FP-115184d8FP_T0031":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                // Panel slot 0 follows the same rules: it is written only when at
                                // least one unit is not "---", and it needs integer text in both
                                // units.
                                projInfo.SetFPPanelModuleTempData(0, tempDataInfo);
                                projInfo.SetPanelTemp(0, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0032":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(1, tempDataInfo);
                                projInfo.SetPanelTemp(1, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0033":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(2, tempDataInfo);
                                projInfo.SetPanelTemp(2, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0034":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(3, tempDataInfo);
                                projInfo.SetPanelTemp(3, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0035":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(4, tempDataInfo);
                                projInfo.SetPanelTemp(4, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0036":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(5, tempDataInfo);
                                projInfo.SetPanelTemp(5, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0037":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(6, tempDataInfo);
                                projInfo.SetPanelTemp(6, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0038":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(7, tempDataInfo);
                                projInfo.SetPanelTemp(7, boardTemp);
                            }
                            break;
                        case "FP-115184d8FP_T0039":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(8, tempDataInfo);
                                projInfo.SetPanelTemp(8, boardTemp);
                            }
                            break;
                        // …T0040 fills panel slot 9, the last case. Any FP-prefixed id that is not
                        // listed matches no case and is ignored.
                        case "FP-115184d8FP_T0040":
                            InputTemperature.DegC = temInfo.TemperatureC;
                            InputTemperature.DegF = temInfo.TemperatureF;
                            WarningTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Warning);
                            ErrorTemp.DegC = ConvertDoubleToString(temInfo.Threshold.Error);

                            boardTemp = string.Empty;
                            tempDataInfo = new ClsTempDataInfo();
                            if (!(InputTemperature.DegC == "---" && InputTemperature.DegF == "---"))
                            {
                                if (!_language_JP)
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC / ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF";
                                    tempDataInfo.DegF = result;
                                }
                                else
                                {
                                    result = int.Parse(InputTemperature.DegC);
                                    boardTemp += InputTemperature.DegC + " degC ( ";
                                    tempDataInfo.DegC = result;

                                    result = int.Parse(InputTemperature.DegF);
                                    boardTemp += InputTemperature.DegF + " degF )";
                                    tempDataInfo.DegF = result;
                                }
                                projInfo.SetFPPanelModuleTempData(9, tempDataInfo);
                                projInfo.SetPanelTemp(9, boardTemp);
                            }
                            break;
                    }
                }
                //OSDメニュー設定表示対応
                if (dataInfo.OsdMenuSetting != string.Empty)
                {
                    // Only the exact string "0" maps to OFF. Any other non-empty value, such as
                    // "1" or "2", maps to ON.
                    if (dataInfo.OsdMenuSetting == "0")
                    {
                        projInfo.OSDSetting = "OFF";
                    }
                    else
                    {
                        projInfo.OSDSetting = "ON";
                    }
                }
                else
                {
                    projInfo.OSDSetting = "---";
                }

                //コンテンツ表示
                projInfo.FP_UsbInfo = dataInfo.Contents;

                // If the copied contents string is null or empty, FP_MasterSetting and
                // FP_MultiGroup are left untouched and keep their earlier values. "MPM" anywhere
                // in the string marks a master and is tested first; "MPS" marks a non-master. Both
                // take the three characters at positions 3 to 5 as the group, so "MPM012ABC" gives
                // group "012". A string shorter than six characters makes Substring throw into the
                // outer catch.
                if (projInfo.FP_UsbInfo != null && projInfo.FP_UsbInfo != string.Empty)
                {
                    //マルチプロジェクションモード判定
                    if ( projInfo.FP_UsbInfo.IndexOf("MPM") >= 0)
                    {
                        projInfo.FP_MasterSetting = true;
                        projInfo.FP_MultiGroup = projInfo.FP_UsbInfo.Substring(3,3);
                        
                    }
                    else if (projInfo.FP_UsbInfo.IndexOf("MPS") >= 0)
                    {
                        projInfo.FP_MasterSetting = false;
                        projInfo.FP_MultiGroup = projInfo.FP_UsbInfo.Substring(3, 3);
                    }
                    else
                    {
                        projInfo.FP_MasterSetting = false;
                        projInfo.FP_MultiGroup = string.Empty;
                    }
                }

                //USB容量
                projInfo.FP_UsbMemoryTotal = dataInfo.UsbCapacity;
                // The three USB capacity fields are copied without the "---" substitution, so an
                // empty record value stays empty.
                projInfo.FP_UsbMemoryUsed = dataInfo.UsbUsedArea;
                projInfo.FP_UsbMemoryNotUsed = dataInfo.UsbVacantArea;

                //USB状態
                if (dataInfo.UsbCondition != string.Empty)
                {
                    string strUsbStatus = string.Empty;
                    // Five condition codes map to display text. A non-empty code that matches none
                    // of them leaves strUsbStatus empty, the same as "00000", so an unknown code
                    // displays nothing rather than "---". The Unmount and Standby texts begin with
                    // a space; the other two do not.
                    if (dataInfo.UsbCondition == "00000")
                    {
                        //そのままで
                        strUsbStatus = "";
                    }
                    else if (dataInfo.UsbCondition == "00001")
                    {
                        strUsbStatus = " Unmount";
                    }
                    else if (dataInfo.UsbCondition == "00002")
                    {
                        strUsbStatus = " Standby";
                    }
                    else if (dataInfo.UsbCondition == "00003")
                    {
                        strUsbStatus = "Can not get the memory capacity.";
                    }
                    else if (dataInfo.UsbCondition == "00010")
                    {
                        strUsbStatus = "Read Only";
                    }
                    projInfo.FP_UsbMemoryStatus = strUsbStatus;
                }
                else
                {
                    projInfo.FP_UsbMemoryStatus = "---";
                }

                //LD1,LD2残時間
                if (dataInfo.LightDevice1Runtime != string.Empty)
                {
                    // The remaining times of light devices 1 and 2 are copied as text, with "---"
                    // used for an empty value.
                    projInfo.LD1RemainTime = dataInfo.LightDevice1Runtime;
                }
                else
                {
                    projInfo.LD1RemainTime = "---";
                }
                //LD1,LD2残時間
                if (dataInfo.LightDevice2Runtime != string.Empty)
                {
                    projInfo.LD2RemainTime = dataInfo.LightDevice2Runtime;
                }
                else
                {
                    projInfo.LD2RemainTime = "---";
                }
                // LastUpdateDate is copied as received, with no placeholder check.
                projInfo.LastUpdateDate = dataInfo.LastUpdateDate;

                //PJMI対応機種
                if (modelInfo != null)
                {                    
                  //光源選択回路
                    if (dataInfo.LampSelect != string.Empty)
                    {
                        // This LampSelect is the record's text and is only displayed. The integer
                        // modelInfo.LampSelect is a separate value, and it is the one that picks
                        // the lamp branch below.
                        projInfo.LampSelect = dataInfo.LampSelect;
                    }
                    else
                    {
                        projInfo.LampSelect = "---";
                    }

					// Four status objects are created up front. Each branch fills only the lamps
					// its model value covers and sets the others on projInfo to null.
					ClsLampStatus lampStatus1 = new ClsLampStatus();
					ClsLampStatus lampStatus2 = new ClsLampStatus();
					ClsLampStatus lampStatus3 = new ClsLampStatus();
					ClsLampStatus lampStatus4 = new ClsLampStatus();

                    //光源1
                    if (modelInfo.LampSelect == 0)
                    {
						// For model value 0, only Lamp1 is read from the record, whatever the
						// record says about lamps 2 to 4. A model value other than 0, 2 or 3 (1,
						// for example) matches no branch, so all four lamp statuses and their hour
						// fields keep their previous values.
						if (dataInfo.Lamp1.IsExist)
						{
	                        if (dataInfo.Lamp1.IsOn)
							{
								lampStatus1.Status = "ON";
							}
							else
							{
								lampStatus1.Status = "OFF";
							}
	
	                        // UsedTime is an int cast of the record's lamp time. RemainTime and
	                        // the hour fields are converted to strings.
	                        lampStatus1.UsedTime = (int)dataInfo.Lamp1.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if( dataInfo.Lamp1.Threshold != null)
							{
								// Remaining time is the error threshold minus the used time.
								// Example: Error 20000 and Time 15000 give 5000. Time 21000 gives
								// a negative result, which is stored as "-1".
								if ((dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time) >= 0)
								{
								    //今回の仕様においてはマイナス値は認めない
								    lampStatus1.RemainTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time);
								}
								else
								{
									lampStatus1.RemainTime = "-1";
								}
								
	                            projInfo.Lamp1WarningHour = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Warning);
	                            // The error hour is the average of the two thresholds. Example:
	                            // Warning 19000 and Error 20000 give 19500. These three hour
	                            // fields are written only when a threshold exists, so a record
	                            // without one leaves the previous hours in place.
	                            projInfo.Lamp1ErrorHour = ConvertDoubleToString((dataInfo.Lamp1.Threshold.Error + dataInfo.Lamp1.Threshold.Warning) / 2);
	                            projInfo.Lamp1LifeTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error);
							}
							else
							{
								// With no threshold, the remaining time cannot be computed and
								// shows "---", while UsedTime and the ON/OFF status are still
								// stored.
								lampStatus1.RemainTime = "---";
							}
							// The filled object is stored only for a lamp that exists. A missing
							// lamp is stored as null.
							projInfo.Lamp1Status = lampStatus1;
						}
						else
						{
							lampStatus1.Status = string.Empty;
	                        lampStatus1.UsedTime = -1;
	                        lampStatus1.RemainTime = string.Empty;
	                        // For an absent lamp, the local object gets empty values and -1, but
	                        // projInfo receives null. Code reading Lamp1Status must test for null;
	                        // it will not find an object with UsedTime -1.
	                        projInfo.Lamp1Status = null;
						}
						lampStatus2.Status = string.Empty;
                        lampStatus2.UsedTime = -1;
                        lampStatus2.RemainTime = string.Empty;
                        // Lamps 2 to 4 are set to null on every update with this model value, so
                        // lamp data from an earlier poll under another model value does not
                        // survive.
                        projInfo.Lamp2Status = null;                  
                        projInfo.Lamp3Status = null;      
                        projInfo.Lamp4Status = null;

                        
                    }
                   //光源1と光源2
                    else if (modelInfo.LampSelect == 2)
                    {
						// Model value 2 reads lamps 1 and 2 under the same rules and sets lamps 3
						// and 4 to null.
						if (dataInfo.Lamp1.IsExist)
						{
	                        if (dataInfo.Lamp1.IsOn)
							{
								lampStatus1.Status = "ON";
							}
							else
							{
								lampStatus1.Status = "OFF";
							}
	
	                        lampStatus1.UsedTime = (int)dataInfo.Lamp1.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp1.Threshold != null)
							{
								if ((dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time) >= 0)
								{
								    //今回の仕様においてはマイナス値は認めない
								    lampStatus1.RemainTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time);
								}
								else
								{
                                    lampStatus1.RemainTime = "-1";
								}
								
	                            projInfo.Lamp1WarningHour = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Warning);
	                            projInfo.Lamp1ErrorHour = ConvertDoubleToString((dataInfo.Lamp1.Threshold.Error + dataInfo.Lamp1.Threshold.Warning) / 2);
	                            projInfo.Lamp1LifeTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error);
							}
							else
							{
								lampStatus1.RemainTime = "---";
							}
							projInfo.Lamp1Status = lampStatus1;
						}
						else
						{
							lampStatus1.Status = string.Empty;
	                        lampStatus1.UsedTime = -1;
	                        lampStatus1.RemainTime = string.Empty;
	                        projInfo.Lamp1Status = null;
						}

						// Lamp 2 follows the lamp 1 rules: ON or OFF, used time, remaining time
						// against its own error threshold, and hour fields only when a threshold
						// exists.
						if (dataInfo.Lamp2.IsExist)
						{
                            if (dataInfo.Lamp2.IsOn)
							{
								lampStatus2.Status = "ON";
							}
							else
							{
								lampStatus2.Status = "OFF";
							}
	
                            lampStatus2.UsedTime = (int)dataInfo.Lamp2.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp2.Threshold != null)
							{
								// Example for lamp 2: Error 12000 and Time 12000 give 0. The >=
								// test lets zero through, so "0" is stored rather than "-1".
								if ((dataInfo.Lamp2.Threshold.Error - dataInfo.Lamp2.Time) >= 0)
								{
									//今回の仕様においてはマイナス値は認めない
								    lampStatus2.RemainTime = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Error - dataInfo.Lamp2.Time);
								}
								else
								{
									lampStatus2.RemainTime = "-1";
								}
								
                                // The Lamp2 warning, error and life hours come from lamp 2's own
                                // threshold. They never mix with lamp 1's values.
                                projInfo.Lamp2WarningHour = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Warning);
                                projInfo.Lamp2ErrorHour = ConvertDoubleToString((dataInfo.Lamp2.Threshold.Error + dataInfo.Lamp2.Threshold.Warning) / 2);
                                projInfo.Lamp2LifeTime = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Error);
							}
							else
							{
								lampStatus2.RemainTime = "---";
							}

                            projInfo.Lamp2Status = lampStatus2;
						}
						else
						{
							lampStatus2.Status = string.Empty;
                            lampStatus2.UsedTime = -1;
                            lampStatus2.RemainTime = string.Empty;
                            projInfo.Lamp2Status = null;
						}
						
                        lampStatus3.Status = string.Empty;
						lampStatus3.UsedTime = -1;
                        lampStatus3.RemainTime = string.Empty;                        
                        // For model value 2, lamps 3 and 4 are always null after the update.
                        projInfo.Lamp3Status = null;      
                        projInfo.Lamp4Status = null;
                    }
                    //光源1、2、3、4
                    else if (modelInfo.LampSelect == 3)
                    {
						//光源1
						if (dataInfo.Lamp1.IsExist)
						{
	                        // Model value 3 reads all four lamps, each under the same rules. A
	                        // lamp missing from the record becomes null while the others are still
	                        // stored.
	                        if (dataInfo.Lamp1.IsOn)
							{
								lampStatus1.Status = "ON";
							}
							else
							{
								lampStatus1.Status = "OFF";
							}
	
	                        lampStatus1.UsedTime = (int)dataInfo.Lamp1.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp1.Threshold != null)
							{
								if ((dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time) >= 0)
								{
									//今回の仕様においてはマイナス値は認めない
								    lampStatus1.RemainTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error - dataInfo.Lamp1.Time);
								}
								else
								{
									lampStatus1.RemainTime = "-1";
								}
								
	                            projInfo.Lamp1WarningHour = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Warning);
	                            projInfo.Lamp1ErrorHour = ConvertDoubleToString((dataInfo.Lamp1.Threshold.Error + dataInfo.Lamp1.Threshold.Warning) / 2);
	                            projInfo.Lamp1LifeTime = ConvertDoubleToString(dataInfo.Lamp1.Threshold.Error);	
							}
							else
							{
								lampStatus1.RemainTime = "---";
							}
							projInfo.Lamp1Status = lampStatus1;
						}
						else
						{
							lampStatus1.Status = string.Empty;
	                        lampStatus1.UsedTime = -1;
	                        lampStatus1.RemainTime = string.Empty;
	                        projInfo.Lamp1Status = null;
						}
						
						//光源2
						if (dataInfo.Lamp2.IsExist)
						{
                            if (dataInfo.Lamp2.IsOn)
							{
								lampStatus2.Status = "ON";
							}
							else
							{
								lampStatus2.Status = "OFF";
							}
	
                            lampStatus2.UsedTime = (int)dataInfo.Lamp2.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp2.Threshold != null)
							{
								if ((dataInfo.Lamp2.Threshold.Error - dataInfo.Lamp2.Time) >= 0)
								{
									//今回の仕様においてはマイナス値は認めない
								    lampStatus2.RemainTime = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Error - dataInfo.Lamp2.Time);
								}
								else
								{
									lampStatus2.RemainTime = "-1";
								}
								
                                projInfo.Lamp2WarningHour = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Warning);
                                projInfo.Lamp2ErrorHour = ConvertDoubleToString((dataInfo.Lamp2.Threshold.Error + dataInfo.Lamp2.Threshold.Warning) / 2);
                                projInfo.Lamp2LifeTime = ConvertDoubleToString(dataInfo.Lamp2.Threshold.Error);
							}
							else
							{
								lampStatus2.RemainTime = "---";
							}

                            projInfo.Lamp2Status = lampStatus2;
						}
						else
						{
							lampStatus2.Status = string.Empty;
                            lampStatus2.UsedTime = -1;
                            lampStatus2.RemainTime = string.Empty;
                            projInfo.Lamp2Status = null;
						}
						
						//光源3
						if (dataInfo.Lamp3.IsExist)
						{
                            if (dataInfo.Lamp3.IsOn)
							{
								lampStatus3.Status = "ON";
							}
							else
							{
								lampStatus3.Status = "OFF";
							}
	
                            lampStatus3.UsedTime = (int)dataInfo.Lamp3.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp3.Threshold != null)
							{
								// Lamp 3 remaining time, for example Error 10000 minus Time 4000,
								// gives 6000. A threshold below the used time gives "-1".
								if ((dataInfo.Lamp3.Threshold.Error - dataInfo.Lamp3.Time) >= 0)
								{
									//今回の仕様においてはマイナス値は認めない
                                    lampStatus3.RemainTime = ConvertDoubleToString(dataInfo.Lamp3.Threshold.Error - dataInfo.Lamp3.Time);
								}
								else
								{
									lampStatus3.RemainTime = "-1";
								}
								
                                // Lamp 3 hour fields, for example Warning 9000 and Error 10000:
                                // warning 9000, error hour 9500, life 10000.
                                projInfo.Lamp3WarningHour = ConvertDoubleToString(dataInfo.Lamp3.Threshold.Warning);
                                projInfo.Lamp3ErrorHour = ConvertDoubleToString((dataInfo.Lamp3.Threshold.Error + dataInfo.Lamp3.Threshold.Warning) / 2);
                                projInfo.Lamp3LifeTime = ConvertDoubleToString(dataInfo.Lamp3.Threshold.Error);
							}
							else
							{
								lampStatus3.RemainTime = "---";
							}

                            projInfo.Lamp3Status = lampStatus3;
						}
						else
						{
							lampStatus3.Status = string.Empty;
                            lampStatus3.UsedTime = -1;
                            lampStatus3.RemainTime = string.Empty;
                            projInfo.Lamp3Status = null;
						}

						//光源4
						if (dataInfo.Lamp4.IsExist)
						{
                            if (dataInfo.Lamp4.IsOn)
							{
								lampStatus4.Status = "ON";
							}
							else
							{
								lampStatus4.Status = "OFF";
							}
	
                            // Lamp 4 is read only under model value 3. With any other value,
                            // Lamp4Status is either set to null or left as it was.
                            lampStatus4.UsedTime = (int)dataInfo.Lamp4.Time;

							//「光源の状態情報」に含まれる閾値から取得された”「終わり警告点灯時間」
							//＋「異常警告点灯点灯時間」の半分”を導出
							if (dataInfo.Lamp4.Threshold != null)
							{
								if ((dataInfo.Lamp4.Threshold.Error - dataInfo.Lamp4.Time) >= 0)
								{
									//今回の仕様においてはマイナス値は認めない
                                    lampStatus4.RemainTime = ConvertDoubleToString(dataInfo.Lamp4.Threshold.Error - dataInfo.Lamp4.Time);
								}
								else
								{
									lampStatus4.RemainTime = "-1";
								}
								
                                // The Lamp4 hour fields are written only when lamp 4 exists and
                                // has a threshold. Otherwise they keep earlier values.
                                projInfo.Lamp4WarningHour = ConvertDoubleToString(dataInfo.Lamp4.Threshold.Warning);
                                projInfo.Lamp4ErrorHour = ConvertDoubleToString((dataInfo.Lamp4.Threshold.Error + dataInfo.Lamp4.Threshold.Warning) / 2);
                                projInfo.Lamp4LifeTime = ConvertDoubleToString(dataInfo.Lamp4.Threshold.Error);
							}
							else
							{
								lampStatus4.RemainTime = "---";
							}
							projInfo.Lamp4Status = lampStatus4;
						}
						else
						{
							lampStatus4.Status = string.Empty;
                            lampStatus4.UsedTime = -1;
                            lampStatus4.RemainTime = string.Empty;
                            projInfo.Lamp4Status = null;
						}
					}

                    //入力信号情報
                    if (modelInfo.InputSignal != 0)
                    {
                        // The input signal is read when the model flag is non-zero, or else when
                        // projInfo's own category is FlatPanel. Both paths use the same
                        // empty-to-"---" rule. This test uses projInfo.CategoryStatus cast to int,
                        // while the geometry and contents-name steps further down test
                        // modelInfo.CategoryStatus.
                        if (dataInfo.InputSignal != string.Empty)
                        {
                            projInfo.SourceSignal = dataInfo.InputSignal;                            
                        }
                        else
                        {
                            projInfo.SourceSignal = "---";
                        }
                    }
                    else if (projInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
                    {
                        if (dataInfo.InputSignal != string.Empty)
                        {
                            projInfo.SourceSignal = dataInfo.InputSignal;
                        }
                        else
                        {
                            projInfo.SourceSignal = "---";
                        }                    
                    }
                    else
                    {
                        projInfo.SourceSignal = "---";
                    }
                    

                    //Lamp Output
                    if (modelInfo.LampOutput != 0)
                    {
                        // LampPower is preferred. OperatingMode is used only when LampPower is
                        // empty or "---". Both are tested against "---" as well as empty. Example:
                        // LampPower "---" and OperatingMode "M1" give LampOutput "M1". When both
                        // are blank or "---", the result is "---".
                        if (dataInfo.LampPower != string.Empty && dataInfo.LampPower != "---")
                        {
                          projInfo.LampOutput = dataInfo.LampPower;
                        }
                        else if (dataInfo.OperatingMode != string.Empty && dataInfo.OperatingMode != "---")
                        {
                           projInfo.LampOutput = dataInfo.OperatingMode;
                        }
                        else
                        {
                            projInfo.LampOutput = "---";
                        }
                    }
                    else
                    {
                        projInfo.LampOutput = "---";
                    }

                    //Subマイコンバージョン情報
                    if (modelInfo.SubSoftVer != 0)
                    {
                        if (dataInfo.SubVersion != string.Empty)
                        {
                            // The sub version is shown only for models whose SubSoftVer flag is
                            // non-zero. Otherwise it is always "---", even if the record carries a
                            // value.
                            projInfo.SubMicomVersion = dataInfo.SubVersion;
                        }
                        else
                        {
                            projInfo.SubMicomVersion = "---";
                        }
                    }
                    else
                    {
                        projInfo.SubMicomVersion = "---";
                    }

                    //CC
                    if (modelInfo.CcSetting != 0)
                    {
                        string ccinfo = "---";
                        // "0" maps to OFF and "1" to "4" map to CC1 to CC4. Anything else,
                        // including an empty string, stays "---".
                        switch (dataInfo.ClosedCaption)
                        {
                            case "0":
                                ccinfo = "OFF";
                                break;
                            case "1":
                                ccinfo = "CC1";
                                break;
                            case "2":
                                ccinfo = "CC2";
                                break;
                            case "3":
                                ccinfo = "CC3";
                                break;
                            case "4":
                                ccinfo = "CC4";
                                break;
                            default:
                                ccinfo = "---";
                                break;
                        }
                        projInfo.ClosedCaption = ccinfo;
                    }
                    else
                    {
                        projInfo.ClosedCaption = "---";
                    }

                    //故障診断
                    string selfDiag = string.Empty;
                    // The self-diagnosis text is produced only when the model flag is non-zero.
                    // When the flag is zero, SelfDiagnosis is not written at all and keeps its
                    // previous value.
                    if (modelInfo.SelfDiagnoses != 0)
                    {
                        // Any non-zero flag up to 2, including a negative one, uses the
                        // binary-to-hex conversion below. Larger flags pass the record string
                        // through unchanged.
                        if (modelInfo.SelfDiagnoses <= 0x02)
                        {
                            if (dataInfo.SelfDiag.Length <= 128)
                            {
                                // The string is read in 8-character groups, and integer division
                                // drops any tail shorter than 8. Example: "0000000111111111" is
                                // the groups "00000001" (1) and "11111111" (255), giving "01FF". A
                                // 20-character string gives two groups and its last 4 characters
                                // are ignored. Strings over 128 characters are kept raw.
                                for (int count = 0; count < (dataInfo.SelfDiag.Length / 8); count++)
                                {
                                    // Convert.ToInt32 with base 2 accepts only 0 and 1 characters.
                                    // Any other character throws and the outer catch ends the
                                    // update. "X2" formats the value as two uppercase hex digits,
                                    // so 10 becomes "0A".
                                    int tmp = Convert.ToInt32(dataInfo.SelfDiag.Substring((count * 8), 8), 2);
                                    selfDiag += tmp.ToString("X2");
                                }                             
                            }
                            else
                            {
                                //16進数2桁以外の場合はそのまま表示
                                selfDiag = dataInfo.SelfDiag;  
                            }
                            
                        }
                        else
                        {
                            // For flags above 2, the record's string is stored unchanged.
                            selfDiag = dataInfo.SelfDiag;
                        }

                        projInfo.SelfDiagnosis = selfDiag;
                    }

                    //Wireless設定
                    if (modelInfo.WirelessSetting != 0)
                    {
                        string wStatus = "---";
                        // Eight five-digit codes map to names. Any other code, including an empty
                        // string, gives "---".
                        switch (dataInfo.WirelessSetting)
                        {
                            case "00000":
                                wStatus = "DISABLE";
                                break;
                            case "00005":
                                wStatus = "USER1";
                                break;
                            case "00006":
                                wStatus = "USER2";
                                break;
                            case "00007":
                                wStatus = "USER3";
                                break;
                            case "00011":
                                wStatus = "S-DIRECT";
                                break;
                            case "00012":
                                wStatus = "M-DIRECT";
                                break;
                            case "00013":
                                wStatus = "SIMPLE";
                                break;
                            case "00014":
                                wStatus = "ENABLE";
                                break;
                            default:
                                wStatus = "---";
                                break;
                        }
                        projInfo.WirelessSetting = wStatus;

                    }
                    else
                    {
                        projInfo.WirelessSetting = "---";
                    }


                    //製造番号
                    if (modelInfo.SerialNumber != 0)
                    {
                        // A non-empty serial is stored only while InfoStatus is OK or
                        // MODEL_DIFFERENT. For any other status, the serial from an earlier update
                        // is kept. An empty serial always becomes "---".
                        if (dataInfo.SerialNumber != string.Empty)
                        {
                            if (projInfo.InfoStatus == EnuInfoStatus.OK ||
                                projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT)
                            {
                                projInfo.SerialNumber = dataInfo.SerialNumber;
                            }
                        }
                        else
                        {
                            projInfo.SerialNumber = "---";
                        }
                    }
                    else
                    {
                        projInfo.SerialNumber = "---";
                    }

                    //ECOレベル対応
                    if (modelInfo.EcoSupport == EnuEcoSupport.Supporting)
                    {
                        // ConvertEcoLevel turns the record's setting into the stored number. -1
                        // marks a model without eco support.
                        projInfo.EcoLevel = ConvertEcoLevel(dataInfo.EcoSettingLevel);
                    }
                    else
                    {
                        projInfo.EcoLevel = -1;
                    }
                    //Image配信状態
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                    {
                        // This step runs only for a connected device. An unsupported model, or one
                        // of the listed statuses, forces NO_INFO. A disconnected device's
                        // ImageDistState is not touched by this path at all.
                        if (modelInfo.ImageDistSupport == EnuImageDistSupport.NotSupporting ||
                            projInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT ||
                            projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR ||
                            projInfo.InfoStatus == EnuInfoStatus.NO_INFO)
                        {
                            projInfo.ImageDistState = EnuImageDistState.NO_INFO;
                        }
                        else if (projInfo.InputInfo != EnuInputInfos.NETWORK)
                        {
                            //Image配信カテゴリで入力状態がNETWORK以外の場合は無信号
                            if (projInfo.ImageDistState != EnuImageDistState.NO_INFO)
                            {
                                // A non-network input lowers the state to NO_IMAGE only when it is
                                // not already NO_INFO. Example: DISP_IMAGE becomes NO_IMAGE, while
                                // NO_INFO stays NO_INFO.
                                projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }
                        }
                        else if (modelInfo.ImageDistSupport == EnuImageDistSupport.SupportingWithConfirmation)
                        {                            
                            //画像配信情報取得（画像表示状態はサムネイルが表示されていたら画像表示状態ON、薄いグレー画像ならOFF）
                            int iPresentFileNo = 0;
                            // The current state is copied into a local variable and passed by ref.
                            // projInfo is changed only through the rules below, never straight
                            // from the call.
                            EnuImageDistState ImageDistState = projInfo.ImageDistState;
                            if (_BRIRORENCommand.GetImgCondition( projInfo, modelInfo, ref iPresentFileNo, ref ImageDistState))
                            {
                                // DISP_IMAGE from the query is always taken. NO_IMAGE is taken
                                // only when the stored state is not NO_INFO, so a NO_INFO state is
                                // not lowered by this path. A failed query (false) sets NO_IMAGE
                                // unconditionally.
                                if (ImageDistState == EnuImageDistState.DISP_IMAGE)
                                {
                                    projInfo.ImageDistState = ImageDistState;
                                }
                                else if ((ImageDistState == EnuImageDistState.NO_IMAGE) && (projInfo.ImageDistState != EnuImageDistState.NO_INFO))
                                {                                    
                                    projInfo.ImageDistState = ImageDistState;
                                }
                            }
                            else
                            {
                                projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }
                        }
                        else
                        {
                            //電源OFFの時は無信号
                            if ( (projInfo.PowerInfo != EnmPowerInfos.POWER_ON) &&
                                (projInfo.ImageDistState != EnuImageDistState.NO_INFO) )
                            {
                                // For models that need no confirmation, anything other than
                                // POWER_ON lowers a known state to NO_IMAGE. Example:
                                // POWER_COOLING with DISP_IMAGE gives NO_IMAGE, while POWER_ON
                                // with DISP_IMAGE is left unchanged.
                                projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }

                            //配信状態不明ならば無信号
                            if (projInfo.ImageDistState == EnuImageDistState.NO_INFO)
                            {
                                // After the two checks, the state on this path is never NO_INFO:
                                // an unknown state becomes NO_IMAGE whatever the power state is.
                                projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }
                        }
                    }

                    //サイネージ設定対応
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                    {
                        if (modelInfo.SignageSupport == (int)EnuSignageSupport.Supporting)
                        {
                            // The setting is set to "---" before the query, so it shows "---"
                            // whenever the query fails. A playback status of 0 gives "Stop" and
                            // any other value gives "Play". A disconnected device keeps its
                            // earlier SignageSetting.
                            projInfo.SignageSetting = "---";

                            int iFilePlayStatus = 0;
                            int iPresentFileNo = 0;
                            int iTotalFileNumber = 0;
                            //再生状態取得
                            if (_BRIRORENCommand.GetSignageSetting(projInfo, modelInfo, ref iFilePlayStatus,ref iPresentFileNo,ref iTotalFileNumber))
                            {
                                //0=ストップ、0以外再生
                                if (iFilePlayStatus == 0)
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
                        else
                        {
                            //非対応機種なら"---"
                            projInfo.SignageSetting = "---";
                        }
                    }

                    //コンテンツリスト対応
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                    {
                        if (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting)
                        {
                            // Contents are fetched again only when the record's Contents is empty.
                            // The result goes through the same MPM/MPS parsing as above, including
                            // the six-character minimum for Substring. An empty fetched result
                            // leaves master and group unchanged.
                            if (dataInfo.Contents == string.Empty)
                            {
                                //コンテンツリスト取得し直し(Contents無くなってるけど)
                                string tmpStr = _BRIRORENCommand.GetFlatContentsUSBMediaInfo(projInfo, true);
                                projInfo.FP_UsbInfo = tmpStr;

                                if (projInfo.FP_UsbInfo != null && projInfo.FP_UsbInfo != string.Empty)
                                {
                                    //マルチプロジェクションモード判定
                                    if (projInfo.FP_UsbInfo.IndexOf("MPM") >= 0)
                                    {
                                        projInfo.FP_MasterSetting = true;
                                        projInfo.FP_MultiGroup = projInfo.FP_UsbInfo.Substring(3, 3);

                                    }
                                    else if (projInfo.FP_UsbInfo.IndexOf("MPS") >= 0)
                                    {
                                        projInfo.FP_MasterSetting = false;
                                        projInfo.FP_MultiGroup = projInfo.FP_UsbInfo.Substring(3, 3);
                                    }
                                    else
                                    {
                                        projInfo.FP_MasterSetting = false;
                                        projInfo.FP_MultiGroup = string.Empty;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // A connected model without content-list support is always cleared to
                            // non-master with no group. This overrides whatever the earlier parse
                            // of the record's contents set.
                            projInfo.FP_MasterSetting = false;
                            projInfo.FP_MultiGroup = string.Empty;
                        }
                    }

                    //ジオメトリ対応
                    if ((dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect) &&
                        (modelInfo.CategoryStatus == EnuCategoryStatus.Projector))
                    {
                        // A temporary info object carries only the address, credentials and model
                        // name into the geometry query. The raw code is read back from it, so
                        // projInfo receives only the mapped text.
                        ClsProjectorInfo tmpProjInfo = new ClsProjectorInfo(); 
                        tmpProjInfo.IPAddress = projInfo.IPAddress;
                        tmpProjInfo.User = projInfo.User;
                        tmpProjInfo.Password = projInfo.Password;
                        tmpProjInfo.ModelName = projInfo.ModelName;

                        //Geometory情報取得
                        _BRIRORENCommand.GetNTControlGeoMetory(tmpProjInfo, modelInfo, true);

                        string strGeometory = tmpProjInfo.GeometoryStatus;

                        //現在使用中のジオメトリモード
                        if (strGeometory == "00000")
                        {
                            // Seven codes map to mode names. Any other code gives "---", and so
                            // does a query that leaves the status unset.
                            projInfo.GeometoryStatus = "OFF";
                        }
                        else if (strGeometory == "00001")
                        {
                            projInfo.GeometoryStatus = "KEYSTONE";
                        }
                        else if (strGeometory == "00002")
                        {
                            projInfo.GeometoryStatus = "CURVED";
                        }
                        else if (strGeometory == "00003")
                        {
                            projInfo.GeometoryStatus = "PC1";
                        }
                        else if (strGeometory == "00004")
                        {
                            projInfo.GeometoryStatus = "PC2";
                        }
                        else if (strGeometory == "00005")
                        {
                            projInfo.GeometoryStatus = "PC3";
                        }
                        else if (strGeometory == "00010")
                        {
                            projInfo.GeometoryStatus = "CORNER CORRECTION";
                        }
                        else
                        {
                            projInfo.GeometoryStatus = "---";
                        }
                        // The temporary object is disposed once its value has been copied out.
                        tmpProjInfo.Dispose();
                    }
                    else
                    {
                        projInfo.GeometoryStatus = "---";
                    }

                    //コンテンツ名
                    if ((dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect) &&
                        (modelInfo.CategoryStatus == EnuCategoryStatus.FlatPanel) &&
                        (modelInfo.ContentListSupport == (int)EnuContentListSupport.Supporting))
                    {
                        // A temporary object is used for the contents name too. It is queried only
                        // for connected flat-panel models with content-list support; every other
                        // case shows "---".
                        ClsProjectorInfo tmpProjInfo = new ClsProjectorInfo(); 
                        tmpProjInfo.IPAddress = projInfo.IPAddress;
                        tmpProjInfo.User = projInfo.User;
                        tmpProjInfo.Password = projInfo.Password;
                        tmpProjInfo.ModelName = projInfo.ModelName;

                        //コンテンツ名取得
                        _BRIRORENCommand.GetNTControlContentsName(tmpProjInfo, modelInfo, true);
                        projInfo.FPContentsNameInfo = tmpProjInfo.FPContentsNameInfo;
                        tmpProjInfo.Dispose();
                    }
                    else
                    {
                        projInfo.FPContentsNameInfo = "---";
                    }

                    // CommandResponseの保存
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                    {
                        string str = string.Empty;
                        // Only connected devices are queried. This call receives projInfo itself
                        // rather than a temporary copy, unlike the geometry and contents-name
                        // steps.
                        _BRIRORENCommand.GetNTControlCommandResponse(projInfo, false, out str);
                    }
                }
                else
                {                    
                    // A model missing from the model list gets fixed placeholders for the
                    // model-gated fields. SelfDiagnosis is the exception: it takes the record
                    // string raw, without the binary-to-hex step. ImageDistState is forced to
                    // NO_INFO. GeometoryStatus and FPContentsNameInfo are not written on this
                    // path.
                    projInfo.LampSelect = "---";
                    projInfo.SourceSignal = "---";
                    projInfo.LampOutput = "---";
                    projInfo.SubMicomVersion = "---";
                    projInfo.ClosedCaption = "---";
                    projInfo.SelfDiagnosis = dataInfo.SelfDiag;
                    projInfo.WirelessSetting = "---";             //"Wireless設定"
                    projInfo.SerialNumber = "---";
                    projInfo.EcoLevel = -1;
                    projInfo.ImageDistState = EnuImageDistState.NO_INFO;
                    projInfo.SignageSetting = "---";
                    
                    // Without a model entry, all four lamps are read from the record regardless of
                    // any lamp setting. RemainTime is always "---", and the warning, error and
                    // life hour fields are not written.
                    ClsLampStatus lampStatus1 = new ClsLampStatus();
                    //光源1
                    if (dataInfo.Lamp1.IsExist)
                    {
                        if (dataInfo.Lamp1.IsOn)
                        {
                            lampStatus1.Status = "ON";
                        }
                        else
                        {
                            lampStatus1.Status = "OFF";
                        }

                        lampStatus1.UsedTime = (int)dataInfo.Lamp1.Time;
                        
						// PJMI非対応機種では情報が取得出来ない為"---"とする。

                        lampStatus1.RemainTime = "---";
                        
                        projInfo.Lamp1Status = lampStatus1;
                    }
                    else
                    {
                        lampStatus1.Status = string.Empty;
                        lampStatus1.UsedTime = -1;
                        lampStatus1.RemainTime = string.Empty;
                        projInfo.Lamp1Status = null;
                    }

                    ClsLampStatus lampStatus2 = new ClsLampStatus();
                    //光源2
                    if (dataInfo.Lamp2.IsExist)
                    {
                        if (dataInfo.Lamp2.IsOn)
                        {
                            lampStatus2.Status = "ON";
                        }
                        else
                        {
                            lampStatus2.Status = "OFF";
                        }

                        lampStatus2.UsedTime = (int)dataInfo.Lamp2.Time;
                        
						// PJMI非対応機種では情報が取得出来ない為"---"とする。

                        lampStatus2.RemainTime = "---";
                        
                        projInfo.Lamp2Status = lampStatus2;
                    }
                    else
                    {
                        lampStatus2.Status = string.Empty;
                        lampStatus2.UsedTime = -1;
                        lampStatus2.RemainTime = string.Empty;
                        projInfo.Lamp2Status = null;
                    }

                    ClsLampStatus lampStatus3 = new ClsLampStatus();
                    //光源3
                    if (dataInfo.Lamp3.IsExist)
                    {
                        if (dataInfo.Lamp3.IsOn)
                        {
                            lampStatus3.Status = "ON";
                        }
                        else
                        {
                            lampStatus3.Status = "OFF";
                        }
                        lampStatus3.UsedTime = (int)dataInfo.Lamp3.Time;
                        
						// PJMI非対応機種では情報が取得出来ない為"---"とする。
						
                        lampStatus3.RemainTime = "---";
                        
                        projInfo.Lamp3Status = lampStatus3;
                    }
                    else
                    {
                        lampStatus3.Status = string.Empty;
                        lampStatus3.UsedTime = -1;
                        lampStatus3.RemainTime = string.Empty;
                        projInfo.Lamp3Status = null;
                    }

                    ClsLampStatus lampStatus4 = new ClsLampStatus();
                    //光源4
                    if (dataInfo.Lamp4.IsExist)
                    {
                        if (dataInfo.Lamp4.IsOn)
                        {
                            lampStatus4.Status = "ON";
                        }
                        else
                        {
                            lampStatus4.Status = "OFF";
                        }

                        lampStatus4.UsedTime = (int)dataInfo.Lamp4.Time;
                        
						// PJMI非対応機種では情報が取得出来ない為"---"とする。

                        lampStatus4.RemainTime = "---";
                        
                        projInfo.Lamp4Status = lampStatus4;
                    }
                    else
                    {
                        lampStatus4.Status = string.Empty;
                        lampStatus4.UsedTime = -1;
                        lampStatus4.RemainTime = string.Empty;
                        projInfo.Lamp4Status = null;
                    }
                    // Only a connected device is asked for the PJLink response, and the call is
                    // given projInfo directly.
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect)
                    {
                        //画像投影ON/OFF
                        _BRIRORENCommand.GetPJLinkCommandResponse(projInfo);
                    }
                }
                 

                // The profile step runs when the caller forces it or when projInfo's category is
                // PJMI. It also needs a connected device whose model IsHopedModelInfo accepts.
                if (bPjmiUpdate || 
					projInfo.CategoryStatus == (int)EnuCategoryStatus.PJMI)
                {
                    //機種情報一覧に存在しない機種は実施しない
                    if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect &&
                        _BRIRORENDataControl.IsHopedModelInfo(projInfo))
                    {
                        // A profile is requested only when at least one of user or password is
                        // non-empty.
                        if ( projInfo.User != string.Empty || 
                             projInfo.Password != string.Empty)
                        {
                            ClsProjectorProfile projProfile;
							string[] itemList = new string[4];
                            int errLine = 0;
                            // Only a true result adds the fetched profile to the model info. A
                            // false result adds nothing and the update carries on to the route
                            // step.
                            if (_BRIRORENCommand.GetProjectorProfile(projInfo, out projProfile, out itemList, out errLine))
                            {
                                _BRIRORENDataControl.ModelInfo.AddProjectorProfile(projProfile);
                            }
                        }
                    }
                }
                
                //Route情報を取得できていない場合（前回エラーの際はトレースしない）
                if (dataInfo.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.Connect &&
                    projInfo.LstRouteEntry.Count == 0)
                {
                    //Default hops=10 timeout=1s
                    List<TracertEntry> _listEntries = new List<TracertEntry>();

                    // A trace runs only for a connected device with no stored route entries. Once
                    // a non-empty route is stored, later updates skip this block.
                    int _maxHopID = 0;

                    // Each entry is copied field by field into a new TracertEntry, so the stored
                    // list holds its own objects. The highest HopID seen is tracked as the list
                    // grows.
                    foreach (TracertEntry tracert in Tracert(projInfo.IPAddressStr, 10, 1000))
                    {
                        TracertEntry tempRoute = new TracertEntry();

                        tempRoute.Address = tracert.Address;
                        tempRoute.HopID = tracert.HopID;
                        tempRoute.Hostname = tracert.Hostname;
                        tempRoute.HostIP = tracert.HostIP;
                        tempRoute.ReplyStatus = tracert.ReplyStatus;
                        tempRoute.ReplyTime = tracert.ReplyTime;

                        //Add to List
                        _listEntries.Add(tempRoute);

                        if (_maxHopID < tempRoute.HopID)
                        {
                            _maxHopID = tempRoute.HopID;
                        }

                        // The first timed-out hop is added to the list and then ends the trace.
                        // Example: replies from hops 1 to 3 and a timeout at hop 4 store four
                        // entries with RouteMaxHopID 4.
                        if (tempRoute.ReplyStatus == System.Net.NetworkInformation.IPStatus.TimedOut)
                        {
                            break;
                        }
                    }
                    // The stored route is cleared before anything is added, so entries from an
                    // earlier trace are never mixed with this one.
                    projInfo.RouteMaxHopID = 0;
                    projInfo.LstRouteEntry.Clear();
                    
                    //トレース結果が0以上を保存
                    if (_maxHopID > 0)
                    {
                        // Entries are stored only if some hop had a HopID above 0. With no hops,
                        // the list stays empty and RouteMaxHopID 0, so the next connected update
                        // traces again. The data store update below runs in both cases, so an
                        // empty result is written there too.
                        for (int i = 0; i < _listEntries.Count; i++)
                        {
                            projInfo.LstRouteEntry.Add(_listEntries[i]);
                        }
                        projInfo.RouteMaxHopID = _maxHopID;
                    }

                    //画面に反映するためDBを更新する
                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorRouteEntry(projInfo);
                }
            }
            catch
            {
            }
        }
    }
}
