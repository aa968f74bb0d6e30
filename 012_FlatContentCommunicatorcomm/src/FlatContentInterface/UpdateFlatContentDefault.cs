/*
 * Session request that posts default settings text, as the single default_info field, to the
 * default settings update script.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// デフォルト設定
    /// </summary>
    class UpdateFlatContentDefault : FlatContentSessionCommBase
    {
        #region フィールド

        private String _defaultInfo;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "UpdDefaultIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public UpdateFlatContentDefault(FlatContentSessionCommParam param, String defaultInfo)
            : base(param)
        {
            // Required; a null value throws before the request object exists, so nothing is sent.
            if (defaultInfo == null)
                throw new ArgumentNullException("defaultInfo");
            _defaultInfo = defaultInfo;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Replaces the base's empty post list with this single field.
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("default_info", _defaultInfo),
                               };
            param.PostParams = list;
            
            return param;
        }

        #endregion
    }
}
