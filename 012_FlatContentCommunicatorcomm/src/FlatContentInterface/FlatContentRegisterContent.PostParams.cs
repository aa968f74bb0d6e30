using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    partial class FlatContentRegisterContent
    {
        // The command XML goes under the key the flat-panel interfaces read (xmlargstr) and the
        // file, when given, as a file part of the same multipart request.
        private PostParam[] createPostParam()
        {
            List<PostParam> list = new List<PostParam>()
            {
                new MultipartParam("xmlargstr", _itemInfo, false),
            };
            if (_filePath != null)
            {
                list.Add(new MultipartParam("content", _filePath, true));
            }
            return list.ToArray();
        }
    }
}
