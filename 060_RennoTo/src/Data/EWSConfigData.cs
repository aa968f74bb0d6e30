/*
 * Carries six read-only application and environment settings for the payload. EqualsCore gives
 * value equality, and GetDiffData sends the whole object or nothing.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// EWS設定情報
    /// </summary>
    [Serializable]
    public sealed class EWSConfigData : DataForSendBase<EWSConfigData>
    {
        /// <summary>コンストラクタ</summary>
        public EWSConfigData(string applicationVersion, string copyright, string definitionFileVersion, int language, int timeDiffFromGmt, int interval)
        {
            this.ApplicationVersion = applicationVersion;
            this.Copyright = copyright.Length <= 43 ? copyright : string.Empty;
            this.DefinitionFileVersion = definitionFileVersion;
            this.LanguageKind = language;
            this.TimeDiffFromGmt = timeDiffFromGmt;
            this.Interval = interval;
        }

        /// <summary>アプリケーションバージョン</summary>
        [JsonPropertyName(@"ApplicationVersion")]
        public string ApplicationVersion { get; }

        /// <summary>著作権表示</summary>
        [JsonPropertyName(@"Copyright")]
        public string Copyright { get; }

        /// <summary>定義ファイルバージョン</summary>
        [JsonPropertyName(@"DefinitionFileVersion")]
        public string DefinitionFileVersion { get; }

        /// <summary>言語設定</summary>
        [JsonPropertyName(@"LanguageKind")]
        public int LanguageKind { get; }

        /// <summary>GMTとの時刻差</summary>
        [JsonPropertyName(@"TimeDiffFromGmt")]
        public int TimeDiffFromGmt { get; }

        /// <summary>取得インターバル</summary>
        [JsonPropertyName(@"Interval")]
        public int Interval { get; }

        /// <summary>
        /// 本クラスの内容比較
        /// </summary>
        /// <param name="data">比較対象クラスの値</param>
        public override bool EqualsCore(EWSConfigData data)
        {
            // All six values take part, so a change in any one of them, even Interval alone, makes
            // GetDiffData resend the whole section.
            return
                this.ApplicationVersion == data.ApplicationVersion
                && this.Copyright == data.Copyright
                && this.DefinitionFileVersion == data.DefinitionFileVersion
                && this.LanguageKind == data.LanguageKind
                && this.TimeDiffFromGmt == data.TimeDiffFromGmt
                && this.Interval == data.Interval;
        }

        /// <summary>
        /// EWS設定情報セクション差分作成
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回差分データ</param>
        /// <returns>EWS設定情報セクション</returns>
        public static EWSConfigData GetDiffData(EWSConfigData latestData, EWSConfigData lastSendData)
        {
            EWSConfigData diffData = null;
            // There is no field-level diff. The latest object is returned whole when it differs
            // from the last send, and null is returned when they are equal.
            if (latestData != lastSendData)
            {
                diffData = latestData;
            }

            return diffData;
        }
    }
}
