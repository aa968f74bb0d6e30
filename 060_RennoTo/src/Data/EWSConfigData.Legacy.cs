using System;

namespace RennoTo.Data
{
    /// <summary>
    /// EWSコンフィグデータ
    /// </summary>
    public sealed class EWSConfigData
    {
        #region Settings

        /// <summary>
        /// バージョン
        /// </summary>
        public string EwsVersion { get; }
        /// <summary>
        /// 著作権表示
        /// </summary>
        public string Copyright { get; }
        /// <summary>
        /// 定義ファイルバージョン
        /// </summary>
        public string DefinitionFileVersion { get; }
        /// <summary>
        /// 状態
        /// </summary>
        public string State { get; }
        /// <summary>
        /// 言語
        /// </summary>
        public int Language { get; }
        /// <summary>
        /// タイムゾーン
        /// </summary>
        public int TimeZone { get; }

        /// <summary>
        /// 更新間隔
        /// </summary>
        public int UpdateInterval { get; }
        #endregion

        /// <summary>
        /// EWSコンフィグデータクラス
        /// </summary>
        /// <param name="rmVersion">バージョン</param>
        /// <param name="copyright">著作権表示</param>
        /// <param name="definitionFileVersion">定義ファイルバージョン</param>
        /// <param name="language">言語</param>
        /// <param name="timeZone">タイムゾーン</param>
        /// <param name="interval">更新間隔</param>
        public EWSConfigData(string rmVersion, string copyright, string definitionFileVersion,
        int language, int timeZone, int interval)
        {
            // The caller passes the application version, which is stored as EwsVersion.
            EwsVersion = rmVersion;
            Copyright = copyright;
            DefinitionFileVersion = definitionFileVersion;
            Language = language;
            // Whole hours offset from UTC, as rounded by the caller. The value may be negative.
            TimeZone = timeZone;
            // Interval taken from the general setting. SetGeneralSetting only ever writes values
            // from 1 to 90.
            UpdateInterval = interval;
        }
    }
}
