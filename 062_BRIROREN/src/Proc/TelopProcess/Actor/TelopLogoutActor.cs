/*
 * Logs out of the telop controller using the session ID that the login actor left on the shared
 * actor data. The logout request is built and serialized once in the constructor. Run sends it and
 * records the response. It reports failure by returning false and also as the error message,
 * unless an earlier actor already set one.
 */
using System.IO;
using System.Text;
using System.Xml;
using BRIROREN.Proc.TelopProcess.Data;

namespace BRIROREN.Proc.TelopProcess.Actor
{
    /// <summary>
    /// ログアウト処理 Actorクラス
    /// </summary>
    public class TelopLogoutActor : TelopExecuteActorBase
    {
        private TelopDataManager.TelopDeliveryInfoList _contentsList;
        private bool _abort = false;
        XmlDocument xmlDocument = new XmlDocument();
        string xmlString = string.Empty;

        public TelopLogoutActor(  )
        {
            this.CreateXmlDoc();

            MemoryStream mstream = new MemoryStream();
            XmlTextWriter xwriter = new XmlTextWriter( mstream, new UTF8Encoding( false ) );
            xwriter.Formatting = Formatting.Indented;
            xmlDocument.Save( xwriter );
            // The string has no byte order mark because the writer uses UTF8Encoding(false).
            xmlString = Encoding.UTF8.GetString( mstream.ToArray() );
        }

        public override bool Run( ref TelopExecuteActorDataBase exeActorData, out string msg )
        {
            // テロップコントローラにログアウト要求
            TelopCommunicator.comm.TelopResponse response = exeActorData.Client.Logout( exeActorData.SessionId, xmlString );

            _response = new TelopResponseData( new TelopXml.Response.LogoutIFResponseXml(), response );
            _response.Command = "logout";
            // The delivery list is only read into the field here; the logout request does not use
            // it.
            _contentsList = exeActorData.ContentsDeliveryList;

            if ( _contentsList == null ) { } // 未使用パラメータを抑止

            // ログアウト処理成否の判定
            msg = "";
            // A failed response gives logout Error even if Cancel was called. Abort is reported
            // only after a successful logout, and it does not make Run return false.
            if ( _response.CommResult != TelopCommunicator.comm.ResultCode.Success || _response.ExecuteResult != true )
                msg = "logout Error";
            else if ( _abort )
                msg = "Abort";
            // An earlier message, such as Login Error from the login actor, is kept rather than
            // overwritten.
            if ( exeActorData.ErrorProcMsg == string.Empty )
                exeActorData.ErrorProcMsg = msg;
            if ( _response.CommResult != TelopCommunicator.comm.ResultCode.Success || _response.ExecuteResult != true )
                return false;
            return true;
        }

        public override bool Cancel()
        {
            // Cancel only raises the flag; a logout request already sent is not stopped.
            _abort = true;
            return true;
        }

        /// <summary>
        /// XmlDocument作成
        /// </summary>
        /// <remarks>
        /// ログアウト要求XMLファイルを作成します。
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
            // The document is an item element whose command element, version 1.0, holds the text
            // logout.
            CommandValue.Value = "logout";
            command.AppendChild(CommandValue);

            return xmlDocument;
        }

    }
}
