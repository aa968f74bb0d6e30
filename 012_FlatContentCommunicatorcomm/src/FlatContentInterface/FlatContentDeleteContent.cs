/*
 * Session request that asks the delete interface script to remove the content identified by an
 * item info path. The path is posted as the only form field.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// コンテンツ削除
    /// </summary>
    class FlatContentDeleteContent : FlatContentSessionCommBase
    {
        #region フィールド

        private String _itemInfoPath;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "DelContentIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public FlatContentDeleteContent(FlatContentSessionCommParam param, String itemInfoPath)
            : base(param)
        {
            // The path is required; a null path fails here, before any request parameters are
            // built.
            if (itemInfoPath == null)
                throw new ArgumentNullException("itemInfoPath");
            _itemInfoPath = itemInfoPath;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Replaces the base's empty field array with the single item_info_path field.
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("item_info_path", _itemInfoPath),
                               };
            param.PostParams = list;

            return param;
        }

        #endregion
    }
}
