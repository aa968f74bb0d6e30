using System.Linq;
using System.Text;
using System.Xml;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentCommunicator.comm;

using BRIROREN.Proc.FlatContentProcess.Data;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// Sends the "contents unlock" command through the same command interface as the lock step.
    /// </summary>
    public class FlatContentMemoryUnlockActor : FlatContentExecuteActorBase
    {
        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;
        private bool _abort = false;
        public FlatContentMemoryUnlockActor()
        {
            CreateXmlDoc();

            // Serialized once with UTF-8 without a byte-order mark, as in the other actors.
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
            FlatContentResponse result = exeActorData.Client.FPComandIFInfo(exeActorData.SessionId, xmlString);

            this._response = new FlatContentResponseData(new FlatContentCommandIFResponseXml(), result);
            this._response.Command = "contents unlock";
            msg = string.Empty;
            // Failure wins over abort in the message, and the abort flag does not affect the
            // result.
            if (ResultCode.Success != this._response.CommResult ||
                 false == this._response.ExecuteResult)
            {
                msg = "contents unlock Error";
            }
            else if (this._abort)
            {
                msg = "Abort";
            }

            // Writes only when no earlier step has left a message.
            if (exeActorData.ErrorProcMsg == string.Empty)
            {
                exeActorData.ErrorProcMsg = msg;
            }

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
            // Only sets the flag; no call is interrupted.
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
            commandText.Value = "contents unlock";
            commandTag.AppendChild(commandText);

            return xmlDocument;
        }
    }
}
