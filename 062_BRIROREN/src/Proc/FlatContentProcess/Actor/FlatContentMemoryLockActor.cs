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
    /// Sends the "contents lock" command through the general command interface before files are
    /// sent.
    /// </summary>
    public class FlatContentMemoryLockActor : FlatContentExecuteActorBase
    {
        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;
        private bool _abort = false;

        public FlatContentMemoryLockActor()
        {
            CreateXmlDoc();

            // The request text is fixed at construction and reused on every Run.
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
            this._response.Command = "contents lock";
            msg = string.Empty;
            // A communication or execute failure is reported before an abort, and the return value
            // ignores the abort flag.
            if (ResultCode.Success != this._response.CommResult ||
                 false == this._response.ExecuteResult)
            {
                msg = "contents lock Error";
            }
            else if (this._abort)
            {
                msg = "Abort";
            }

            // Keeps the first message recorded during the run; later steps never overwrite a
            // non-empty ErrorProcMsg.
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
            // Only marks the abort; the pending command is not stopped here.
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
            commandText.Value = "contents lock";
            commandTag.AppendChild(commandText);

            return xmlDocument;
        }
    }
}
