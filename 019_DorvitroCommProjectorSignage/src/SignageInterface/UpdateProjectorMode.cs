/*
 * Sends a partial mode update to UpdProjecterModeIF.php: signage mode, preview mode and preview
 * file name are each posted only when given, so callers can change one setting without sending the
 * others.
 */
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class UpdateProjectorMode : SessionCommBase
    {
        private bool? _signageMode;
        private bool? _previewMode;
        private string _previewFilename;
        
        protected override string InterfaceName
        {
            get { return "UpdProjecterModeIF.php"; }
        }

        /// <summary>
        /// No argument is checked; a null here means that setting is left out of the request.
        /// </summary>
        public UpdateProjectorMode(SessionCommParam param, bool? signageMode, bool? previewMode, string previewFilename)
            : base(param)
        {
            _signageMode = signageMode;
            _previewMode = previewMode;
            _previewFilename = previewFilename;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            List<PostParam> postParams = new List<PostParam>();

            // Booleans are turned into text by SignageCommUtility.ToString rather than
            // bool.ToString, so their sent form is decided there.
            if (_signageMode.HasValue)
            {
                postParams.Add(new PostParam("signage_mode", SignageCommUtility.ToString(_signageMode.Value)));
            }

            if (_previewMode.HasValue)
            {
                postParams.Add(new PostParam("preview_mode", SignageCommUtility.ToString(_previewMode.Value)));
            }

            // Unlike RegisterPlayList, an empty file name is still sent here and only null is
            // skipped; with all three values null the request posts no fields at all.
            if (_previewFilename != null)
            {
                postParams.Add(new PostParam("preview_filename", _previewFilename));
            }

            param.PostParams = postParams.ToArray();

            return param;
        }
    }
}
