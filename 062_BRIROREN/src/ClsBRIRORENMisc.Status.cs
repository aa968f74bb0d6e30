using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// Texts of a device's state for the property screen, the lists and the maintenance data:
    /// power, input, lamps, temperatures, fans and versions. A value the device did not give
    /// shows as "---"; a temperature or lamp time past its threshold raises the warning level of
    /// the property screen's detail row.
    /// </summary>
    public static partial class ClsBRIRORENMisc
    {
        private const string NO_VALUE = "---";

        // 配信中状態（0:なし 1:配信開始 2:配信終了）
        private static int _telopDelivering;
        private static int _fpContentsDelivering;

        #region 状態

        public static string GetPowerStr(EnmPowerInfos power)
        {
            switch (power)
            {
                case EnmPowerInfos.POWER_ON: return "ON";
                case EnmPowerInfos.POWER_OFF: return "OFF";
                case EnmPowerInfos.POWER_COOLING: return "COOLING";
                case EnmPowerInfos.POWER_WARMUP: return "WARM UP";
                default: return NO_VALUE;
            }
        }

        /// <summary>
        /// PJLink AVMT reply: 11 video, 21 audio, 31 both muted; 30 none.
        /// </summary>
        public static string GetAVMuteStr(string avMute)
        {
            switch (avMute)
            {
                case "11": return "VIDEO MUTE";
                case "21": return "AUDIO MUTE";
                case "31": return "AV MUTE";
                case "10":
                case "20":
                case "30": return "OFF";
                default: return string.IsNullOrEmpty(avMute) ? NO_VALUE : avMute;
            }
        }

        /// <summary>
        /// The input kind and its number (channel, sub channel, terminal name when known).
        /// </summary>
        public static string GetInputStr(EnuInputInfos input, string inputCh, string inputChSub, string inputChannel)
        {
            if (!string.IsNullOrEmpty(inputChannel))
            {
                return inputChannel;
            }
            if (input == EnuInputInfos.NO_INFO)
            {
                return NO_VALUE;
            }
            string text = input.ToString();
            if (!string.IsNullOrEmpty(inputCh))
            {
                text += inputCh;
            }
            if (!string.IsNullOrEmpty(inputChSub))
            {
                text += "-" + inputChSub;
            }
            return text;
        }

        public static string GetSourceSignalStr(string value) { return ValueOrNone(value); }
        public static string GetClosedCaption(string value) { return ValueOrNone(value); }
        public static string GetHClockStr(string value) { return string.IsNullOrEmpty(value) ? NO_VALUE : value + " kHz"; }
        public static string GetVClockStr(string value) { return string.IsNullOrEmpty(value) ? NO_VALUE : value + " Hz"; }
        public static string GetPowerSaveSettingStr(string value) { return ValueOrNone(value); }
        public static string GetSerialNumberStr(string value) { return ValueOrNone(value); }
        public static string GetSubMicomVersionStr(string value) { return ValueOrNone(value); }
        public static string GetProjectorUsedTimeStr(string value) { return HoursOrNone(value); }
        public static string GetLampOutputStr(ClsBRIRORENModelInfo modelInfo, string value) { return ValueOrNone(value); }
        public static string GetLampSelectStr(ClsBRIRORENModelInfo modelInfo, string value) { return ValueOrNone(value); }

        /// <summary>
        /// Main and network versions are the first and second comma-separated parts of the
        /// PJLink INF2 (other information) reply.
        /// </summary>
        public static string GetMainMicomVersionStr(string otherInfo) { return PartOrNone(otherInfo, 0); }
        public static string GetNetworkVersionStr(string otherInfo) { return PartOrNone(otherInfo, 1); }

        public static string GetACVoltageStr(ClsProjectorInfo projInfo, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            return string.IsNullOrEmpty(projInfo.ACVoltage) ? NO_VALUE : projInfo.ACVoltage + " V";
        }

        public static string GetGeometoryStr(ClsProjectorInfo projInfo, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            return ValueOrNone(projInfo.GeometoryStatus);
        }

        public static string GetUSBMemoryStr(ClsProjectorInfo projInfo, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            if (string.IsNullOrEmpty(projInfo.FP_UsbMemoryStatus))
            {
                return NO_VALUE;
            }
            if (string.IsNullOrEmpty(projInfo.FP_UsbMemoryTotal))
            {
                return projInfo.FP_UsbMemoryStatus;
            }
            return string.Format("{0} ({1}/{2})", projInfo.FP_UsbMemoryStatus, projInfo.FP_UsbMemoryUsed, projInfo.FP_UsbMemoryTotal);
        }

        /// <summary>
        /// The error bits of the self-diagnosis reply (hexadecimal) named by the model's error-code
        /// table, then appendStr; the raw reply when the model has no table.
        /// </summary>
        public static string GetSelfDiagnosisStr(ClsProjectorInfo projInfo, ClsBRIRORENModelInfo modelInfo, ClsPMTErrCode errCode, string appendStr)
        {
            string raw = projInfo.SelfDiagnosis;
            ulong bits;
            if (errCode == null || errCode.BitInfoList == null || string.IsNullOrEmpty(raw)
                || !ulong.TryParse(raw, System.Globalization.NumberStyles.HexNumber, null, out bits))
            {
                return (string.IsNullOrEmpty(raw) ? NO_VALUE : raw) + appendStr;
            }
            List<string> errors = new List<string>();
            foreach (ClsPMTBitErrInfo bitInfo in errCode.BitInfoList)
            {
                if (0 <= bitInfo.BitNum && bitInfo.BitNum < 64 && (bits & (1UL << bitInfo.BitNum)) != 0)
                {
                    errors.Add(bitInfo.ErrStr);
                }
            }
            return (errors.Count == 0 ? "OK" : string.Join(", ", errors.ToArray())) + appendStr;
        }

        #endregion

        #region ランプ

        public static string GetLampStatusStr(ClsLampStatus lampStatus)
        {
            return lampStatus == null ? NO_VALUE : ValueOrNone(lampStatus.Status);
        }

        public static string GetLampUsedTimeStr(ClsLampStatus lampStatus)
        {
            if (lampStatus == null || lampStatus.UserTimeIsNull)
            {
                return NO_VALUE;
            }
            return lampStatus.UsedTime + " h";
        }

        public static string GetLD1UsedTimeStr(int index, string value) { return HoursOrNone(value); }
        public static string GetLD2UsedTimeStr(int index, string value) { return HoursOrNone(value); }

        /// <summary>
        /// Remaining hours of lamp lampNo (1-4); at or below the settings' warning or error
        /// threshold the row is marked.
        /// </summary>
        public static string GetLampRemainStr(ClsProjectorInfo projInfo, int lampNo, ClsBRIRORENModelInfo modelInfo, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            string remain = GetLampRemain(projInfo, lampNo);
            int hours;
            if (!int.TryParse(remain, out hours))
            {
                return NO_VALUE;
            }
            int threshold;
            if (int.TryParse(ClsAppConfig.LampRemainTimeError, out threshold) && hours <= threshold)
            {
                warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
            }
            else if (int.TryParse(ClsAppConfig.LampRemainTimeWarning, out threshold) && hours <= threshold)
            {
                warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
            }
            return hours + " h";
        }

        /// <summary>
        /// Remaining hours of a lamp (LampKind) as the device gave them, for the maintenance data.
        /// </summary>
        public static string GetLampRemainForPass(int lampKind, ClsProjectorInfo projInfo)
        {
            return GetLampRemain(projInfo, lampKind) ?? string.Empty;
        }

        /// <summary>
        /// True when a lamp of the device has no more than time hours left.
        /// </summary>
        public static bool CheckLampRemainTime(int time, ClsProjectorInfo projInfo)
        {
            for (int lampNo = 1; lampNo <= 4; lampNo++)
            {
                int hours;
                if (int.TryParse(GetLampRemain(projInfo, lampNo), out hours) && hours <= time)
                {
                    return true;
                }
            }
            return false;
        }

        private static string GetLampRemain(ClsProjectorInfo projInfo, int lampNo)
        {
            switch (lampNo)
            {
                case 1: return projInfo.Lamp1Remain;
                case 2: return projInfo.Lamp2Remain;
                case 3: return projInfo.Lamp3Remain;
                case 4: return projInfo.Lamp4Remain;
                default: return null;
            }
        }

        #endregion

        #region 温度

        public static string GetInputAirTemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.InputAirTemperature, p.InputAirWarningTemp, p.InputAirErrorTemp, ref w); }
        public static string GetOutputAirTemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirTemperature, p.OutputAirWarningTemp, p.OutputAirErrorTemp, ref w); }
        public static string GetOutputAirLD1TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirLD1Temperature, p.OutputAirWarningLD1Temp, p.OutputAirErrorLD1Temp, ref w); }
        public static string GetOutputAirLD2TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirLD2Temperature, p.OutputAirWarningLD2Temp, p.OutputAirErrorLD2Temp, ref w); }
        public static string GetOutputAirLD3TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirLD3Temperature, p.OutputAirWarningLD3Temp, p.OutputAirErrorLD3Temp, ref w); }
        public static string GetOutputAirLD4TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirLD4Temperature, p.OutputAirWarningLD4Temp, p.OutputAirErrorLD4Temp, ref w); }
        public static string GetOutputAirYLD1TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirYLD1Temperature, p.OutputAirWarningYLD1Temp, p.OutputAirErrorYLD1Temp, ref w); }
        public static string GetOutputAirYLD2TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirYLD2Temperature, p.OutputAirWarningYLD2Temp, p.OutputAirErrorYLD2Temp, ref w); }
        public static string GetOutputAirBLDTemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirBLDTemperature, p.OutputAirWarningBLDTemp, p.OutputAirErrorBLDTemp, ref w); }
        public static string GetOutputAirRLD1TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirRLD1Temperature, p.OutputAirWarningRLD1Temp, p.OutputAirErrorRLD1Temp, ref w); }
        public static string GetOutputAirRLD2TemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OutputAirRLD2Temperature, p.OutputAirWarningRLD2Temp, p.OutputAirErrorRLD2Temp, ref w); }
        public static string GetOpticalModuleTemperatureStr(ClsProjectorInfo p, ref FrmPropertyProj.DetailWarningInfo w) { return GetTemperatureStr(p.OpticalModuleTemperature, p.OpticalModuleWarningTemp, p.OpticalModuleErrorTemp, ref w); }

        public static string GetInputAirTemperatureStrForPass(ClsProjectorInfo p) { return GetTemperatureForPass(p.InputAirTemperature); }
        public static string GetOutputAirTemperatureStrForPass(ClsProjectorInfo p) { return GetTemperatureForPass(p.OutputAirTemperature); }
        public static string GetOpticalModuleTemperatureStrForPass(ClsProjectorInfo p) { return GetTemperatureForPass(p.OpticalModuleTemperature); }

        // Flat panels: temperatures and fans by sensor index, with one warning threshold each.
        public static string GetBoardTempStr(ClsProjectorInfo p, int index, ref FrmPropertyProj.DetailWarningInfo w) { return GetIndexedStr(p.GetBoardTemp(index), p.GetBoardWarningTemp(index), " \u00b0C", false, ref w); }
        public static string GetExhaustTempStr(ClsProjectorInfo p, int index, ref FrmPropertyProj.DetailWarningInfo w) { return GetIndexedStr(p.GetExhaustTemp(index), p.GetExhaustWarningTemp(index), " \u00b0C", false, ref w); }
        public static string GetIntakeTempStr(ClsProjectorInfo p, int index, ref FrmPropertyProj.DetailWarningInfo w) { return GetIndexedStr(p.GetIntakeTemp(index), p.GetIntakeWarningTemp(index), " \u00b0C", false, ref w); }
        public static string GetPanelTempStr(ClsProjectorInfo p, int index, ref FrmPropertyProj.DetailWarningInfo w) { return GetIndexedStr(p.GetPanelTemp(index), p.GetPanelWarningTemp(index), " \u00b0C", false, ref w); }
        /// <summary>A fan is in warning when it turns slower than its warning speed.</summary>
        public static string GetFanTargetRpmStr(ClsProjectorInfo p, int index, ref FrmPropertyProj.DetailWarningInfo w) { return GetIndexedStr(p.GetFanTargetRpm(index), p.GetFanWarningRpm(index), " rpm", true, ref w); }

        private static string GetTemperatureStr(ClsTemperatureInfo value, ClsTemperatureInfo warning, ClsTemperatureInfo error, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            double degC;
            if (value == null || !double.TryParse(value.DegC, out degC))
            {
                return NO_VALUE;
            }
            double threshold;
            if (error != null && double.TryParse(error.DegC, out threshold) && threshold <= degC)
            {
                warningInfo = FrmPropertyProj.DetailWarningInfo.ERROR;
            }
            else if (warning != null && double.TryParse(warning.DegC, out threshold) && threshold <= degC
                && warningInfo != FrmPropertyProj.DetailWarningInfo.ERROR)
            {
                warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
            }
            return string.Format("{0} \u00b0C / {1} \u00b0F", value.DegC, value.DegF);
        }

        private static string GetTemperatureForPass(ClsTemperatureInfo value)
        {
            return value == null || string.IsNullOrEmpty(value.DegC) ? string.Empty : value.DegC;
        }

        private static string GetIndexedStr(string value, string warning, string unit, bool warnBelow, ref FrmPropertyProj.DetailWarningInfo warningInfo)
        {
            double number;
            if (!double.TryParse(value, out number))
            {
                return NO_VALUE;
            }
            double threshold;
            if (double.TryParse(warning, out threshold) && (warnBelow ? number < threshold : threshold <= number)
                && warningInfo != FrmPropertyProj.DetailWarningInfo.ERROR)
            {
                warningInfo = FrmPropertyProj.DetailWarningInfo.WARNING;
            }
            return value + unit;
        }

        #endregion

        #region その他

        private static string ValueOrNone(string value)
        {
            return string.IsNullOrEmpty(value) ? NO_VALUE : value;
        }

        private static string HoursOrNone(string value)
        {
            return string.IsNullOrEmpty(value) ? NO_VALUE : value + " h";
        }

        private static string PartOrNone(string value, int index)
        {
            if (string.IsNullOrEmpty(value))
            {
                return NO_VALUE;
            }
            string[] parts = value.Split(',');
            return index < parts.Length && parts[index].Trim().Length != 0 ? parts[index].Trim() : NO_VALUE;
        }

        /// <summary>
        /// Version of the definition files: the program's file version.
        /// </summary>
        public static string GetDefinidtionFileVersionString()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? "0.0.0.0";
        }

        /// <summary>
        /// Reads the language the string table uses, so that it is set before the first string.
        /// </summary>
        public static string GetActiveLanguage()
        {
            return ClsZendaRa.GetLanguageCode();
        }

        /// <summary>
        /// No device key code can be read on this machine: the projector's key code is left empty,
        /// as for a device that does not give one.
        /// </summary>
        public static string GetKeyCode(string ipAddress)
        {
            return string.Empty;
        }

        /// <summary>
        /// True when the pass-data folder of the settings holds files.
        /// </summary>
        public static bool IsExistPassPJ()
        {
            string folder = ClsAppConfig.PassSavePlace;
            return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) && Directory.GetFiles(folder).Length != 0;
        }

        /// <summary>
        /// Delivery state of telops and flat-panel contents (1: started, 2: ended).
        /// </summary>
        public static void SetTelopDelivering(int state)
        {
            _telopDelivering = state;
        }

        public static void SetFPContentsDelivering(int state)
        {
            _fpContentsDelivering = state;
        }

        #endregion
    }

    /// <summary>
    /// Lamp number (1-4) of the maintenance data's lamp columns.
    /// </summary>
    public enum LampKind
    {
        Lamp1 = 1,
        Lamp2,
        Lamp3,
        Lamp4,
    }
}
