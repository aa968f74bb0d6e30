/*
 * Sends a schedule info XML, serialised to text by getXmlString, to the signage client for
 * registration. Run returns true only on communication success with a true execute result. A
 * failed serialisation sends an empty string.
 */
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageRegisterScheduleInfoActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -

        /// <summary>óñÊÞÙ¼Þ®ÙXMLä¯ÎÏ</summary>
        private ScheduleInfoXml _scheduleInfoXml;
        #endregion

        public SignageRegisterScheduleInfoActor(ScheduleInfoXml xml)
        {
            _scheduleInfoXml = xml;
        }

        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.RegisterScheduleInfo(exeActorData.SessionId, getXmlString<ScheduleInfoXml>(_scheduleInfoXml));
            _response = new Data.SignageResponseData(new RegisterScheduleInfoIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;
        }
    }
}
