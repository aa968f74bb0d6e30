/*
 * Carries a session id, which stays Guid.Empty until something assigns it.
 */
using System;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
	[DataContract]
	public class StartInfo
	{
		public StartInfo()
		{
			SessionId = Guid.Empty;
		}

		/// <summary>
		/// セッションID
		/// </summary>
		[DataMember]
		public Guid SessionId { get; set; }
	}
}
