/*
 * Registers a playlist by sending its serialised XML and a file name to the signage client. Run
 * returns true only when communication succeeded and the execute result is true.
 */
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;
using Common = BRIROREN.Common;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageRegisterPlayListActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -

        /// <summary>ºÄÚ°Ø²ÄÙXMLä¯ÎÏ</summary>
        private PlayListInfoXml _playlistXml;
        /// <summary>è²²Ñ½äÞÒ¼®°Ñû½ÚÊÞ(@ú°XiaZai_yyyyMMdd¤Ê³»±²)ä¯ÎÏ</summary>
        private string _fileName;
        #endregion

        public SignageRegisterPlayListActor(PlayListInfoXml xml, string filePath)
        {
            _playlistXml = xml;
            // Keeps only the name part of the path, so a path such as C:\work\list.xml is sent as
            // list.xml. A path ending in a separator gives an empty name.
            _fileName = System.IO.Path.GetFileName(filePath);
        }

        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.RegisterPlaylist(exeActorData.SessionId, getXmlString<PlayListInfoXml>(_playlistXml), _fileName);
            _response = new Data.SignageResponseData(new RegisterPlayListIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;
        }
    }
}
