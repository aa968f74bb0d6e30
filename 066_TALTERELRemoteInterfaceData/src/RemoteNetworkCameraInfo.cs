using System;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
	/// <summary>
	/// ネットワークカメラ設定情報(遠隔用)
	/// </summary>
	[DataContract]
	public class RemoteNetworkCameraInfo
	{
		/// <summary>
		/// 使用状態
		/// </summary>
		[DataMember]
		public bool Use { get; set; }

		/// <summary>
		/// 対象ターゲットID
		/// </summary>
		[DataMember]
		public Guid TargetId { get; set; }

		/// <summary>
		/// IPアドレス
		/// </summary>
		[DataMember]
		public string IpAddr { get; set; }

		/// <summary>
		/// ユーザー名
		/// </summary>
		[DataMember]
		public string User { get; set; }

		/// <summary>
		/// ユーザーパスワード
		/// </summary>
		[DataMember]
		public string Password { get; set; }

		/// <summary>
		/// DIO設定
		/// </summary>
		[DataMember]
		public RemoteDioSetting DioSetting { get; set; }
        

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public RemoteNetworkCameraInfo()
		{
		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public RemoteNetworkCameraInfo(bool use, Guid targetId, string ipAddress, string userName, string password, RemoteDioSetting dioSetting)
		{
			// Arguments are stored as given, without checks, so null strings or a null DioSetting
			// reach serialization unchanged. The parameterless constructor leaves every member at
			// its default, with TargetId as Guid.Empty.
			this.Use = use;
			this.TargetId = targetId;
			this.IpAddr = ipAddress;
			this.User = userName;
			this.Password = password;
            this.DioSetting = dioSetting;
		}
	}
}
