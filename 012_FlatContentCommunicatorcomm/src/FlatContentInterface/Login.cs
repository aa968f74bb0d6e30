/*
 * Session request that posts a login value to the command interface script under the key login.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// ログイン
    /// </summary>
    class Login : FlatContentSessionCommBase
    {
        #region フィールド

        private String _login;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "CU_CommandIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public Login(FlatContentSessionCommParam param, String login)
            : base(param)
        {
            // Stored without a null check.
            _login = login;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // The single login field replaces the base's empty post list.
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("login", _login),
                               };
            param.PostParams = list;

            return param;
        }

        #endregion
    }
}
