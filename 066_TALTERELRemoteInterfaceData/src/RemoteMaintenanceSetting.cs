/*
 * Holds a projector's maintenance settings for remote use as three lists of per-part settings:
 * replacement, cleaning and overhaul. The data contract attributes let the lists and flags be
 * serialized, while the combined PartsList is computed on demand and is not a data member. Each
 * part entry is built from a PartsMaintenanceSetting plus a display name and a flag for threshold
 * support. Equals on the container compares the three lists as sets, using the part-level Equals
 * to match entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;

namespace TALTEREL.RemoteInterface.Data
{
	/// <summary>
	/// メンテナンス設定情報(遠隔用)
	/// </summary>
	[DataContract]
	public class RemoteMaintenanceSetting
	{
		/// <summary>
		/// The list setters replace null with an empty list, so code that goes through the
		/// properties always finds a list.
		/// </summary>
		List<RemotePartMaintenanceSetting> _replacePartsList = new List<RemotePartMaintenanceSetting>();
		List<RemotePartMaintenanceSetting> _cleaningPartsList = new List<RemotePartMaintenanceSetting>();
		List<RemotePartMaintenanceSetting> _overhaulPartsList = new List<RemotePartMaintenanceSetting>();

		/// <summary>
		/// リセット可能
		/// </summary>
		[DataMember]
		public bool CanReset { get { return _canReset; } set { _canReset = value; } }
		bool _canReset = false;

		/// <summary>
		/// 交換情報リスト
		/// </summary>
		[DataMember]
		public List<RemotePartMaintenanceSetting> ReplacePartsList { get { return _replacePartsList; } set { _replacePartsList = value ?? new List<RemotePartMaintenanceSetting>(); } }

		/// <summary>
		/// 清掃情報リスト
		/// </summary>
		[DataMember]
		public List<RemotePartMaintenanceSetting> CleaningPartsList { get { return _cleaningPartsList; } set { _cleaningPartsList = value ?? new List<RemotePartMaintenanceSetting>(); } }

		/// <summary>
		/// オーバーホール情報リスト
		/// </summary>
		[DataMember]
		public List<RemotePartMaintenanceSetting> OverhaulPartsList { get { return _overhaulPartsList; } set { _overhaulPartsList = value ?? new List<RemotePartMaintenanceSetting>(); } }
        
        /// <summary>
        /// パーツリスト
        /// </summary>
		public List<RemotePartMaintenanceSetting> PartsList
		{
			// Builds a new list on every call. Adding to or removing from it leaves the three
			// stored lists unchanged, but the part objects are shared.
			get
			{
				// Entries come in the order replacement, cleaning, overhaul. For example, 2
				// replacement, 1 cleaning and 0 overhaul entries give a list of 3.
				List<RemotePartMaintenanceSetting> list = new List<RemotePartMaintenanceSetting>();
				list.AddRange(_replacePartsList);
				list.AddRange(_cleaningPartsList);
				list.AddRange(_overhaulPartsList);
				return list;
			}
		}

		/// <summary>
		/// 等価判定
		/// </summary>
		public bool Equals(RemoteMaintenanceSetting obj)
		{
			// A null argument is never equal.
			if (obj == null)
			{
				return false;
			}

			// Each entry on either side must have an equal entry in the matching list on the other
			// side. Order and duplicates are ignored, so [A, A] against [A] counts as equal. Each
			// check is a nested scan, so the cost grows with the product of the list sizes.
			if (this._replacePartsList.Exists(item => !obj._replacePartsList.Exists(other => other.Equals(item)))
				|| this._cleaningPartsList.Exists(item => !obj._cleaningPartsList.Exists(other => other.Equals(item)))
				|| this._overhaulPartsList.Exists(item => !obj._overhaulPartsList.Exists(other => other.Equals(item)))
				|| obj._replacePartsList.Exists(other => !this._replacePartsList.Exists(item => item.Equals(other)))
				|| obj._cleaningPartsList.Exists(other => !this._cleaningPartsList.Exists(item => item.Equals(other)))
				|| obj._overhaulPartsList.Exists(other => !this._overhaulPartsList.Exists(item => item.Equals(other))))
			{
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// 交換部品情報(遠隔用)
	/// </summary>
	[DataContract]
	public class RemotePartMaintenanceSetting
	{
		// メンバ変数
		string _partsId;
		PartsType _partsType;
		string _partsName;
		bool _isVariableParts;
		bool _isAvailableParts;
		bool _isValueValid;
		/// <summary>
		/// Null when the constructor was told threshold data is not supported, so this has three
		/// states rather than two.
		/// </summary>
		bool? _useThresholdData;
		int _value;
		
		/// <summary>
		/// パーツ定義管理ID
		/// </summary>
		public string PartsDefId 
		{
			// Joins the id and the part type's string form in brackets. For example, id "P1" gives
			// "(P1)_(" followed by the type text and ")".
			get { return String.Format("({0})_({1})", _partsId, _partsType); }
		}

		/// <summary>
		/// 部品ID
		/// </summary>
		[DataMember]
		public string PartsID { get { return _partsId; } set { _partsId = value; } }

		/// <summary>
		/// 部品種別
		/// </summary>
		[DataMember]
		public PartsType PartsType { get { return _partsType; } set { _partsType = value; } }

		/// <summary>
		/// 部品名
		/// </summary>
		[DataMember]
		public string PartsName { get { return _partsName; } set { _partsName = value; } }

		/// <summary>
		/// 可変単位
		/// </summary>
		[DataMember]
		public bool IsVariableParts { get { return _isVariableParts; } set { _isVariableParts = value; } }

		/// <summary>
		/// 有効/無効
		/// </summary>
		[DataMember]
		public bool IsAvailableParts { get { return _isAvailableParts; } set { _isAvailableParts = value; } }

		/// <summary>
		/// 状態[値が正しいか]
		/// </summary>
		[DataMember]
		public bool IsValueValid { get { return _isValueValid; } set { _isValueValid = value; } }

		/// <summary>
		/// しきい値設定
		/// </summary>
		[DataMember]
		public bool? UseThresholdData { get { return _useThresholdData; } set { _useThresholdData = value; } }

		/// <summary>
		/// 交換値
		/// </summary>
		[DataMember]
		public int Value { get { return _value; } set { _value = value; } }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		RemotePartMaintenanceSetting()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RemotePartMaintenanceSetting(PartsMaintenanceSetting data,string name,bool supportThresholdData)
		{
			_partsId = data.PartsId;
			_partsType = data.PartsType;
			_partsName = name;
			_isVariableParts = data.IsVariableParts;
			_isAvailableParts = data.IsAvailableParts;
			_isValueValid = data.IsValueValid;
			// With support, the flag shows whether a threshold data id is set. Without support, it
			// stays null.
			_useThresholdData = supportThresholdData ? data.ThresholdDataId.HasValue : null;
			_value = (int)data.Threshold;
		}
        
        /// <summary>
        /// 等価判定
        /// </summary>
		public bool Equals(RemotePartMaintenanceSetting obj)
		{
			// PartsName is left out, so two parts that differ only in display name count as equal.
			// The nullable flags match when both are null.
			if ( this._partsId == obj._partsId
				&& this._partsType == obj._partsType
				&& this._isVariableParts == obj._isVariableParts
				&& this._isAvailableParts == obj._isAvailableParts
				&& this._isValueValid == obj._isValueValid
				&& this._useThresholdData == obj._useThresholdData
				&& this._value == obj._value
				)
			{
				return true;
			}
			return false;
		}
	}
}
