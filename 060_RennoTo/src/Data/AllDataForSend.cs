/*
 * Assembles one outgoing payload from header values, read from a per-instance
 * HeaderDataForSending, and up to nine optional section objects, each held in a get-only property.
 * ToJson serializes the payload and leaves out null members. The parameterless constructor also
 * fills a default LocationID from a static backup that all instances share and that is seeded from
 * ServerInfoCache. EqualsCore compares two payloads section by section, and DeepCopy clones one
 * through BinaryFormatter. CalledFromJsonSerializer lets section getters detect that ToJson is on
 * the call stack, so they can hide empty lists from the JSON.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Text.Unicode;

namespace RennoTo.Data
{
    /// <summary>
    /// ＥＷＳ送信用のデータクラス
    /// </summary>
    [Serializable]
    public class AllDataForSend : DataForSendBase<AllDataForSend>
    {
        /// <summary>ヘッダ情報</summary>
        [NonSerialized]
        private readonly HeaderDataForSending _headerData = new HeaderDataForSending();

        /// <summary>コンストラクタ</summary>
        /// <param name="eWSConfigData">EWS設定情報セクション</param>
        /// <param name="deviceDataSection">装置情報セクション</param>
        /// <param name="categoryData">カテゴリ情報セクション</param>
        /// <param name="geoCukData">GEO-CUK情報セクション</param>
        /// <param name="gwConfigData">GW設定情報セクション</param>
        /// <param name="ixriTecScheduleData">スケジュール情報セクション</param>
        /// <param name="rMIADataSection">RMIAセクション</param>
        /// <param name="firmwareUpdateSection">F/Wセクション</param>
        /// <param name="licenseDataSection">ライセンス情報セクション</param>
        public AllDataForSend(EWSConfigData eWSConfigData = null, DeviceDataSection deviceDataSection = null,
            CategoryDataSection categoryData = null, GeoCukDataSection geoCukData = null, GWConfigData gwConfigData = null, IXRITECScheduleDataSection ixriTecScheduleData = null,
            RMIADataSection rMIADataSection = null, FirmwareUpdateSection firmwareUpdateSection = null, LicenseDataSection licenseDataSection = null)
        {
            // The header strings are read once from this instance's HeaderDataForSending. That
            // field is NonSerialized, so a BinaryFormatter copy keeps these four strings but has
            // no _headerData.
            this.Version = this._headerData.Version;
            this.LocationID = this._headerData.LocationID;
            this.InformationDateTime = this._headerData.InformationDateTime;
            this.LocationInfo = this._headerData.LocationInfo;
            // Every section may be null. Null sections are left out of the ToJson output because
            // of WhenWritingNull.
            this.EWSConfigData = eWSConfigData;
            this.DeviceDataSection = deviceDataSection;
            this.CategoryDataSection = categoryData;
            this.GeoCukDataSection = geoCukData;
            this.GWConfigData = gwConfigData;
            this.IXRITECScheduleDataSection = ixriTecScheduleData;
            this.RMIADataSection = rMIADataSection;
            this.FirmwareUpdateSection = firmwareUpdateSection;
            this.LicenseDataSection = licenseDataSection;
        }

        /// <summary>コンストラクタ</summary>
        public AllDataForSend()
        {
            // This constructor assigns no section, so every section property stays null and ToJson
            // writes only the header values.
            this.Version = this._headerData.Version;
            this.LocationID = this._headerData.LocationID;
            this.InformationDateTime = this._headerData.InformationDateTime;
            this.LocationInfo = this._headerData.LocationInfo;
            //550353789 サーバー情報キャッシュ処理追加 start
            //デフォルトのLocationIDの値を格納
            string defaultLocationID = new Guid().ToString("B");
            //デフォルトのロケーションの場合　サーバー情報キャッシュにLocationIDが格納されていない場合は先にキャッシュから取得
            if (this._headerData.LocationID == defaultLocationID && _backupLocationID == string.Empty)
            {
                // This runs only while the header still carries the default id and nothing has
                // been backed up yet. If the cache yields an empty string, the backup stays empty
                // and the next instance asks the cache again.
                _backupLocationID = ServerInfoCache.GetData().LocationId;
            }
            //デフォルトのLocationIDの場合　サーバー情報キャッシュから取得
            if (this.LocationID == defaultLocationID)
            {
                //キャッシュから取得できている場合は取得した値を設定
                if (_backupLocationID != string.Empty)
                {
                    // Example: the header gives the default id and the cache gave "X", so this
                    // instance sends "X". A later instance whose header gives "Y" overwrites the
                    // backup, and default-id instances after that send "Y" without reading the
                    // cache.
                    this.LocationID = _backupLocationID;
                }
            }
            else
            {
                //デフォルトロケーションじゃない場合はLocationIDを取得して保存
                _backupLocationID = this.LocationID;
            }
            //550353789 サーバー情報キャッシュ処理追加 end
        }

        /// <summary>バージョン情報</summary>
        [JsonPropertyName(@"Version")]
        public string Version { get; }

        /// <summary>識別ＩＤ</summary>
        [JsonPropertyName(@"LocationID")]
        public string LocationID { get; }

        /// <summary>取得日時</summary>
        [JsonPropertyName(@"InformationDateTime")]
        public string InformationDateTime { get; }

        /// <summary>ロケーション情報</summary>
        [JsonPropertyName(@"LocationInfo")]
        public string LocationInfo { get; }

        /// <summary>ＥＷＳ設定情報セクション</summary>
        [JsonPropertyName(@"EWSConfigData")]
        public EWSConfigData EWSConfigData { get; }

        /// <summary>装置情報セクション</summary>
        [JsonPropertyName(@"DeviceDataSection")]
        public DeviceDataSection DeviceDataSection { get; }

        /// <summary>カテゴリ情報セクション</summary>
        [JsonPropertyName(@"CategoryDataSection")]
        public CategoryDataSection CategoryDataSection { get; }

        /// <summary>GEO-CUK情報セクション</summary>
        [JsonPropertyName(@"GeoCukDataSection")]
        public GeoCukDataSection GeoCukDataSection { get; }

        /// <summary>GW設定情報セクション</summary>
        [JsonPropertyName(@"GWConfigData")]
        public GWConfigData GWConfigData { get; }

        /// <summary>スケジュール情報セクション</summary>
        [JsonPropertyName(@"IXRITECScheduleDataSection")]
        public IXRITECScheduleDataSection IXRITECScheduleDataSection { get; }

        /// <summary>
        /// RMIASセクション
        /// </summary>
        [JsonPropertyName(@"RMIADataSection")]
        public RMIADataSection RMIADataSection { get; }

        /// <summary>
        /// F/Wセクション
        /// </summary>
        [JsonPropertyName(@"FirmwareUpdateSection")]
        public FirmwareUpdateSection FirmwareUpdateSection { get; }

        /// <summary>ライセンス情報セクション</summary>
        [JsonPropertyName(@"LicenseDataSection")]
        public LicenseDataSection LicenseDataSection { get; }

        /// <summary>
        /// 本クラスの内容比較
        /// </summary>
        /// <param name="other">比較対象クラスの値</param>
        public override bool EqualsCore(AllDataForSend other)
        {
            // Eight sections are compared with ==. The header values, InformationDateTime
            // included, and FirmwareUpdateSection play no part in equality. other must be
            // non-null, since its members are read directly.
            return this.EWSConfigData == other.EWSConfigData
                && this.DeviceDataSection == other.DeviceDataSection
                && this.CategoryDataSection == other.CategoryDataSection
                && this.GeoCukDataSection == other.GeoCukDataSection
                && this.GWConfigData == other.GWConfigData
                && this.IXRITECScheduleDataSection == other.IXRITECScheduleDataSection
                && this.RMIADataSection == other.RMIADataSection
                && this.LicenseDataSection == other.LicenseDataSection;
        }

        /// <summary>JSONの文字列表記を取得</summary>
        /// <returns>JSONの文字列表記</returns>
        public string ToJson()
        {
            var options = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = false,
            };
            // While this call runs, getters that check CalledFromJsonSerializer find a frame named
            // ToJson on the stack. Renaming this method would therefore change what those getters
            // return.
            var jsonString = JsonSerializer.Serialize(this, options);
            if (options.WriteIndented)
            {
                jsonString = Regex.Replace(jsonString, "\"[^\"]+\": \\[\\],?", string.Empty);
                jsonString = Regex.Replace(jsonString, @"^\s*[\r\n]", string.Empty, RegexOptions.Multiline);
                var regex1 = new Regex(@"(\]),(\s*\})");
                var match1 = regex1.Match(jsonString);
                jsonString = Regex.Replace(jsonString, @"\],\s*\}", match1.Groups[1].Value + match1.Groups[2].Value, RegexOptions.Multiline);
                var regex2 = new Regex(@"(\}),(\s*\})");
                var match2 = regex2.Match(jsonString);
                jsonString = Regex.Replace(jsonString, @"\},\s*\}", match2.Groups[1].Value + match2.Groups[2].Value, RegexOptions.Multiline);
            }

            return jsonString;
        }

        /// <summary>送信用データクラスのディープコピーを返却する</summary>
        /// <returns>送信用データクラスのディープコピー</returns>
        public AllDataForSend DeepCopy()
        {
            // Every object reachable from this instance must be [Serializable], and 1000 bytes is
            // only the stream's starting capacity. The NonSerialized _headerData comes back null
            // in the copy, because deserialization runs no constructor or field initializer.
            using (MemoryStream ms = new MemoryStream(1000))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                ms.Position = 0;
                return (AllDataForSend)formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// JsonSerializerからのコールかを返却
        /// </summary>
        /// <returns>JsonSerializerからのコールならtrue</returns>
        public static bool CalledFromJsonSerializer()
        {
            // The call skips this method's own frame and returns true if any remaining frame
            // belongs to a method named ToJson in any class. The check goes by name only and costs
            // a full stack walk on each call.
            return new StackTrace(1, false).GetFrames()
                .Any(s => s.GetMethod().Name == @"ToJson");
        }

        //550353789 サーバー情報キャッシュ処理追加 start
        /// <summary>
        /// サーバー情報キャッシュに保管してある前回到着したLocationID値
        /// </summary>
        private static string _backupLocationID = string.Empty;
        //550353789 サーバー情報キャッシュ処理追加 end
    }
}
