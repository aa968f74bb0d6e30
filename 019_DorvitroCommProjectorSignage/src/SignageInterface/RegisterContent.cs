/*
 * Builds the session request that registers a content item from its item info and an optional
 * content file path. Its post fields come from createPostParam.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	partial class RegisterContent : SessionCommBase
	{
		private String _itemInfo;
		private string? _filePath;

		#region 実装
		protected override string InterfaceName => "RegContentIF.php";
		#endregion

		#region コンストラクタ
		public RegisterContent(SessionCommParam param, string itemInfo, string? filePath)
			: base(param)
		{
			// Item info is mandatory, but the file path may be null and is stored as given.
			if (itemInfo is null)
				throw new ArgumentNullException(nameof(itemInfo));

			_itemInfo = itemInfo;
			_filePath = filePath;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();
			param.PostParams = createPostParam();
			return param;
		}
		#endregion
	}
}
