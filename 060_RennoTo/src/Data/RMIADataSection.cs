/*
 * Holds the version strings of three RMIA components for sending, wrapped in RMIADataSection.
 * GetDiffData returns the section when there is no earlier send or the versions differ, and null
 * when the latest data is missing or unchanged.
 */
using TALTEREL.RemoteInterface.Data;
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// RMIADataSection
    /// </summary>
    [Serializable]
    public sealed class RMIADataSection : DataForSendBase<RMIADataSection>
    {
        /// <summary>
        ///  RMIAVersionを取得する。
        /// </summary>
        [JsonPropertyName(nameof(RMIAVersion))]
        public RMIAVersion RMIAVersion { get; }

        public RMIADataSection(RMIAVersion rMIAVersion)
        {
            RMIAVersion = rMIAVersion;
        }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="other">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(RMIADataSection other)
        {
            // Two sections match when their RMIAVersion values match, which means comparing all
            // three version strings.
            return RMIAVersion == other.RMIAVersion;
        }

        /// <summary>
        /// 送信データのDiffを取得します
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回送信データ</param>
        /// <returns>送信データ</returns>
        public static RMIADataSection GetDiffData(
            RMIADataSection latestData,
            RMIADataSection lastSendData)
        {
            // Casting to object makes these reference null checks that bypass any == operator
            // defined for the type.
            if ((object)latestData == null)
            {
                return null;
            }
            if ((object)lastSendData == null)
            {
                return latestData;
            }
            // Reached only when both sides exist; the section is sent whole on any version change.
            if (lastSendData != latestData)
            {
                return latestData;
            }
            return null;
        }
    }


    /// <summary>
    /// RMIAバージョン情報
    /// </summary>
    [Serializable]
    public sealed class RMIAVersion : DataForSendBase<RMIAVersion>
    {

        /// <summary>
        /// RMIAのバージョンを取得する
        /// </summary>
        [JsonPropertyName(nameof(RMIAGeoPro))]
        public string RMIAGeoPro { get; } = string.Empty;

        /// <summary>
        /// RMIAのバージョンを取得する
        /// </summary>
        [JsonPropertyName(nameof(RMIACuk))]
        public string RMIACuk { get; } = string.Empty;

        /// <summary>
        /// RMIAのバージョンを取得する
        /// </summary>
        [JsonPropertyName(nameof(RMIAWebService))]
        public string RMIAWebService { get; } = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="rMIAGeoPro"></param>
        /// <param name="rMIACuk"></param>
        /// <param name="rMIAWebService"></param>
        public RMIAVersion(string rMIAGeoPro, string rMIACuk, string rMIAWebService)
        {
            // The string.Empty initializers run first and are replaced here by the arguments,
            // including null.
            RMIAGeoPro = rMIAGeoPro;
            RMIACuk = rMIACuk;
            RMIAWebService = rMIAWebService;
        }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="other">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(RMIAVersion other)
        {
            // All three strings must match ordinally; a change in any one component's version
            // makes the versions differ.
            if (
                RMIAGeoPro == other.RMIAGeoPro &&
                RMIACuk == other.RMIACuk &&
                RMIAWebService == other.RMIAWebService)
            {
                return true;
            }
            return false;
        }
    }
}
