/*
 * Requests projector information in PrepareStart instead of Run and keeps the reply in Response.
 * PrepareStart returns false unless communication and execution both succeeded, and Run keeps the
 * base result of true.
 */
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageGetProjectorInfoActor : SignageExecuteActorBase
    {
        public override bool PrepareStart(ref Data.ExecuteActorDataBase exeActorData)
        {
            var res = exeActorData.Client.GetProjectorInfo(exeActorData.SessionId);
            _response = new Data.SignageResponseData(new GetProjectorInfoIFResponseXml(), res);

            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
                return false;
            return true;
        }
    }
}
