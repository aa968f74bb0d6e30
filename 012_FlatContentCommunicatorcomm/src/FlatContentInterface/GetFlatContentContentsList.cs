/*
 * Session request that fetches the content list from its interface script, optionally filtered by
 * a type and a search string.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;
using System.IO.Compression;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// コンテンツ一覧取得
    /// </summary>
    class GetFlatContentContentsList : FlatContentSessionCommBase
    {
        #region フィールド

        private String _type;
        private String _search;

        #endregion

        #region プロパティ

        protected override String InterfaceName
        {
            get { return "GetContentListIF.php"; }
        }

        #endregion

        #region コンストラクタ

        public GetFlatContentContentsList(FlatContentSessionCommParam param, String type, String search)
            : base(param)
        {
            _type = type;
            _search = search;
        }

        #endregion

        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            List<PostParam> list = new List<PostParam>();
            // Each filter is posted only when it is not null; with both null the post carries no
            // fields.
            if (_type != null)
                list.Add(new PostParam("type", _type));
            if (_search != null)
                list.Add(new PostParam("search", _search));

            param.PostParams = list.ToArray();
            return param;
        }

        #endregion 
    }
}
