/*
 * Sends a day info XML, serialised to text by getXmlString, to the signage client for
 * registration. Run returns true only when communication succeeded and the execute result is true.
 * If serialisation fails, the client is sent an empty string.
 */
using SignageXml.Response;
using SignageXml.Info;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageRegisterDayInfoActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -

        /// <summary>såÜ½XMLä¯ÎÏ</summary>
        private DayInfoXml _dayInfoXml;
        #endregion

        public SignageRegisterDayInfoActor(DayInfoXml xml)
        {
            _dayInfoXml = xml;
        }

        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.RegisterDayInfo(exeActorData.SessionId, getXmlString<DayInfoXml>(_dayInfoXml));
            _response = new Data.SignageResponseData(new RegisterDayInfoIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;
        }
    }
}
