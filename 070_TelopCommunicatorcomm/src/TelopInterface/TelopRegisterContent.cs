/*
 * Uploads content to the binary upload endpoint through a session request. It stores the item info
 * and a file path, and the posted fields come from createPostParam. TelopClient uses this class
 * both for registering content and for sending a command together with a data file.
 */
using System;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// Telopコンテンツ登録
	/// </summary>
    internal partial class TelopRegisterContent : TelopSessionCommBase {
        private string _itemInfo;

        private string _filePath;
		
		protected override string InterfaceName {
			get { return ("CU_BinUpIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		/// <param name="itemInfo"></param>
		/// <param name="filePath"></param>
        public TelopRegisterContent(TelopSessionCommParam param, string itemInfo, string filePath) : base(param) {
			// Only the item info is required; a null file path is accepted and stored as it is.
			if (itemInfo == null) {
				throw (new ArgumentNullException("itemInfo"));
			}
			_itemInfo = itemInfo;

			_filePath = filePath;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
			// The whole post list is replaced by the one createPostParam builds from the stored
			// fields.
			param.PostParams = createPostParam();
			return (param);
		}
	}
}
