/*
 * Asks the server, through a session request, to delete the content named by an item info path.
 * The path is required and is the only posted field.
 */
using System;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
	/// <summary>
	/// コンテンツの削除
	/// </summary>
	internal class TelopDeleteContent : TelopSessionCommBase {
		private string _itemInfoPath;

		protected override string InterfaceName {
			get { return ("DelContentIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		public TelopDeleteContent(TelopSessionCommParam param, string itemInfoPath) : base(param) {
			// Checked after the base constructor, so a null param is reported first.
			if (itemInfoPath == null) {
				throw (new ArgumentNullException("itemInfoPath"));
			}
			_itemInfoPath = itemInfoPath;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // The path is sent as given, with no trimming or escaping.
            var list = new PostParam[] {
                new PostParam("item_info_path",_itemInfoPath)
            };

            param.PostParams = list;
			return (param);
		}
	}
}
