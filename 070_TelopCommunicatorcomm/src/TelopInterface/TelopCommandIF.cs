/*
 * Sends a single command string to the command endpoint through a session request.
 */
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// Teropコマンド通知
	/// </summary>
    internal class TelopCommandIF : TelopSessionCommBase {
        protected override string InterfaceName {
			get { return ("CU_CommandIF.php"); }
		}

        /// <summary>
        /// Starts empty, but the constructor overwrites it with whatever is passed, including null.
        /// </summary>
        private string _command = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        public TelopCommandIF(TelopSessionCommParam param, string command) : base(param) {
            _command = command;
        }

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            var ret = new System.Collections.Generic.List<PostParam>();
            // A null command sends no fields, while an empty string still posts command with an
            // empty value.
            if(_command!=null){
                ret.Add(new PostParam("command", _command));
			}

			param.PostParams = ret.ToArray();
			return param;
		}
	}
}
