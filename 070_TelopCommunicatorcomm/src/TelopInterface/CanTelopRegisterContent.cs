/*
 * Asks the server, through a session request, whether a file of a given type, name and optional
 * size can be registered. The type and name are required; the size is sent only when known.
 */
using System;
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// コンテンツ登録可能確認
	/// </summary>
	public class CanTelopRegisterContent : TelopSessionCommBase
    {
		private string _type;
		private string _fileName;
		private long? _fileSize;

		protected override string InterfaceName {
            get { return ("CanRegContentIF.php"); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        /// <param name="type"></param>
        /// <param name="filename"></param>
        /// <param name="filesize"></param>
        public CanTelopRegisterContent(TelopSessionCommParam param, string type, string filename, long? filesize) : base(param) {
			// Both checks run after the base constructor, so a null param is reported before a
			// null type or filename.
			if (type == null) {
				throw (new ArgumentNullException("type"));
			} else if (filename == null) {
				throw (new ArgumentNullException("filename"));
			}

			_type = type;
			_fileName = filename;
			_fileSize = filesize;
		}

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        /// <returns></returns>
        protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
			var ret = new List<PostParam>();
			ret.Add(new PostParam("type", _type));
			ret.Add(new PostParam("file_name", _fileName));
			// A null size leaves out the file_size field entirely; otherwise the long is sent as
			// decimal text, e.g. 2048 becomes "2048".
			if(_fileSize!=null){
				ret.Add(new PostParam("file_size", _fileSize.Value.ToString()));
			}

            param.PostParams = ret.ToArray();

			return param;
		}
	}
}
