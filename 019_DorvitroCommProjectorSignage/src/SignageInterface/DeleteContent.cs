/*
 * Builds the session request that deletes one content item. The item is identified by the path
 * given at construction and sent as the item_info_path post field.
 */
using System;
using Dorvitro.Net;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    class DeleteContent : SessionCommBase
    {
        private String? _itemInfoPath;

        #region 実装
        protected override string InterfaceName => "DelContentIF.php";
        #endregion

        #region コンストラクタ
        public DeleteContent(SessionCommParam param, string itemInfoPath)
            : base(param)
        {
            // The path is checked here, so the request object is never built with a null path.
            if (itemInfoPath is null)
                throw new ArgumentNullException(nameof(itemInfoPath));

            _itemInfoPath = itemInfoPath;
        }
        #endregion

        #region プロトコル関連
        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            // The request carries exactly one post field.
            PostParam[] array = new PostParam[]
            {
                new PostParam("item_info_path", _itemInfoPath)
            };

            param.PostParams = array;
            return param;
        }
        #endregion
    }
}
