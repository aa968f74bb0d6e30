/*
 * Describes an upload "command" document. Its root holds a version attribute, a Param element, an
 * optionmode element and a files element. The nested TelopFilelist2UploadXml writes each name in
 * its list as a separate filename element. FileName starts null, so a caller assigns it before
 * adding names through UploadFileList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelopXml.Info
{
    [XmlRoot ("command")]
    public class TelopFilelistUploadXml : InfoXmlBase
    {
        /// <summary>
        /// Written as a "Param" element, because the serializer names a public property with no XML
        /// attribute after the property itself.
        /// </summary>
        protected string _filelist = "file list";


        /// <summary>
        /// アップロードで使うコマンド
        /// </summary>
        public string Param { get { return _filelist; } set { _filelist = value; } }
	
        protected string _optionmode = string.Empty;

        /// <summary>
        /// アップロード結果に出す場合
        /// </summary>
        [XmlElement("optionmode")]
        public string OptionMode { get; set; }

        protected List<string> _uploadfilelist = new List<string>();

        /// <summary>
        /// アップロードのお知らせをするファイルを入手
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public List<string> SetUploadFileList(String file)
        {
            _uploadfilelist.Add(file);

            return _uploadfilelist;
        }

        /// <summary>
        /// アップロードするファイルの名前
        /// </summary>
        [XmlElement("files")]
        public TelopFilelist2UploadXml FileName { get; set; }
    }

    public class TelopFilelist2UploadXml
    {
        List<string> _uploadFilelist = new List<string>();

        /// <summary>
        /// The file names written as "filename" elements.
        /// </summary>
        [XmlElement("filename")]
        public List<string> FileNames { get { return _uploadFilelist; } }

        /// <summary>
        /// Adds one name to the same list FileNames exposes, so each call adds one more filename
        /// element on output, duplicates included; the serializer also fills this list on read.
        /// </summary>
        public List<string> UploadFileList(String list)
        {
            _uploadFilelist.Add(list);

            return _uploadFilelist;
        }
		
        /// <summary>
        /// アップロードしたいファイルの名前の入手
        /// </summary>
        /// <returns></returns>
        public List<string> GetUploadFileList()
        {
            return _uploadFilelist;
        }
     
           
    }
}
