/*
 * Keeps the temperature history of one named sensor as numbered sections of timestamped readings,
 * and finds the section holding the newest reading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
	/// <summary>
	/// 温度履歴を取得する情報
	/// </summary>
	[DataContract]
	public class DeviceTemperature
	{
		/// <summary>
		/// Outside code has to supply a name through the other constructor.
		/// </summary>
		private DeviceTemperature()
		{
		}

		public DeviceTemperature(string name)
		{
			_name = name;
		}

		private string _name;
		/// <summary>
		/// 温度名称
		/// </summary>
		[DataMember]
		public string Name { get { return _name; } set { _name = value; } }

		private List<DeviceTemperatureSection> _temperatureSectionList = new List<DeviceTemperatureSection>();
		/// <summary>
		/// 温度セクションリスト
		/// </summary>
		[DataMember]
		public List<DeviceTemperatureSection> TemperatureSectionList { get { return _temperatureSectionList; }
			// A null assignment, including one from deserialization, is stored as an empty list so
			// the loops below can iterate it.
			set { _temperatureSectionList = value ?? new List<DeviceTemperatureSection>(); } }

		/// <summary>
		/// 最終のデータが格納されているセクションを返す
		/// </summary>
		public DeviceTemperatureSection GetLastDateTimeSection()
		{
			DeviceTemperatureSection resultSection = null;

			DateTime lastDateTime = DateTime.MinValue;
			foreach (DeviceTemperatureSection s in _temperatureSectionList)
			{
				foreach(DeviceTemperatureData d in s.TemperatureDataList)
				{
					// Strict comparison: ties keep the earlier section, and readings at
					// DateTime.MinValue never win, so the result is null when no reading is newer
					// than that.
					if (lastDateTime < d.SaveDate)
					{
						lastDateTime = d.SaveDate;
						resultSection = s;
					}
				}
			}

			return resultSection;
		}
	}
}
