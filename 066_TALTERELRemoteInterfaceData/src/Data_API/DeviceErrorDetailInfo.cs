using System.Runtime.Serialization;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    /// <summary>
    /// エラー詳細を構成する1個の情報を管理するクラス
    /// </summary>
	[DataContract]
	public class DeviceErrorDetailInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DeviceErrorDetailInfo()
		{
			// Lists start empty so the object can be filled in without null checks.
			ProcedureMessage = new List<string>();
			// Sub-messages nest recursively, so one error can hold a tree of details.
			SubMessage = new List<DeviceErrorDetailInfo>();
		}

		/// <summary>
		/// エラーの状態
		/// </summary>
		[DataMember]
		public ErrorType Status { get; set; }

		/// <summary>
		/// エラー内容
		/// </summary>
		[DataMember]
		public string Detail { get; set; }

		/// <summary>
		/// エラー内容ID
		/// </summary>
		[DataMember]
		public string DetailMessageId { get; set; }

		/// <summary>
		/// 対処
		/// </summary>
		[DataMember]
		public List<string> ProcedureMessage { get; set; }

		/// <summary>
		/// 子のメッセージ
		/// </summary>
		[DataMember]
		public List<DeviceErrorDetailInfo> SubMessage { get; set; }
	}
}
