using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	internal partial class TelopRegisterContent
	{
		// The command XML goes under the key the telop interfaces read (xmlargstr) and the file,
		// when given, as a file part of the same multipart request.
		private PostParam[] createPostParam() {
			var list = new List<PostParam>() {
				new MultipartParam("xmlargstr", _itemInfo, false),
			};
			if (_filePath != null) {
				list.Add(new MultipartParam("content", _filePath, true));
			}
			return (list.ToArray());
		}
	}
}
