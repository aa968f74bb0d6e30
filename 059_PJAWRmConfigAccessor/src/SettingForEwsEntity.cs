/*
 * Holds the supported version string. The constructor throws ArgumentException for null, empty or
 * whitespace input, so a built instance never holds a blank value.
 */
using System;

namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// 特別対応用設定情報
    /// </summary>
    public sealed class SettingForEwsEntity
    {
        /// <summary>
        /// 対応機種バージョン
        /// </summary>
        public string SupportedEwsVersion { get; } = string.Empty;

        public SettingForEwsEntity(string supportedEwsVersion)
        {
            if (string.IsNullOrWhiteSpace(supportedEwsVersion))
            {
                throw new ArgumentException();
            }

            SupportedEwsVersion = supportedEwsVersion;
        }
    }
}
