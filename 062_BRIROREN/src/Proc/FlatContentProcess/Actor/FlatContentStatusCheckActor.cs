using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using FlatContentsDataManager;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentCommunicator.comm;

using BRIROREN.Proc.FlatContentProcess.Data;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// Checks that the device's memory is present and has room for all files before the delivery
    /// starts.
    /// </summary>
    public class FlatContentStatusCheckActor : FlatContentExecuteActorBase
    {
        FlatContentDeliveryInfoList _contentsList = null;

        private ulong _totalsize = 0;
        private bool _abort = false;

        private XmlDocument xmlDocument = new XmlDocument();
        private string xmlString = string.Empty;

        public FlatContentStatusCheckActor(FlatContentDeliveryInfoList list)
        {
            this._contentsList = list;
            this._totalsize = 0;

            //コンテンツ全容量を計算する
            foreach (FlatContentsFileInfo file in list)
            {
                FileInfo info = new FileInfo(file.FileSeparatePath);
                ulong size = (ulong)info.Length;
                this._totalsize = this._totalsize + size;
            }

            CreateXmlDoc();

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
        public override bool PrepareStart(ref FlatContentExecuteActorDataBase exeActorData, out string msg)
        {
            FlatContentResponse result = exeActorData.Client.FPComandIFInfo(exeActorData.SessionId, xmlString);

            this._response = new FlatContentResponseData(new FlatContentStatusCheckIFResponseXml(), result);
            this._response.Command = "get status";
            // The delivery list is passed on through the actor data so that later steps can use
            // it.
            exeActorData.ContentsDeliveryList = this._contentsList;
            msg = string.Empty;

            bool ret = getResult(out msg);
            if (this._abort)
            {
                msg = "Abort";
            }
            // Unlike the other steps, this overwrites ErrorProcMsg unconditionally; as the first
            // step, it sets the run's initial message.
            exeActorData.ErrorProcMsg = msg;

            return ret;
        }

        /// <summary>
        /// 中断
        /// </summary>
        /// <returns></returns>
        public override bool Cancel()
        {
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
            commandText.Value = "get status";
            commandTag.AppendChild(commandText);

            return xmlDocument;
        }

        /// <summary>
        /// 結果取得
        /// </summary>
        /// <returns></returns>
        private bool getResult(out string msg)
        {
            bool ret = false;
            msg = string.Empty;

            if (ResultCode.Success == this._response.CommResult && true == this._response.ExecuteResult)
            {
                ret = true;
            }

            if (null != this._response.Xml)
            {
                // The device answers "ready" or "noinsert"; any value but "ready" is treated as no
                // memory inserted.
                if ("ready" == this._response.Xml.GetStatus.UsbInfo.Ready)
                {
                    // Remain is read as whole units of 1,000,000 bytes. For example, Remain "2"
                    // allows up to 2,000,000 bytes; 2,000,001 fails. A non-numeric Remain throws.
                    if (this._totalsize > ulong.Parse(this._response.Xml.GetStatus.UsbInfo.Remain) * 1000000)
                    {
                        ret = false;
                        msg = "Lack of memory remaining.";
                    }
                }
                else
                {
                    ret = false;
                    msg = "Memory is not inserted.";
                }

                // The abort check sits inside the Xml null check, so without a parsed response an
                // abort leaves ret unchanged.
                if (this._abort)
                {
                    ret = false;
                    msg = "Abort";
                }
            }
            return ret;
        }
    }
}
