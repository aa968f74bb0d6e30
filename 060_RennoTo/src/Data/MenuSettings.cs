/*
 * Builds the menu settings payload for one device. MenuSettings holds the device ID, the last
 * update time and a nested SettingsForSend with ten display and light source values, taken either
 * from a RemoteProjectorInfo or from a stored PJAWDataList.MenuSettings record. Equality and
 * hashing use only the device ID and the settings, so lists of these can be compared against the
 * last send. IsInvalidObject flags an entry whose settings are all empty, which lets the list
 * enumerator skip it.
 */
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using RennoTo.Helper;
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 設定値情報データ
    /// </summary>
    [Serializable]
    public sealed class MenuSettings : DataForSendBase<MenuSettings>
    {
        /// <summary>
        /// 値の比較処理
        /// LastUpdateDateの比較は除外
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns></returns>
        public override bool EqualsCore(MenuSettings data)
        {
            // The device ID is checked first; the settings are compared only when the IDs match.
            if (DeviceId != data.DeviceId)
            {
                return false;
            }
            if (Settings != data.Settings)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hashes the same two fields that EqualsCore compares, so entries that are equal by value
        /// also hash alike, as set operations such as Except need.
        /// </summary>
        public override int GetHashCode()
        {
            return (DeviceId, Settings).GetHashCode();
        }

        /// <summary>
        /// インスタンスのコンストラクタ
        /// </summary>
        /// <param name="projectorInfo">プロジェクター情報</param>
        public MenuSettings(
            RemoteProjectorInfo projectorInfo
            )
            : this(
                  deviceId: projectorInfo.Id.ToForSendValue(),
                  lastUpdateDate: projectorInfo.LastUpdateDate.ToForSendValue(),
                  settings: new SettingsForSend(projectorInfo)
                  ) { }

        /// <summary>
        /// インスタンスのコンストラクタ
        /// </summary>
        /// <param name="deviceId">装置ID</param>
        /// <param name="lastUpdateDate">最終更新日時</param>
        /// <param name="settings">設定値情報</param>
        public MenuSettings(
            string deviceId,
            string lastUpdateDate,
            SettingsForSend settings)
        {
            // LastUpdateDate is stored and serialized but ignored by EqualsCore and GetHashCode.
            DeviceId = deviceId;
            LastUpdateDate = lastUpdateDate;
            Settings = settings;
        }

        /// <summary>
        /// 装置ID
        /// </summary>
        [JsonPropertyName(nameof(DeviceId))]
        public string DeviceId { get; }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        [JsonPropertyName(nameof(LastUpdateDate))]
        public string LastUpdateDate { get; }

        /// <summary>
        /// 設定値情報
        /// </summary>
        [JsonPropertyName(nameof(Settings))]
        public SettingsForSend Settings { get; }

        /// <summary>
        /// Holds the ten setting values as strings; all ten take part in equality and hashing.
        /// </summary>
        [Serializable]
        public sealed class SettingsForSend : DataForSendBase<SettingsForSend>
        {
            /// <summary>
            /// Maps projector fields to send fields and turns each empty string into null, so an
            /// unset projector value is stored the same way as a missing one.
            /// </summary>
            public SettingsForSend(RemoteProjectorInfo projectorInfo)
            {
                DynamicContrast = ReplaceInvalidValueToNull(projectorInfo.DynamicContrast);
                PictureMode = ReplaceInvalidValueToNull(projectorInfo.PictureMode);
                // InputSignal is taken from Ch1InputSignal.
                InputSignal = ReplaceInvalidValueToNull(projectorInfo.Ch1InputSignal);
                OperatingMode = ReplaceInvalidValueToNull(projectorInfo.OperatingMode);
                LightOutput = ReplaceInvalidValueToNull(projectorInfo.LightOutput);
                BrightnessControl = ReplaceInvalidValueToNull(projectorInfo.BrightnessControl);
                MaxLightOutput = ReplaceInvalidValueToNull(projectorInfo.MaxLightOutput);
                // The run time fields come from TotalUsedTime, LightDevice1MRuntime and
                // LightDevice2MRuntime respectively.
                SetRunTime = ReplaceInvalidValueToNull(projectorInfo.TotalUsedTime);
                LightOpeTime1 = ReplaceInvalidValueToNull(projectorInfo.LightDevice1MRuntime);
                LightOpeTime2 = ReplaceInvalidValueToNull(projectorInfo.LightDevice2MRuntime);
            }

            /// <summary>
            /// Copies the stored record's values unchanged, so an empty string stays empty here
            /// while the other constructor would make it null; string comparison treats those two
            /// as different.
            /// </summary>
            public SettingsForSend(PJAWDataList.MenuSettings info)
            {
                DynamicContrast = info.DynamicContrast;
                PictureMode = info.PictureMode;
                InputSignal = info.InputSignal;
                OperatingMode = info.OperatingMode;
                LightOutput = info.LightOutput;
                BrightnessControl = info.BrightnessControl;
                MaxLightOutput = info.MaxLightOutput;
                SetRunTime = info.SetRunTime;
                LightOpeTime1 = info.LightOpeTime1;
                LightOpeTime2 = info.LightOpeTime2;
            }

            [JsonPropertyName(nameof(DynamicContrast))]
            public string DynamicContrast { get; }
            [JsonPropertyName(nameof(PictureMode))]
            public string PictureMode { get; }
            [JsonPropertyName(nameof(InputSignal))]
            public string InputSignal { get; }
            [JsonPropertyName(nameof(OperatingMode))]
            public string OperatingMode { get; }
            [JsonPropertyName(nameof(LightOutput))]
            public string LightOutput { get; }
            [JsonPropertyName(nameof(BrightnessControl))]
            public string BrightnessControl { get; }
            [JsonPropertyName(nameof(MaxLightOutput))]
            public string MaxLightOutput { get; }
            [JsonPropertyName(nameof(SetRunTime))]
            public string SetRunTime { get; }
            [JsonPropertyName(nameof(LightOpeTime1))]
            public string LightOpeTime1 { get; }
            [JsonPropertyName(nameof(LightOpeTime2))]
            public string LightOpeTime2 { get; }

            /// <summary>
            /// Compares every field with ordinal string equality and returns at the first mismatch;
            /// null equals only null.
            /// </summary>
            public override bool EqualsCore(SettingsForSend data)
            {
                if (DynamicContrast != data.DynamicContrast)
                {
                    return false;
                }
                if (PictureMode != data.PictureMode)
                {
                    return false;
                }
                if (InputSignal != data.InputSignal)
                {
                    return false;
                }
                if (OperatingMode != data.OperatingMode)
                {
                    return false;
                }
                if (LightOutput != data.LightOutput)
                {
                    return false;
                }
                if (BrightnessControl != data.BrightnessControl)
                {
                    return false;
                }
                if (MaxLightOutput != data.MaxLightOutput)
                {
                    return false;
                }
                if (SetRunTime != data.SetRunTime)
                {
                    return false;
                }
                if (LightOpeTime1 != data.LightOpeTime1)
                {
                    return false;
                }
                if (LightOpeTime2 != data.LightOpeTime2)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// The last three fields are grouped into an inner tuple; all ten fields used by
            /// EqualsCore feed the hash.
            /// </summary>
            public override int GetHashCode()
            {
                return (DynamicContrast,
                        PictureMode,
                        InputSignal,
                        OperatingMode,
                        LightOutput,
                        BrightnessControl,
                        MaxLightOutput,
                        (SetRunTime,
                        LightOpeTime1,
                        LightOpeTime2)).GetHashCode();
            }

            /// <summary>
            /// Example: "" and null both give null, and a value such as "High" is returned
            /// unchanged.
            /// </summary>
            private string ReplaceInvalidValueToNull(string data)
            {
                if (string.IsNullOrEmpty(data))
                {
                    return null;
                }
                return data;
            }
        }

        /// <summary>
        /// True only when all ten settings are null or empty; a single non-empty value makes the
        /// entry valid. MenuSettingsList's enumerator uses this to skip empty entries.
        /// </summary>
        public bool IsInvalidObject()
        {

            return string.IsNullOrEmpty(Settings.DynamicContrast) &&
                string.IsNullOrEmpty(Settings.PictureMode) &&
                string.IsNullOrEmpty(Settings.InputSignal) &&
                string.IsNullOrEmpty(Settings.OperatingMode) &&
                string.IsNullOrEmpty(Settings.LightOutput) &&
                string.IsNullOrEmpty(Settings.BrightnessControl) &&
                string.IsNullOrEmpty(Settings.MaxLightOutput) &&
                string.IsNullOrEmpty(Settings.SetRunTime) &&
                string.IsNullOrEmpty(Settings.LightOpeTime1) &&
                string.IsNullOrEmpty(Settings.LightOpeTime2);
        }
    }
}
