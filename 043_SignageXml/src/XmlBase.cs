/*
 * Gives XML-mapped types one way to serialize themselves with XmlSerializer and to save or load
 * that XML as a file. ToStream writes the runtime type into a rewound memory stream; SaveToFile
 * copies that stream to a file in BUFFER_SIZE chunks or hands it to Crypt for an encrypted file.
 * LoadFromFile opens a plain or decrypted stream and calls ReadStream, which deserializes a fresh
 * object and copies its public properties onto this one through CopyPropertyTo, recording any
 * parse error in _readFailed for LoadFromFile to return.
 */
using Privatra.Crypt;
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;

namespace SignageXml
{
    /// <summary>
    /// Abstract, and every method works on GetType(), so the derived class's own root name and
    /// property attributes shape the XML.
    /// </summary>
    public abstract class XmlBase
    {
        /// <summary>
        /// バッファサイズ
        /// </summary>
        protected const int BUFFER_SIZE = 1024;

        /// <summary>
        /// 文字コード
        /// </summary>
        private Encoding _encoding = Encoding.UTF8;

        /// <summary>
        /// バックアップの有無
        /// </summary>
        protected bool _userBackup = false;

        /// <summary>
        /// 暗号可
        /// </summary>
        protected bool _useCrypt = false;

        /// <summary>
        /// 直前の読み込みが失敗したか
        /// </summary>
        private bool _readFailed = false;

        /// <summary>
        /// 文字コード
        /// </summary>
        [XmlIgnore]
        public Encoding Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        /// <summary>
        /// バックアップの有無
        /// </summary>
        [XmlIgnore]
        public bool UserBackup
        {
            get { return _userBackup; }
            set { _userBackup = value; }
        }

        /// <summary>
        /// 暗号可
        /// </summary>
        [XmlIgnore]
        public bool UseCrypt
        {
            get { return _useCrypt; }
            set { _useCrypt = value; }
        }

        /// <summary>
        /// Xml To Stream
        /// </summary>
        /// <returns></returns>
        public Stream ToStream()
        {
            // The writer is not disposed, since that would close the MemoryStream; the returned
            // BaseStream stays open and belongs to the caller.
            StreamWriter stream = new StreamWriter(new MemoryStream(), _encoding);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding xsi
            // and xsd declarations to the root element.
            ns.Add("", "");
            XmlSerializer _serializer = new XmlSerializer(GetType());             // シリアル化
            _serializer.Serialize(stream, this, ns);
            stream.BaseStream.Position = 0;
            return stream.BaseStream;
        }

        /// <summary>
        /// Stream → Xml
        /// </summary>
        /// <param name="stream">Stream</param>
        public void ReadStream(Stream stream)
        {
            var _serializer = new XmlSerializer(GetType());
            // Cleared first so a failure from an earlier call does not make this read look failed.
            _readFailed = false;
            try
            {
                // Any parse failure is swallowed below, leaving this instance unchanged;
                // LoadFromFile reports such a failed read through its return value.
                var temp = (XmlBase)_serializer.Deserialize(stream);
                // A date element keeps this object's format, so its text is read in that format.
                if (temp is DateTimeXmlElement)
                {
                    ((DateTimeXmlElement)temp).DateTimeFormat = ((DateTimeXmlElement)this).DateTimeFormat;
                }
                // Copying onto this, rather than returning temp, keeps existing references to this
                // object valid; the fresh temp's XmlIgnore properties, such as Encoding and
                // UseCrypt, are copied too and so return to their defaults.
                temp.CopyPropertyTo(this);            // 結果をコピー
            }
            catch (Exception)
            {
                // If Deserialize throws, nothing is copied and this object keeps its previous
                // values.
                _readFailed = true;
            }
        }

        /// <summary>
        /// ファイルに保存（指定時は暗号化）
        /// </summary>
        /// <param name="filePath">filePath</param>
        public bool SaveToFile(string filePath, bool isCrypt)
        {
            // result becomes true only after the file has been written.
            bool result = false;
            // Declared before try so the finally block can release whatever was opened before a
            // failure.
            Stream streamsource = null;
            FileStream streamtarget = null;
            byte[] buffer = null;

            try
            {
                streamsource = ToStream();
                if (streamsource == null)
                {
                    return result;
                }

                streamsource.Position = 0;

                if (isCrypt)
                {
                    // The encrypted branch hands the whole serialized stream and target path to
                    // Crypt.SaveEncryptFile instead of copying bytes here.
                    Crypt.SaveEncryptFile(streamsource, filePath);
                }
                else
                {
                    streamtarget = new FileStream(filePath, FileMode.Create);

                    buffer = new byte[BUFFER_SIZE];

                    // Read returns 0 at the end; a 2500-byte document is copied as 1024, 1024 and
                    // then 452 bytes.
                    int readBuff = streamsource.Read(buffer, 0, BUFFER_SIZE);

                    while (readBuff > 0)
                    {
                        streamtarget.Write(buffer, 0, readBuff);
                        readBuff = streamsource.Read(buffer, 0, BUFFER_SIZE);
                    }

                    streamtarget.Flush();
                }
                // There is no catch, so any exception from serializing, encrypting or writing
                // skips this line and propagates after the finally block runs.
                result = true;
            }
            finally
            {
                if (streamsource != null)
                {
                    streamsource.Close();
                    streamsource.Dispose();
                }

                if (streamtarget != null)
                {
                    streamtarget.Close();
                    streamtarget.Dispose();
                }

                if (buffer != null)
                {
                    buffer = null;
                }
            }

            return result;
        }
        /// <summary>
        /// ファイルから取得（指定時は復号化）
        /// </summary>
        /// <param name="filePath">filePath</param>
        public bool LoadFromFile(string filePath, bool isCrypt)
        {
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                // Exceptions from opening or decrypting the file are not caught, so they reach the
                // caller instead of a false result.
                if (isCrypt)
                {
                    stream = Crypt.GetDecryptStream(filePath);
                    reader = new StreamReader(stream);
                }
                else
                {
                    // Plain files are read with _encoding, while the decrypted stream above uses
                    // StreamReader's default encoding detection.
                    reader = new StreamReader(filePath, _encoding);
                }

                // The text read here is discarded; the stream is then rewound so ReadStream parses
                // it from the start, working on the raw bytes rather than on this reader's decoded
                // text.
                reader.ReadToEnd();
                reader.BaseStream.Position = 0;
                ReadStream(reader.BaseStream);
                // ReadStream swallows parse errors, so its recorded outcome decides the result.
                return !_readFailed;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

        }

        /// <summary>
        /// プロパティをコピーする
        /// </summary>
        /// <param name="destination">destination</param>
        public void CopyPropertyTo(XmlBase destination)
        {
            // GetProperties returns public instance properties, inherited ones included, so
            // XmlIgnore properties are copied as well as serialized ones.
            var sourcePInfos = GetType().GetProperties().ToList();
            var destPInfos = destination.GetType().GetProperties().ToList();

            foreach (var sourcePInfo in sourcePInfos)
            {
                // Properties are matched by name only; a match whose type differs makes SetValue
                // throw.
                var destPInfo = destPInfos.Find(item => item.Name.Equals(sourcePInfo.Name));
                if (null != destPInfo && sourcePInfo.CanRead && destPInfo.CanWrite)
                {
                    var value = sourcePInfo.GetValue(this, null);
                    // Reference values such as lists and child elements are assigned, not cloned,
                    // so source and destination then share them.
                    destPInfo.SetValue(destination, value, null);
                }
            }
        }
    }
}
