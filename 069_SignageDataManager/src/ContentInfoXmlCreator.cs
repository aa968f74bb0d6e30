/*
 * Builds the content info XML object for one media file. The constructor records the path, bare
 * file name, title and duration. Create then asks the inherited getContentType for the item type
 * and fills a new ContentInfoXml from these values. Name is usable before Create because it
 * depends only on the file name. Info stays null until Create has succeeded.
 */
using System;
using System.IO;

using SignageXml;
using SignageXml.Info;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager
{
    /// <summary>
    /// コンテンツ情報Xml生成クラス
    /// </summary>
    internal class ContentInfoXmlCreator : XmlCreator
    {
        /// <summary>
        /// The info name is the full file name plus ".info", so "clip.mp4" becomes "clip.mp4.info".
        /// </summary>
        private const string CONTENT_INFO_XML_NAME = "{0}.info";
        private const string CONTENTS_INFO_VERSION = "1.0";

        private const string CONTENTS_URL_FORMAT = "./contents/{0}/{1}";

        private string _path;
        private string _filename;
        private string _title;
        private SignageTimeSpan _duration;

        private ContentInfoXml _content_info_xml;

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get { return string.Format(CONTENT_INFO_XML_NAME, _filename); }
        }

        /// <summary>
        /// Info
        /// </summary>
        public override SignageXml.XmlBase Info
        {
            get { return _content_info_xml; }
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="title">コンテンツタイトル</param>
        /// <param name="duration">表示時間</param>
        public ContentInfoXmlCreator(string filepath, string title, SignageTimeSpan duration)
        {
            _path = filepath;
            // Path.GetFileName strips the directory: "C:\media\clip.mp4" gives "clip.mp4". The
            // full path is still kept in _path for ExtendProperty.FilePath.
            _filename = Path.GetFileName(filepath);
            _title = title;
            _duration = duration;
        }

        /// <summary>
        /// 生成
        /// </summary>
        /// <returns>成功/失敗</returns>
        public override ErrorId Create()
        {
            ItemTypeAttribute type = getContentType(_filename);

            // A None type skips construction entirely: _content_info_xml stays null and _result is
            // returned unchanged from the base.
            if (type != ItemTypeAttribute.None)
            {
                _content_info_xml = new ContentInfoXml();

                _content_info_xml.Version = CONTENTS_INFO_VERSION;
                _content_info_xml.Type = type;
                _content_info_xml.UpdateDateTime.Content = DateTime.Now;
                _content_info_xml.Label = _title;
                _content_info_xml.Url = string.Format(CONTENTS_URL_FORMAT, type, _filename);
                // SignageTimeSpan.ToString gives zero-padded hh:mm:ss, such as "00:00:10".
                _content_info_xml.Duration = _duration.ToString();
                _content_info_xml.ExtendProperty.FilePath = _path;

                _result = ErrorId.Success;
            }

            return _result;
        }
    }
}
