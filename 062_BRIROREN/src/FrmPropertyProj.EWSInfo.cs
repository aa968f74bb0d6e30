/*
 * Copies one status snapshot of a projector, delivered as a RemoteProjectorInfo by the aliased
 * remote-interface library, into the form's shared _ProjInfo record, then hands the record to
 * UpdateProjData(true). UpdateEWStoProj walks the snapshot section by section: connection and
 * power states become local enums, empty strings mostly become the placeholder "---", and
 * temperature and fan parts are routed by part ID into fixed fields or numbered slots. Lamp,
 * signal and setting fields are filled only as far as the model entry looked up from _DataControl
 * allows. When the connection status is OK it also queries image distribution, signage and
 * geometry state through the shared static _BRIRORENCommand object. Any exception ends the walk
 * early and skips the final UpdateProjData call, leaving whatever fields were already written in
 * _ProjInfo.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Library = TALTEREL.RemoteInterface;
using BradeFen;


namespace BRIROREN
{
    /// <summary>
    /// プロジェクターの詳細情報入力ボードの動作を制御するクラスです。
    /// </summary>
    public partial class FrmPropertyProj : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// Fills _ProjInfo from one snapshot and returns nothing; its results are the side effects
        /// on _ProjInfo. The model entry is looked up first from info.ModelName and may be null,
        /// which sends lamp, signal and setting handling to a reduced branch near the end. The
        /// steps run in a fixed order because later ones read what earlier ones wrote: InfoStatus
        /// feeds the password check, PowerInfo and InputInfo feed the image distribution logic, and
        /// ModelName is copied into the geometry query.
        /// </summary>
        private void UpdateEWStoProj(Library.Data.RemoteProjectorInfo info)
        {
            // The whole body sits in one try with an empty catch, so a throw anywhere, for example
            // int.Parse on a non-integer temperature or Substring on a short USB string, stops
            // processing at that point. UpdateProjData(true) at the end is then never reached, and
            // fields assigned before the throw remain changed in _ProjInfo.
            try
            {
                // EwsInfoから取得するもの：
                // ConnectAccessWaitTime, Developer, CategoryStatus, ModelName, HClock,
                // VClock, PowerInfo, AVMuteInfo, OtherInfo, ErrorInfo, ACVoltage,
                // SetRunTime, PowerOnCount, InputTemperature, OpticalModuleTemp, 
                // OutputTemperature, OutputLD1Temp, OutputLD2Temp, OutputLD3Temp, 
                // OutputLD4Temp, InputAirWarningTemp, OpticalModuleWarningTemp, 
                // OutputAirWarningTemp, OutputAirWarningLD1Temp, OutputAirWarningLD2Temp, 
                // OutputAirWarningLD3Temp, OutputAirWarningLD4Temp, InputAirErrorTemp, 
                // OpticalModuleErrorTemp, OutputAirErrorTemp, OutputAirErrorLD1Temp, 
                // OutputAirErrorLD2Temp, OutputAirErrorLD3Temp, OutputAirErrorLD4Temp,
                // OSDSetting, PowerSaveSetting, InputChannel, FP_UsbInfo, FP_MasterSetting,
                // FP_MultiGroup, FP_UsbMemoryTotal, FP_UsbMemoryUsed, FP_UsbMemoryNotUsed,
                // FP_UsbMemoryStatus, FP_FanStatus, LD1RemainTime, LD2RemainTime,
                // LampSelect, LampOutput, SerialNumber, InputSignal, SubMicomVersion, 
                // WirelessSetting, NotSetPassword
               
                ClsBRIRORENModelInfo model = _DataControl.ModelInfo.GetModelInfo( info.ModelName );

                //EWS情報からの取得データのクリア
                _ProjInfo.ConnectAccessWaitTime = string.Empty;

                // The connect status is mapped one to one onto EnuInfoStatus. A status value not
                // listed here leaves InfoStatus at whatever it held from an earlier update, since
                // no else branch resets it.
                if(info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.OK)
                {
                    // OK is the only status under which the image, signage and geometry queries
                    // further down can run, because those blocks test info.ConnectStatus for OK
                    // directly.
                    _ProjInfo.InfoStatus = EnuInfoStatus.OK;
                }
                else if(info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.NetworkError)
                {
                    // A network error also marks the image distribution state as unavailable if
                    // that block is ever reached with this InfoStatus.
                    _ProjInfo.InfoStatus = EnuInfoStatus.NETWORK_ERROR;
                }
                else if (info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.AuthenticationError)
                {
                    // This value triggers the initial-password check just below; no other status
                    // does.
                    _ProjInfo.InfoStatus = EnuInfoStatus.AUTHENTICATION_ERROR;
                }
                else if (info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.InformationError)
                {
                    // InformationError is the only status that carries a wait time; for every
                    // other status ConnectAccessWaitTime stays at the empty string it was cleared
                    // to just before this chain.
                    _ProjInfo.InfoStatus = EnuInfoStatus.INFORMATION_ERROR;
                    // The wait time is copied as given, with no "---" substitution, so an empty
                    // ConnectStatusWaitTime stays empty.
                    _ProjInfo.ConnectAccessWaitTime = info.ConnectStatusWaitTime;
                }
                else if (info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.ModelDifferent)
                {
                    // MODEL_DIFFERENT is one of the states that force ImageDistState to NO_INFO
                    // when the distribution block is entered.
                    _ProjInfo.InfoStatus = EnuInfoStatus.MODEL_DIFFERENT;
                }

                // The flag is reset on every update so that a previously detected unset password
                // does not persist once the authentication error clears.
                _ProjInfo.NotSetPassword = false;
                // The initial-password probe is made only after an authentication failure, which
                // keeps that extra request off normal updates.
                if(_ProjInfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR)
                {
                    // CheckSetInitialPassword is called with the stored IP address string and
                    // compared with exactly 1; any other return value, including error results,
                    // leaves NotSetPassword false.
                    if(CheckSetInitialPassword(_ProjInfo.IPAddressStr) == 1)
                    {
                        // True here tells the rest of the form that the authentication failure
                        // came from a device whose password has not been set, rather than a wrong
                        // one.
                        _ProjInfo.NotSetPassword = true;
                    }
                }

                // An empty model name from the snapshot is replaced by "---" in _ProjInfo; the
                // model lookup above still used the raw, possibly empty, name.
                if (info.ModelName != string.Empty)
                {
                    // ModelName is later copied into the geometry query object, so this value is
                    // what that query sees.
                    _ProjInfo.ModelName = info.ModelName;
                }
                else
                {
                    // "---" is the display placeholder used throughout this method for a missing
                    // value.
                    _ProjInfo.ModelName = "---";
                }
                // The manufacturer string is stored under Developer; only the exact empty string
                // is replaced, so whitespace passes through unchanged.
                if (info.Manufacturer != string.Empty)
                {
                    // The value is copied without trimming or validation.
                    _ProjInfo.Developer = info.Manufacturer;
                }
                else
                {
                    // Same placeholder rule as the model name.
                    _ProjInfo.Developer = "---";
                }

                // Each library power state maps to one EnmPowerInfos value; a state not listed
                // leaves PowerInfo as it was from the previous update.
                if (info.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.PowerOn)
                {
                    // POWER_ON is the only value under which the fallback image distribution
                    // branch keeps a non-NO_INFO state; every other power state forces NO_IMAGE
                    // there.
                    _ProjInfo.PowerInfo = EnmPowerInfos.POWER_ON;
                }
                else if (info.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.PowerOff)
                {
                    // Power off also counts as "not on" in the image distribution fallback.
                    _ProjInfo.PowerInfo = EnmPowerInfos.POWER_OFF;
                }
                else if (info.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.Warmup)
                {
                    // Warm-up is treated like any non-on state by the later image logic.
                    _ProjInfo.PowerInfo = EnmPowerInfos.POWER_WARMUP;
                }
                else if (info.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.CoolDown)
                {
                    // Cool-down maps to POWER_COOLING, likewise not on for the image logic.
                    _ProjInfo.PowerInfo = EnmPowerInfos.POWER_COOLING;
                }
                else if (info.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.NoInfo)
                {
                    // NO_INFO is stored when the device reported no power state at all.
                    _ProjInfo.PowerInfo = EnmPowerInfos.NO_INFO;
                }
               
                // The frequency string holds two values separated by a slash, or the literal "---"
                // when absent; only that exact placeholder skips the split.
                if (info.SignalFreq.SignalFreq != "---")
                {
                    // Split on '/' yields the horizontal part first and the vertical part second,
                    // e.g. "31.47/59.94" gives "31.47" and "59.94".
                    string[] infos = info.SignalFreq.SignalFreq.Split('/');
                    // Index 0 is taken as the horizontal clock.
                    _ProjInfo.HClock = infos[0];
                    // Index 1 requires a slash in the string; a value without one makes infos a
                    // one-element array and this line throws, ending the update through the outer
                    // catch.
                    _ProjInfo.VClock = infos[1];
                }
                else
                {
                    // Both clocks share the placeholder when no frequency was reported.
                    _ProjInfo.HClock = "---";
                    // VClock is set together with HClock so the pair is never half-filled.
                    _ProjInfo.VClock = "---";
                }
                

                // Four cases are chosen by which of the two version strings is non-null and
                // non-empty; the combined OtherInfo text names only the parts that are present.
                if (info.MainVersion != null &&
                    info.MainVersion != string.Empty &&
                    info.NetworkVersion != null &&
                    info.NetworkVersion != string.Empty)
                {
                    // With both present, e.g. main "1.00" and network "2.00", OtherInfo becomes
                    // "Version:1.00 Network:2.00".
                    _ProjInfo.OtherInfo = string.Format("Version:{0} Network:{1}", info.MainVersion, info.NetworkVersion);
                    // The separate version fields keep the raw strings for places that need them
                    // individually.
                    _ProjInfo.MainMicomVersion = info.MainVersion;
                    // NetworkMicomVersion is only given a real value in this branch and the
                    // network-only branch.
                    _ProjInfo.NetworkMicomVersion = info.NetworkVersion;
                }
                else if(info.MainVersion != null &&
                        info.MainVersion != string.Empty )
                {
                    // Main version only: OtherInfo reads "Version:1.00" for main "1.00".
                    _ProjInfo.OtherInfo = string.Format("Version:{0}", info.MainVersion);
                    _ProjInfo.MainMicomVersion = info.MainVersion;
                    // The missing half gets the placeholder so the field never keeps an older
                    // value.
                    _ProjInfo.NetworkMicomVersion = "---";
                }
                else if(info.NetworkVersion != null &&
                        info.NetworkVersion != string.Empty)
                {
                    // Network version only: OtherInfo reads "Network:2.00" for network "2.00".
                    _ProjInfo.OtherInfo = string.Format("Network:{0}", info.NetworkVersion);
                    // The main version is marked missing here.
                    _ProjInfo.MainMicomVersion = "---";
                    _ProjInfo.NetworkMicomVersion = info.NetworkVersion;
                }
                else
                {
                    // Neither version present: all three fields fall back to the placeholder.
                    _ProjInfo.OtherInfo = "---";
                    // Main version placeholder.
                    _ProjInfo.MainMicomVersion = "---";
                    // Network version placeholder.
                    _ProjInfo.NetworkMicomVersion = "---";
                }

                // InputVoltage is read through the nested InputVoltage object, which is assumed
                // non-null here; only its string is checked for empty.
                if (info.InputVoltage.InputVoltage != string.Empty)
                {
                    // The voltage text is stored as reported.
                    _ProjInfo.ACVoltage = info.InputVoltage.InputVoltage;
                }
                else
                {
                    // Placeholder for a missing voltage.
                    _ProjInfo.ACVoltage = "---";
                }

                // Total used time feeds two fields that always carry the same value after this
                // block.
                if (info.TotalUsedTime != string.Empty)
                {
                    // SetRunTime receives the raw time string.
                    _ProjInfo.SetRunTime = info.TotalUsedTime;
                    // ProjectorUsedTime mirrors SetRunTime.
                    _ProjInfo.ProjectorUsedTime = info.TotalUsedTime;
                }
                else
                {
                    // Both run-time fields get the placeholder together.
                    _ProjInfo.SetRunTime = "---";
                    _ProjInfo.ProjectorUsedTime = "---";
                }

                // The power-on count is kept as a string; no numeric parsing happens here.
                if (info.PowerOnCount != string.Empty)
                {
                    // Copied as reported.
                    _ProjInfo.PowerOnCount = info.PowerOnCount;
                }
                else
                {
                    // Placeholder when the count is empty.
                    _ProjInfo.PowerOnCount = "---";
                }

                // Error info is a code string copied verbatim when present.
                if (info.ErrorInfo != string.Empty)
                {
                    // No interpretation of the code happens here.
                    _ProjInfo.ErrorInfo = info.ErrorInfo;
                }
                else
                {
                    // An empty error field is stored as "000000" instead of "---", so downstream
                    // code sees a well-formed code rather than the placeholder.
                    _ProjInfo.ErrorInfo = "000000";
                }

                // EwsInfo上の温度情報取得処理：
                // 入力エアー温度, 光モジュール温度, 出力エアー温度, 出力エアーLD1温度, 
                // 出力エアーLD2温度, 出力エアーLD3温度, 出力エアーLD4温度, SetTempDataEWS
                // ※TemperatureList形式
                ClsTemperatureInfo temp = new ClsTemperatureInfo();
                // One default ClsTemperatureInfo is created and the same instance is assigned to
                // all 21 fields below, so every field that no part updates in the loop refers to
                // this one shared object. Fields that a part does update are given their own fresh
                // instances, which keeps the shared default from being written through.
                _ProjInfo.InputAirTemperature = temp;
                // Warning and error thresholds start at the same shared default as the readings.
                _ProjInfo.InputAirWarningTemp = temp;
                _ProjInfo.InputAirErrorTemp = temp;
                // Optical module fields reset to the shared default.
                _ProjInfo.OpticalModuleTemperature = temp;
                _ProjInfo.OpticalModuleWarningTemp = temp;
                _ProjInfo.OpticalModuleErrorTemp = temp;
                // Output-air fields reset to the shared default.
                _ProjInfo.OutputAirTemperature = temp;
                _ProjInfo.OutputAirWarningTemp = temp;
                _ProjInfo.OutputAirErrorTemp = temp;
                // LD1 fields reset; parts T0004, T0008, T0010, T0035, T0044 and T0012 can
                // overwrite them.
                _ProjInfo.OutputAirLD1Temperature = temp;
                _ProjInfo.OutputAirWarningLD1Temp = temp;
                _ProjInfo.OutputAirErrorLD1Temp = temp;
                // LD2 fields reset; parts T0005, T0009, T0011, T0036, T0045 and T0013 can
                // overwrite them.
                _ProjInfo.OutputAirLD2Temperature = temp;
                _ProjInfo.OutputAirWarningLD2Temp = temp;
                _ProjInfo.OutputAirErrorLD2Temp = temp;
                // LD3 fields reset; T0012, T0013 and T0014 all write here.
                _ProjInfo.OutputAirLD3Temperature = temp;
                _ProjInfo.OutputAirWarningLD3Temp = temp;
                _ProjInfo.OutputAirErrorLD3Temp = temp;
                // LD4 fields reset; only T0015 writes here.
                _ProjInfo.OutputAirLD4Temperature = temp;
                _ProjInfo.OutputAirWarningLD4Temp = temp;
                // The YLD, BLD and RLD fields written in the loop are not reset here, so if a
                // later snapshot omits those parts they keep their values from an earlier update.
                _ProjInfo.OutputAirErrorLD4Temp = temp;

                // Each temperature part is routed by PartsId. When two parts in the list map to
                // the same field, the one that appears later in info.Temperature wins, since each
                // assignment replaces the previous one.
                foreach (Library.Data.TemperatureParts tempParts in info.Temperature)
                {
                    // Three fresh objects per part: the reading, the warning threshold and the
                    // error threshold. Despite the names, they are used for whichever sensor the
                    // part ID selects.
                    ClsTemperatureInfo InputAirTemperature = new ClsTemperatureInfo();
                    // Only DegC of the warning object is filled; its DegF keeps whatever the
                    // constructor gives.
                    ClsTemperatureInfo InputAirWarningTemp = new ClsTemperatureInfo();
                    // The error object is likewise filled in degrees Celsius only.
                    ClsTemperatureInfo InputAirErrorTemp = new ClsTemperatureInfo();
                    // settempstr collects the display text for the flat-panel sensor cases.
                    string settempstr = string.Empty;
                    // cvttemp holds each parsed integer before it is copied into the temp data
                    // object.
                    int cvttemp = 0;

                    // Part IDs are matched as exact, case-sensitive strings; unmatched IDs reach
                    // the default case and change nothing.
                    switch (tempParts.PartsId)
                    {
                        // T0001 sets the input-air group of three fields.
                        case "T0001":
                            // Readings come in as strings in both scales and are copied without
                            // conversion.
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            // Thresholds arrive as numbers and are turned into strings with
                            // ConvertDoubleToString so they sit beside the string readings.
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            // The error threshold is stored the same way as the warning threshold.
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Assigning the fresh object replaces the shared default for this
                            // field only.
                            _ProjInfo.InputAirTemperature = InputAirTemperature;
                            _ProjInfo.InputAirWarningTemp = InputAirWarningTemp;
                            _ProjInfo.InputAirErrorTemp = InputAirErrorTemp;

                            // Break ends this part; the loop moves to the next one.
                            break;

                        // T0002 fills the optical module group with the same three-object pattern.
                        case "T0002":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // The local named InputAirTemperature is reused for the optical module
                            // reading.
                            _ProjInfo.OpticalModuleTemperature = InputAirTemperature;
                            _ProjInfo.OpticalModuleWarningTemp = InputAirWarningTemp;
                            _ProjInfo.OpticalModuleErrorTemp = InputAirErrorTemp;

                            // Optical module done.
                            break;

                        // T0003 and T0007 both land in the output-air group; whichever of them
                        // comes later in the list is the one kept.
                        case "T0003":	// OutputAirTemperature
                        case "T0007":	// OutputAirTemperatureOpt
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Output-air reading stored.
                            _ProjInfo.OutputAirTemperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningTemp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorTemp = InputAirErrorTemp;
                            // End of the output-air case.
                            break;

                        // Five IDs share the LD1 group; if several are present the last one in the
                        // list decides the values.
                        case "T0004":	// OutputAirTemperatureLD_CBlue
                        case "T0008":	// OutputAirTemperatureLD1_CBlue_TopYLD
                        case "T0010":	// OutputAirTemperatureLD1_CBlue_BottomBLD
                        case "T0035":	// OutputAirTemperatureLD_R_T
                        case "T0044":	// OutputAirTemperatureLD1_Red
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD1 reading stored.
                            _ProjInfo.OutputAirLD1Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD1Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD1Temp = InputAirErrorTemp;
                            // End of the LD1 case.
                            break;

                        // Five IDs share the LD2 group, with the same last-one-wins rule.
                        case "T0005":	// OutputAirTemperatureLD_C_R
                        case "T0009":	// OutputAirTemperatureLD2_CBlue_TopYLD
                        case "T0011":	// OutputAirTemperatureLD2_CBlue_BottomBLD
                        case "T0036":	// OutputAirTemperatureLD_B_B
                        case "T0045":	// OutputAirTemperatureLD2_Red
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD2 reading stored.
                            _ProjInfo.OutputAirLD2Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD2Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD2Temp = InputAirErrorTemp;
                            // End of the LD2 case.
                            break;

                        // T0012 writes one reading into both the LD1 and LD3 groups, so both
                        // fields refer to the same objects afterwards.
                        case "T0012":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD1 gets the reading first.
                            _ProjInfo.OutputAirLD1Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD1Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD1Temp = InputAirErrorTemp;

                            // LD3 receives the very same instances; changing one later through a
                            // reference would show in the other.
                            _ProjInfo.OutputAirLD3Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD3Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD3Temp = InputAirErrorTemp;

                            // End of T0012.
                            break;

                        // T0013 writes one reading into both the LD2 and LD3 groups.
                        case "T0013":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD2 gets the reading.
                            _ProjInfo.OutputAirLD2Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD2Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD2Temp = InputAirErrorTemp;

                            // LD3 shares the same instances; if T0012 also appears, whichever part
                            // is later in the list owns LD3.
                            _ProjInfo.OutputAirLD3Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD3Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD3Temp = InputAirErrorTemp;

                            // End of T0013.
                            break;

                        // T0014 writes the LD3 group only.
                        case "T0014":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD3 reading stored; T0012 or T0013 later in the list would replace
                            // it.
                            _ProjInfo.OutputAirLD3Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD3Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD3Temp = InputAirErrorTemp;
                            // End of T0014.
                            break;

                        // T0015 is the only source for the LD4 group.
                        case "T0015":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // LD4 reading stored.
                            _ProjInfo.OutputAirLD4Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningLD4Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorLD4Temp = InputAirErrorTemp;

                            // End of T0015.
                            break;

                        // T0039 and T0057 both feed the YLD1 group.
                        case "T0039":	// OutputAirTemperatureLD_Y_T
                        case "T0057":	// OutputAirTemperatureLD_Y_Cent
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // YLD1 fields are not reset before the loop, so without either part
                            // they keep old values.
                            _ProjInfo.OutputAirYLD1Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningYLD1Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorYLD1Temp = InputAirErrorTemp;

                            // End of the YLD1 case.
                            break;

                        // T0040 and T0058 both feed the YLD2 group.
                        case "T0040":	// OutputAirTemperatureLD_Y_B
                        case "T0058":	// OutputAirTemperatureLD_G_Cent
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // YLD2 reading stored.
                            _ProjInfo.OutputAirYLD2Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningYLD2Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorYLD2Temp = InputAirErrorTemp;

                            // End of the YLD2 case.
                            break;

                        // T0041 alone feeds the BLD group.
                        case "T0041":	// OutputAirTemperatureLD_B_Cent
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // BLD reading stored.
                            _ProjInfo.OutputAirBLDTemperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningBLDTemp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorBLDTemp = InputAirErrorTemp;

                            // End of the BLD case.
                            break;

                        // T0042 and T0064 both feed the RLD1 group.
                        case "T0042":	// OutputAirTemperatureLD1_RLD
                        case "T0064":	// OutputAirTemperatureLD_R_Cent
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // RLD1 reading stored.
                            _ProjInfo.OutputAirRLD1Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningRLD1Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorRLD1Temp = InputAirErrorTemp;

                            // End of the RLD1 case.
                            break;

                        // T0043 and T0065 both feed the RLD2 group.
                        case "T0043":	// OutputAirTemperatureLD2_RLD
                        case "T0065":	// OutputAirTemperatureLD_B_Cent2
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // RLD2 reading stored.
                            _ProjInfo.OutputAirRLD2Temperature = InputAirTemperature;
                            _ProjInfo.OutputAirWarningRLD2Temp = InputAirWarningTemp;
                            _ProjInfo.OutputAirErrorRLD2Temp = InputAirErrorTemp;

                            // End of the RLD2 case.
                            break;

                        // Flat-panel sensor slot 0 of the board group, reachable by either of two
                        // part IDs. These cases build an integer pair for storage and a display
                        // string, instead of setting threshold fields.
                        case "FP-115184d8FP_T0001":
                        // The second ID of the pair routes to the same slot, so a later one in the
                        // list overwrites the earlier.
                        case "FP-115184d8FP_T0041":
                            // Readings are copied into the reusable local first so the "---" test
                            // below can inspect them.
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // settempstr is cleared per part so text from a previous part never
                            // carries over.
                            settempstr = string.Empty;
                            // tempdata is declared in this case but its scope covers the whole
                            // switch, so later cases assign to it without redeclaring. Each case
                            // still makes a new instance, so no two slots share one object.
                            ClsTempDataInfo tempdata = new ClsTempDataInfo();
                            // Only when both scales read "---" is the part skipped; if just one of
                            // them does, int.Parse below throws and the outer catch ends the
                            // update.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                // This break leaves only the switch; the slot keeps whatever it
                                // held before and the loop continues with the next part.
                                break;
                            }

                            // The display format depends on the static language flag: English form
                            // "40 degC / 104 degF", Japanese form "40 degC ( 104 degF )".
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                // int.Parse needs a whole-number string such as "40"; "40.5" or an
                                // empty string throws and aborts the update.
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                // The original string, not the parsed number, goes into the
                                // display text, so it appears exactly as the device sent it.
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                // The parsed value goes into the numeric record used for storage.
                                tempdata.DegC = cvttemp;
                                // Fahrenheit is parsed separately; nothing converts one scale into
                                // the other.
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                // English format closes with " degF", giving for example "40 degC
                                // / 104 degF".
                                settempstr += InputAirTemperature.DegF + " degF";
                                // Numeric Fahrenheit stored.
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                // Japanese format opens a parenthesis after the Celsius value.
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                // Numeric Celsius stored the same way as in the English branch.
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                // Closing " degF )" completes e.g. "40 degC ( 104 degF )".
                                settempstr += InputAirTemperature.DegF + " degF )";
                                // Numeric Fahrenheit stored.
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（０番）
                            _ProjInfo.SetFPBoardModuleTempData(0, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(0, settempstr);
                            // Both the numeric record and the display text for slot 0 are set
                            // before leaving.
                            break;
                        // Board slot 1. Unlike every other flat-panel case here, this one has no
                        // language branch and always builds the " / " form, e.g. "40 degC / 104
                        // degF", even when the Japanese flag is set.
                        case "FP-115184d8FP_T0002":
                        case "FP-115184d8FP_T0042":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            settempstr = string.Empty;
                            // A fresh record for slot 1.
                            tempdata = new ClsTempDataInfo();
                            // Same both-"---" skip rule as slot 0.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                // Skipping leaves slot 1 unchanged.
                                break;
                            }
                            // Parsing rules match the other cases: whole numbers only.
                            cvttemp = int.Parse(InputAirTemperature.DegC);
                            // Always the English-style separator for this slot.
                            settempstr += InputAirTemperature.DegC + " degC / ";
                            tempdata.DegC = cvttemp;
                            cvttemp = int.Parse(InputAirTemperature.DegF);
                            // Closes the text with " degF".
                            settempstr += InputAirTemperature.DegF + " degF";
                            tempdata.DegF = cvttemp;

                            //フレアセンサー（１番）
                            _ProjInfo.SetFPBoardModuleTempData(1, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(1, settempstr);
                            // Slot 1 stored in both numeric and text form.
                            break;
                        // Board slot 2, reachable by either of two part IDs, with the
                        // language-dependent format.
                        case "FP-115184d8FP_T0003":
                        case "FP-115184d8FP_T0043":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset for this part.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Both-"---" skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Same English and Japanese formats as slot 0.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（２番）
                            _ProjInfo.SetFPBoardModuleTempData(2, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(2, settempstr);
                            // Slot 2 filled.
                            break;
                        // Board slot 3, two possible part IDs.
                        case "FP-115184d8FP_T0004":
                        case "FP-115184d8FP_T0044":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip when both readings are "---".
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（３番）
                            _ProjInfo.SetFPBoardModuleTempData(3, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(3, settempstr);
                            // Slot 3 filled.
                            break;
                        // Board slot 4, two possible part IDs.
                        case "FP-115184d8FP_T0005":
                        case "FP-115184d8FP_T0045":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（４番）
                            _ProjInfo.SetFPBoardModuleTempData(4, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(4, settempstr);
                            // Slot 4 filled.
                            break;
                        // Board slot 5, two possible part IDs.
                        case "FP-115184d8FP_T0006":
                        case "FP-115184d8FP_T0046":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（５番）
                            _ProjInfo.SetFPBoardModuleTempData(5, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(5, settempstr);
                            // Slot 5 filled.
                            break;
                        // Board slot 6, two possible part IDs.
                        case "FP-115184d8FP_T0007":
                        case "FP-115184d8FP_T0047":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（６番）
                            _ProjInfo.SetFPBoardModuleTempData(6, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(6, settempstr);
                            // Slot 6 filled.
                            break;
                        // Board slot 7, two possible part IDs.
                        case "FP-115184d8FP_T0008":
                        case "FP-115184d8FP_T0048":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（７番）
                            _ProjInfo.SetFPBoardModuleTempData(7, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(7, settempstr);
                            // Slot 7 filled.
                            break;
                        // Board slot 8, two possible part IDs.
                        case "FP-115184d8FP_T0009":
                        case "FP-115184d8FP_T0049":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（８番）
                            _ProjInfo.SetFPBoardModuleTempData(8, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(8, settempstr);
                            // Slot 8 filled.
                            break;
                        // Board slot 9, the last of the ten board slots 0 to 9.
                        case "FP-115184d8FP_T0010":
                        case "FP-115184d8FP_T0050":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //フレアセンサー（９番）
                            _ProjInfo.SetFPBoardModuleTempData(9, tempdata);
                            //表示用文字列
                            _ProjInfo.SetBoardTemp(9, settempstr);
                            // Slot 9 filled; the board group is complete.
                            break;
                        // First of ten intake sensor slots, 0 to 9. Each intake slot has a single
                        // part ID, so it cannot be overwritten by an alias the way board slots
                        // can.
                        case "FP-115184d8FP_T0011":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset for the intake part.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Both-"---" skip rule, leaving intake slot 0 unchanged.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Same English and Japanese display formats as the board slots.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（０番）
                            _ProjInfo.SetFPIntakeTempData(0, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(0, settempstr);

                            // Intake slot 0 stored through the intake-specific setters.
                            break;
                        // Intake slot 1.
                        case "FP-115184d8FP_T0012":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（１番）
                            _ProjInfo.SetFPIntakeTempData(1, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(1, settempstr);
                            // Intake slot 1 stored.
                            break;
                        // Intake slot 2.
                        case "FP-115184d8FP_T0013":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（２番）
                            _ProjInfo.SetFPIntakeTempData(2, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(2, settempstr);
                            // Intake slot 2 stored.
                            break;
                        // Intake slot 3.
                        case "FP-115184d8FP_T0014":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（３番）
                            _ProjInfo.SetFPIntakeTempData(3, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(3, settempstr);
                            // Intake slot 3 stored.
                            break;
                        // Intake slot 4.
                        case "FP-115184d8FP_T0015":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（４番）
                            _ProjInfo.SetFPIntakeTempData(4, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(4, settempstr);
                            // Intake slot 4 stored.
                            break;
                        // Intake slot 5.
                        case "FP-115184d8FP_T0016":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（５番）
                            _ProjInfo.SetFPIntakeTempData(5, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(5, settempstr);
                            // Intake slot 5 stored.
                            break;
                        // Intake slot 6.
                        case "FP-115184d8FP_T0017":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（６番）
                            _ProjInfo.SetFPIntakeTempData(6, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(6, settempstr);
                            // Intake slot 6 stored.
                            break;
                        // Intake slot 7.
                        case "FP-115184d8FP_T0018":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（７番）
                            _ProjInfo.SetFPIntakeTempData(7, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(7, settempstr);
                            // Intake slot 7 stored.
                            break;
                        // Intake slot 8.
                        case "FP-115184d8FP_T0019":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（８番）
                            _ProjInfo.SetFPIntakeTempData(8, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(8, settempstr);
                            // Intake slot 8 stored.
                            break;
                        // Intake slot 9, the last intake slot.
                        case "FP-115184d8FP_T0020":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //吸気フレアセンサー（９番）
                            _ProjInfo.SetFPIntakeTempData(9, tempdata);
                            //表示用文字列
                            _ProjInfo.SetIntakeTemp(9, settempstr);
                            // Intake group complete.
                            break;
                        // First of ten exhaust sensor slots, 0 to 9, stored through the
                        // exhaust-specific setters; one part ID per slot.
                        case "FP-115184d8FP_T0021":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset for the exhaust part.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Both-"---" skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Same display formats as the other groups.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（０番）
                            _ProjInfo.SetFPExhaustTempData(0, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(0, settempstr);
                            // Exhaust slot 0 stored.
                            break;
                        // Exhaust slot 1.
                        case "FP-115184d8FP_T0022":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（１番）
                            _ProjInfo.SetFPExhaustTempData(1, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(1, settempstr);
                            // Exhaust slot 1 stored.
                            break;
                        // Exhaust slot 2.
                        case "FP-115184d8FP_T0023":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（２番）
                            _ProjInfo.SetFPExhaustTempData(2, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(2, settempstr);
                            // Exhaust slot 2 stored.
                            break;
                        // Exhaust slot 3.
                        case "FP-115184d8FP_T0024":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（３番）
                            _ProjInfo.SetFPExhaustTempData(3, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(3, settempstr);
                            // Exhaust slot 3 stored.
                            break;
                        // Exhaust slot 4.
                        case "FP-115184d8FP_T0025":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（４番）
                            _ProjInfo.SetFPExhaustTempData(4, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(4, settempstr);
                            // Exhaust slot 4 stored.
                            break;
                        // Exhaust slot 5.
                        case "FP-115184d8FP_T0026":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（５番）
                            _ProjInfo.SetFPExhaustTempData(5, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(5, settempstr);
                            // Exhaust slot 5 stored.
                            break;
                        // Exhaust slot 6.
                        case "FP-115184d8FP_T0027":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（６番）
                            _ProjInfo.SetFPExhaustTempData(6, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(6, settempstr);
                            // Exhaust slot 6 stored.
                            break;
                        // Exhaust slot 7.
                        case "FP-115184d8FP_T0028":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（７番）
                            _ProjInfo.SetFPExhaustTempData(7, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(7, settempstr);
                            // Exhaust slot 7 stored.
                            break;
                        // Exhaust slot 8.
                        case "FP-115184d8FP_T0029":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（８番）
                            _ProjInfo.SetFPExhaustTempData(8, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(8, settempstr);
                            // Exhaust slot 8 stored.
                            break;
                        // Exhaust slot 9, the last exhaust slot.
                        case "FP-115184d8FP_T0030":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //排気フレアセンサー（９番）
                            _ProjInfo.SetFPExhaustTempData(9, tempdata);
                            //表示用文字列
                            _ProjInfo.SetExhaustTemp(9, settempstr);
                            // Exhaust group complete.
                            break;
                        // First of ten panel sensor slots, 0 to 9, stored through the
                        // panel-specific setters; one part ID per slot.
                        case "FP-115184d8FP_T0031":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset for the panel part.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Both-"---" skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Same display formats as the other groups.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（０番）
                            _ProjInfo.SetFPPanelModuleTempData(0, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(0, settempstr);
                            // Panel slot 0 stored.
                            break;
                        // Panel slot 1.
                        case "FP-115184d8FP_T0032":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（１番）
                            _ProjInfo.SetFPPanelModuleTempData(1, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(1, settempstr);
                            // Panel slot 1 stored.
                            break;
                        // Panel slot 2.
                        case "FP-115184d8FP_T0033":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（２番）
                            _ProjInfo.SetFPPanelModuleTempData(2, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(2, settempstr);
                            // Panel slot 2 stored.
                            break;
                        // Panel slot 3.
                        case "FP-115184d8FP_T0034":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（３番）
                            _ProjInfo.SetFPPanelModuleTempData(3, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(3, settempstr);
                            // Panel slot 3 stored.
                            break;
                        // Panel slot 4.
                        case "FP-115184d8FP_T0035":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（４番）
                            _ProjInfo.SetFPPanelModuleTempData(4, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(4, settempstr);
                            // Panel slot 4 stored.
                            break;
                        // Panel slot 5.
                        case "FP-115184d8FP_T0036":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（５番）
                            _ProjInfo.SetFPPanelModuleTempData(5, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(5, settempstr);
                            // Panel slot 5 stored.
                            break;
                        // Panel slot 6.
                        case "FP-115184d8FP_T0037":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（６番）
                            _ProjInfo.SetFPPanelModuleTempData(6, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(6, settempstr);
                            // Panel slot 6 stored.
                            break;
                        // Panel slot 7.
                        case "FP-115184d8FP_T0038":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（７番）
                            _ProjInfo.SetFPPanelModuleTempData(7, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(7, settempstr);
                            // Panel slot 7 stored.
                            break;
                        // Panel slot 8.
                        case "FP-115184d8FP_T0039":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（８番）
                            _ProjInfo.SetFPPanelModuleTempData(8, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(8, settempstr);
                            // Panel slot 8 stored.
                            break;
                        // Panel slot 9, the last panel slot.
                        case "FP-115184d8FP_T0040":
                            InputAirTemperature.DegC = tempParts.TemperatureC;
                            InputAirTemperature.DegF = tempParts.TemperatureF;
                            InputAirWarningTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Warning);
                            InputAirErrorTemp.DegC = ConvertDoubleToString(tempParts.Threshold.Error);

                            // Text reset.
                            settempstr = string.Empty;
                            tempdata = new ClsTempDataInfo();
                            // Skip rule.
                            if ((InputAirTemperature.DegC == "---") &&
                                (InputAirTemperature.DegF == "---"))
                            {
                                break;
                            }

                            // Language-dependent format.
                            if (!FrmPropertyProj._language_JP)
                            { //英語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC / ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF";
                                tempdata.DegF = cvttemp;
                            }
                            else
                            {
                                //日本語変換
                                cvttemp = int.Parse(InputAirTemperature.DegC);
                                settempstr += InputAirTemperature.DegC + " degC ( ";
                                tempdata.DegC = cvttemp;
                                cvttemp = int.Parse(InputAirTemperature.DegF);
                                settempstr += InputAirTemperature.DegF + " degF )";
                                tempdata.DegF = cvttemp;
                            }
                            //パネルフレアセンサー（９番）
                            _ProjInfo.SetFPPanelModuleTempData(9, tempdata);
                            //表示用文字列
                            _ProjInfo.SetPanelTemp(9, settempstr);
                            // Panel group complete.
                            break;
                        // Part IDs not listed are ignored, so new sensor IDs need their own case
                        // to appear anywhere.
                        default:
                            break;
                    }
                }

                // The OSD setting is reduced to two display values; only the exact string "0"
                // means OFF.
                if (info.OsdMenuSetting != string.Empty)
                {
                    // Exact comparison: "00" or " 0" would fall to ON.
                    if (info.OsdMenuSetting == "0")
                    {
                        // OFF for the single value "0".
                        _ProjInfo.OSDSetting = "OFF";
                    }
                    else
                    {
                        // Any other non-empty value, e.g. "1" or "2", is shown as ON.
                        _ProjInfo.OSDSetting = "ON";
                    }
                }
                else
                {
                    // Placeholder when the setting was not reported.
                    _ProjInfo.OSDSetting = "---";
                }

                // The power-reduction setting is copied as a raw string with no mapping.
                if (info.PowerReductionSetting != string.Empty)
                {
                    // Stored as reported.
                    _ProjInfo.PowerSaveSetting = info.PowerReductionSetting;
                }
                else
                {
                    // Placeholder for a missing setting.
                    _ProjInfo.PowerSaveSetting = "---";
                }

                // Each mute state maps to a fixed two-character code string used elsewhere in the
                // form; any state not listed becomes "---".
                switch (info.AvMuteStatus)
                {
                    case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AvMuteOff:
                        // Code for the mute-off state.
                        _ProjInfo.AVMuteInfo = "21";
                        break;
                    case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.VideoMute:
                        // Code for video mute.
                        _ProjInfo.AVMuteInfo = "11";
                        break;
                    case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AudioMute:
                        // Code for audio mute.
                        _ProjInfo.AVMuteInfo = "31";
                        break;
                    case TALTEREL.ProjectorInformation.ProjectorAvMuteStatus.AvMute:
                        // Code for combined audio and video mute.
                        _ProjInfo.AVMuteInfo = "30";
                        break;
                    default:
                        // Placeholder for unknown or absent mute states.
                        _ProjInfo.AVMuteInfo = "---";
                        break;
                }

                // The input selection is shown as reported, or "---" when empty.
                if (info.InputSelect != string.Empty)
                {
                    // Raw input name stored.
                    _ProjInfo.InputChannel = info.InputSelect;
                }
                else
                {
                    // Placeholder input name.
                    _ProjInfo.InputChannel = "---";
                }

                // Either of the two listed input names marks the input as NETWORK. Any other input
                // leaves InputInfo at its previous value rather than resetting it, which the image
                // distribution logic below depends on.
                if (info.InputSelect == "Lorvolin APPLICATION" || info.InputSelect == "NETWORK")
                {
                    // NETWORK is the one input state under which image condition queries are made.
                    _ProjInfo.InputInfo = EnuInputInfos.NETWORK;
                }

                // The contents string carries the USB and multi-projection information; its group
                // field is read by position.
                if (info.Contents != string.Empty)
                {
                    // Contents copied first so the checks below read the stored value.
                    _ProjInfo.FP_UsbInfo = info.Contents;
                    // A null from the library passes the outer empty-string test and is caught
                    // here, leaving master and group untouched in that case.
                    if ((_ProjInfo.FP_UsbInfo != null) && (_ProjInfo.FP_UsbInfo != string.Empty))
                    {
                        // "MPM" anywhere in the string marks this unit as master. The group is
                        // taken from character positions 3 to 5, e.g. "MPM012" gives "012".
                        if (_ProjInfo.FP_UsbInfo.IndexOf("MPM") >= 0)
                        {
                            // Master flag set.
                            _ProjInfo.FP_MasterSetting = true;
                            // Substring(3, 3) needs at least six characters; a shorter string
                            // throws and ends the update through the outer catch.
                            _ProjInfo.FP_MultiGroup = _ProjInfo.FP_UsbInfo.Substring(3, 3);

                        }
                        else if (_ProjInfo.FP_UsbInfo.IndexOf("MPS") >= 0)
                        {
                            // "MPS" marks a non-master member; the same three characters give its
                            // group.
                            _ProjInfo.FP_MasterSetting = false;
                            // Group read from positions 3 to 5 as above.
                            _ProjInfo.FP_MultiGroup = _ProjInfo.FP_UsbInfo.Substring(3, 3);
                        }
                        else
                        {
                            // Neither marker: not master, no group.
                            _ProjInfo.FP_MasterSetting = false;
                            // An empty group string, not "---", is used for no group.
                            _ProjInfo.FP_MultiGroup = string.Empty;
                        }
                    }
                }
                else
                {
                    // Placeholder contents and cleared multi-projection fields when nothing was
                    // reported.
                    _ProjInfo.FP_UsbInfo = "---";
                    // Master flag cleared.
                    _ProjInfo.FP_MasterSetting = false;
                    // Group cleared to an empty string.
                    _ProjInfo.FP_MultiGroup = string.Empty;
                }

                // The three USB capacity values are copied as given, with no empty-string
                // substitution.
                _ProjInfo.FP_UsbMemoryTotal = info.UsbCapacity;
                // Used area copied.
                _ProjInfo.FP_UsbMemoryUsed = info.UsbUsedArea;
                // Free area copied.
                _ProjInfo.FP_UsbMemoryNotUsed = info.UsbVacantArea;

                // The USB condition code is turned into display text; a code not listed leaves
                // Condition empty, which displays the same as the normal code.
                if (info.UsbCondition != string.Empty)
                {
                    // Starts empty so unlisted codes give empty text.
                    string Condition = string.Empty;
                    // The all-zero code shows no status text.
                    if (info.UsbCondition == "00000")
                    {
                        // Empty text for the normal case.
                        Condition = "";
                    }
                    else if (info.UsbCondition == "00001")
                    {
                        // Leading space is part of the text and kept as is.
                        Condition = " Unmount";
                    }
                    else if (info.UsbCondition == "00002")
                    {
                        // Also carries a leading space.
                        Condition = " Standby";
                    }
                    else if (info.UsbCondition == "00003")
                    {
                        // A full sentence rather than a short label.
                        Condition = "Can not get the memory capacity.";
                    }
                    else if (info.UsbCondition == "00010")
                    {
                        // No leading space on this label.
                        Condition = "Read Only";
                    }
                    // Stored whatever the branch produced, including the empty default.
                    _ProjInfo.FP_UsbMemoryStatus = Condition;
                }
                else
                {
                    // Placeholder when no condition was reported.
                    _ProjInfo.FP_UsbMemoryStatus = "---";
                }

                // fan
                foreach (Library.Data.FanParts fanParts in info.FanParts)
                {

                    // A new FanStatus per part, so each slot receives its own object and later
                    // parts cannot change earlier slots through a shared reference.
                    FanStatus fanstatus = new FanStatus();
                    // Fan parts fill 60 slots, 0x00 to 0x3B (0 to 59), in six blocks of ten:
                    // exhaust, intake, internal, light source, external and PCB. There is no
                    // default case, so unknown IDs change nothing and slots not reported keep
                    // earlier values.
                    switch (fanParts.PartsId)
                    {
                        //Fan(Exhaust) 1 - 10
                        case "FP-115184d8FP_R2101":
                            // Exhaust fan 1 goes to slot 0x00, the start of the exhaust block 0x00
                            // to 0x09.
                            fanstatus.Name = "Exhaust FAN1";
                            // Only FanStatus.Normal reads OK; every other status value, including
                            // unknown ones, reads NG.
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                // OK for a normal fan.
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                // NG covers every non-normal status.
                                fanstatus.Status = "NG";
                            }
                            // Slot index 0x00; the setter places the object at this position.
                            _ProjInfo.Set_FP_FanStatus(0x00, fanstatus);
                            break;

                        // Exhaust fan 2, slot 0x01 (1).
                        case "FP-115184d8FP_R2102":
                            // Display name for exhaust fan 2.
                            fanstatus.Name = "Exhaust FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 1.
                            _ProjInfo.Set_FP_FanStatus(0x01, fanstatus);
                            break;
                        // Exhaust fan 3, slot 0x02 (2).
                        case "FP-115184d8FP_R2103":
                            fanstatus.Name = "Exhaust FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 2.
                            _ProjInfo.Set_FP_FanStatus(0x02, fanstatus);
                            break;
                        // Exhaust fan 4, slot 0x03 (3).
                        case "FP-115184d8FP_R2104":
                            fanstatus.Name = "Exhaust FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 3.
                            _ProjInfo.Set_FP_FanStatus(0x03, fanstatus);
                            break;
                        // Exhaust fan 5, slot 0x04 (4).
                        case "FP-115184d8FP_R2105":
                            fanstatus.Name = "Exhaust FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 4.
                            _ProjInfo.Set_FP_FanStatus(0x04, fanstatus);
                            break;
                        // Exhaust fan 6, slot 0x05 (5).
                        case "FP-115184d8FP_R2106":
                            fanstatus.Name = "Exhaust FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 5.
                            _ProjInfo.Set_FP_FanStatus(0x05, fanstatus);
                            break;
                        // Exhaust fan 7, slot 0x06 (6).
                        case "FP-115184d8FP_R2107":
                            fanstatus.Name = "Exhaust FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 6.
                            _ProjInfo.Set_FP_FanStatus(0x06, fanstatus);
                            break;
                        // Exhaust fan 8, slot 0x07 (7).
                        case "FP-115184d8FP_R2108":
                            fanstatus.Name = "Exhaust FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 7.
                            _ProjInfo.Set_FP_FanStatus(0x07, fanstatus);
                            break;
                        // Exhaust fan 9, slot 0x08 (8).
                        case "FP-115184d8FP_R2109":
                            fanstatus.Name = "Exhaust FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 8.
                            _ProjInfo.Set_FP_FanStatus(0x08, fanstatus);
                            break;
                        // Exhaust fan 10, slot 0x09 (9), closing the exhaust block.
                        case "FP-115184d8FP_R2110":
                            fanstatus.Name = "Exhaust FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 9.
                            _ProjInfo.Set_FP_FanStatus(0x09, fanstatus);
                            break;

                        //Fan(Intake) 1 - 10
                        case "FP-115184d8FP_R2111":
                            // Intake fan 1 starts the intake block at slot 0x0A (10); intake slots
                            // run 0x0A to 0x13.
                            fanstatus.Name = "Intake FAN1";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 10.
                            _ProjInfo.Set_FP_FanStatus(0x0A, fanstatus);
                            break;
                        // Intake fan 2, slot 0x0B (11).
                        case "FP-115184d8FP_R2112":
                            fanstatus.Name = "Intake FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 11.
                            _ProjInfo.Set_FP_FanStatus(0x0B, fanstatus);
                            break;
                        // Intake fan 3, slot 0x0C (12).
                        case "FP-115184d8FP_R2113":
                            fanstatus.Name = "Intake FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 12.
                            _ProjInfo.Set_FP_FanStatus(0x0C, fanstatus);
                            break;
                        // Intake fan 4, slot 0x0D (13).
                        case "FP-115184d8FP_R2114":
                            fanstatus.Name = "Intake FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 13.
                            _ProjInfo.Set_FP_FanStatus(0x0D, fanstatus);
                            break;
                        // Intake fan 5, slot 0x0E (14).
                        case "FP-115184d8FP_R2115":
                            fanstatus.Name = "Intake FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 14.
                            _ProjInfo.Set_FP_FanStatus(0x0E, fanstatus);
                            break;
                        // Intake fan 6, slot 0x0F (15).
                        case "FP-115184d8FP_R2116":
                            fanstatus.Name = "Intake FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 15.
                            _ProjInfo.Set_FP_FanStatus(0x0F, fanstatus);
                            break;
                        // Intake fan 7, slot 0x10 (16).
                        case "FP-115184d8FP_R2117":
                            fanstatus.Name = "Intake FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 16.
                            _ProjInfo.Set_FP_FanStatus(0x10, fanstatus);
                            break;
                        // Intake fan 8, slot 0x11 (17).
                        case "FP-115184d8FP_R2118":
                            fanstatus.Name = "Intake FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 17.
                            _ProjInfo.Set_FP_FanStatus(0x11, fanstatus);
                            break;
                        // Intake fan 9, slot 0x12 (18).
                        case "FP-115184d8FP_R2119":
                            fanstatus.Name = "Intake FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 18.
                            _ProjInfo.Set_FP_FanStatus(0x12, fanstatus);
                            break;
                        // Intake fan 10, slot 0x13 (19), closing the intake block.
                        case "FP-115184d8FP_R2120":
                            fanstatus.Name = "Intake FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 19.
                            _ProjInfo.Set_FP_FanStatus(0x13, fanstatus);
                            break;

                        //Fan(Internal) 1 - 10
                        case "FP-115184d8FP_R2121":
                            // Internal fan 1 starts the internal block at slot 0x14 (20); internal
                            // slots run 0x14 to 0x1D.
                            fanstatus.Name = "Internal FAN1";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 20.
                            _ProjInfo.Set_FP_FanStatus(0x14, fanstatus);
                            break;
                        // Internal fan 2, slot 0x15 (21).
                        case "FP-115184d8FP_R2122":
                            fanstatus.Name = "Internal FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 21.
                            _ProjInfo.Set_FP_FanStatus(0x15, fanstatus);
                            break;
                        // Internal fan 3, slot 0x16 (22).
                        case "FP-115184d8FP_R2123":
                            fanstatus.Name = "Internal FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 22.
                            _ProjInfo.Set_FP_FanStatus(0x16, fanstatus);
                            break;
                        // Internal fan 4, slot 0x17 (23).
                        case "FP-115184d8FP_R2124":
                            fanstatus.Name = "Internal FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 23.
                            _ProjInfo.Set_FP_FanStatus(0x17, fanstatus);
                            break;
                        // Internal fan 5, slot 0x18 (24).
                        case "FP-115184d8FP_R2125":
                            fanstatus.Name = "Internal FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 24.
                            _ProjInfo.Set_FP_FanStatus(0x18, fanstatus);
                            break;
                        // Internal fan 6, slot 0x19 (25).
                        case "FP-115184d8FP_R2126":
                            fanstatus.Name = "Internal FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 25.
                            _ProjInfo.Set_FP_FanStatus(0x19, fanstatus);
                            break;
                        // Internal fan 7, slot 0x1A (26).
                        case "FP-115184d8FP_R2127":
                            fanstatus.Name = "Internal FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 26.
                            _ProjInfo.Set_FP_FanStatus(0x1A, fanstatus);
                            break;
                        // Internal fan 8, slot 0x1B (27).
                        case "FP-115184d8FP_R2128":
                            fanstatus.Name = "Internal FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 27.
                            _ProjInfo.Set_FP_FanStatus(0x1B, fanstatus);
                            break;
                        // Internal fan 9, slot 0x1C (28).
                        case "FP-115184d8FP_R2129":
                            fanstatus.Name = "Internal FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 28.
                            _ProjInfo.Set_FP_FanStatus(0x1C, fanstatus);
                            break;
                        // Internal fan 10, slot 0x1D (29), closing the internal block.
                        case "FP-115184d8FP_R2130":
                            fanstatus.Name = "Internal FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 29.
                            _ProjInfo.Set_FP_FanStatus(0x1D, fanstatus);
                            break;

                        //Light Source Fan 1 - 10
                        case "FP-115184d8FP_R2131":
                            // Light source fan 1 starts its block at slot 0x1E (30); the block
                            // runs 0x1E to 0x27.
                            fanstatus.Name = "Light Source FAN1";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 30.
                            _ProjInfo.Set_FP_FanStatus(0x1E, fanstatus);
                            break;
                        // Light source fan 2, slot 0x1F (31).
                        case "FP-115184d8FP_R2132":
                            fanstatus.Name = "Light Source FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 31.
                            _ProjInfo.Set_FP_FanStatus(0x1F, fanstatus);
                            break;
                        // Light source fan 3, slot 0x20 (32).
                        case "FP-115184d8FP_R2133":
                            fanstatus.Name = "Light Source FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 32.
                            _ProjInfo.Set_FP_FanStatus(0x20, fanstatus);
                            break;
                        // Light source fan 4, slot 0x21 (33).
                        case "FP-115184d8FP_R2134":
                            fanstatus.Name = "Light Source FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 33.
                            _ProjInfo.Set_FP_FanStatus(0x21, fanstatus);
                            break;
                        // Light source fan 5, slot 0x22 (34).
                        case "FP-115184d8FP_R2135":
                            fanstatus.Name = "Light Source FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 34.
                            _ProjInfo.Set_FP_FanStatus(0x22, fanstatus);
                            break;
                        // Light source fan 6, slot 0x23 (35).
                        case "FP-115184d8FP_R2136":
                            fanstatus.Name = "Light Source FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 35.
                            _ProjInfo.Set_FP_FanStatus(0x23, fanstatus);
                            break;
                        // Light source fan 7, slot 0x24 (36).
                        case "FP-115184d8FP_R2137":
                            fanstatus.Name = "Light Source FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 36.
                            _ProjInfo.Set_FP_FanStatus(0x24, fanstatus);
                            break;
                        // Light source fan 8, slot 0x25 (37).
                        case "FP-115184d8FP_R2138":
                            fanstatus.Name = "Light Source FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 37.
                            _ProjInfo.Set_FP_FanStatus(0x25, fanstatus);
                            break;
                        // Light source fan 9, slot 0x26 (38).
                        case "FP-115184d8FP_R2139":
                            fanstatus.Name = "Light Source FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 38.
                            _ProjInfo.Set_FP_FanStatus(0x26, fanstatus);
                            break;
                        // Light source fan 10, slot 0x27 (39), closing the light source block.
                        case "FP-115184d8FP_R2140":
                            fanstatus.Name = "Light Source FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 39.
                            _ProjInfo.Set_FP_FanStatus(0x27, fanstatus);
                            break;

                        //Fan(External) 1 - 10
                        case "FP-115184d8FP_R2141":
                            // External fan 1 starts the external block at slot 0x28 (40); the
                            // block runs 0x28 to 0x31.
                            fanstatus.Name = "External FAN1";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 40.
                            _ProjInfo.Set_FP_FanStatus(0x28, fanstatus);
                            break;
                        // External fan 2, slot 0x29 (41).
                        case "FP-115184d8FP_R2142":
                            fanstatus.Name = "External FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 41.
                            _ProjInfo.Set_FP_FanStatus(0x29, fanstatus);
                            break;
                        // External fan 3, slot 0x2A (42).
                        case "FP-115184d8FP_R2143":
                            fanstatus.Name = "External FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 42.
                            _ProjInfo.Set_FP_FanStatus(0x2A, fanstatus);
                            break;
                        // External fan 4, slot 0x2B (43).
                        case "FP-115184d8FP_R2144":
                            fanstatus.Name = "External FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 43.
                            _ProjInfo.Set_FP_FanStatus(0x2B, fanstatus);
                            break;
                        // External fan 5, slot 0x2C (44).
                        case "FP-115184d8FP_R2145":
                            fanstatus.Name = "External FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 44.
                            _ProjInfo.Set_FP_FanStatus(0x2C, fanstatus);
                            break;
                        // External fan 6, slot 0x2D (45).
                        case "FP-115184d8FP_R2146":
                            fanstatus.Name = "External FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 45.
                            _ProjInfo.Set_FP_FanStatus(0x2D, fanstatus);
                            break;
                        // External fan 7, slot 0x2E (46).
                        case "FP-115184d8FP_R2147":
                            fanstatus.Name = "External FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 46.
                            _ProjInfo.Set_FP_FanStatus(0x2E, fanstatus);
                            break;
                        // External fan 8, slot 0x2F (47).
                        case "FP-115184d8FP_R2148":
                            fanstatus.Name = "External FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 47.
                            _ProjInfo.Set_FP_FanStatus(0x2F, fanstatus);
                            break;
                        // External fan 9, slot 0x30 (48).
                        case "FP-115184d8FP_R2149":
                            fanstatus.Name = "External FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 48.
                            _ProjInfo.Set_FP_FanStatus(0x30, fanstatus);
                            break;
                        // External fan 10, slot 0x31 (49), closing the external block.
                        case "FP-115184d8FP_R2150":
                            fanstatus.Name = "External FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 49.
                            _ProjInfo.Set_FP_FanStatus(0x31, fanstatus);
                            break;

                        //Fan(Internal PCB)
                        case "FP-115184d8FP_R2151":
                            // PCB fan 1 starts the last block at slot 0x32 (50); PCB slots run
                            // 0x32 to 0x3B.
                            fanstatus.Name = "PCB FAN1";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 50.
                            _ProjInfo.Set_FP_FanStatus(0x32, fanstatus);
                            break;
                        // PCB fan 2, slot 0x33 (51).
                        case "FP-115184d8FP_R2152":
                            fanstatus.Name = "PCB FAN2";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 51.
                            _ProjInfo.Set_FP_FanStatus(0x33, fanstatus);
                            break;
                        // PCB fan 3, slot 0x34 (52).
                        case "FP-115184d8FP_R2153":
                            fanstatus.Name = "PCB FAN3";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 52.
                            _ProjInfo.Set_FP_FanStatus(0x34, fanstatus);
                            break;
                        // PCB fan 4, slot 0x35 (53).
                        case "FP-115184d8FP_R2154":
                            fanstatus.Name = "PCB FAN4";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 53.
                            _ProjInfo.Set_FP_FanStatus(0x35, fanstatus);
                            break;
                        // PCB fan 5, slot 0x36 (54).
                        case "FP-115184d8FP_R2155":
                            fanstatus.Name = "PCB FAN5";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 54.
                            _ProjInfo.Set_FP_FanStatus(0x36, fanstatus);
                            break;
                        // PCB fan 6, slot 0x37 (55).
                        case "FP-115184d8FP_R2156":
                            fanstatus.Name = "PCB FAN6";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 55.
                            _ProjInfo.Set_FP_FanStatus(0x37, fanstatus);
                            break;
                        // PCB fan 7, slot 0x38 (56).
                        case "FP-115184d8FP_R2157":
                            fanstatus.Name = "PCB FAN7";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 56.
                            _ProjInfo.Set_FP_FanStatus(0x38, fanstatus);
                            break;
                        // PCB fan 8, slot 0x39 (57).
                        case "FP-115184d8FP_R2158":
                            fanstatus.Name = "PCB FAN8";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 57.
                            _ProjInfo.Set_FP_FanStatus(0x39, fanstatus);
                            break;
                        // PCB fan 9, slot 0x3A (58).
                        case "FP-115184d8FP_R2159":
                            fanstatus.Name = "PCB FAN9";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 58.
                            _ProjInfo.Set_FP_FanStatus(0x3A, fanstatus);
                            break;
                        // PCB fan 10, slot 0x3B (59), the highest slot any part writes.
                        case "FP-115184d8FP_R2160":
                            fanstatus.Name = "PCB FAN10";
                            if (fanParts.Status == Library.Data.FanParts.FanStatus.Normal)
                            {
                                fanstatus.Status = "OK";
                            }
                            else
                            {
                                fanstatus.Status = "NG";
                            }
                            // Stored at slot 59.
                            _ProjInfo.Set_FP_FanStatus(0x3B, fanstatus);
                            break;
                    }
                }

                // The light device runtime string is stored under a RemainTime field, copied as
                // reported.
                if (info.LightDevice1Runtime != string.Empty)
                {
                    // Raw value stored.
                    _ProjInfo.LD1RemainTime = info.LightDevice1Runtime;
                }
                else
                {
                    // Placeholder when absent.
                    _ProjInfo.LD1RemainTime = "---";
                }

                // Same rule for the second light device.
                if (info.LightDevice2Runtime != string.Empty)
                {
                    // Raw value stored.
                    _ProjInfo.LD2RemainTime = info.LightDevice2Runtime;
                }
                else
                {
                    // Placeholder when absent.
                    _ProjInfo.LD2RemainTime = "---";
                }

                // With a known model entry, lamp and feature fields are filled according to the
                // model's flags. Without one, the else branch near the end sets placeholders and
                // reports lamps without thresholds.
                if (model != null)
                {
                    // The lamp selection string is copied whatever model.LampSelect is.
                    if (info.LampSelect != string.Empty)
                    {
                        // Raw selection stored.
                        _ProjInfo.LampSelect = info.LampSelect;
                    }
                    else
                    {
                        // Placeholder selection.
                        _ProjInfo.LampSelect = "---";
                    }

                    // Four fresh status objects, one per possible lamp; which ones are used
                    // depends on model.LampSelect.
                    ClsLampStatus lampStatus1 = new ClsLampStatus();
                    ClsLampStatus lampStatus2 = new ClsLampStatus();
                    ClsLampStatus lampStatus3 = new ClsLampStatus();
                    ClsLampStatus lampStatus4 = new ClsLampStatus();
                    // model.LampSelect picks how many lamps to read: 0 reads lamp 1, 2 reads lamps
                    // 1 and 2, 3 reads all four. Any other value leaves all four lamp fields as
                    // they were.
                    if (model.LampSelect == 0)
                    {
                        // A lamp that the device reports as absent is stored as null rather than
                        // as an object with empty fields.
                        if (info.Lamp1.IsExist)
                        {
                            // On or off is shown as "ON" or "OFF".
                            if (info.Lamp1.IsOn)
                            {
                                lampStatus1.Status = "ON";
                            }
                            else
                            {
                                lampStatus1.Status = "OFF";
                            }
                            // The cast to int drops any fractional part of the used time, e.g.
                            // 1234.7 becomes 1234.
                            lampStatus1.UsedTime = (int)info.Lamp1.Time;
                            // Without thresholds the remaining time cannot be computed and shows
                            // "---", and the warning, error and life-time fields keep their
                            // earlier values.
                            if (info.Lamp1.Threshold != null)
                            {
                                // Remaining time is the error threshold minus the used time, e.g.
                                // 2000 - 1500 = 500; a negative result, such as 2000 - 2100, is
                                // reported as "-1" instead.
                                if ((info.Lamp1.Threshold.Error - info.Lamp1.Time) >= 0)
                                {
                                    // Stored as text through ConvertDoubleToString.
                                    lampStatus1.RemainTime = ConvertDoubleToString(info.Lamp1.Threshold.Error - info.Lamp1.Time);
                                }
                                else
                                {
                                    // "-1" marks a lamp past its error threshold.
                                    lampStatus1.RemainTime = "-1";
                                }
                                // The warning hour is the threshold as reported.
                                this._ProjInfo.Lamp1WarningHour = ConvertDoubleToString(info.Lamp1.Threshold.Warning);
                                // The error hour is the midpoint of the error and warning
                                // thresholds, e.g. warning 1000 and error 2000 give 1500.
                                this._ProjInfo.Lamp1ErrorHour = ConvertDoubleToString((info.Lamp1.Threshold.Error + info.Lamp1.Threshold.Warning) / 2);
                                // Life time is taken from the error threshold itself.
                                this._ProjInfo.Lamp1LifeTime = ConvertDoubleToString(info.Lamp1.Threshold.Error);
                            }
                            else
                            {
                                // Placeholder remaining time when thresholds are missing.
                                lampStatus1.RemainTime = "---";
                            }
                            // Only present lamps get a status object.
                            _ProjInfo.Lamp1Status = lampStatus1;
                        }
                        else
                        {
                            // These values go to the local object only; the field itself is set to
                            // null just below.
                            lampStatus1.Status = ""; 
                            lampStatus1.UsedTime = -1;
                            lampStatus1.RemainTime = "";
                            // Null marks the lamp as absent.
                            _ProjInfo.Lamp1Status = null;
                        }
                        
                        // With LampSelect 0, lamp 2 is treated as absent whatever the device
                        // reports.
                        lampStatus2.Status = "";
                        lampStatus2.UsedTime = -1;
                        lampStatus2.RemainTime = "";
                        // Lamp 2 cleared.
                        _ProjInfo.Lamp2Status = null;
                        
                        // Lamp 3 cleared for single-lamp models.
                        _ProjInfo.Lamp3Status = null;
                        
                        // Lamp 4 cleared for single-lamp models.
                        _ProjInfo.Lamp4Status = null;
                        
                    }
                    else if (model.LampSelect == 2)
                    {
                        
                        // With LampSelect 2, lamp 1 follows the same rules as in the single-lamp
                        // branch.
                        if (info.Lamp1.IsExist)
                        {
                            if (info.Lamp1.IsOn)
                            {
                                lampStatus1.Status = "ON";
                            }
                            else
                            {
                                lampStatus1.Status = "OFF";
                            }
                            lampStatus1.UsedTime = (int)info.Lamp1.Time;
                            if (info.Lamp1.Threshold != null)
                            {
                                if ((info.Lamp1.Threshold.Error - info.Lamp1.Time) >= 0)
                                {
                                    lampStatus1.RemainTime = ConvertDoubleToString(info.Lamp1.Threshold.Error - info.Lamp1.Time);
                                }
                                else
                                {
                                    lampStatus1.RemainTime = "-1";
                                }
                                this._ProjInfo.Lamp1WarningHour = ConvertDoubleToString(info.Lamp1.Threshold.Warning);
                                this._ProjInfo.Lamp1ErrorHour = ConvertDoubleToString((info.Lamp1.Threshold.Error + info.Lamp1.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp1LifeTime = ConvertDoubleToString(info.Lamp1.Threshold.Error);
                            }
                            else
                            {
                                lampStatus1.RemainTime = "---";
                            }
                            _ProjInfo.Lamp1Status = lampStatus1;
                        }
                        else
                        {
                            lampStatus1.Status = "";
                            lampStatus1.UsedTime = -1;
                            lampStatus1.RemainTime = "";
                            _ProjInfo.Lamp1Status = null;
                        }
                        // Lamp 2 is read only in the two-lamp and four-lamp branches.
                        if (info.Lamp2.IsExist)
                        {
                            if (info.Lamp2.IsOn)
                            {
                                lampStatus2.Status = "ON";
                            }
                            else
                            {
                                lampStatus2.Status = "OFF";
                            }
                            // Used time truncated to an int.
                            lampStatus2.UsedTime = (int)info.Lamp2.Time;
                            if (info.Lamp2.Threshold != null)
                            {
                                // Remaining time = error threshold minus used time, or "-1" when
                                // negative.
                                if ((info.Lamp2.Threshold.Error - info.Lamp2.Time) >= 0)
                                {
                                    lampStatus2.RemainTime = ConvertDoubleToString(info.Lamp2.Threshold.Error - info.Lamp2.Time);
                                }
                                else
                                {
                                    lampStatus2.RemainTime = "-1";
                                }
                                // Lamp 2 warning hour from its own thresholds.
                                this._ProjInfo.Lamp2WarningHour = ConvertDoubleToString(info.Lamp2.Threshold.Warning);
                                // Lamp 2 error hour is the midpoint of its error and warning
                                // thresholds.
                                this._ProjInfo.Lamp2ErrorHour = ConvertDoubleToString((info.Lamp2.Threshold.Error + info.Lamp2.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp2LifeTime = ConvertDoubleToString(info.Lamp2.Threshold.Error);
                            }
                            else
                            {
                                lampStatus2.RemainTime = "---";
                            }
                            _ProjInfo.Lamp2Status = lampStatus2;
                        }
                        else
                        {
                            lampStatus2.Status = "";
                            lampStatus2.UsedTime = -1;
                            lampStatus2.RemainTime = "";
                            // Absent lamp 2 cleared to null.
                            _ProjInfo.Lamp2Status = null;
                        }
                        
                        // Two-lamp models never report lamp 3.
                        lampStatus3.Status = "";
                        lampStatus3.UsedTime = -1;
                        lampStatus3.RemainTime = "";
                        _ProjInfo.Lamp3Status = null;
                        
                        // Lamp 4 cleared for two-lamp models.
                        _ProjInfo.Lamp4Status = null;
                        
                    }
                    else if (model.LampSelect == 3)
                    {
                        // With LampSelect 3, all four lamps are read with identical rules.
                        if (info.Lamp1.IsExist)
                        {
                            if (info.Lamp1.IsOn)
                            {
                                lampStatus1.Status = "ON";
                            }
                            else
                            {
                                lampStatus1.Status = "OFF";
                            }
                            lampStatus1.UsedTime = (int)info.Lamp1.Time;
                            if (info.Lamp1.Threshold != null)
                            {
                                if ((info.Lamp1.Threshold.Error - info.Lamp1.Time) >= 0)
                                {
                                    lampStatus1.RemainTime = ConvertDoubleToString(info.Lamp1.Threshold.Error - info.Lamp1.Time);
                                }
                                else
                                {
                                    lampStatus1.RemainTime = "-1";
                                }
                                this._ProjInfo.Lamp1WarningHour = ConvertDoubleToString(info.Lamp1.Threshold.Warning);
                                this._ProjInfo.Lamp1ErrorHour = ConvertDoubleToString((info.Lamp1.Threshold.Error + info.Lamp1.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp1LifeTime = ConvertDoubleToString(info.Lamp1.Threshold.Error);
                            }
                            else
                            {
                                lampStatus1.RemainTime = "---";
                            }
                            _ProjInfo.Lamp1Status = lampStatus1;
                        }
                        else
                        {
                            lampStatus1.Status = "";
                            lampStatus1.UsedTime = -1;
                            lampStatus1.RemainTime = "";
                            _ProjInfo.Lamp1Status = null;
                        }
                        // Lamp 2 for four-lamp models.
                        if (info.Lamp2.IsExist)
                        {
                            if (info.Lamp2.IsOn)
                            {
                                lampStatus2.Status = "ON";
                            }
                            else
                            {
                                lampStatus2.Status = "OFF";
                            }
                            lampStatus2.UsedTime = (int)info.Lamp2.Time;
                            if (info.Lamp2.Threshold != null)
                            {
                                if ((info.Lamp2.Threshold.Error - info.Lamp2.Time) >= 0)
                                {
                                    lampStatus2.RemainTime = ConvertDoubleToString(info.Lamp2.Threshold.Error - info.Lamp2.Time);
                                }
                                else
                                {
                                    lampStatus2.RemainTime = "-1";
                                }
                                this._ProjInfo.Lamp2WarningHour = ConvertDoubleToString(info.Lamp2.Threshold.Warning);
                                this._ProjInfo.Lamp2ErrorHour = ConvertDoubleToString((info.Lamp2.Threshold.Error + info.Lamp2.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp2LifeTime = ConvertDoubleToString(info.Lamp2.Threshold.Error);
                            }
                            else
                            {
                                lampStatus2.RemainTime = "---";
                            }
                            _ProjInfo.Lamp2Status = lampStatus2;
                        }
                        else
                        {
                            lampStatus2.Status = "";
                            lampStatus2.UsedTime = -1;
                            lampStatus2.RemainTime = "";
                            _ProjInfo.Lamp2Status = null;
                        }
                        // Lamp 3 is read only in this branch.
                        if (info.Lamp3.IsExist)
                        {
                            if (info.Lamp3.IsOn)
                            {
                                lampStatus3.Status = "ON";
                            }
                            else
                            {
                                lampStatus3.Status = "OFF";
                            }
                            // Lamp 3 used time truncated to an int.
                            lampStatus3.UsedTime = (int)info.Lamp3.Time;
                            if (info.Lamp3.Threshold != null)
                            {
                                // Remaining time for lamp 3, or "-1" once past the error
                                // threshold.
                                if ((info.Lamp3.Threshold.Error - info.Lamp3.Time) >= 0)
                                {
                                    lampStatus3.RemainTime = ConvertDoubleToString(info.Lamp3.Threshold.Error - info.Lamp3.Time);
                                }
                                else
                                {
                                    lampStatus3.RemainTime = "-1";
                                }
                                // Lamp 3 warning hour.
                                this._ProjInfo.Lamp3WarningHour = ConvertDoubleToString(info.Lamp3.Threshold.Warning);
                                // Lamp 3 error hour as the threshold midpoint, e.g. 1000 and 2000
                                // give 1500.
                                this._ProjInfo.Lamp3ErrorHour = ConvertDoubleToString((info.Lamp3.Threshold.Error + info.Lamp3.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp3LifeTime = ConvertDoubleToString(info.Lamp3.Threshold.Error);
                            }
                            else
                            {
                                lampStatus3.RemainTime = "---";
                            }
                            _ProjInfo.Lamp3Status = lampStatus3;
                        }
                        else
                        {
                            lampStatus3.Status = "";
                            lampStatus3.UsedTime = -1;
                            lampStatus3.RemainTime = "";
                            _ProjInfo.Lamp3Status = null;
                        }
                        // Lamp 4 is read only in this branch.
                        if (info.Lamp4.IsExist)
                        {
                            if (info.Lamp4.IsOn)
                            {
                                lampStatus4.Status = "ON";
                            }
                            else
                            {
                                lampStatus4.Status = "OFF";
                            }
                            // Lamp 4 used time truncated to an int.
                            lampStatus4.UsedTime = (int)info.Lamp4.Time;
                            if (info.Lamp4.Threshold != null)
                            {
                                if ((info.Lamp4.Threshold.Error - info.Lamp4.Time) >= 0)
                                {
                                    lampStatus4.RemainTime = ConvertDoubleToString(info.Lamp4.Threshold.Error - info.Lamp4.Time);
                                }
                                else
                                {
                                    lampStatus4.RemainTime = "-1";
                                }
                                // Lamp 4 warning hour.
                                this._ProjInfo.Lamp4WarningHour = ConvertDoubleToString(info.Lamp4.Threshold.Warning);
                                // Lamp 4 error hour as the threshold midpoint.
                                this._ProjInfo.Lamp4ErrorHour = ConvertDoubleToString((info.Lamp4.Threshold.Error + info.Lamp4.Threshold.Warning) / 2);
                                this._ProjInfo.Lamp4LifeTime = ConvertDoubleToString(info.Lamp4.Threshold.Error);
                            }
                            else
                            {
                                lampStatus4.RemainTime = "---";
                            }
                            _ProjInfo.Lamp4Status = lampStatus4;
                        }
                        else
                        {
                            lampStatus4.Status = "";
                            lampStatus4.UsedTime = -1;
                            lampStatus4.RemainTime = "";
                            // Absent lamp 4 cleared to null.
                            _ProjInfo.Lamp4Status = null;
                        }
                    }


                    // Lamp output is shown only for models whose flag is non-zero. Lamp power
                    // takes priority, and the operating mode is used only when lamp power is empty
                    // or "---".
                    if (model.LampOutput != 0)
                    {
                        // Both the empty string and the placeholder count as missing.
                        if ((info.LampPower != string.Empty) && (info.LampPower != "---"))
                        {
                            // Lamp power stored.
                            _ProjInfo.LampOutput = info.LampPower;
                        }
                        else if ((info.OperatingMode != string.Empty) && (info.OperatingMode != "---"))
                        {
                            // Operating mode used as a fallback.
                            _ProjInfo.LampOutput = info.OperatingMode;
                        }
                        else
                        {
                            // Neither source had a value.
                            _ProjInfo.LampOutput = "---";
                        }
                    }
                    else
                    {
                        // Models without the flag always show the placeholder.
                        _ProjInfo.LampOutput = "---";
                    }
                    

                    // The serial number is shown only when the model flag is non-zero.
                    if (model.SerialNumber != 0)
                    {
                        // Empty serial becomes the placeholder.
                        if (info.SerialNumber != string.Empty)
                        {
                            // Raw serial stored.
                            _ProjInfo.SerialNumber = info.SerialNumber;
                        }
                        else
                        {
                            _ProjInfo.SerialNumber = "---";
                        }
                    }
                    else
                    {
                        // Placeholder for models without the flag.
                        _ProjInfo.SerialNumber = "---";
                    }
                    

                    // The input signal is shown when the model flag is set, or otherwise when the
                    // stored category is flat panel; all other devices show "---".
                    if (model.InputSignal != 0)
                    {
                        if (info.InputSignal != string.Empty)
                        {
                            // Raw input signal stored.
                            _ProjInfo.SourceSignal = info.InputSignal;
                        }
                        else
                        {
                            _ProjInfo.SourceSignal = "---";
                        }
                    }
                    else if (_ProjInfo.CategoryStatus == (int)EnuCategoryStatus.FlatPanel)
                    {
                        // Flat-panel devices show the signal even without the model flag.
                        if (info.InputSignal != string.Empty)
                        {
                            _ProjInfo.SourceSignal = info.InputSignal;
                        }
                        else
                        {
                            _ProjInfo.SourceSignal = "---";
                        }
                    }
                    else
                    {
                        // Placeholder for all remaining devices.
                        _ProjInfo.SourceSignal = "---";
                    }
                    

                    // The sub version is shown only when the model flag is non-zero.
                    if (model.SubSoftVer != 0)
                    {
                       
                        // Empty sub version becomes the placeholder.
                        if (info.SubVersion != string.Empty)
                        {
                            _ProjInfo.SubMicomVersion = info.SubVersion;
                        }
                        else
                        {
                            _ProjInfo.SubMicomVersion = "---";
                        }
                    }
                    else
                    {
                        // Placeholder for models without the flag.
                        _ProjInfo.SubMicomVersion = "---";
                    }
                   
                    
                    // The closed-caption code is translated only for models with the flag; codes
                    // "0" to "4" map to OFF and CC1 to CC4.
                    if (model.CcSetting != 0)
                    {
                        // Starts as the placeholder for unlisted codes.
                        string CcSetting = "---";

                        // Exact string match, so "00" or "01" fall to the default.
                        switch (info.ClosedCaption)
                        {
                            case "0":
                                CcSetting = "OFF";
                                break;
                            case "1":
                                CcSetting = "CC1";
                                break;
                            case "2":
                                CcSetting = "CC2";
                                break;
                            case "3":
                                CcSetting = "CC3";
                                break;
                            case "4":
                                CcSetting = "CC4";
                                break;
                            default:
                                CcSetting = "---";
                                break;
                        }
                        // The translated label is stored.
                        _ProjInfo.ClosedCaption = CcSetting;
                    }
                    else
                    {
                        // Placeholder for models without caption support.
                        _ProjInfo.ClosedCaption = "---";
                    }
                    

                    // selfDiag starts empty and is built up when conversion is needed.
                    string selfDiag = string.Empty;
                    // With the model flag at 0, SelfDiagnosis is not written at all and keeps its
                    // earlier value.
                    if (model.SelfDiagnoses != 0)
                    {
                        // Flag values up to 2 ask for the bit string to be rewritten as hex;
                        // higher values copy it as is.
                        if (model.SelfDiagnoses <= 2)
                        {
                            // Conversion happens only for strings of at most 128 characters, which
                            // is at most 16 bytes.
                            if (info.SelfDiag.Length <= 128)
                            {
                                // Each 8-character group is read as one byte; the integer division
                                // drops a trailing partial group, e.g. 20 characters give 2 bytes.
                                for (int i = 0; i < (info.SelfDiag.Length / 8) ; i++)
                                {
                                    // Convert.ToInt32 with base 2 reads the group as binary, e.g.
                                    // "00001010" gives 10; a character other than 0 or 1 throws
                                    // and ends the update.
                                    int value = Convert.ToInt32(info.SelfDiag.Substring(i * 8, 8), 2);
                                    // "X2" writes two upper-case hex digits, so "0000101011111111"
                                    // becomes "0AFF".
                                    selfDiag += value.ToString("X2");
                                }
                            }
                            else
                            {
                                // Longer strings are stored unchanged.
                                selfDiag = info.SelfDiag;
                            }
                        }
                        else
                        {
                            // Flag values above 2 take the raw string.
                            selfDiag = info.SelfDiag;
                        }
                        // Stored for either path.
                        _ProjInfo.SelfDiagnosis = selfDiag;
                    }

                    // The wireless code is translated only for models with the flag; codes not
                    // listed show "---".
                    if (model.WirelessSetting != 0)
                    {
                        // Placeholder default for unlisted codes.
                        string WirelessSetting = "---";

                        // Exact five-character string matches.
                        switch (info.WirelessSetting)
                        {
                            case "00000":
                                WirelessSetting = "DISABLE";
                                break;
                            case "00005":
                                WirelessSetting = "USER1";
                                break;
                            case "00006":
                                WirelessSetting = "USER2";
                                break;
                            case "00007":
                                WirelessSetting = "USER3";
                                break;
                            case "00011":
                                WirelessSetting = "S-DIRECT";
                                break;
                            case "00012":
                                WirelessSetting = "M-DIRECT";
                                break;
                            case "00013":
                                WirelessSetting = "SIMPLE";
                                break;
                            default:
                                WirelessSetting = "---";
                                break;
                        }
                        // The label is stored.
                        _ProjInfo.WirelessSetting = WirelessSetting;
                    }
                    else
                    {
                        // Placeholder for models without wireless support.
                        _ProjInfo.WirelessSetting = "---";
                    }

                    // Eco Level
                    if (model.EcoSupport == EnuEcoSupport.Supporting)
                    {
                        // ConvertEcoLevel turns the reported setting into the integer level when
                        // the model supports eco settings.
                        _ProjInfo.EcoLevel = this.ConvertEcoLevel(info.EcoSettingLevel);
                    }
                    else
                    {
                        // -1 marks eco level as unsupported.
                        _ProjInfo.EcoLevel = -1;
                    }


                    // The image distribution and signage queries run only for an OK connection. On
                    // any other status ImageDistState and SignageSetting are not touched in this
                    // update.
                    if (info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.OK)
                    {
                        // Image Distribution State
                        if ((model.ImageDistSupport == EnuImageDistSupport.NotSupporting) ||
                            (this._ProjInfo.InfoStatus == EnuInfoStatus.MODEL_DIFFERENT) ||
                            (this._ProjInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR) ||
                            (this._ProjInfo.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR))
                        {
                            // error
                            this._ProjInfo.ImageDistState = EnuImageDistState.NO_INFO;
                        }
                        else if(this._ProjInfo.InputInfo != EnuInputInfos.NETWORK )
                        {
                            // NETWORK入力時しか使用しないので、N/Aにしておく
                            if (this._ProjInfo.ImageDistState != EnuImageDistState.NO_INFO)
                            {
                                // For a non-NETWORK input, NO_INFO is kept as NO_INFO and every
                                // other state becomes NO_IMAGE.
                                this._ProjInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }

                        }
                        else if (model.ImageDistSupport == EnuImageDistSupport.SupportingWithConfirmation)
                        {
                            // get image condition
                            int appID = 0;
                            // The current state seeds the ref argument, so if the query leaves it
                            // unchanged the comparison below sees the old value.
                            EnuImageDistState distState = this._ProjInfo.ImageDistState;

                            // GetImgCondition reports success as a bool and returns the state
                            // through ref. DISP_IMAGE is always accepted; NO_IMAGE is accepted
                            // only when the current state is not NO_INFO; any other returned state
                            // is ignored. A failed query sets NO_IMAGE.
                            if (FrmPropertyProj._BRIRORENCommand.GetImgCondition(this._ProjInfo, model, ref appID, ref distState))
                            {
                                // 前回のデータよりも良い、”画像あり”の場合は更新する。
                                if (distState == EnuImageDistState.DISP_IMAGE)
                                {
                                    // 直前のデータに画像なしが入っていたら更新をしない（点滅防止）
                                    this._ProjInfo.ImageDistState = distState ;
                                }
                                else if (distState == EnuImageDistState.NO_IMAGE)
                                {
                                    // NO_INFO is not replaced by NO_IMAGE here.
                                    if (this._ProjInfo.ImageDistState != EnuImageDistState.NO_INFO)
                                    {
                                        // NO_IMAGE stored over a previous state other than
                                        // NO_INFO.
                                        this._ProjInfo.ImageDistState = distState;
                                    }
                                }
                            }
                            else
                            {
                                // img_condition取得失敗
                                this._ProjInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }
                        }
                        else
                        {
                            // その他のモデル（TW771等)
                            // use stat.cgi "ap_id"
                            if (this._ProjInfo.PowerInfo != EnmPowerInfos.POWER_ON)
                            {
                                // POWERON以外の時は、NO IMAGE 判定にする。
                                if (this._ProjInfo.ImageDistState != EnuImageDistState.NO_INFO)
                                {
                                    // For the fallback models, any power state other than POWER_ON
                                    // turns a known state into NO_IMAGE.
                                    this._ProjInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                                }
                            }

                            // dataset
                            if (this._ProjInfo.ImageDistState == EnuImageDistState.NO_INFO)
                            {
                                // NO_INFO becomes NO_IMAGE. Together with the step above, a
                                // powered-off device ends with NO_IMAGE, and a powered-on one
                                // keeps any known state.
                                this._ProjInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
                            }
                        }
                        
                        
                        // サイネージ
                        if (model.SignageSupport == (int)EnuSignageSupport.Supporting)
                        {
                            // Reset to the placeholder before the query so a failed call leaves
                            // "---".
                            this._ProjInfo.SignageSetting = "---";
                            // The query writes the play state through this ref; only 0 is read as
                            // stopped.
                            int state = 0; // 0:stop 1:playing
                            int contentsID = 0;
                            int controlID = 0;
                            // GetSignageSetting also fills a contents ID and a control ID by ref,
                            // but only the play state decides the text.
                            if (FrmPropertyProj._BRIRORENCommand.GetSignageSetting(this._ProjInfo, model,
                                                                   ref state, ref contentsID, ref controlID))
                            {
                                // 0 means Stop; any other value, e.g. 1 or 2, shows Play.
                                if (state == 0)
                                {
                                    this._ProjInfo.SignageSetting = "Stop";
                                }
                                else
                                {
                                    this._ProjInfo.SignageSetting = "Play";
                                }
                            }
                            else
                            {
                                // A failed query shows the placeholder.
                                this._ProjInfo.SignageSetting = "---";
                            }
                        }
                        else
                        {
                            // Models without signage support show the placeholder.
                            this._ProjInfo.SignageSetting = "---";
                        }
                    }
                }
                else
                {
                    // Without a model entry, every model-dependent field becomes "---".
                    _ProjInfo.LampSelect = "---";
                    _ProjInfo.LampOutput = "---";
                    _ProjInfo.SerialNumber = "---";
                    _ProjInfo.SourceSignal = "---";
                    _ProjInfo.SubMicomVersion = "---";
                    _ProjInfo.ClosedCaption = "---";
                    // The raw self-diagnosis string is stored with no hex conversion, since no
                    // model flag is available to select one.
                    _ProjInfo.SelfDiagnosis = info.SelfDiag;
                    _ProjInfo.WirelessSetting = "---";
                    // -1 marks the eco level as unsupported.
                    _ProjInfo.EcoLevel = -1;

                    // Fresh status objects for the four lamps in this branch.
                    ClsLampStatus lampStatus1 = new ClsLampStatus();
                    ClsLampStatus lampStatus2 = new ClsLampStatus();
                    ClsLampStatus lampStatus3 = new ClsLampStatus();
                    ClsLampStatus lampStatus4 = new ClsLampStatus();
                    // All four lamps are read from the device without model limits, but remaining
                    // time is always "---" since no thresholds are applied.
                    if (info.Lamp1.IsExist)
                    {
                        if (info.Lamp1.IsOn)
                        {
                            lampStatus1.Status = "ON";
                        }
                        else
                        {
                            lampStatus1.Status = "OFF";
                        }

                        // Used time truncated to an int.
                        lampStatus1.UsedTime = (int)info.Lamp1.Time;
                        // No remaining time without a model.
                        lampStatus1.RemainTime = "---";
                        _ProjInfo.Lamp1Status = lampStatus1;
                    }
                    else
                    {
                        lampStatus1.Status = "";
                        lampStatus1.UsedTime = -1;
                        lampStatus1.RemainTime = "";
                        // Absent lamp cleared to null.
                        _ProjInfo.Lamp1Status = null;
                    }
                    // Lamp 2 handled as lamp 1.
                    if (info.Lamp2.IsExist)
                    {
                        if (info.Lamp2.IsOn)
                        {
                            lampStatus2.Status = "ON";
                        }
                        else
                        {
                            lampStatus2.Status = "OFF";
                        }

                        lampStatus2.UsedTime = (int)info.Lamp2.Time;
                        lampStatus2.RemainTime = "---";
                        _ProjInfo.Lamp2Status = lampStatus2;
                    }
                    else
                    {
                        lampStatus2.Status = "";
                        lampStatus2.UsedTime = -1;
                        lampStatus2.RemainTime = "";
                        _ProjInfo.Lamp2Status = null;
                    }
                    // Lamp 3 handled as lamp 1.
                    if (info.Lamp3.IsExist)
                    {
                        if (info.Lamp3.IsOn)
                        {
                            lampStatus3.Status = "ON";
                        }
                        else
                        {
                            lampStatus3.Status = "OFF";
                        }

                        lampStatus3.UsedTime = (int)info.Lamp3.Time;
                        lampStatus3.RemainTime = "---";
                        _ProjInfo.Lamp3Status = lampStatus3;
                    }
                    else
                    {
                        lampStatus3.Status = "";
                        lampStatus3.UsedTime = -1;
                        lampStatus3.RemainTime = "";
                        _ProjInfo.Lamp3Status = null;
                    }
                    // Lamp 4 handled as lamp 1.
                    if (info.Lamp4.IsExist)
                    {
                        if (info.Lamp4.IsOn)
                        {
                            lampStatus4.Status = "ON";
                        }
                        else
                        {
                            lampStatus4.Status = "OFF";
                        }

                        lampStatus4.UsedTime = (int)info.Lamp4.Time;
                        lampStatus4.RemainTime = "---";
                        _ProjInfo.Lamp4Status = lampStatus4;
                    }
                    else
                    {
                        lampStatus4.Status = "";
                        lampStatus4.UsedTime = -1;
                        lampStatus4.RemainTime = "";
                        // Absent lamp 4 cleared to null.
                        _ProjInfo.Lamp4Status = null;
                    }
                }

                // The geometry query runs only for an OK connection, a known model, and a model
                // whose category is projector. The model is null-checked before CategoryStatus is
                // read, and && stops evaluation at the first false test.
                if (((info.ConnectStatus == TALTEREL.ProjectorInformation.ProjectorConnectStatus.OK) &&
                    (model != null)) && (model.CategoryStatus == EnuCategoryStatus.Projector))
                {
                    // A separate ClsProjectorInfo carries only the connection and identity fields,
                    // so the query does not write into _ProjInfo directly.
                    ClsProjectorInfo checkGeo = new ClsProjectorInfo();
                    // IP address and credentials let the query reach the same device.
                    checkGeo.IPAddress = _ProjInfo.IPAddress;
                    checkGeo.User = _ProjInfo.User;
                    checkGeo.Password = _ProjInfo.Password;
                    // The PJLink password is copied together with the other credentials.
                    checkGeo.PJLinkPassword = this._ProjInfo.PJLinkPassword;
                    checkGeo.ModelName = this._ProjInfo.ModelName;

                    // After the call the status is read from checkGeo.GeometoryStatus; the boolean
                    // argument is passed as true.
                    FrmPropertyProj._BRIRORENCommand.GetNTControlGeoMetory(checkGeo, model, true);
                    // The code string is copied out before checkGeo is disposed.
                    string geo = checkGeo.GeometoryStatus;

                    // Each five-character code maps to a fixed label; any other value, including
                    // an empty one, shows "---".
                    if (geo == "00000")
                    {
                        _ProjInfo.GeometoryStatus = "OFF";
                    }
                    else if (geo == "00001")
                    {
                        _ProjInfo.GeometoryStatus = "KEYSTONE";
                    }
                    else if (geo == "00002")
                    {
                        _ProjInfo.GeometoryStatus = "CURVED";
                    }
                    else if (geo == "00003")
                    {
                        _ProjInfo.GeometoryStatus = "PC1";
                    }
                    else if (geo == "00004")
                    {
                        _ProjInfo.GeometoryStatus = "PC2";
                    }
                    else if (geo == "00005")
                    {
                        _ProjInfo.GeometoryStatus = "PC3";
                    }
                    else if (geo == "00010")
                    {
                        // This label comes from the code "00010", which breaks the numeric
                        // sequence of the codes above.
                        _ProjInfo.GeometoryStatus = "CORNER CORRECTION";
                    }
                    else
                    {
                        // Placeholder for unlisted or missing codes.
                        _ProjInfo.GeometoryStatus = "---";
                    }

                    // checkGeo is disposed once its value has been read.
                    checkGeo.Dispose();
                    // Cleared so the disposed object is not used later in the method.
                    checkGeo = null;
                }

                // The update date from the snapshot is stored just before the save call.
                _ProjInfo.LastUpdateDate = info.LastUpdateDate;

                //成功の場合はデータを保存
                _ProjInfo.UpdateProjData(true);
            }
            catch
            {

            }
        }
    }
}
