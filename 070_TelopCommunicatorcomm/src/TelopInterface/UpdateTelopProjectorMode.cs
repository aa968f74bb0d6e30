/*
 * Updates the projector's signage mode, preview mode and preview file name through a session
 * request. Each of the three is optional, and only the values supplied are posted, so one call can
 * change any subset.
 */
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// Telopプロジェクタの動作モード更新
	/// </summary>
	internal class UpdateTelopProjectorMode : TelopSessionCommBase
	{
		private bool? _signageMode;
		private bool? _previewMode;
		private string _previewFilename;

		protected override string InterfaceName {
			get { return ("UpdProjecterModeIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		/// <param name="signageMode"></param>
		/// <param name="previewMode"></param>
		/// <param name="previewFilename"></param>
		public UpdateTelopProjectorMode(TelopSessionCommParam param, bool? signageMode, bool? previewMode, string previewFilename) : base(param) {
			_signageMode = signageMode;
			_previewMode = previewMode;
			_previewFilename = previewFilename;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
			var ret = new List<PostParam>();

			// Example: signage true, preview null and file "a.mp4" post signage_mode=true and
			// preview_filename=a.mp4, with no preview_mode field.
			if(_signageMode!=null){
				// TelopCommUtility.ToString gives lowercase "true" or "false".
				ret.Add(new PostParam("signage_mode", TelopCommUtility.ToString(_signageMode.Value)));
			}
			if(_previewMode!=null){
				ret.Add(new PostParam("preview_mode", TelopCommUtility.ToString(_previewMode.Value)));
			}
			if(_previewFilename!=null){
				ret.Add(new PostParam("preview_filename", _previewFilename));
			}

            // With all three null the array is empty, so the request carries only the session
            // cookies and credentials.
            param.PostParams = ret.ToArray();

			return param;
		}
	}
}
