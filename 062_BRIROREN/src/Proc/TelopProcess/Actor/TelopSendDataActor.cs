/*
 * Uploads one telop file to the controller within the current session. The constructor builds the
 * upload request from the file path, recording the file's lower-cased name and byte size, and
 * serializes it once. Run sends that request together with the full path, using the session ID on
 * the shared actor data. Run keeps a reference to the actor data so that Cancel can stop the
 * client's transfer.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using BRIROREN.Proc.TelopProcess.Data;

namespace BRIROREN.Proc.TelopProcess.Actor
{
    /// <summary>
    /// 送信処理 Actorクラス
    /// </summary>
    public class TelopSendDataActor : TelopExecuteActorBase
    {
        private bool _abort = false;
        /// <summary>
        /// Stored by Run; Cancel uses it to reach the client, and it stays null until Run has
        /// started.
        /// </summary>
        private TelopExecuteActorDataBase actorData;
        XmlDocument xmlDocument = new XmlDocument();
        string xmlString = string.Empty;
        string _filepath = string.Empty;
        /// <summary>
        /// Set to the full path by CreateXmlDoc and passed to TelopSendDataIFInfo alongside the
        /// request XML.
        /// </summary>
        string _separateFileName = string.Empty;
        public TelopSendDataActor( string filepath )
        {
            _filepath = filepath;
            // Building the request reads the file size, so the file must exist when the actor is
            // constructed; otherwise FileInfo.Length throws FileNotFoundException.
            this.CreateXmlDoc( filepath );

            MemoryStream mstream = new MemoryStream();
            XmlTextWriter xwriter = new XmlTextWriter( mstream, new UTF8Encoding( false ) );
            xwriter.Formatting = Formatting.Indented;
            xmlDocument.Save( xwriter );
            xmlString = Encoding.UTF8.GetString( mstream.ToArray() );
        }

        public override bool Run( ref TelopExecuteActorDataBase exeActorData, out string msg )
        {
            actorData = exeActorData;
            // テロップコントローラにデータ送信要求
            TelopCommunicator.comm.TelopResponse response = exeActorData.Client.TelopSendDataIFInfo( exeActorData.SessionId, xmlString, _separateFileName );

            _response = new TelopResponseData( new TelopXml.Response.TelopCommandIFResponseXml(), response );
            _response.Command = "file upload";

            // データ送信処理成否の判定
            msg = "";
            // Abort is checked before failure, so a cancelled upload reports Abort even when the
            // response also failed.
            bool result = ( _response.CommResult == TelopCommunicator.comm.ResultCode.Success && _response.ExecuteResult == true ) ? true : false;
            if ( _abort )
                msg = "Abort";
            else if ( !result )
                msg = "file upload Error";
            if (exeActorData.ErrorProcMsg == string.Empty)
                exeActorData.ErrorProcMsg = msg;
            // Unlike in the login and logout actors, a cancel here makes Run return false even
            // when the controller reported success.
            if ( _response.CommResult != TelopCommunicator.comm.ResultCode.Success || _response.ExecuteResult != true || _abort )
                return false;
            return true;
        }

        public override bool Cancel()
        {
            _abort = true;
            // Before Run has stored the actor data there is no client to stop, so Cancel then only
            // sets the flag.
            if (actorData != null)
            {
                actorData.Client.Stop();
            }
            return true;
        }

        /// <summary>
        /// XmlDocument作成
        /// </summary>
        /// <remarks>
        /// データ送信要求XMLファイルを作成します。
        /// </remarks>
        private XmlDocument CreateXmlDoc( string filepath )
        {
            _filepath = filepath;
            _separateFileName = filepath;
            // <item>
            XmlElement item = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(item);

            // <command version="1.0"></command>
            XmlElement command = xmlDocument.CreateElement("command");
            command.SetAttribute("version", "1.0");
            item.AppendChild(command);
            XmlNode CommandValue = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // The request is an item element holding a command element (version 1.0, text file
            // upload), a function element with text telop, and then filename and size elements.
            CommandValue.Value = "file upload";
            command.AppendChild(CommandValue);

            // <function>
            XmlElement func = xmlDocument.CreateElement("function");
            item.AppendChild(func);
            XmlNode funcValue = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            funcValue.Value = "telop";
            func.AppendChild(funcValue);

            // <files>
            XmlElement files = xmlDocument.CreateElement("files");

            // <filename /> ├─<filename>
            XmlElement name = xmlDocument.CreateElement("filename");
            item.AppendChild(name);
            XmlNode nameValue = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // Only the file name is sent, lower-cased; for example, a path ending in Telop_01.XML
            // gives telop_01.xml.
            string lowerName = Path.GetFileName(filepath).ToLower();
            nameValue.Value = lowerName;
            name.AppendChild(nameValue);

            // <size /> ├─<size>
            XmlElement size = xmlDocument.CreateElement("size");
            item.AppendChild(size);
            XmlNode sizeValue = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            FileInfo fileinfo = new FileInfo( filepath );
            // The size is the byte length written as a decimal string; for example, a 2048-byte
            // file gives 2048.
            UInt64 filesize = (ulong)fileinfo.Length;
            sizeValue.Value = filesize.ToString();
            size.AppendChild(sizeValue);

            return xmlDocument;
        }

    }
}
