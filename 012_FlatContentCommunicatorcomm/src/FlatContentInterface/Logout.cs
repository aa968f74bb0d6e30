/*
 * Session request that posts a logout value to the command interface script, the same script that
 * Login uses.
 */
using System;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// ログアウト
    /// </summary>
    class Logout : FlatContentSessionCommBase
    {
        #region フィールド

        private String _logout;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            get { return "CU_CommandIF.php"; }
        }

        #endregion


        #region コンストラクタ

        public Logout(FlatContentSessionCommParam param, String logout)
            : base(param)
        {
            // Stored without a null check.
            _logout = logout;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            PostParam[] list = new PostParam[]
                               {
                                   new PostParam("login", _logout),
                               };
            param.PostParams = list;

            return param;
        }

        #endregion
    }
}
