using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentCommunicator.comm;
using FlatContentsDataManager;

using BRIROREN.Proc.FlatContentProcess.Data;
using FlatContentsDataManager.Data.SupportContents;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// Sends the list of file names the device should hold, in either pre-erase or check mode.
    /// </summary>
    public class FlatContentSendFilelistActor : FlatContentExecuteActorBase
    {
        FlatContentDeliveryInfoList _contentsList = null;

        private bool _abort = false;

        private FlatContentExecuteActorDataBase actorData;

        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;

        /// <summary>
        /// The list is turned into XML at construction, so later changes to the list are not sent.
        /// </summary>
        public FlatContentSendFilelistActor(FlatContentDeliveryInfoList list, int imode)
        {
            this._contentsList = list;
            CreateXmlDoc(list,imode);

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
            this.actorData = exeActorData;

            FlatContentResponse result = exeActorData.Client.FPComandIFInfo(exeActorData.SessionId, xmlString);

            this._response = new FlatContentResponseData(new FlatContentCommandIFResponseXml(), result);
            this._response.Command = "file list";
            msg = string.Empty;
            bool ret = (ResultCode.Success == this._response.CommResult && true == this._response.ExecuteResult);
            // An abort takes precedence in the message and forces a false result.
            if (this._abort)
            {
                msg = "Abort";
            }
            else if (false == ret)
            {
                msg = "file list check Error";
            }

            if (exeActorData.ErrorProcMsg == string.Empty)
            {
                exeActorData.ErrorProcMsg = msg;
            }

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

            // Stops the client only once Run has supplied the actor data.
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
        private XmlDocument CreateXmlDoc(FlatContentDeliveryInfoList list, int imode)
        {
            XmlElement itemTag = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(itemTag);    // Top Tag

            // Command
            XmlElement commandTag = xmlDocument.CreateElement("command");
            commandTag.SetAttribute("version", "1.0");
            itemTag.AppendChild(commandTag);

            XmlNode commandText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            commandText.Value = "file list";
            commandTag.AppendChild(commandText);

            XmlElement optionTag = xmlDocument.CreateElement("optionmode");
            itemTag.AppendChild(optionTag);

            XmlNode optionText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // An imode of 0 selects "pre erase mode"; any other value selects "check mode".
            if (imode == 0)
            {
                optionText.Value = "pre erase mode";
            }
            else
            {
                optionText.Value = "check mode";
            }
            optionTag.AppendChild(optionText);

            // Files
            XmlElement filesTag = xmlDocument.CreateElement("files");
            itemTag.AppendChild(filesTag);

            List<string> filenameList = new List<string>();
            bool result = false;

            // File names are lower-cased before comparison, so names that differ only in case
            // count as the same file.
            foreach (FlatContentsFileInfo file in list)
            {
                result = false;
                string tmpfilename = string.Empty;
                tmpfilename = file.FileName.ToLower();

                // Entries with FileSepNo 0 are always listed. Any other entry is skipped if its
                // lower-cased name is already in the list, so the pieces of a split file produce
                // one entry.
                if (file.FileSepNo == 0)
                    result = false;
                else
                    foreach (string target in filenameList)
                    {
                        if (target == tmpfilename)
                        {
                            result = true;
                        }
                    }

                if (false == result)
                {
                    filenameList.Add(tmpfilename);

                    // File
                    XmlElement fileTag = xmlDocument.CreateElement("filename");
                    filesTag.AppendChild(fileTag);

                    // An empty file name still produces an empty filename element.
                    if (tmpfilename != string.Empty)
                    {
                        XmlNode fileText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
                        fileText.Value = tmpfilename;
                        fileTag.AppendChild(fileText);
                    }

                }
            }

            return xmlDocument;
        }
    }
}
