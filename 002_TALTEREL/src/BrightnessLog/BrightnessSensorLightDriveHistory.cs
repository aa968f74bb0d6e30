/*
 * Builds one timestamped snapshot of a projector's light drive ratios, brightness sensor readings,
 * color wheel sensor data, light settings and light run times, read from a DeviceInfoBase.
 * SetLightInformation fills the snapshot from the device, Merge overwrites one snapshot with
 * another's values, and CompareTo orders snapshots by save time so a list of them can be sorted
 * into a history. Every numeric field starts at -1 and keeps it when its source is missing or
 * unreadable. The nested classes each wrap one int with the same -1 default, so entries in the
 * lists can hold that value too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;

namespace TALTEREL.BrightnessLog
{
	/// <summary>
	/// Marked serializable together with all five nested classes, so a whole snapshot, including
	/// its lists, can be written by a runtime serializer. The non-generic IComparable lets a List
	/// of snapshots be sorted by save time.
	/// </summary>
	[Serializable]
	public class BrightnessSensorLightDriveHistory : IComparable
	{
		/// <summary>
		/// Default(DateTime) when the parameterless constructor is used; CompareTo sorts such
		/// snapshots before any dated one.
		/// </summary>
		private DateTime _saveDateTime;
		/// <summary>
		/// Each int field below starts at -1, and SetLightInformation overwrites it only when the
		/// device value is present and valid, so -1 means the value was never read.
		/// </summary>
		private int _setRuntime = -1;
		private int _lightOutput = -1;
		private int _brightnessControl = -1;
		private int _dynamicContrast = -1;
		/// <summary>
		/// The list fields stay null until SetLightInformation or Merge assigns them, so readers
		/// must null-check before use.
		/// </summary>
		private List<LightRuntime> _lightRuntimeList;
		private List<LightDriveRatio> _lightDriveRatioList;
		private List<BrightnessSensor> _brightnessSensorList;
		/// <summary>
		/// Wheel state entries and segment value entries come from the same associated data group
		/// but land in two separate lists.
		/// </summary>
		private List<ColorBrightnessSensorWheelState> _lstColorBrightnessSensorWheelStatus;
		private List<ColorBrightnessSensor> _lstColorBrightnessSensorValue;

		public DateTime SaveDateTime
		{
			get
			{
				return this._saveDateTime;
			}

			set
			{
				this._saveDateTime = value;
			}
		}

		public int SetRuntime
		{
			get
			{
				return this._setRuntime;
			}

			set
			{
				this._setRuntime = value;
			}
		}

		public int LightOutput
		{
			get
			{
				return this._lightOutput;
			}

			set
			{
				this._lightOutput = value;
			}
		}

		public int BrightnessControl
		{
			get
			{
				return this._brightnessControl;
			}

			set
			{
				this._brightnessControl = value;
			}
		}

		public int DynamicContrast
		{
			get
			{
				return this._dynamicContrast;
			}

			set
			{
				this._dynamicContrast = value;
			}
		}

		/// <summary>
		/// The list properties hand out and take the live list reference, so changes a caller makes
		/// to a returned list change this snapshot.
		/// </summary>
		public List<LightRuntime> LightRuntimeList
		{
			get
			{
				return this._lightRuntimeList;
			}

			set
			{
				this._lightRuntimeList = value;
			}
		}

		public List<LightDriveRatio> LightDriveRatioList
		{
			get
			{
				return this._lightDriveRatioList;
			}

			set
			{
				this._lightDriveRatioList = value;
			}
		}

		public List<BrightnessSensor> BrightnessSensorList
		{
			get
			{
				return this._brightnessSensorList;
			}

			set
			{
				this._brightnessSensorList = value;
			}
		}

		public List<ColorBrightnessSensorWheelState> ColorBrightnessSensorWheelStatusList
		{
			get
			{
				return this._lstColorBrightnessSensorWheelStatus;
			}

			set
			{
				this._lstColorBrightnessSensorWheelStatus = value;
			}
		}

		public List<ColorBrightnessSensor> ColorBrightnessSensorValueList
		{
			get
			{
				return this._lstColorBrightnessSensorValue;
			}

			set
			{
				this._lstColorBrightnessSensorValue = value;
			}
		}

		/// <summary>
		/// Leaves every field at its default; the parameterless constructor is also what
		/// serializers that need one can use.
		/// </summary>
		public BrightnessSensorLightDriveHistory()
		{
		}

		/// <summary>
		/// Sets only the timestamp; the readings stay at -1 or null until SetLightInformation runs.
		/// </summary>
		public BrightnessSensorLightDriveHistory(DateTime saveDateTime)
		{
			this._saveDateTime = saveDateTime;
		}

		/// <summary>
		/// Returns true only when at least one of the four sensor or ratio lists gained an entry.
		/// Any exception not caught by an inner handler is logged and gives false, but fields
		/// already assigned by then keep their new values, so a false result can still leave a
		/// partly filled snapshot.
		/// </summary>
		public bool SetLightInformation(DeviceInfoBase deviceInfo)
		{
			// Stays false unless the last step of the success path is reached.
			bool ret = false;
			try
			{
				// All four of these items must exist on the device; if any GetData call returns
				// null, nothing is read and the method returns false.
				ProjectorInternalData lightOutput = deviceInfo.GetData(InternalDataId.LightOutput);
				ProjectorInternalData brightnessControl = deviceInfo.GetData(InternalDataId.BrightnessControl);
				ProjectorInternalData dynamicContarast = deviceInfo.GetData(InternalDataId.DynamicContrast);
				ProjectorInternalData lampOpeTime1 = deviceInfo.GetData(InternalDataId.LampOpeTime1);
				// Only presence is checked here; validity of each value is checked later, where it
				// is read.
				if (lightOutput != null && brightnessControl != null && dynamicContarast  != null && lampOpeTime1 != null)
				{
					#region 駆動率取得・保持
					// The group is fetched by its first name id; the switch below then finds the
					// value ids of all six colors in the same returned list.
					List<ProjectorInternalData> brightnessDriveRateList = deviceInfo.GetAssociatedData(InternalDataId.BrightnessDriveRateRealTime_Color1Name);
					// For an empty group the existing list, if any, is left as it was, so calling
					// this twice on one instance can keep lists from the earlier call.
					if (brightnessDriveRateList.Count() > 0)
					{
						// A fresh list replaces any earlier one, so ratios from an earlier call
						// are not mixed in.
						this._lightDriveRatioList = new List<LightDriveRatio>();
						brightnessDriveRateList.ForEach
							(
								item =>
								{
									// Only the value item's validity is tested; the matching name
									// item is used just for its text, whatever its own validity.
									if (item.IsValueValid)
									{
										// Entries are appended in the order the items appear in
										// the device list, not by color number, and the color
										// itself is not stored, only the ratio.
										switch (item.Id)
										{
											// Each case reads a value id and pairs it with the
											// name id of the same color number; the six cases
											// differ only in that pair.
											case InternalDataId.BrightnessDriveRateRealTime_Color1Value:
												try
												{
													// A color is kept only when its name text is
													// non-empty. Example: Color1Name has text and
													// Color1Value is "80", Color2Name is empty and
													// Color2Value is "75", giving a list with one ratio
													// of 80. If the name item is missing, Find returns
													// null, reading Value throws, and the catch below
													// skips that color.
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color1Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														// int.Parse uses the current culture and throws on
														// null, blank or non-numeric text; the catch drops
														// the entry instead of failing the whole read.
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													// Logging and moving on keeps one bad color from
													// stopping the other five.
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessDriveRateRealTime_Color2Value:
												try
												{
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color2Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessDriveRateRealTime_Color3Value:
												try
												{
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color3Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessDriveRateRealTime_Color4Value:
												try
												{
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color4Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessDriveRateRealTime_Color5Value:
												try
												{
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color5Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessDriveRateRealTime_Color6Value:
												try
												{
													if ((string)brightnessDriveRateList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessDriveRateRealTime_Color6Name)).Value != string.Empty)
													{
														LightDriveRatio lightDriveRatio = new LightDriveRatio();
														lightDriveRatio.DriveRatio = int.Parse((string)item.Value);
														this._lightDriveRatioList.Add(lightDriveRatio);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											// Ids in the group that are not value ids, such as the
											// name items themselves, are ignored.
											default:
												break;
										}
									}
								}
							);
					}
					#endregion
					#region 光センサー値取得・保持
					// Same pattern as the drive ratio group: fetched by the first name id, six
					// name and value pairs, kept only where the name text is non-empty.
					List<ProjectorInternalData> brightnessSensorList = deviceInfo.GetAssociatedData(InternalDataId.BrightnessSensorRealTime_Color1Name);
					if (brightnessSensorList.Count() > 0)
					{
						// Created only when the group has items, so a device without this group
						// leaves the field as it was.
						this._brightnessSensorList = new List<BrightnessSensor>();
						brightnessSensorList.ForEach
							(
								item =>
								{
									if (item.IsValueValid)
									{
										switch (item.Id)
										{
											case InternalDataId.BrightnessSensorRealTime_Color1Value:
												try
												{
													// Example: the Color3Value item "512" with a
													// non-empty Color3Name adds a sensor entry of 512;
													// an empty Color3Name adds nothing for color 3.
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color1Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														// A parse failure here lands in the catch below and
														// skips only this color's reading.
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessSensorRealTime_Color2Value:
												try
												{
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color2Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessSensorRealTime_Color3Value:
												try
												{
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color3Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessSensorRealTime_Color4Value:
												try
												{
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color4Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessSensorRealTime_Color5Value:
												try
												{
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color5Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.BrightnessSensorRealTime_Color6Value:
												try
												{
													if ((string)brightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.BrightnessSensorRealTime_Color6Name)).Value != string.Empty)
													{
														BrightnessSensor brightnessSensor = new BrightnessSensor();
														brightnessSensor.SensorValue = int.Parse((string)item.Value);
														this._brightnessSensorList.Add(brightnessSensor);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											default:
												break;
										}
									}
								}
							);
					}

					// This group is fetched by the wheel id and holds the wheel state item plus up
					// to twenty-one segment name and value pairs.
					List<ProjectorInternalData> colorBrightnessSensorList = deviceInfo.GetAssociatedData(InternalDataId.ColorBrightnessSensor_Wheel);
					if (colorBrightnessSensorList.Count() > 0)
					{
						// Both lists are created before the loop whenever the group has items, so
						// they may end up empty but not null.
						this._lstColorBrightnessSensorWheelStatus = new List<ColorBrightnessSensorWheelState>();
						this._lstColorBrightnessSensorValue = new List<ColorBrightnessSensor>();
						colorBrightnessSensorList.ForEach
							(
								item =>
								{
									if (item.IsValueValid)
									{
										switch (item.Id)
										{
											// The wheel item is both the check and the value: its
											// own text must be non-empty and is then parsed into
											// the single state entry.
											case InternalDataId.ColorBrightnessSensor_Wheel:
												try
												{
													// Find returns the first item with the wheel id, so
													// if the group held it twice, both passes would test
													// the first item's text.
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Wheel)).Value != string.Empty)
													{
														ColorBrightnessSensorWheelState colorBrightnessSensorWheelState = new ColorBrightnessSensorWheelState();
														colorBrightnessSensorWheelState.ColorBrightnessSensorWheelInfo = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorWheelStatus.Add(colorBrightnessSensorWheelState);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											// Segments 1 to 21 each pair a value id with the name
											// id of the same segment number, as with the colors
											// above.
											case InternalDataId.ColorBrightnessSensor_Segment1Value:
												try
												{
													// Example: Segment1Name has text and Segment1Value
													// is "300", adding one entry of 300 to the segment
													// value list; the segment number itself is not
													// stored.
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment1Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment2Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment2Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment3Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment3Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment4Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment4Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment5Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment5Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment6Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment6Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment7Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment7Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment8Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment8Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment9Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment9Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment10Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment10Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment11Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment11Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment12Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment12Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment13Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment13Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment14Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment14Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment15Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment15Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment16Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment16Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}

												catch (Exception exc)
												{
													// Like every case, a missing name item or unparsable
													// value is logged and only this segment is dropped.
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment17Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment17Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}

												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment18Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment18Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment19Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment19Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment20Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment20Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											case InternalDataId.ColorBrightnessSensor_Segment21Value:
												try
												{
													if ((string)colorBrightnessSensorList.Find(item2 => item2.Id.Equals(InternalDataId.ColorBrightnessSensor_Segment21Name)).Value != string.Empty)
													{
														ColorBrightnessSensor colorBrightnessWheelData = new ColorBrightnessSensor();
														colorBrightnessWheelData.ColorBrightnessSensorValue = int.Parse((string)item.Value);
														this._lstColorBrightnessSensorValue.Add(colorBrightnessWheelData);
													}
												}
												catch (Exception exc)
												{
													Logger.Instance.WriteTrace(exc);
												}
												break;
											default:
												break;
										}
									}
								}
							);
					}
					#endregion
					// Success needs at least one entry in any of the four lists; a list that is
					// null or empty counts as nothing. Only then are the settings and run times
					// below read.
					if ((this._lightDriveRatioList != null && this._lightDriveRatioList.Count() > 0) ||
					    (this._brightnessSensorList != null && this._brightnessSensorList.Count() > 0) ||
	                    (this._lstColorBrightnessSensorWheelStatus != null && this._lstColorBrightnessSensorWheelStatus.Count() > 0) ||
	                    (this._lstColorBrightnessSensorValue != null && this._lstColorBrightnessSensorValue.Count() > 0))
					{
						// Taken from the device's set run time data rather than from an internal
						// data item; the int cast drops any fractional hours if the source is a
						// floating type.
						this._setRuntime = (int)deviceInfo.SetRunTimeData.TotalUseHour;
						// A value that is invalid or null leaves the field at its previous value,
						// -1 for a fresh snapshot.
						if (lightOutput.IsValueValid && lightOutput.Value != null)
						{
							// Not wrapped in its own try, so a non-numeric light output ends the
							// method through the outer catch with false, after the set run time
							// was already stored.
							this._lightOutput = int.Parse((string)lightOutput.Value);
						}
						if (brightnessControl.IsValueValid && brightnessControl.Value != null)
						{
							this._brightnessControl = int.Parse((string)brightnessControl.Value);
						}
						// The same presence and validity check as for light output.
						if (dynamicContarast.IsValueValid && dynamicContarast.Value != null)
						{
							// Unlike the other fields, this value is unboxed, not parsed, so the
							// item must hold a boxed int; any other type throws and the outer
							// catch returns false.
							this._dynamicContrast = (int)dynamicContarast.Value;
						}
						#region Light稼働時間取得
						// Replaced on each successful pass; the entry for the first light is added
						// whenever this point is reached, even if its time cannot be read.
						this._lightRuntimeList = new List<LightRuntime>();
						{
							LightRuntime lightRuntime = new LightRuntime();
							// An invalid or null first time leaves that entry's Runtime at -1 but
							// still adds it, so index 0 always stands for the first light within
							// this list.
							if (lampOpeTime1.IsValueValid && lampOpeTime1.Value != null)
							{
								try
								{
									// A parse failure is logged and the entry keeps -1 rather than
									// aborting the snapshot.
									lightRuntime.Runtime = int.Parse((string)lampOpeTime1.Value);
								}
								catch (Exception exc)
								{
									Logger.Instance.WriteTrace(exc);
								}
							}
							this._lightRuntimeList.Add(lightRuntime);
						}
						// The second time is optional and fetched only now, so devices without it
						// give a one-entry list.
						ProjectorInternalData lampOpeTime2 = deviceInfo.GetData(InternalDataId.LampOpeTime2);
						// When the item exists, a second entry is added even if its value is
						// invalid, keeping its Runtime at -1.
						if (lampOpeTime2 != null)
						{
							LightRuntime lightRuntime = new LightRuntime();
							if (lampOpeTime2.IsValueValid && lampOpeTime2.Value != null)
							{
								try
								{
									lightRuntime.Runtime = int.Parse((string)lampOpeTime2.Value);
								}
								catch (Exception exc)
								{
									Logger.Instance.WriteTrace(exc);
								}
							}
							// The list now holds one or two entries, in light order.
							this._lightRuntimeList.Add(lightRuntime);
						}
						#endregion
						// Set only after all reads above succeeded, so true means the lists and
						// settings of this pass are in place.
						ret = true;
					}
				}
			}
			catch (Exception exc)
			{
				// Any failure outside the per-item handlers ends here and the method returns
				// false.
				Logger.Instance.WriteTrace(exc);
			}
			// A true result does not mean every field was read; individual entries and settings
			// can still hold -1.
			return ret;
		}

		/// <summary>
		/// Copies every field from the given snapshot, including its timestamp, so afterwards this
		/// object stands for that snapshot.
		/// </summary>
		public void Merge(BrightnessSensorLightDriveHistory sensorLightDrive)
		{
			if (sensorLightDrive == null)
			{
				// A null source is rejected before any field is touched, so this snapshot stays
				// unchanged.
				throw new ArgumentNullException();
			}

			// The timestamp is copied too, which changes where this snapshot falls when a history
			// is sorted.
			this._saveDateTime = sensorLightDrive.SaveDateTime;
			this._setRuntime = sensorLightDrive.SetRuntime;
			this._lightOutput = sensorLightDrive.LightOutput;
			this._brightnessControl = sensorLightDrive.BrightnessControl;
			this._dynamicContrast = sensorLightDrive.DynamicContrast;
			// List references are assigned, not copied, so both snapshots then share the same list
			// objects and a change through one is seen through the other.
			this._lightRuntimeList = sensorLightDrive.LightRuntimeList;
			this._lightDriveRatioList = sensorLightDrive.LightDriveRatioList;
			this._brightnessSensorList = sensorLightDrive.BrightnessSensorList;
			this._lstColorBrightnessSensorWheelStatus = sensorLightDrive.ColorBrightnessSensorWheelStatusList;
			this._lstColorBrightnessSensorValue = sensorLightDrive.ColorBrightnessSensorValueList;
		}

		/// <summary>
		/// Orders snapshots by SaveDateTime ascending, so sorting a list puts the oldest first;
		/// equal timestamps compare as 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			BrightnessSensorLightDriveHistory sensorLightDrive = this;
			// The cast throws InvalidCastException for any other type, and a null argument throws
			// NullReferenceException on the next line.
			BrightnessSensorLightDriveHistory sensorLightDriveInfo = (BrightnessSensorLightDriveHistory)obj;
			// Example: a snapshot saved at 10:00 compared with one saved at 11:00 gives a negative
			// result, so the 10:00 snapshot sorts first.
			return sensorLightDrive.SaveDateTime.CompareTo(sensorLightDriveInfo.SaveDateTime);
		}

		/// <summary>
		/// One light's run time; SetLightInformation adds these in light order, the first always
		/// and the second only when the device reports it.
		/// </summary>
		[Serializable]
		public class LightRuntime
		{
			/// <summary>
			/// -1 stays when the device value was invalid or could not be parsed.
			/// </summary>
			private int _runtime = -1;

			public int Runtime
			{
				get
				{
					return this._runtime;
				}

				set
				{
					this._runtime = value;
				}
			}

			public LightRuntime()
			{
			}
		}

		/// <summary>
		/// One color's drive ratio; the list holds only ratios whose color name text was non-empty,
		/// in device list order.
		/// </summary>
		[Serializable]
		public class LightDriveRatio
		{
			private int _driveratio = -1;

			public int DriveRatio
			{
				get
				{
					return this._driveratio;
				}

				set
				{
					this._driveratio = value;
				}
			}

			public LightDriveRatio()
			{
			}
		}

		/// <summary>
		/// One color's brightness sensor reading, filled with the same rules as the drive ratios.
		/// </summary>
		[Serializable]
		public class BrightnessSensor
		{
			private int _sensorValue = -1;

			public int SensorValue
			{
				get
				{
					return this._sensorValue;
				}

				set
				{
					this._sensorValue = value;
				}
			}

			public BrightnessSensor()
			{
			}
		}

		/// <summary>
		/// Holds the parsed wheel item; SetLightInformation adds at most one per wheel item in the
		/// group.
		/// </summary>
		[Serializable]
		public class ColorBrightnessSensorWheelState
		{
			private int _colorBrightnessSensorWheelState = -1;

			public int ColorBrightnessSensorWheelInfo
			{
				get
				{
					return this._colorBrightnessSensorWheelState;
				}

				set
				{
					this._colorBrightnessSensorWheelState = value;
				}
			}
		}

		/// <summary>
		/// One segment's color sensor value; the list holds only segments whose name text was
		/// non-empty, in device list order.
		/// </summary>
		[Serializable]
		public class ColorBrightnessSensor
		{
			private int _colorBrightnessSensorValue = -1;

			public int ColorBrightnessSensorValue
			{
				get
				{
					return this._colorBrightnessSensorValue;
				}

				set
				{
					this._colorBrightnessSensorValue = value;
				}
			}
		}
	}
}
