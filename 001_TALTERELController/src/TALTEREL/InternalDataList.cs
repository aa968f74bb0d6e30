/*
 * Serializable container holding two Guid-keyed collections: one of projector internal data lists
 * and one of surrounding-device info lists. Both start as empty collections and are exposed
 * through settable properties, so callers can replace either collection as a whole.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL
{
	/// <summary>
	/// 環境設定ファイル管理クラスです
	/// </summary>
	[Serializable]
	public class InternalDataList
	{
		#region Member Values
		/// <summary>
		/// リスト
		/// </summary>	
		private KeyValueDataCollection<Guid,List<ProjectorInternalData>> _list = new KeyValueDataCollection<Guid,List<ProjectorInternalData>>();

		/// <summary>
		/// リスト
		/// </summary>	
		private KeyValueDataCollection<Guid, List<AroundDeviceInfoBase>> _aroundDeviceList = new KeyValueDataCollection<Guid, List<AroundDeviceInfoBase>>();

		#endregion
		
		#region Constructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InternalDataList()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// ファイル内容のリスト
		/// </summary>
		public KeyValueDataCollection<Guid,List<ProjectorInternalData>> List
		{
			get
			{
				return _list;
			}
			// The value is stored as given, and a null is not replaced with an empty collection.
			set
			{
				_list = value;
			}
		}

		/// <summary>
		/// ファイル内容のリスト
		/// </summary>
		public KeyValueDataCollection<Guid, List<AroundDeviceInfoBase>> AroundDeviceList
		{
			get
			{
				return _aroundDeviceList;
			}
			set
			{
				_aroundDeviceList = value;
			}
		}

		#endregion
	}
}
