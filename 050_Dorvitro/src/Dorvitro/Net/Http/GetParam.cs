/*
 * Per-request GET option; a non-empty DownloadFilePath makes MethodFactory save the body to that
 * file.
 */
#region Using Directives

using System;

#endregion

namespace Dorvitro.Net.Http
{
	public class GetParam
	{
		#region Candidate Attributes

		private String _downloadFilePath;

		#endregion

		#region Characteristic Operations

		public String DownloadFilePath
		{
			get { return _downloadFilePath; }
			set { _downloadFilePath = value; }
		}

		#endregion
	}
}
