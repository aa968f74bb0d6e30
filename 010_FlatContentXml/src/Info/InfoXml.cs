using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FlatContentXml.Info
{
    /// <summary>
    /// ファイル＆フォルダ詳細情報xmlクラス
    /// </summary>
    [XmlRoot("item")]
    public class FlatContentInfoXml : InfoXmlBase
    {
        // 定数定義
        const string UPDATE_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        const string FILE_NAME_FORMAT = "{0}.info";

        // プロパティ
        protected ItemTypeAttribute _type;
        /// <summary>
        /// The updated date and time is written in "yyyy/MM/dd HH:mm:ss" format, for example
        /// 2020/01/02 03:04:05.
        /// </summary>
        protected DateTimeXmlElement _updateDateTime = new DateTimeXmlElement(UPDATE_DATETIME_FORMAT);
        protected string _label = string.Empty;
        protected string _thumbnail = string.Empty;
        protected string _url = string.Empty;
        protected string _duration = string.Empty;
        protected LiveType _liveType;
        protected bool _original = true;
        protected int _brightness;
        protected ExtendProperty _extendProperty = new ExtendProperty();

        #region プロパティ
        /// <summary>
        /// アイテムタイプ
        /// </summary>
        [XmlAttribute("type")]
        public ItemTypeAttribute Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// 更新日時
        /// </summary>
        [XmlElement("update_datetime")]
        public DateTimeXmlElement UpdateDateTime
        {
            get { return this._updateDateTime; }
            // The setter copies only Content into the existing element, so the fixed date format
            // survives deserialization; the given element first reads its text in that format. A
            // null value throws.
            set { value.DateTimeFormat = this._updateDateTime.DateTimeFormat; this._updateDateTime.Content = value.Content; }
        }

        [XmlElement("label")]
        public string Label
        {
            get { return this._label; }
            set { this._label = value; }
        }

        [XmlElement("thumbnail")]
        public string Thumbnail
        {
            get { return this._thumbnail; }
            set { this._thumbnail = value; }
        }

        [XmlElement("url")]
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }

        [XmlElement("duration")]
        public string Duration
        {
            get { return this._duration; }
            set { this._duration = value; }
        }

        [XmlElement("live_type")]
        public LiveType LiveType
        {
            get { return this._liveType; }
            set { this._liveType = value; }
        }

        [XmlElement("original")]
        public bool Original
        {
            get { return this._original; }
            set { this._original = value; }
        }

        /// <summary>
        /// 輝度
        /// </summary>
        [XmlElement("brightness")]
        public int Brightness
        {
            get { return this._brightness; }
            set { this._brightness = value; }
        }

        /// <summary>
        /// ExtendProperty is kept only in memory and is never written to the XML.
        /// </summary>
        [XmlIgnore()]
        public ExtendProperty ExtendProperty
        {
            get { return this._extendProperty; }
            set { this._extendProperty = value; }
        }
        #endregion

        #region コンストラクタ
        public FlatContentInfoXml() : base() { }
        #endregion
    }

    /// <summary>
    /// 拡張プロパティ
    /// </summary>
    public class ExtendProperty
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath = string.Empty;
    }    

    /// <summary>
    /// バイナリアップロード用xmlクラス
    /// </summary>
    [XmlRoot("command")]
    public class FlatContentBinDataUploadXml : InfoXmlBase
    {
        /// <summary>
        /// ファイルのアップロード入力
        /// </summary>
        protected string _fileUpload = "file upload";
        /// <summary>
        /// Param has no XmlElement attribute, so it is written as &lt;Param&gt;.
        /// </summary>
        public string Param
        {
            get { return this._fileUpload; }
            set { this._fileUpload = value; }
        }


        /// <summary>
        /// アップロードファイル情報
        /// </summary>
        protected List<UploadFileInfo> _uploadContents = new List<UploadFileInfo>();
        /// <summary>
        /// This list is written as &lt;files&gt; with one &lt;file&gt; element per entry.
        /// </summary>
        [XmlArray("files")]
        [XmlArrayItem("file")]
        public List<UploadFileInfo> UploadContents
        {
            get { return this._uploadContents; }
            set { this._uploadContents = value; }
        }

        #region [inner class]アップロードファイルクラス
        public class UploadFileInfo
        {

            /// <summary>
            /// ファイル名
            /// </summary>
            protected string _filename = string.Empty;
            [XmlElement("filename")]
            public string FileName
            {
                get { return this._filename; }
                set { this._filename = value; }
            }


            /// <summary>
            /// ファイルサイズ
            /// </summary>
            protected string _filesize = string.Empty;
            [XmlElement("size")]
            public string FileSize
            {
                get { return this._filesize; }
                set { this._filesize = value; }
            }

        }
        #endregion
    }


    /// <summary>
    /// ファイルリストアップロード用xmlクラス
    /// </summary>
    [XmlRoot("command")]
    public class FlatContentFilelistUploadXml : InfoXmlBase
    {
        /// <summary>
        /// ファイルリストのアップロード入力
        /// </summary>
        protected string _filelist = "file list";
        /// <summary>
        /// Param reads and writes the _filelist field. OptionMode is an auto-property separate
        /// from the _optionmode field, so it starts out null.
        /// </summary>
        public string Param { get { return this._filelist; } set { this._filelist = value; } }

        protected string _optionmode = string.Empty;
        [XmlElement("optionmode")]
        public string OptionMode { get; set; }

        //アップロードファイルリスト（パス付き）の生成
        protected List<string> _uploadfilelist = new List<string>();

        /// <summary>
        /// The files element holds a class that writes each file name as a filename element.
        /// </summary>
        [XmlElement("files")]
        public FlatContentFilelist2UploadXml FileName { get; set; }
        /// <summary>
        /// Each call appends to the same list and returns that list, and duplicates are kept.
        /// </summary>
        public List<string> SetUploadFileList(string file)
        {
            _uploadfilelist.Add(file);
            return this._uploadfilelist;
        }
    }

    /// <summary>
    /// アップロードファイルリスト
    /// </summary>
    public class FlatContentFilelist2UploadXml
    {
        /// <summary>
        /// ファイル名（シングル）
        /// </summary>
        private List<string> _uploadFilelist = new List<string>();

        [XmlElement("filename")]
        public List<string> UploadFileNames
        {
            get { return this._uploadFilelist; }
        }

        /// <summary>
        /// Each call appends one name and returns that list.
        /// </summary>
        public List<string> UploadFileList(string list)
        {
            this._uploadFilelist.Add(list);
            return this._uploadFilelist;
        }

        public List<string> GetUploadFileList()
        {
            return this._uploadFilelist;
        }

    }


    /// <summary>
    /// Signageコマンド用xmlクラス
    /// </summary>
    [XmlRoot("command")]
    public class FlatContentCommandIFXml : InfoXmlBase
    {
        /// <summary>
        /// Signageのコマンド情報
        /// </summary>
        protected string _param = string.Empty;
        public string Param
        {
            get { return this._param; }
            set { this._param = value; }
        }

    }


    /// <summary>
    /// アイテム情報XMLベース
    /// </summary>
    public abstract class InfoXmlBase : XmlBase
    {
        protected string _version = string.Empty;

        #region プロパティ
        /// <summary>
        /// バージョン
        /// </summary>
        [XmlAttribute("version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        #endregion
    }
}
