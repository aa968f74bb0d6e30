/*
 * Session request that posts one command string to the command interface script, the same script
 * that Login and Logout target.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;
using System.IO.Compression;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// 案内ディスプレイ情報
    /// </summary>
    class FlatContentCommandIF : FlatContentSessionCommBase
    {
        #region フィールド

        /// <summary>
        /// The empty default is overwritten by the constructor with whatever it receives, null
        /// included.
        /// </summary>
        String _command = String.Empty;

        #endregion

        #region プロパティ

        protected override String InterfaceName
        {
            get { return "CU_CommandIF.php"; }
        }

        #endregion

        #region コンストラクタ

        public FlatContentCommandIF(FlatContentSessionCommParam param, string command)
            : base(param)
        {
            _command = command;
        }

        #endregion

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            List<PostParam> list = new List<PostParam>();
            // A null command posts no fields; an empty string is still sent as command with an
            // empty value.
            if (_command != null)
                list.Add(new PostParam("command", _command));

            param.PostParams = list.ToArray();

            return param;
        }
    }
}
