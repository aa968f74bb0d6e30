/*
 * Sends a login for the session held in the shared actor data and keeps the reply in Response. Run
 * returns true only when communication succeeded and the execute result is true.
 */
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageLoginActor : SignageExecuteActorBase
    {
        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.Login(exeActorData.SessionId);
            _response = new Data.SignageResponseData(new LoginIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;

        }
    }
}
