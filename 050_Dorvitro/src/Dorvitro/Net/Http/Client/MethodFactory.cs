/*
 * Picks the MethodBase subclass for a request from the verb and the first GET or POST parameter;
 * any other verb throws NotSupportedException.
 */
#region Using Directives

using System;

#endregion

namespace Dorvitro.Net.Http.Client
{
	internal class MethodFactory
	{
		public static MethodBase CreateMethod(MethodType type, HttpRequestParam param)
		{
			switch (type)
			{
				case MethodType.Get:
					return createGetMethod(param);

				case MethodType.Post:
					return createPostMethod(param);

				default:
					throw new NotSupportedException();
			}
		}

		private static GetMethod createGetMethod(HttpRequestParam param)
		{
			// Plain GetMethod returns text. GetFileMethod is chosen only when the first GetParam
			// has a non-empty DownloadFilePath, and later entries are ignored.
			if (param.GetParams == null || param.GetParams.Length == 0)
			{
				return new GetMethod();
			}

			if (String.IsNullOrEmpty(param.GetParams[0].DownloadFilePath) == true)
			{
				return new GetMethod();
			}

			return new GetFileMethod(param.GetParams[0].DownloadFilePath);
		}

		private static PostMethodBase createPostMethod(HttpRequestParam param)
		{
			// PostParams must be non-null here. The exact runtime type of the first entry decides:
			// PostParam gives a url-encoded form, MultipartParam gives multipart, and any other
			// subclass throws NotSupportedException.
			if (param.PostParams.Length == 0)
			{
				return new WwwFormUrlEncodedMethod();
			}

			if (param.PostParams[0].GetType().Equals(typeof (PostParam)))
			{
				return new WwwFormUrlEncodedMethod();
			}

			if (param.PostParams[0].GetType().Equals(typeof (MultipartParam)))
			{
				return new MultipartFormDataMethod();
			}

			throw new NotSupportedException();
		}
	}
}
