/*
 * Session request that posts environment settings text, as the single environment_info field, to
 * the environment update script.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// 外形環境設定
    /// </summary>
    class UpdateFlatContentEnvironment : FlatContentSessionCommBase
    {
        #region フィールド

        private String _environmentInfo;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "UpdEnvironmentIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public UpdateFlatContentEnvironment(FlatContentSessionCommParam param, String environmentInfo)
            : base(param)
        {
            // Required; a null value throws before the request object exists, so nothing is sent.
            if (environmentInfo == null)
                throw new ArgumentNullException("environmentInfo");
            _environmentInfo = environmentInfo;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Replaces the base's empty post list with this single field.
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("environment_info", _environmentInfo),
                               };
            param.PostParams = list;

            return param;
        }

        #endregion
    }
}
