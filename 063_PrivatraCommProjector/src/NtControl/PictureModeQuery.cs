/*
 * Wraps a PjHttp.PictureModeQuery and returns its PictureMode string as-is by casting the
 * inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class PictureModeQuery : NtControlMisCommandBase
    {
        public PictureModeQuery() : base()
        {
            _query = new PjHttp.PictureModeQuery();
        }

        public string PictureMode { get => ((PjHttp.PictureModeQuery)_query).PictureMode; }
    }
}
