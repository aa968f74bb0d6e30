/*
 * Asks the signage client whether a content file of a given type, name and size can be registered,
 * and keeps the parsed reply in Response.
 */
using SignageXml.Response;
using ProjectCommDataBase = Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageCanRegisterContentActor : SignageExecuteActorBase
    {
        #region mbr - ä¯ÎÏ -
        private string _type = string.Empty;
        private string _fileName = string.Empty;
        /// <summary>
        /// Starts at 0 but the constructor always overwrites it, so a null passed in reaches
        /// CanRegisterContent unchanged.
        /// </summary>
        private long? _fileSize = 0;
        #endregion

        public SignageCanRegisterContentActor(string type, string fileName, long? fileSize)
        {
            _type = type;
            _fileName = fileName;
            _fileSize = fileSize;
        }

        public override bool Run(ref Data.ExecuteActorDataBase exeActorData)
        {
            ProjectCommDataBase.SignageResponse res = exeActorData.Client.CanRegisterContent(exeActorData.SessionId, _type, _fileName, _fileSize);
            _response = new Data.SignageResponseData(new CanRegisterContentIFResponseXml(), res);

            // Run returns true only when communication succeeded and the reply's execute result is
            // also true; a transport success with a rejected request still yields false.
            if (ProjectCommDataBase.ResultCode.Success != _response.CommResult || !_response.ExecuteResult)
            {
                return false;
            }
            return true;

        }
    }
}
