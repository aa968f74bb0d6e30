using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	partial class RegisterContent
	{
		// The item information goes as a form field and the content file, when given, as a file
		// part of the same multipart request.
		private PostParam[] createPostParam()
		{
			List<PostParam> list = new List<PostParam>()
			{
				new MultipartParam("item_info", _itemInfo, false),
			};
			if (_filePath != null)
			{
				list.Add(new MultipartParam("content", _filePath, true));
			}
			return list.ToArray();
		}
	}
}
