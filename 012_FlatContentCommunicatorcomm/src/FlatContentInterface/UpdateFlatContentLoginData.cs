/*
 * Session request that posts login data text, as the single login_info field, to the login data
 * update script.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// ログインデータ更新
    /// </summary>
    class UpdateFlatContentLoginData : FlatContentSessionCommBase
    {
        #region フィールド

        private String _loginInfo;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "UpdLoginDataIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public UpdateFlatContentLoginData(FlatContentSessionCommParam param, String loginInfo)
            : base(param)
        {
            // Required; a null value throws before the request object exists, so nothing is sent.
            if (loginInfo == null)
                throw new ArgumentNullException("loginInfo");
            _loginInfo = loginInfo;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Replaces the base's empty post list with this single field.
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("login_info", _loginInfo),
                               };
            param.PostParams = list;

            return param;
        }

        #endregion
    }
}
