/*
 * Builds the command info document. The constructor stores a parameter string, and Create puts a
 * fixed version and that parameter into a new FlatContentCommandIFXml, which Info then exposes.
 * Until Create runs, Info is null and Result keeps the base default of Failed.
 */
using System;
using FlatContentXml;
using FlatContentXml.Info;

namespace FlatContentsDataManager
{
    /// <summary>
    /// CommandIF.infoファイルを作成する
    /// </summary>
    class CommandIFXmlCreator : XmlCreator
    {
        private const string CONTENT_INFO_XML_NAME = "CommadIF.info";
        private const string CONTENTS_INFO_VERSION = "1.0";

        private string _param;
        public override string Name
        {
            get { return CONTENT_INFO_XML_NAME; }
        }

        private FlatContentCommandIFXml _command_IF_xml;
        public override XmlBase Info
        {
            get { return _command_IF_xml; }
        }

        public CommandIFXmlCreator(string param)
        {
            _param = param;
        }

        public override FPErrorId Create()
        {
            // Each call builds a new document and cannot fail, so Result is Success after the
            // first call.
            _command_IF_xml = new FlatContentCommandIFXml();

            _command_IF_xml.Version = CONTENTS_INFO_VERSION;
            _command_IF_xml.Param = _param;
            
            _result = FPErrorId.Success;
            return _result;
        }
    }
}
