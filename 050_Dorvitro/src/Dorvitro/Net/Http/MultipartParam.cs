/*
 * A PostParam with a read-only IsFilePath flag set at construction. MethodFactory picks multipart
 * posting when the first post parameter is exactly this type.
 */
#region Using Directives

using System;

#endregion

namespace Dorvitro.Net.Http
{
    public class MultipartParam
		: PostParam
	{
		#region Candidate Operations

		public Boolean IsFilePath
		{
			get { return _isFilePath; }
		}

		#endregion

		#region Candidate Attributes

		private Boolean _isFilePath;

		#endregion

		#region Constructors

		public MultipartParam(String name, String value, Boolean isFilePath)
			: base(name, value)
		{
			_isFilePath = isFilePath;
		}

		#endregion
	}
}
