using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
	/// <summary>
	/// 遠隔操作-問い合わせ状態情報
	/// </summary>
	[DataContract]
	public class QueryStateInfo
	{
		/// <summary>
		/// システム状態
		/// </summary>
		[DataMember]
		public InvokeState State { get; set; }

		/// <summary>
		/// トランザクションID
		/// </summary>
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// 処理結果
		/// </summary>
		[DataMember]
		public ErrorId Result { get; set; }
	}

	/// <summary>
	/// 遠隔操作-ライセンス情報
	/// </summary>
	[DataContract]
	public class RemoteLicenseInfoAll
	{
		/// <summary>
		/// 代行ライセンス情報
		/// </summary>
		[DataMember]
		public RemoteLicenseInfo DelegateLicenseInfo { get; set; }

		/// <summary>
		/// 追加ライセンス情報
		/// </summary>
		[DataMember]
		public List<LMLicense> AddtionalLicenseInfo { get; set; }
	}

	/// <summary>
	/// 遠隔操作-ライセンス情報
	/// </summary>
	[DataContract]
	public class RemoteLicenseInfo
	{
		/// <summary>
		/// エラーID
		/// </summary>

		[DataMember]
		public int ErrorID { get; set; }

		/// <summary>
		/// バージョン
		/// </summary>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// 要求コード
		/// </summary>
		[DataMember]
		public string RequestCode { get; set; }

		/// <summary>
		/// ライセンス名称
		/// </summary>
		[DataMember]
		public string TypeName { get; set; }
		
		/// <summary>
		/// ライセンス状態
		/// </summary>
		[DataMember]
		public TALTEREL.Activation.LicenseStatus Status { get; set; }

		/// <summary>
		/// ライセンス開始日
		/// </summary>
		[DataMember]
		public string StartDate { get; set; }

		/// <summary>
		/// ライセンス終了日
		/// </summary>
		[DataMember]
		public string EndDate { get; set; }
	}

	/// <summary>
	/// 遠隔操作
	/// ライセンス情報 [無期限ライセンス]
	/// </summary>
	[DataContract]
	public class LMLicense
	{
		/// <summary>
		/// ライセンス名
		/// </summary>
		[DataMember]
		public string TypeName { get; set; }

		/// <summary>
		/// ライセンス状態
		/// </summary>
		[DataMember]
		public TALTEREL.Activation.LicenseStatus Status { get; set; }

		/// <summary>
		/// ライセンス開始日
		/// </summary>
		[DataMember]
		public string StartDate { get; set; }

		/// <summary>
		/// ライセンス終了日
		/// </summary>
		[DataMember]
		public string EndDate { get; set; }
	}

	/// <summary>
	/// RMSから取得されるライセンス情報
	/// </summary>
	[DataContract]
	public class RMLicenseInfo
	{
		/// <summary>
		/// バージョン
		/// </summary>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// 要求コード
		/// </summary>
		[DataMember]
		public string RequestCode { get; set; }

		/// <summary>
		/// ライセンス情報[無期限ライセンス]
		/// </summary>
		[DataMember]
		public LMLicense License_0 { get; set; }
	}

	/// <summary>
	/// RMSから取得されるライセンス情報[WareHouse対応]
	/// </summary>
	[DataContract]
	public class RMLicenseInfoWarehouse
	{
		/// <summary>
		/// バージョン
		/// </summary>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// 要求コード
		/// </summary>
		[DataMember]
		public string RequestCode { get; set; }

		/// <summary>
		/// ライセンス情報[無期限ライセンス]
		/// </summary>
		[DataMember]
		public LMLicense License_0 { get; set; }

		/// <summary>
		/// ライセンス情報[WareHouse対応]
		/// </summary>
		[DataMember]
		public RMSOtherLicense LicenseWarehouse { get; set; }
	}

	/// <summary>
	/// ライセンス情報[WareHouse対応]
	/// </summary>
	[DataContract]
	public class RMSOtherLicense
	{
		/// <summary>
		/// ライセンス情報0
		/// </summary>
		[DataMember(Name = "0")]
		public List<LMLicense> LicenseInfo0 { get; set; }

		/// <summary>
		/// ライセンス情報1
		/// </summary>
		[DataMember(Name = "1")]
		public List<LMLicense> LicenseInfo1 { get; set; }

		/// <summary>
		/// ライセンス情報2
		/// </summary>
		[DataMember(Name = "2")]
		public List<LMLicense> LicenseInfo2 { get; set; }

		/// <summary>
		/// ライセンス情報3
		/// </summary>
		[DataMember(Name = "3")]
		public List<LMLicense> LicenseInfo3 { get; set; }

		/// <summary>
		/// ライセンス情報4
		/// </summary>
		[DataMember(Name = "4")]
		public List<LMLicense> LicenseInfo4 { get; set; }

		/// <summary>
		/// ライセンス情報5
		/// </summary>
		[DataMember(Name = "5")]
		public List<LMLicense> LicenseInfo5 { get; set; }

		/// <summary>
		/// ライセンス情報6
		/// </summary>
		[DataMember(Name = "6")]
		public List<LMLicense> LicenseInfo6 { get; set; }

		/// <summary>
		/// ライセンス情報7
		/// </summary>
		[DataMember(Name = "7")]
		public List<LMLicense> LicenseInfo7 { get; set; }

		/// <summary>
		/// ライセンス情報8
		/// </summary>
		[DataMember(Name = "8")]
		public List<LMLicense> LicenseInfo8 { get; set; }

		/// <summary>
		/// ライセンス情報9
		/// </summary>
		[DataMember(Name = "9")]
		public List<LMLicense> LicenseInfo9 { get; set; }
	}
}
