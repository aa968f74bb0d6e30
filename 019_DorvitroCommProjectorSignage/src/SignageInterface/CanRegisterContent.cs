/*
 * Builds the session request that asks whether a content file of a given type and name may be
 * registered. Its post fields are type, file_name and, when known, file_size.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	public class CanRegisterContent : SessionCommBase
	{
		private String _type;
		private String _fileName;
		private long? _fileSize;

		#region 実装
		protected override string InterfaceName => "CanRegContentIF.php";
		#endregion

		#region コンストラクタ
		public CanRegisterContent(SessionCommParam param, string type, string filename, long? filesize)
			: base(param)
		{
			// Type and filename are mandatory and fail at construction with ArgumentNullException.
			// The size may be null.
			if (type is null)
				throw new ArgumentNullException(nameof(type));
			if (filename is null)
				throw new ArgumentNullException(nameof(filename));

			_type = type;
			_fileName = filename;
			_fileSize = filesize;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			var list = new System.Collections.Generic.List<PostParam>()
			{
				new PostParam("type", _type),
				new PostParam("file_name", _fileName),
			};
			// The file_size field is only sent when a size is given, for example 2048 is sent as
			// "2048".
			if (_fileSize is not null)
				list.Add(new PostParam("file_size", _fileSize!.Value.ToString()));
			
			param.PostParams = list.ToArray();
			return param;
		}
		#endregion
	}
}
