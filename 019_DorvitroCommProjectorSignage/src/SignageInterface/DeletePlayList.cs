/*
 * Builds the session request that deletes one playlist. The playlist is identified by the path
 * given at construction and posted as playlist_info_path.
 */
using System;
using Dorvitro.Net;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    class DeletePlayList : SessionCommBase
    {
        private String? _playlistInfoPath;

        #region 実装
        protected override string InterfaceName => "DelPlayListIF.php";
        #endregion

        #region コンストラクタ
        public DeletePlayList(SessionCommParam param, string playlistInfoPath)
            : base(param)
        {
            // A null path is refused at construction, so CreateRequestParam always has a value to
            // send.
            if (playlistInfoPath is null)
                throw new ArgumentNullException(nameof(playlistInfoPath));

            _playlistInfoPath = playlistInfoPath;
        }
        #endregion

        #region プロトコル関連
        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            // Exactly one post field is sent, and it carries the stored path as given.
            PostParam[] array = new PostParam[]
            {
                new PostParam("playlist_info_path", _playlistInfoPath)
            };

            param.PostParams = array;
            return param;
        }
        #endregion
    }
}
