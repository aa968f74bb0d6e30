using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentCommunicator.comm;

using BRIROREN.Proc.FlatContentProcess.Data;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// Sends one file, or one numbered piece of a file, with an upload command describing its name,
    /// sequence and size.
    /// </summary>
    public class FlatContentSendDataActor : FlatContentExecuteActorBase
    {
        private int _nowIndexNum = 0;
        private int _maxIndexNum = 0;
        private string _filepath = string.Empty;
        private string _separateFileName = string.Empty;
        private bool _abort = false;

        private FlatContentExecuteActorDataBase actorData;

        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;

        public FlatContentSendDataActor(string filepath, int nowIndex, int maxIndex, string separateName)
        {
            this._filepath = filepath;
            this._nowIndexNum = nowIndex;
            this._maxIndexNum = maxIndex;

            // An empty separate name means the file is sent whole from filepath; otherwise the
            // named piece is sent.
            if (separateName == string.Empty)
            {
                this._separateFileName = filepath;
            }
            else
            {
                this._separateFileName = separateName;
            }
            // The XML is built here, so the file at filepath must exist at construction time;
            // FileInfo.Length throws if it does not.
            CreateXmlDoc(filepath,nowIndex,maxIndex,separateName);

            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, new UTF8Encoding(false));
            writer.Formatting = Formatting.Indented;
            xmlDocument.Save(writer);
            xmlString = Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns></returns>
        public override bool Run(ref FlatContentExecuteActorDataBase exeActorData, out string msg)
        {
            // Kept so that Cancel can stop the client while the upload is in progress.
            this.actorData = exeActorData;
            FlatContentResponse result = exeActorData.Client.FPSendDataIFInfo(exeActorData.SessionId, xmlString, this._separateFileName);

            this._response = new FlatContentResponseData(new FlatContentCommandIFResponseXml(), result);
            this._response.Command = "file upload";
            msg = string.Empty;
            bool ret = (ResultCode.Success == this._response.CommResult && true == this._response.ExecuteResult);
            // Unlike the lock and logout steps, an abort takes precedence over a failure in the
            // message, and it also makes Run return false.
            if (this._abort)
            {
                msg = "Abort";
            }
            else if (false == ret)
            {
                msg = "file upload Error";
            }

            if (exeActorData.ErrorProcMsg == string.Empty)
            {
                exeActorData.ErrorProcMsg = msg;
            }

            // Returns false on a failed exchange or after Cancel, even if the device reported
            // success.
            if (ResultCode.Success != this._response.CommResult ||
                 false == this._response.ExecuteResult || 
                 true == this._abort)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 中断
        /// </summary>
        /// <returns></returns>
        public override bool Cancel()
        {
            this._abort = true;

            // Stopping the client is possible only after Run has stored the actor data; a Cancel
            // before Run only sets the flag.
            if( this.actorData != null )
            {
                this.actorData.Client.Stop();
            }

            return true;
        }

        /// <summary>
        /// XMLドキュメント生成
        /// </summary>
        /// <returns></returns>
        private XmlDocument CreateXmlDoc(string filepath, int nowIndex, int maxIndex, string separateName)
        {
            XmlElement itemTag = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(itemTag);    // Top Tag

            // Command
            XmlElement commandTag = xmlDocument.CreateElement("command");
            commandTag.SetAttribute("version", "1.0");
            itemTag.AppendChild(commandTag);

            XmlNode commandText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            commandText.Value = "file upload";
            commandTag.AppendChild(commandText);

            // Files
            XmlElement filesTag = xmlDocument.CreateElement("files");

            //// sequence
            if (maxIndex != 0)
            {
                XmlElement sequenceTag = xmlDocument.CreateElement("sequence");
                itemTag.AppendChild(sequenceTag);
                XmlNode sequenceText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
                sequenceText.Value = nowIndex.ToString() + "/" + maxIndex.ToString();
                sequenceTag.AppendChild(sequenceText);
            }

            // File
            XmlElement fileTag = xmlDocument.CreateElement("filename");
            itemTag.AppendChild(fileTag);
            XmlNode fileText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // Only the lower-cased file name without its directory is sent. For example,
            // "C:\\A\\Clip.MP4" becomes "clip.mp4".
            fileText.Value = Path.GetFileName(filepath).ToLower();
            fileTag.AppendChild(fileText);

            // Size
            XmlElement sizeTag = xmlDocument.CreateElement("size");
            itemTag.AppendChild(sizeTag);

            XmlNode sizeText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // The size always comes from filepath, even when a separate piece is what actually
            // gets sent.
            FileInfo filesize = new FileInfo(filepath);
            ulong specifiedSize = (ulong)filesize.Length;
            sizeText.Value = specifiedSize.ToString();
            sizeTag.AppendChild(sizeText);

            return xmlDocument;
        }

        /// <summary>
        /// 対応コンテンツ取得
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private FlatContentsDataManager.Data.SupportContents.FPContentsType GetContentType(string file)
        {
            FlatContentsDataManager.Data.SupportContents.FPContentsType ret = FlatContentsDataManager.Data.SupportContents.FPContentsType.Unknown;

            // Matches by substring anywhere in the name and is case-sensitive, so ".jpe" also
            // matches ".jpeg" and ".ts" also matches ".mts".
            if (file.IndexOf(".jpg") != -1 ||
                file.IndexOf(".jpeg") != -1 ||
                file.IndexOf(".jpe") != -1)
            {
                ret = FlatContentsDataManager.Data.SupportContents.FPContentsType.Image;
            }
            else if (file.IndexOf(".avi") != -1 ||
                     file.IndexOf(".mkv") != -1 ||
                     file.IndexOf(".asf") != -1 ||
                     file.IndexOf(".wmv") != -1 ||
                     file.IndexOf(".ts") != -1 ||
                     file.IndexOf(".mts") != -1 ||
                     file.IndexOf(".mp4") != -1 ||
                     file.IndexOf(".3gp") != -1 ||
                     file.IndexOf(".mov") != -1 ||
                     file.IndexOf(".flv") != -1 ||
                     file.IndexOf(".f4v") != -1)
            {
                ret = FlatContentsDataManager.Data.SupportContents.FPContentsType.Movie;
            }

            return ret;
        }
    }
}
