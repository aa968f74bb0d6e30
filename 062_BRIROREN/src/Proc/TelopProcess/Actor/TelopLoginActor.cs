/*
 * Logs in to the telop controller and stores the returned session on the shared actor data. The
 * constructor builds two fixed request documents once, a login command and a logout command, and
 * serializes each into an indented UTF-8 string. PrepareStart makes up to two login rounds and
 * sends a logout whenever a round fails. On success it leaves the session ID and the delivery list
 * on the actor data, where the logout actor later reads them. Cancel only raises a flag that
 * changes the reported message.
 */
using System.IO;
using System.Text;
using System.Xml;
using BRIROREN.Proc.TelopProcess.Data;

namespace BRIROREN.Proc.TelopProcess.Actor
{
    /// <summary>
    /// ログイン処理 Actorクラス
    /// </summary>
    public class TelopLoginActor : TelopExecuteActorBase
    {
        /// <summary>
        /// Delivery list given at construction; PrepareStart copies it onto the actor data.
        /// </summary>
        private TelopDataManager.TelopDeliveryInfoList _contentsList;
        /// <summary>
        /// Set by Cancel; it only changes the message, never the return value.
        /// </summary>
        private bool _abort = false;
        XmlDocument xmlDocument = new XmlDocument();
        string xmlString = string.Empty;
        XmlDocument xmlDocumentLogout = new XmlDocument();
        string xmlStringLogout = string.Empty;

        public TelopLoginActor( TelopDataManager.TelopDeliveryInfoList list )
        {
            _contentsList = list;
            // The login document has to be built before it is serialized below.
            this.CreateXmlDoc();
            MemoryStream mstream = new MemoryStream();
            // UTF8Encoding(false) writes no byte order mark, so the resulting string starts
            // directly with the XML text.
            XmlTextWriter xwriter = new XmlTextWriter( mstream, new UTF8Encoding( false ) );
            xwriter.Formatting = Formatting.Indented;
            xmlDocument.Save( xwriter );
            xmlString = Encoding.UTF8.GetString( mstream.ToArray() );

            MemoryStream ms = new MemoryStream();
            xmlDocument.Save(ms);
            string str = new StreamReader(new MemoryStream(ms.ToArray()), Encoding.UTF8).ReadToEnd();

            // The logout request is built and serialized the same way, so PrepareStart can send it
            // after a failed round without rebuilding it.
            this.CreateLogoutXmlDoc();
            MemoryStream mstreamL = new MemoryStream();
            XmlTextWriter xwriterL = new XmlTextWriter(mstreamL, new UTF8Encoding(false));
            xwriterL.Formatting = Formatting.Indented;
            xmlDocumentLogout.Save(xwriterL);
            xmlStringLogout = Encoding.UTF8.GetString(mstreamL.ToArray());

            MemoryStream ms2 = new MemoryStream();
            xmlDocumentLogout.Save(ms2);
            string str2 = new StreamReader(new MemoryStream(ms2.ToArray()), Encoding.UTF8).ReadToEnd();

        }

        public override bool PrepareStart( ref TelopExecuteActorDataBase exeActorData, out string msg )
        {

            // There are two rounds, and each makes one or two Login calls, so at most four login
            // requests are sent before giving up.
            for (int count = 2; 0 < count; count--)
            {
                // テロップコントローラにログイン要求
                TelopCommunicator.comm.TelopResponse response = exeActorData.Client.Login( exeActorData.SessionId, xmlString );
                // A failed connection (ConnectFailed) gets one immediate retry; any other result code
                // goes straight on to parsing.
                if (response.ResultCode == TelopCommunicator.comm.ResultCode.ConnectFailed)
                {
                    response = null;
                    response = exeActorData.Client.Login(exeActorData.SessionId, xmlString);
                }

                _response = new TelopResponseData( new TelopXml.Response.TelopCommandIFResponseXml(), response );
                _response.Command = "login";

                // A round succeeds only with a non-empty session ID, Success as the communication
                // result and a true execute result. In that case the session is stored and the
                // loop ends.
                if ( _response.SessionID != string.Empty && _response.SessionID != null )
                {
                    if (_response.CommResult == TelopCommunicator.comm.ResultCode.Success && _response.ExecuteResult == true)
                    {
                        exeActorData.SessionId = _response.SessionID;
                        exeActorData.ContentsDeliveryList = _contentsList;
                        break;
                    }
                    else
                    {
                        // A session was issued but the login was rejected, so that session is
                        // adopted and a logout is sent for it before the next round.
                        exeActorData.SessionId = _response.SessionID;
                        response = null;
                        response = exeActorData.Client.Logout(exeActorData.SessionId, xmlStringLogout);
                    }
                }
                else
                {
                    // With no session ID in the response, the logout goes out with whatever
                    // session ID the actor data already holds.
                    response = null;
                    response = exeActorData.Client.Logout(exeActorData.SessionId, xmlStringLogout);
                }
                // After a failed round, the response's session ID, possibly null or empty,
                // replaces the stored one. For example, if the first round fails and the second
                // succeeds, the break branch stores the second round's session.
                exeActorData.SessionId = _response.SessionID;
                exeActorData.ContentsDeliveryList = _contentsList;
            }

            // ログイン処理成否の判定
            msg = "";
            // Only the last round's response decides the outcome. Login Error takes precedence
            // over Abort, and Abort alone neither fails the call nor stops the retry loop.
            if ( _response.CommResult != TelopCommunicator.comm.ResultCode.Success || _response.ExecuteResult != true )
                msg = "Login Error";
            else if ( _abort )
                msg = "Abort";
            // The message is written unconditionally, so an empty string here replaces any earlier
            // one. The logout and send actors write theirs only while it is still empty.
            exeActorData.ErrorProcMsg = msg;
            if ( _response.CommResult != TelopCommunicator.comm.ResultCode.Success || _response.ExecuteResult != true )
                return false;
            return true;
        }

        /// <summary>
        /// Cancel sends nothing to the controller and does not interrupt a Login call in progress.
        /// </summary>
        public override bool Cancel()
        {
            _abort = true;
            return true;
        }

        /// <summary>
        /// XmlDocument作成
        /// </summary>
        /// <remarks>
        /// ログイン要求XMLファイルを作成します。
        /// </remarks>
        private XmlDocument CreateXmlDoc()
        {
            // -------------------------
            // itemエレメント
            //     ↓
            // commandエレメント
            // -------------------------
            // itemエレメント
            XmlElement item = xmlDocument.CreateElement("item");
            xmlDocument.AppendChild(item);

            // commandエレメント
            XmlElement command = xmlDocument.CreateElement("command");
            command.SetAttribute("version", "1.0");
            item.AppendChild(command);
            // 値設定
            XmlNode CommandValue = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // The request is an item element holding one command element with version 1.0 and the
            // text login.
            CommandValue.Value = "login";
            command.AppendChild(CommandValue);

            return xmlDocument;
        }

        /// <summary>
        /// XmlDocument作成
        /// </summary>
        /// <remarks>
        /// ログアウト要求XMLファイルを作成します。
        /// </remarks>
        private XmlDocument CreateLogoutXmlDoc()
        {
            // -------------------------
            // itemエレメント
            //     ↓
            // commandエレメント
            // -------------------------
            // itemエレメント
            XmlElement item = xmlDocumentLogout.CreateElement("item");
            xmlDocumentLogout.AppendChild(item);

            // commandエレメント
            XmlElement command = xmlDocumentLogout.CreateElement("command");
            command.SetAttribute("version", "1.0");
            item.AppendChild(command);
            // 値設定
            XmlNode CommandValue = xmlDocumentLogout.CreateNode(XmlNodeType.Text, "", "");
            // Same shape as the login request, with logout as the command text.
            CommandValue.Value = "logout";
            command.AppendChild(CommandValue);

            return xmlDocumentLogout;
        }

    }
}
