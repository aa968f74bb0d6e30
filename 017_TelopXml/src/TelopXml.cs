/*
 * XmlBase gives every XML model here a round trip through streams and files. ToStream serializes
 * the runtime type into a rewound memory stream, and SaveToFile copies that stream to a file or
 * passes it to Crypt.SaveEncryptFile. LoadFromFile opens a plain or decrypted file and hands its
 * bytes to ReadStream. ReadStream deserializes a fresh instance and copies its public properties
 * onto the current one, so callers load into an object they already hold. DateTimeXmlElement and
 * TimeSpanXmlElement convert element text to nullable values and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Globalization;
using System.Text;
using Privatra.Crypt;

namespace TelopXml
{
    /// <summary>
    /// Holds only an empty constructor; the XML handling is in XmlBase and its subclasses.
    /// </summary>
    public class TelopXml
    {

        public TelopXml()
        {

        }
    }

    /// <summary>
    /// xmlファイルを使用するためのベースになるクラス
    /// </summary>
    public abstract class XmlBase
    {
        //読み込み・書き込み時のバッファサイズ
        protected const int BUFFER_SIZE = 1024;
        /// <summary>
        /// Used by ToStream and by plain LoadFromFile; XmlIgnore keeps it out of the XML, but
        /// CopyPropertyTo still copies it.
        /// </summary>
        private Encoding _encoding = Encoding.UTF8;

        protected bool _userBackup = false;
        protected bool _useCrypt = false;

        [XmlIgnore]
        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        [XmlIgnore]
        public bool UserBackup
        {
            get { return _userBackup; }
            set { _userBackup = value; }
        }

        [XmlIgnore]
        public bool UseCrypt
        {
            get { return _useCrypt; }
            set { _useCrypt = value; }
        }

        /// <summary>
        /// Streamをデシリアライズして、このインスタンスのプロパティに反映させる
        /// </summary>
        /// <param name="stream"></param>
        public void ReadStream(Stream stream)
        {
            // GetType() is the runtime subclass, so its attributes give the root and element
            // names. Any exception is caught and ignored, so a stream that fails to deserialize
            // leaves this object unchanged.
            XmlSerializer serializer = new XmlSerializer(GetType());
            try
            {
                XmlBase deserializeObject = (XmlBase)serializer.Deserialize(stream);
                // A date element keeps this object's format, so its text is read in that format.
                if (deserializeObject is DateTimeXmlElement)
                {
                    ((DateTimeXmlElement)deserializeObject).DateTimeFormat = ((DateTimeXmlElement)this).DateTimeFormat;
                }
                // Copying goes through each setter, so setter rules apply;
                // TelopInfoXml.UpdateDateTime, for example, takes only Content.
                deserializeObject.CopyPropertyTo(this);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// このインスタンスのプロパティの情報をStreamに変換して返却する。
        /// </summary>
        /// <returns>変換に成功していればStream オブジェクト。失敗していればnull</returns>
        public Stream ToStream()
        {
            // The writer is left open because disposing it would also close the returned
            // MemoryStream, which the caller then owns; Encoding.UTF8 puts a byte order mark
            // first.
            StreamWriter sw = new StreamWriter(new MemoryStream(), _encoding);
            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps xmlns:xsi and xmlns:xsd off
            // the root element.
            xsn.Add("", "");
            XmlSerializer ser = new XmlSerializer(GetType());
            ser.Serialize(sw, this, xsn);
            sw.BaseStream.Position = 0;
            return sw.BaseStream;
        }

        /// <summary>
        /// このインスタンスのプロパティの情報をファイルに保存する
        /// </summary>
        /// <param name="filePath">パス</param>
        /// <param name="isCrypt">暗号化して保存する</param>
        /// <returns>成功でtrue、失敗でfalse</returns>
        public bool SaveToFile(String filePath, bool isCrypt)
        {
            bool result = false;

            Stream stream = null;
            FileStream fs = null;
            byte[] buffer = null;


            try
            {
             
                // Nothing is caught: serialization and file errors propagate after the finally
                // block closes what was opened, and result becomes true only once the write has
                // finished.
                stream = ToStream();
                if (stream == null)
                {
                    return result;
                }
                stream.Position = 0;

                if(isCrypt)
                {
                    Crypt.SaveEncryptFile(stream, filePath);
                }
                else
                {
                    // FileMode.Create truncates an existing file or creates a new one.
                    fs = new FileStream(filePath, FileMode.Create);
                    buffer = new byte[BUFFER_SIZE];
                    // Copies BUFFER_SIZE bytes at a time until Read returns 0, so a 2500-byte
                    // document goes out as 1024, 1024 and 452 bytes.
                    int len = stream.Read(buffer, 0, buffer.Length);
                    while (0 < len)
                    {
                        fs.Write(buffer, 0, len);
                        len = stream.Read(buffer, 0, buffer.Length);
                    }

                    fs.Flush();
                }

                result = true;
            }
            finally
            {
                if (null != stream)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (null != fs)
                {
                    fs.Close();
                    fs.Dispose();
                }

                if (null != buffer)
                {
                    buffer = null;
                }
            }

            return result;
        }

        /// <summary>
        /// ファイルを読み込んで、このインスタンスのプロパティに反映させる
        /// </summary>
        /// <param name="filePath">パス</param>
        /// <param name="isCrypt">暗号化されたファイルを読み込む</param>
        /// <returns>読み込みを行ったらtrue</returns>
        public bool LoadFromFile(string filePath, bool isCrypt)
        {
            Stream stream = null;
            
            StreamReader sr = null;
         
            try
            {
                // The decrypted stream is wrapped in a reader with default encoding detection,
                // while a plain file is read with _encoding.
                if(isCrypt)
                {
                    stream = Crypt.GetDecryptStream(filePath);
                    sr = new StreamReader(stream);
                }
                else
                {
                    sr = new StreamReader(filePath, _encoding);
                }

                String text = sr.ReadToEnd();
  
                // ReadToEnd leaves the stream at its end, so it is rewound for ReadStream; this
                // requires a seekable stream.
                sr.BaseStream.Position = 0;

                // ReadStream gets the raw bytes, not the decoded text, so the serializer detects
                // the encoding from the byte order mark or the XML declaration.
                ReadStream(sr.BaseStream);

                // Returns true once the file has been read, even when ReadStream swallowed a
                // deserialization error; errors opening or reading the file propagate.
                return true;
            }
            finally
            {
                if (null != stream)
                {
                    stream.Dispose();
                }

                if (null != sr)
                {
                    sr.Close();
                    sr.Dispose();
                }

            }
        }

        /// <summary>
        /// このインスタンスのプロパティの情報を指定したインスタンスにコピーする
        /// </summary>
        /// <param name="destination">コピー先のインスタンス</param>
        public void CopyPropertyTo(XmlBase destination)
        {
            // Matches public properties by name, XmlIgnore ones included, so after ReadStream,
            // Encoding, UseCrypt, UserBackup and ExtendProperty take the fresh object's defaults.
            List<PropertyInfo> sourcePInfoList = GetType().GetProperties().ToList();
            List<PropertyInfo> destPInfoList = destination.GetType().GetProperties().ToList();

            foreach (PropertyInfo sourcePInfo in sourcePInfoList)
            {
                PropertyInfo destPInfo = destPInfoList.Find(item => item.Name.Equals(sourcePInfo.Name));
                if (null != destPInfo)
                {
                    // A property not readable on the source or not writable on the destination is
                    // skipped; same-named properties of unlike types make SetValue throw.
                    if (sourcePInfo.CanRead && destPInfo.CanWrite)
                    {
                        object value = sourcePInfo.GetValue(this, null);

                        // Reference values are assigned, not cloned, so both objects then share
                        // instances such as Band or Scroll.
                        destPInfo.SetValue(destination, value, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Text-only element holding a nullable DateTime. Unreadable text is kept and parsed again once
    /// a format is set. ReadStream relies on this, because the serializer builds the element
    /// through the parameterless constructor, which leaves the format empty.
    /// </summary>
    public class DateTimeXmlElement : XmlBase
    {

        /// <summary>
        /// The format is used when writing, and first when reading; reading then falls back to
        /// DateTime.TryParse with the current culture.
        /// </summary>
        private string _dateTimeFormat = "";

        /// <summary>
        /// Starts at DateTime.MinValue, not null, so an element that is never set is written as
        /// that value in the current format, not as empty text.
        /// </summary>
        private DateTime? _content = new DateTime();

        /// <summary>
        /// Text that could not be parsed yet; it is parsed again when the format is set.
        /// </summary>
        private string _unparsedContent = null;

        /// <summary>
        /// 日付を表す文字列の形式
        /// </summary>
        [XmlIgnore]
        public string DateTimeFormat
        {
            get { return _dateTimeFormat; }
            set
            {
                _dateTimeFormat = value;
                // Retries only while Content is null and text is pending: "abc" stored earlier is
                // tried again with the new format and, if it fails again, stays pending.
                if (!_content.HasValue && _unparsedContent != null)
                {
                    ContentString = _unparsedContent;
                }
            }
        }

        /// <summary>
        /// 文字列を日付に変換した値
        /// </summary>
        [XmlIgnore]
        public DateTime? Content
        {
            get { return _content; }
            // Assigning Content drops any pending text, so a later format change cannot replace an
            // explicit value.
            set { _content = value; _unparsedContent = null; }
        }

        /// <summary>
        /// Xmlの要素が保持している文字列
        /// </summary>
        [XmlText(typeof(string))]
        public String ContentString
        {
            get
            {
                if (!Content.HasValue)
                {
                    return String.Empty;
                }
                // An empty format makes ToString use the culture's general "G" pattern; in custom
                // formats, "/" and ":" become the culture's separators.
                return Content.Value.ToString(_dateTimeFormat);
            }
            set
            {
                DateTime result;

                // The format is tried first, then the current culture. Text that cannot be parsed
                // sets Content to null, and the element is then written back as empty text.
                _unparsedContent = null;
                if ((!string.IsNullOrEmpty(_dateTimeFormat) && DateTime.TryParseExact(value, _dateTimeFormat, null, DateTimeStyles.None, out result)) || DateTime.TryParse(value, out result))
                {
                    _content = result;
                }
                else
                {
                    _content = null;
                    _unparsedContent = value;
                }
            }
        }

        public DateTimeXmlElement(string dateTimeFormat)
        {
            _dateTimeFormat = dateTimeFormat;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves the format empty.
        /// </summary>
        public DateTimeXmlElement()
        {

        }
    }

    /// <summary>
    /// 時間をあらわすタグのクラス
    /// </summary>
    public class TimeSpanXmlElement : XmlBase
    {

        private string _format = "HH:mm:ss";

        private TimeSpan? _content = new TimeSpan();

        /// <summary>
        /// 時間を表す文字列の形式
        /// </summary>
        [XmlIgnore]
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// 文字列を時間に変換した値
        /// </summary>
        [XmlIgnore]
        public TimeSpan? Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Xmlの要素が保持している文字列
        /// </summary>
        [XmlText(typeof(string))]
        public String ContentString
        {
            get
            {
                if (!Content.HasValue)
                {
                    return String.Empty;
                }
                else
                {
                    // Taking whole TotalHours folds days into hours: 1 day 2 h 3 min 4 s is about
                    // 26.05 hours, written as "26:03:04".
                    return string.Format("{0:00}:{1:00}:{2:00}", (int)Content.Value.TotalHours, Content.Value.Minutes, Content.Value.Seconds);
                }
            }
            set
            {
                TimeSpan result;

                // TimeSpan.TryParse does not read hours above 23, such as "26:00:00", as hours: it
                // either fails or takes the first field as days. The manual split below reads
                // those back as hours, so output from the getter round-trips.
                if (TimeSpan.TryParse(value, out result)
                    && (result.Days == 0 || value.IndexOf('.') >= 0 || value.Split(':').Length != 3))
                {
                    // A lone number such as "12" parses as 12 days and is kept because it has one
                    // field, so it is written back as "288:00:00".
                    _content = result;
                }
                else
                {
                    try
                    {
                        // Fields are not range-checked: "1:75:00" becomes new TimeSpan(1, 75, 0),
                        // which normalizes to 2:15:00 and is written as "02:15:00". Null input,
                        // non-numeric text or fewer than three fields throw and end as null.
                        string[] cols = value.Split(':');
                        int h = int.Parse(cols[0]);
                        int m = int.Parse(cols[1]);
                        int s = int.Parse(cols[2]);

                        _content = new TimeSpan(h, m, s);
                    }
                    catch
                    {
                        _content = null;
                    }
                }
            }
        }

        public TimeSpanXmlElement(string dateTimeFormat)
        {
            _format = dateTimeFormat;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor.
        /// </summary>
        public TimeSpanXmlElement()
        {

        }
    }

    /// <summary>
    /// 輝度の値を格納するタグのクラス
    /// </summary>
  
    public enum ColorConfig
    {
        /// <summary>未設定</summary> 
        [XmlEnum("")]
        Empty,
        /// <summary>高輝度</summary>
        [XmlEnum("0")]
        High,
        /// <summary>中輝度</summary>
        [XmlEnum("1")]
        Mid,
        /// <summary>低輝度</summary>
        [XmlEnum("2")]
        Low,
        /// <summary>P値コントロール</summary>
        [XmlEnum("3")]
        UserP,
        /// <summary>フルカラー</summary>
        [XmlEnum("64")]
        Full,
        /// <summary>色温1</summary>
        [XmlEnum("65")]
        ColorTemperature6500K,
        /// <summary>色温2</summary>
        [XmlEnum("66")]
        ColorTemperature5000K,
        /// <summary>色温3</summary> 
        [XmlEnum("67")]
        ColorTemperature4200K,
        /// <summary>色温4</summary> 
        [XmlEnum("68")]
        ColorTemperature3500K,
        /// <summary>色温5</summary> 
        [XmlEnum("69")]
        ColorTemperature3000K,
        /// <summary>赤</summary> 
        [XmlEnum("70")]
        Red,
        /// <summary>緑</summary> 
        [XmlEnum("71")]
        Green,
        /// <summary>青</summary> 
        [XmlEnum("72")]
        Blue,
        /// <summary>黄</summary> 
        [XmlEnum("73")]
        Yellow,
        /// <summary>シアン</summary> 
        [XmlEnum("74")]
        Cyan,
        /// <summary>マゼンタ</summary> 
        [XmlEnum("75")]
        Magenta,
        /// <summary>輝度1</summary> 
        [XmlEnum("76")]
        UserL1,
        /// <summary>輝度2</summary>
        [XmlEnum("77")]
        UserL2,
        /// <summary>輝度3</summary>
        [XmlEnum("78")]
        UserL3,
        /// <summary>輝度4</summary> 
        [XmlEnum("79")]
        UserL4,
        /// <summary>輝度5</summary> 
        [XmlEnum("80")]
        UserL5
    } 

}
