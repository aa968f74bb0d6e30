/*
 * Supplies the GET verb to MethodBase and defers both request builders to the base class. It
 * writes no request body, so a GET goes straight from CreateRequest to GetResponse.
 */
#region Using Directives

using System;
using System.Net;

#endregion

namespace Dorvitro.Net.Http.Client
{
	internal class GetMethod
		: MethodBase
	{
		#region Protected Properties

		protected override String Method
		{
			get { return "GET"; }
		}

		#endregion

		#region Protected Overridable Methods

		protected override HttpWebRequest CreateRequest(HttpRequestParam param)
		{
			return base.CreateRequest(param);
		}

		protected override void SendRequest(HttpWebRequest request, HttpRequestParam param)
		{
			//nop.
		}

		/// <summary>
		/// HttpWebRequestを生成（Flatcontent向け）.
		/// </summary>
		protected override HttpWebRequest CreateRequest_FlatContent(HttpRequestParam param)
		{
			return base.CreateRequest_FlatContent(param);
		}

        #endregion
    }
}
