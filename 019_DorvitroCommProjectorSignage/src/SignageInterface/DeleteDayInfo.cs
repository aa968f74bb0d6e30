/*
 * Builds the session request that deletes one day entry. The entry is identified by the path given
 * at construction and posted as day_info_path.
 */
using System;
using Dorvitro.Net;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    class DeleteDayInfo : SessionCommBase
    {
        private String? _dayInfoPath;

        #region 実装
        protected override string InterfaceName => "DelDayInfoIF.php";
        #endregion

        #region コンストラクタ
        public DeleteDayInfo(SessionCommParam param, string dayInfoPath)
            : base(param)
        {
            // A null path throws ArgumentNullException before any request object exists.
            if (dayInfoPath is null)
                throw new ArgumentNullException(nameof(dayInfoPath));

            _dayInfoPath = dayInfoPath;
        }
        #endregion

        #region プロトコル関連
        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            // Only one post field is sent, and it holds the stored path unchanged.
            PostParam[] array = new PostParam[]
            {
                new PostParam("day_info_path", _dayInfoPath)
            };

            param.PostParams = array;
            return param;
        }
        #endregion
    }
}
