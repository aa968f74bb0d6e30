using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    /// <summary>
    /// Archieves Playlist Xml from the site to the client PC.
    /// </summary>
    public class SignageSavePlaylistXmlActor : SignageSaveFileActorBase
    {
        /// <summary>
        /// Constructor of SignageSavePlaylistXmlActor Class. Sets archieve source/destination
        /// paths.
        /// </summary>
        /// <param name="srcFilePath">Archieve source path.</param>
        /// <param name="destFilePath">Archieve destination path.</param>
        public SignageSavePlaylistXmlActor(string srcFilePath, string destFilePath)
            : base(srcFilePath, destFilePath) { }

        /// <summary>
        /// Overriden method of 'run', archieves Playlist Xml from the site to the client PC.
        /// </summary>
        protected override bool run(ref ExecuteActorDataBase exeActorData)
        {
            // The transfer result is stored in _response before any check so the caller can read
            // it even when this method returns false.
            Dorvitro.Comm.Projector.Signage.SignageResponse fileResponse = exeActorData.Client.GetFile(_srcfilePath, _destFilePath);
            _response = new SignageResponseData(fileResponse);

            // The playlist file is loaded whatever the transfer result, so a destination file left
            // from an earlier run may be added even when this download failed.
            SignageXml.Info.PlayListInfoXml playlistXml = new SignageXml.Info.PlayListInfoXml();
            if (playlistXml.LoadFromFile(_destFilePath, false))
            {
                ((ExecuteDownloadActorData)exeActorData).Creator.PlaylistXmls.Add(playlistXml);
            }

            // Success needs both a successful communication result and a true execute result.
            if (Dorvitro.Comm.Projector.Signage.ResultCode.Success != _response.CommResult
                || !_response.ExecuteResult)
            {
                return false;
            }

            return true;
        }

    }
}
