/*
 * Logs in to the delivery target as the first step of a delivery chain, sending a fixed XML
 * command document and recording the returned session on the shared actor data. The login and
 * logout documents are built once in the constructor and cached as UTF-8 strings, so every attempt
 * reuses the same text. PrepareStart makes up to two login rounds and logs out after a failed
 * round before trying again. It leaves its verdict in the base response field and in the data's
 * error message. Cancel only raises a flag that PrepareStart reads after a successful login.
 */
using FlatContentCommunicator.comm;
using FlatContentXml;
using FlatContentXml.Response;
using FlatContentsDataManager;
using BRIROREN.Proc.FlatContentProcess.Data;
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Xml;

namespace BRIROREN.Proc.FlatContentProcess.Actor
{
    /// <summary>
    /// フラットコンテンツログイン配信実行アクタ
    /// </summary>
    public class FlatContentLoginActor : FlatContentExecuteActorBase
    {
        #region Field
        /// <summary>
        /// Handed to the actor data on every login round, so later actors in the chain can read the
        /// same delivery list.
        /// </summary>
        private FlatContentDeliveryInfoList _contentsList = null;
        /// <summary>
        /// Set by Cancel and read only when PrepareStart chooses its message.
        /// </summary>
        private Boolean _abort;
        private XmlDocument xmlDocument = new XmlDocument();
        private String xmlString = String.Empty;
        private XmlDocument xmlDocumentLogout = new XmlDocument();
        private String xmlStringLogout = String.Empty;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="list">フラットコンテンツ配信情報リスト</param>
        public FlatContentLoginActor(FlatContentDeliveryInfoList list)
        {
            _contentsList = list;
            CreateXmlDoc();

            MemoryStream memStream = new MemoryStream();
            // UTF8Encoding(false) writes no byte-order mark, so the decoded string starts with the
            // XML text rather than a BOM character.
            XmlTextWriter xtw = new XmlTextWriter(memStream, new System.Text.UTF8Encoding(false));
            xtw.Formatting = Formatting.Indented;
            xmlDocument.Save(xtw);

            xmlString = System.Text.Encoding.UTF8.GetString(memStream.ToArray());

            CreateLogoutXmlDoc();

            MemoryStream memStream1 = new MemoryStream();
            XmlTextWriter xtw1 = new XmlTextWriter(memStream1, new System.Text.UTF8Encoding(false));
            xtw1.Formatting = Formatting.Indented;
            xmlDocumentLogout.Save(xtw1);

            xmlStringLogout = System.Text.Encoding.UTF8.GetString(memStream1.ToArray());
        }

        /// <summary>
        /// 開始前準備
        /// </summary>
        /// <param name="exeActorData">フラットコンテンツ配信実行アクタデータ</param>
        /// <param name="msg">エラーメッセージ</param>
        /// <returns>処理結果</returns>
        public override Boolean PrepareStart(ref FlatContentExecuteActorDataBase exeActorData, out String msg)
        {
            // Two rounds at most; within a round a ConnectFailed result gets one immediate retry.
            // Up to four Login calls and two Logout calls can therefore be made before giving up.
            for (int cnt = 2; cnt > 0; cnt--)
            {
                FlatContentResponse response = exeActorData.Client.Login(exeActorData.SessionId, xmlString);
                if (response.ResultCode == ResultCode.ConnectFailed)
                {
                    response = null;
                    response = exeActorData.Client.Login(exeActorData.SessionId, xmlString);
                }

                _response = new FlatContentResponseData(new FlatContentCommandIFResponseXml(), response);
                _response.Command = "login";
                // No session ID was issued, so the logout is sent with the session ID the actor
                // data held before this round; it is only overwritten further down.
                if (_response.SessionID == string.Empty || _response.SessionID == null)
                {
                    response = null;
                    response = exeActorData.Client.Logout(exeActorData.SessionId, xmlStringLogout);
                }
                else if (ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
                {
                    // A session was issued but the command failed, so the session is stored first
                    // and the logout ends that session before the next round.
                    exeActorData.SessionId = _response.SessionID;
                    response = null;
                    response = exeActorData.Client.Logout(exeActorData.SessionId, xmlStringLogout);
                }
                else
                {
                    exeActorData.SessionId = _response.SessionID;
                    exeActorData.ContentsDeliveryList = _contentsList;
                    break;
                }

                // Reached only after a failed round; the data is updated so the next round, or the
                // code after the loop, sees the latest session ID and list.
                exeActorData.SessionId = _response.SessionID;
                exeActorData.ContentsDeliveryList = _contentsList;
            }

            msg = "";
            // _response is the one from the last login attempt. An abort changes the message only
            // when that login succeeded, because a failure is checked first.
            if (ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                msg = "Login Error";
            }
            else if (_abort)
            {
                msg = "Abort";
            }
            exeActorData.ErrorProcMsg = msg;

            // An abort still returns true; only a communication or execution failure makes
            // PrepareStart report false.
            if (ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// キャンセル情報を処理
        /// </summary>
        /// <returns>処理結果</returns>
        public override Boolean Cancel()
        {
            _abort = true;

            return true;
        }

        private XmlDocument CreateXmlDoc()
        {
            // Produces <item><command version="1.0">login</command></item>. An XmlDocument accepts
            // one root element, so this may run only once per instance; the same holds for the
            // logout builder.
            XmlElement root = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(root);
            XmlElement applicationElement = xmlDocument.CreateElement("command");
            applicationElement.SetAttribute("version", "1.0");
            root.AppendChild(applicationElement);
            XmlNode valueNode = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            valueNode.Value = "login";
            applicationElement.AppendChild(valueNode);
            return xmlDocument;
        }

        private XmlDocument CreateLogoutXmlDoc()
        {
            XmlElement root = xmlDocumentLogout.CreateElement("item");
            xmlDocumentLogout.AppendChild(root);
            XmlElement applicationElement = xmlDocumentLogout.CreateElement("command");
            applicationElement.SetAttribute("version", "1.0");
            root.AppendChild(applicationElement);
            XmlNode valueNode = xmlDocumentLogout.CreateNode(XmlNodeType.Text, "", "");
            valueNode.Value = "logout";
            applicationElement.AppendChild(valueNode);
            return xmlDocumentLogout;
        }
    }
}
