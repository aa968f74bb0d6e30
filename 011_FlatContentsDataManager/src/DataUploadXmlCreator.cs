/*
 * Builds the binary data upload info document for a single file. The constructor records a
 * parameter and the file's name and size, wrapping the file into a one-entry list. Create then
 * puts the parameter and that list into a new FlatContentBinDataUploadXml, which Info exposes.
 */
using System.Collections.Generic;
using FlatContentXml;
using FlatContentXml.Info;

namespace FlatContentsDataManager
{
    /// <summary>
    /// BinaryDataUpload.infoファイルを作成する
    /// </summary>
    class DataUploadXmlCreator : XmlCreator
    {
        /// <summary>
        /// Name returns this fixed name whatever the uploaded file is called; the file's own name
        /// appears only inside the document.
        /// </summary>
        private const string CONTENT_INFO_XML_NAME = "BinaryDataUploadF.info";
        private const string CONTENTS_INFO_VERSION = "1.0";
        
        /// <summary>
        /// Holds the one file given to the constructor, with its name and size.
        /// </summary>
        private List<FlatContentBinDataUploadXml.UploadFileInfo> _uploadFileInfo;

        public override string Name
        {
            get { return CONTENT_INFO_XML_NAME; }
        }

        private FlatContentBinDataUploadXml _data_upload_xml;
        public override XmlBase Info
        {
            get { return _data_upload_xml; }
        }

        private string _param = string.Empty;
        private string _filename = string.Empty;
        private string _filesize = string.Empty;
        public DataUploadXmlCreator(string param , string filename , string size)
        {
            _param = param;
            _uploadFileInfo = new List<FlatContentBinDataUploadXml.UploadFileInfo>();
            _filename = filename;
            _filesize = size;
            // The size stays a string exactly as it was passed in; nothing here parses or checks
            // it.
            _uploadFileInfo.Add(new FlatContentBinDataUploadXml.UploadFileInfo() { FileName = _filename, FileSize = _filesize });
        }

        public override FPErrorId Create()
        {
            _data_upload_xml = new FlatContentBinDataUploadXml();
            _data_upload_xml.Param = _param;
            _data_upload_xml.UploadContents = _uploadFileInfo;

            _result = FPErrorId.Success;
            return _result;
        }
    }
}
