/*
 * Builds a request to the RegPlayListIF.php interface that posts playlist data, and optionally a
 * file name, on top of the session cookies added by SessionCommBase; callers send it with Execute
 * inherited from SignageCommBase.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    internal class RegisterPlayList : SessionCommBase
    {
        private string _playlistInfo;
        private string _filename;

        protected override string InterfaceName
        {
            get { return "RegPlayListIF.php"; }
        }

        public RegisterPlayList(SessionCommParam param, string playlistInfo, string filename)
            : base(param)
        {
            // Only playlistInfo is required; filename may be null or empty.
            if (playlistInfo == null)
            {
                throw new ArgumentNullException("playlistInfo");
            }

            _playlistInfo = playlistInfo;
            _filename = filename;
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            List<PostParam> postParams = new List<PostParam>()
            {
                new PostParam("playlist_info", _playlistInfo),
            };

            // An empty string is treated like null, so update_filename is sent only when it has at
            // least one character.
            if (!string.IsNullOrEmpty(_filename))
            {
                postParams.Add(new PostParam("update_filename", _filename));
            }

            param.PostParams = postParams.ToArray();

            return param;
        }
    }
}
