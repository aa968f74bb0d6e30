/*
 * Gives each XML-mapped class here its round trip to XML. ToStream serializes the runtime type
 * with XmlSerializer into a rewound memory stream, and SaveToFile copies that stream to a file or
 * hands it to Crypt.SaveEncryptFile. LoadFromFile opens a plain stream or one from
 * Crypt.GetDecryptStream and passes it to ReadStream. ReadStream deserializes a fresh object of
 * the same type, pulls its public properties into the current instance through CopyPropertyTo, and
 * records any failure in _readFailed for LoadFromFile to return. DateTimeXmlElement and
 * TimeSpanXmlElement map a nullable value to element text through a string ContentString, parsing
 * leniently so that bad text becomes null rather than an exception.
 */
using Privatra.Crypt;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace FlatContentXml
{
    /// <summary>
    /// XMLプロパティの共通実装
    /// </summary>
    public abstract class XmlBase
    {
        /// <summary>
        /// Chunk size SaveToFile uses to copy the serialized stream into the file; any positive
        /// size gives the same file. For example, a 2500-byte document goes out as 1024, 1024 and
        /// 452 bytes.
        /// </summary>
        protected const int BUFFER_SIZE = 1024;

        // 基底クラスのプロパティ
        Encoding _encoding = Encoding.UTF8;
        /// <summary>
        /// Exposed as public properties, so CopyPropertyTo would copy them, but ReadStream first
        /// sets them on the parsed object from this one, so a read leaves them unchanged.
        /// </summary>
        protected bool _userBackup = false;
        protected bool _useCrypt = false;
        /// <summary>
        /// A private field with no property, so CopyPropertyTo never touches it. Only ReadStream
        /// sets it: cleared at the start of each read and set when that read throws.
        /// </summary>
        bool _readFailed = false;

        #region プロパティ
        
        /// <summary>
        /// エンコード形式
        /// </summary>
        [XmlIgnore()]
        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        /// <summary>
        /// バックアップ使用フラグ
        /// </summary>
        [XmlIgnore()]
        public bool UserBackup
        {
            get { return _userBackup; }
            set { _userBackup = value; }
        }

        /// <summary>
        /// 暗号フラグ
        /// </summary>
        [XmlIgnore()]
        public bool UseCrypt
        {
            get { return _useCrypt; }
            set { _useCrypt = value; }
        }

        #endregion
        #region メソッド
        /// <summary>
        /// ストリームに変換
        /// </summary>
        /// <returns></returns>
        public Stream ToStream()
        {
            // The writer is not disposed, because disposing the StreamWriter would also close the
            // MemoryStream that is returned. With Encoding.UTF8 the writer emits a byte-order mark
            // before the XML.
            var output = new StreamWriter(new MemoryStream(), _encoding);
            var nameSpaces = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace stops XmlSerializer from adding
            // xmlns:xsi and xmlns:xsd declarations to the root element.
            nameSpaces.Add("", "");
            var targetType = this.GetType();
            // Serializing GetType() instead of XmlBase writes the concrete subclass with its own
            // XmlRoot name and members. A new serializer is built on each call.
            XmlSerializer xmlSerializer = new XmlSerializer(targetType);
            xmlSerializer.Serialize(output, this, nameSpaces);
            // Rewinding lets the caller read from the first byte; the caller owns the returned
            // stream and must dispose it, as SaveToFile does.
            output.BaseStream.Position = 0;

            return output.BaseStream;
        }

        /// <summary>
        /// ストリームから読み込み
        /// </summary>
        /// <param name="stream"></param>
        public void ReadStream(Stream stream)
        {
            var targetType = this.GetType();
            XmlSerializer xmlSerializer = new XmlSerializer(targetType);
            // Reset before each attempt so that a failure from an earlier read does not outlive a
            // later successful one.
            _readFailed = false;
            try
            {
                // A parse error or a wrong root element is swallowed, and this object keeps its
                // current values; LoadFromFile reports such a failed read through its return value.
                var deserializeObject = (XmlBase)xmlSerializer.Deserialize(stream);
                // Every public readable property is copied over; Encoding, UserBackup, UseCrypt
                // and the format settings keep the values this object already had.
                deserializeObject.Encoding = _encoding;
                deserializeObject.UserBackup = _userBackup;
                deserializeObject.UseCrypt = _useCrypt;
                // The serializer built the parsed object with the parameterless constructor, so
                // its format is empty. Giving it this object's format first lets the
                // DateTimeFormat setter re-parse text that failed without a format, before
                // CopyPropertyTo reads Content and ContentString. The cast of this holds because
                // the parsed object has this object's type.
                if (deserializeObject is DateTimeXmlElement)
                {
                    ((DateTimeXmlElement)deserializeObject).DateTimeFormat = ((DateTimeXmlElement)this).DateTimeFormat;
                }
                // Without this step the copy below would overwrite this object's Format with the
                // default HH:mm:ss of the freshly built object.
                if (deserializeObject is TimeSpanXmlElement)
                {
                    ((TimeSpanXmlElement)deserializeObject).Format = ((TimeSpanXmlElement)this).Format;
                }
                // Each writable property receives the parsed object's value through its setter;
                // for nested elements and lists that is the parsed instance itself, unless the
                // setter copies from it instead.
                deserializeObject.CopyPropertyTo(this);
            }
            // 読み込みエラー
            catch (Exception)
            {
                // Properties that CopyPropertyTo had already copied before a throw stay copied.
                _readFailed = true;
            }
        }

        /// <summary>
        /// ファイルに保存
        /// </summary>
        /// <param name="filePath"></param>
        public bool SaveToFile(string filePath, bool isCrypt)
        {
            // result becomes true only after the file has been written.
            bool result = false;
            // Declared outside try so that finally can release whatever was created before an
            // exception; exceptions are not caught here and reach the caller after cleanup.
            Stream stream = null;
            FileStream fileStream = null;
            byte[] data = null;
            try
            {
                stream = this.ToStream();
                if (stream == null)
                {
                    return result;
                }
                stream.Position = 0;

                // The isCrypt argument, not the UseCrypt property, chooses the branch; the
                // encrypted branch passes the whole stream and the path to Crypt.SaveEncryptFile.
                if (isCrypt)
                {
                    // 暗号化
                    Crypt.SaveEncryptFile(stream, filePath);
                }
                else
                {
                    // FileMode.Create truncates an existing file, so a shorter document leaves no
                    // trailing bytes from the old content.
                    fileStream = new FileStream(filePath, FileMode.Create);
                    data = new byte[BUFFER_SIZE];

                    // Read returns 0 only at the end of the memory stream, which ends the loop; a
                    // short read just writes fewer bytes.
                    int readSize = stream.Read(data, 0, data.Length);
                    while (0 < readSize)
                    {
                        fileStream.Write(data, 0, readSize);
                        readSize = stream.Read(data, 0, data.Length);
                    }
                    fileStream.Flush();
                }
                result = true;
            }
            // エラー
            finally
            {
                // Runs after success, after the early return and after an exception alike, so the
                // serialized stream is always released.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }

                if (data != null)
                {
                    data = null;
                }
            }

            return result;
        }

        /// <summary>
        /// ファイルから読込
        /// </summary>
        /// <param name="filePath"></param>
        public bool LoadFromFile(string filePath, bool isCrypt)
        {
            // Both readers are released in finally; errors opening or decrypting the file are not
            // caught here and propagate to the caller.
            Stream decryptStream = null;
            StreamReader streamReader = null;
            try
            {
                if (isCrypt)
                {
                    decryptStream = Crypt.GetDecryptStream(filePath);
                    streamReader = new StreamReader(decryptStream);
                }
                else
                {
                    streamReader = new StreamReader(filePath, _encoding);
                }
                // The text read here is discarded. The base stream is rewound so that ReadStream
                // parses the raw bytes from the start, and XmlSerializer detects their encoding
                // from the byte-order mark or XML declaration, so the reader's encoding does not
                // affect parsing. Setting Position needs a seekable stream.
                streamReader.ReadToEnd();
                streamReader.BaseStream.Position = 0;
                // ReadStream swallows parse errors, so its recorded outcome decides the result.
                ReadStream(streamReader.BaseStream);

                return !_readFailed;
            }
            // エラー
            finally
            {
                if (decryptStream != null)
                {
                    decryptStream.Dispose();
                }

                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
            }
        }

        /// <summary>
        /// プロパティ値を格納元（調べる方のオブジェクト）から格納先（調べられる方のオブジェクト）にコピーする。
        /// プロパティ型 ＆ プロパティ名が一致し、格納先に書き込めるものは全てコピー対象とする。
        /// </summary>
        /// <param name="destination">格納先オブジェクト</param>
        public void CopyPropertyTo(XmlBase destination)
        {
            // 調べられる側のオブジェクトが持てるプロパティ情報
            List<PropertyInfo> sourcePInfos = this.GetType().GetProperties().ToList();
            // 調べる側のオブジェクトが持てるプロパティ情報
            List<PropertyInfo> destinationInfos = destination.GetType().GetProperties().ToList();

            // Destination properties are looked up by name alone; types are not compared, and
            // SetValue throws if the value cannot be assigned.
            foreach (var sourcePInfo in sourcePInfos)
            {
                // 格納先オブジェクトが同名のプロパティ情報を持つ場合のみ
                PropertyInfo destinationPInfo = destinationInfos.Find(item => item.Name.Equals(sourcePInfo.Name));
                // Names the destination lacks, source properties without a getter and destination
                // properties without a setter are all skipped silently. Between unrelated XmlBase
                // subclasses, only shared names such as Encoding, UserBackup and UseCrypt are
                // moved.
                if (null != destinationPInfo &&
                    sourcePInfo.CanRead && destinationPInfo.CanWrite)
                {
                    object source = sourcePInfo.GetValue(this, null);
                    destinationPInfo.SetValue(destination, source, null);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 日付要素クラス
    /// </summary>
    public class DateTimeXmlElement : XmlBase
    {
        /// <summary>
        /// While this is empty, the ContentString setter skips the exact parse, and the getter
        /// formats with the culture's general pattern, since ToString with an empty format acts
        /// like ToString().
        /// </summary>
        private string _dateTimeFormat = string.Empty;
        /// <summary>
        /// Starts as default(DateTime), not null, so an element built in code writes that minimum
        /// date until Content or ContentString is set.
        /// </summary>
        private DateTime? _content = new DateTime();
        /// <summary>
        /// Text that could not be parsed yet; it is parsed again when the format is set.
        /// </summary>
        private string _unparsedContent = null;

        #region プロパティ
        
        /// <summary>
        /// 日時フォーマット
        /// </summary>
        [XmlIgnore()]
        public string DateTimeFormat
        {
            get
            {
                return _dateTimeFormat;
            }
            set
            {
                _dateTimeFormat = value;
                // Re-parses only when the last ContentString failed and no value has been assigned
                // since; a successfully parsed value is never re-read under the new format.
                if (!_content.HasValue && _unparsedContent != null)
                {
                    ContentString = _unparsedContent;
                }
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        [XmlIgnore()]
        public DateTime? Content
        {
            get
            {
                return _content;
            }
            set
            {
                // Clearing the pending text keeps a later format change from replacing a value
                // assigned here.
                _content = value;
                _unparsedContent = null;
            }
        }
        
        /// <summary>
        /// 値(対文字列型)
        /// </summary>
        [XmlText(typeof(string))]
        public string ContentString
        {
            get
            {
                return _content.HasValue ? _content.Value.ToString(_dateTimeFormat) : string.Empty;
            }
            set
            {
                DateTime dt;
                // Parsing tries _dateTimeFormat first and then the current culture, so text that
                // fails to parse becomes null instead of throwing.
                _unparsedContent = null;
                if ((!string.IsNullOrEmpty(_dateTimeFormat) && DateTime.TryParseExact(value, _dateTimeFormat, null, DateTimeStyles.None, out dt)) || DateTime.TryParse(value, out dt))
                {
                    _content = dt;
                }
                else
                {
                    // Empty or null text also ends up here, so an empty element reads back as null
                    // Content and writes an empty string; the raw text is kept for the
                    // DateTimeFormat setter to retry.
                    _content = null;
                    _unparsedContent = value;
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Stores the format without re-parsing; FlatContentInfoXml builds its update_datetime
        /// element this way.
        /// </summary>
        public DateTimeXmlElement(string dateTimeFormat) : base()
        {
            this._dateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It leaves the format empty until
        /// ReadStream or a setter supplies one.
        /// </summary>
        public DateTimeXmlElement() : base()
        { 
        }
        #endregion
    }

    /// <summary>
    /// 時間要素クラス
    /// </summary>
    public class TimeSpanXmlElement : XmlBase
    {
        /// <summary>
        /// Kept across reads because ReadStream puts it on the parsed object before the property
        /// copy.
        /// </summary>
        private string _format = "HH:mm:ss";
        /// <summary>
        /// Starts at zero, so a new element writes 00:00:00 until a value is set.
        /// </summary>
        private TimeSpan? _content = new TimeSpan();

        #region プロパティ
        
        /// <summary>
        /// 時間フォーマット
        /// </summary>
        [XmlIgnore()]
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }
        
        /// <summary>
        /// 値
        /// </summary>
        [XmlIgnore()]
        public TimeSpan? Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }
        
        /// <summary>
        /// 値(対文字列型)
        /// </summary>
        [XmlText(typeof(string))]
        public string ContentString
        {
            get
            {
                // Hours come from TotalHours truncated to int, so days fold into hours and
                // milliseconds are dropped. For example, 90 minutes is 1.5 total hours and is
                // written 01:30:00.
                return _content.HasValue ? string.Format("{0:00}:{1:00}:{2:00}", (int)_content.Value.TotalHours, _content.Value.Minutes, _content.Value.Seconds) : 
                    string.Empty;
            }
            set
            {
                TimeSpan ts;
                // TimeSpan.TryParse reads "26:03:04" as 26 days, so three fields with whole days
                // and no day part are read by the fallback below.
                if (TimeSpan.TryParse(value, out ts)
                    && (ts.Days == 0 || value.IndexOf('.') >= 0 || value.Split(':').Length != 3))
                {
                    // Examples: 12:30:00 has no days and is taken as parsed; 1.02:03:04 contains a
                    // dot, so its one day is kept.
                    _content = ts;
                }
                else
                {
                    try
                    {
                        // This fallback reads text such as "26:03:04", written by the getter for
                        // spans above 23 hours, as hours. Missing parts or text that is not a
                        // number become null.
                        string[] values = value.Split(':');
                        int hours = int.Parse(values[0]);
                        int minutes = int.Parse(values[1]);
                        int seconds = int.Parse(values[2]);
                        // The constructor normalizes excess minutes or seconds: 1:75:00, which
                        // TryParse rejects, becomes 2 hours 15 minutes. A total beyond TimeSpan's
                        // range throws and is caught below.
                        _content = new TimeSpan(hours, minutes, seconds);
                    }
                    catch
                    {
                        // A null value also ends up here, because Split on null throws.
                        _content = null;
                    }
                }
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The argument replaces the default HH:mm:ss pattern.
        /// </summary>
        public TimeSpanXmlElement(string dateTimeFormat) : base()
        {
            this._format = dateTimeFormat;
        }


        public TimeSpanXmlElement() : base()
        { 
        }
        #endregion
    }
}
