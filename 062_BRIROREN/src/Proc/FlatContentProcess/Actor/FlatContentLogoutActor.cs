using System.Linq;
using System.Text;
using System.Xml;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentCommunicator.comm;
using FlatContentsDataManager;

using BRIROREN.Proc.FlatContentProcess.Data;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// Final step of a delivery: sends a logout command for the session and records the first error
    /// message of the run.
    /// </summary>
    public class FlatContentLogoutActor : FlatContentExecuteActorBase
    {
        FlatContentDeliveryInfoList _contentsList = null;

        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;
        private bool _abort = false;

        public FlatContentLogoutActor()
        {
            CreateXmlDoc();

            // The command XML is built once here, so every Run sends the same text with no
            // byte-order mark.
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
            FlatContentResponse result = exeActorData.Client.Logout(exeActorData.SessionId, xmlString);

            // The response is wrapped with the logout response parser and tagged "logout" for
            // later reporting.
            this._response = new FlatContentResponseData(new LogoutIFResponseXml(), result);
            this._response.Command = "logout";

            _contentsList = exeActorData.ContentsDeliveryList;

            msg = string.Empty;
            // A failed exchange takes precedence over an abort request, so an aborted run that
            // also failed reports "logout Error".
            if (ResultCode.Success != this._response.CommResult ||
                 false == this._response.ExecuteResult)
            {
                msg = "logout Error";
            }
            else if (this._abort)
            {
                msg = "Abort";
            }

            // ErrorProcMsg is written only while empty, so a message set by an earlier step is
            // kept. A successful, unaborted logout writes an empty string, which leaves it empty.
            if (exeActorData.ErrorProcMsg == string.Empty)
            {
                exeActorData.ErrorProcMsg = msg;
            }

            // The abort flag changes only the message; the return value depends on the
            // communication and execute results alone.
            if (ResultCode.Success != this._response.CommResult ||
                 false == this._response.ExecuteResult)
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
            // Cancel only sets a flag read after the logout call returns; it does not interrupt a
            // call already in progress.
            this._abort = true;

            return true;
        }

        /// <summary>
        /// XMLドキュメント生成
        /// </summary>
        /// <returns></returns>
        private XmlDocument CreateXmlDoc()
        {
            XmlElement itemTag = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(itemTag);    // Top Tag

            // Command
            XmlElement commandTag = xmlDocument.CreateElement("command");
            commandTag.SetAttribute("version", "1.0");
            itemTag.AppendChild(commandTag);

            XmlNode commandText = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            commandText.Value = "logout";
            commandTag.AppendChild(commandText);

            return xmlDocument;
        }

        /// <summary>
        /// 一時保存コンテンツデータ削除処理
        /// </summary>
        /// <param name="list"></param>
        private void DeleteContentsFile(FlatContentDeliveryInfoList list)
        {
            // Entries with FileSepNo 0 are skipped, so only files whose separate number is
            // non-zero are deleted from FileSeparatePath.
            foreach (FlatContentsFileInfo file in list)
            {
                if (file.FileSepNo == 0)
                {
                    continue;
                }
                System.IO.File.Delete(file.FileSeparatePath);
            }
        }
    }
}
