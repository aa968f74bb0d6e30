/*
 * Builds the info document for one content file. The constructor keeps both the full path and the
 * bare file name. Create classifies the name by extension through the base class and builds a
 * FlatContentInfoXml only for a known type, filling in the version, type, current time, label,
 * relative URL and original path. Name is the file name with .info appended, as in clip.mp4.info.
 */
using System;
using System.IO;
using FlatContentXml;
using FlatContentXml.Info;

namespace FlatContentsDataManager
{
    /// <summary>
    /// コンテンツに対応する.infoファイルを作成する
    /// </summary>
    class ContentInfoXmlCreator : XmlCreator
    {
        private const string CONTENT_INFO_XML_NAME = "{0}.info";
        private const string CONTENTS_INFO_VERSION = "1.0";
        private const string CONTENTS_URL_FORMAT = "./contents/{0}/{1}";

        private string _path;
        private string _filename;
        private string _title = string.Empty;
        public override string Name
        {
            get { return string.Format(CONTENT_INFO_XML_NAME, _filename); }
        }

        private FlatContentInfoXml _content_info_xml;
        public override XmlBase Info
        {
            get { return _content_info_xml; }
        }

        public ContentInfoXmlCreator(string filepath)
        {
            _path = filepath;
            _filename = Path.GetFileName(filepath);
        }

        public override FPErrorId Create()
        {
            var info = getContentType(_filename);
            // An unknown extension returns the base default Failed and leaves Info null, because
            // no document is built.
            if (info == ItemTypeAttribute.NOSET)
            {
                return _result;
            }
            _content_info_xml = new FlatContentInfoXml();

            _content_info_xml.Version = CONTENTS_INFO_VERSION;
            _content_info_xml.Type = info;
            _content_info_xml.UpdateDateTime.Content = DateTime.Now;
            // Label is the empty title, since nothing in this class assigns _title.
            _content_info_xml.Label = _title;
            // The type is formatted by its enum name. Example: for C:\media\clip.mp4 the type is
            // video, so the URL becomes ./contents/video/clip.mp4.
            _content_info_xml.Url = string.Format(CONTENTS_URL_FORMAT, info, _filename);
            _content_info_xml.ExtendProperty.FilePath = _path;
                        
            _result = FPErrorId.Success;
            return _result;
        }
    }
}
