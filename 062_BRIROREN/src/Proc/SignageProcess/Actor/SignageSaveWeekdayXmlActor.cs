using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    /// <summary>
    /// Archieves Weekday Xml from the site to the client PC.
    /// </summary>
    public class SignageSaveWeekdayXmlActor : SignageSaveFileActorBase
    {
        /// <summary>
        /// Constructor of SignageSaveWeekdayXmlActor Class. Sets archieve source/destination
        /// paths.
        /// </summary>
        /// <param name="srcFilePath">Archieve source path.</param>
        /// <param name="destFilePath">Archieve destination path.</param>
        public SignageSaveWeekdayXmlActor(string srcFilePath, string destFilePath)
            : base(srcFilePath, destFilePath) { }

        /// <summary>
        /// Overriden method of 'run', archieves Weekday Xml from the site to the client PC.
        /// </summary>
        protected override bool run(ref ExecuteActorDataBase exeActorData)
        {
            // Stores the transfer result in _response first, so it stays readable after a false
            // return.
            Dorvitro.Comm.Projector.Signage.SignageResponse fileResponse = exeActorData.Client.GetFile(_srcfilePath, _destFilePath);
            _response = new SignageResponseData(fileResponse);

            // Returns false unless communication succeeded and the device reported a successful
            // execution; the file is not loaded here.
            if (Dorvitro.Comm.Projector.Signage.ResultCode.Success != _response.CommResult
                || !_response.ExecuteResult)
            {
                return false;
            }

            return true;
        }

    }
}
