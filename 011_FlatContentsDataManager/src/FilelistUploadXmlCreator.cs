/*
 * Builds the file list upload info document. The constructor keeps a parameter and a list of file
 * names. Create puts the parameter into a new FlatContentFilelistUploadXml and adds each listed
 * name through SetUploadFileList, in list order.
 */
using System.Collections.Generic;
using FlatContentXml;
using FlatContentXml.Info;

namespace FlatContentsDataManager
{
    /// <summary>
    /// FilelistUpload.infoファイルを作成する
    /// </summary>
    class FilelistUploadXmlCreator : XmlCreator
    {
        private const string CONTENT_INFO_XML_NAME = "FilelistUploadF.info";
        private const string CONTENTS_INFO_VERSION = "1.0";

        private List<string> _filelist = new List<string>();
        
        public override string Name
        {
            get { return CONTENT_INFO_XML_NAME; }
        }

        private FlatContentFilelistUploadXml _filelist_upload_xml;
        public override XmlBase Info
        {
            get { return _filelist_upload_xml; }
        }

        private string _param;
        public FilelistUploadXmlCreator(string param , List<string> list)
        {
            _param = param;
            // Keeps the caller's list itself, replacing the empty default. Changes the caller
            // makes before Create therefore show up in the document, and a null list makes Create
            // throw.
            _filelist = list;
            
        }

        public override FPErrorId Create()
        {
            _filelist_upload_xml = new FlatContentFilelistUploadXml();

            _filelist_upload_xml.Param = _param;

            foreach (var item in _filelist)
            {
                _filelist_upload_xml.SetUploadFileList(item);
            }

            _result = FPErrorId.Success;
            return _result;
        }
    }
}
