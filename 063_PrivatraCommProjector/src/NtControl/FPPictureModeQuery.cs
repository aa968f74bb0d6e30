/*
 * Wraps a PjHttp.FPPictureModeQuery and returns its PictureMode string as-is by casting the
 * inherited _query back.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FPPictureModeQuery : NtControlMisCommandBase
    {
        public FPPictureModeQuery() : base()
        {
            _query = new PjHttp.FPPictureModeQuery();
        }

        public string PictureMode { get => ((PjHttp.FPPictureModeQuery)_query).PictureMode; }
    }
}
