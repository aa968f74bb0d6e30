/*
 * Gathers one projector-data snapshot into per-category lists for sending as JSON: device status,
 * input signal, AC input, temperature, fan, error, maintenance, peripherals, menu settings and a
 * GUI-only object. The first constructor builds six categories from the RemoteProjectorInfo list
 * and takes the rest ready-made. The second stores every category as given, and GetDiffData uses
 * it to hold only changed categories. Temperature, Fan and Error drop empty entries when
 * AllDataForSend.CalledFromJsonSerializer() reports true, and EqualsCore compares every category
 * in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace RennoTo.Data
{
	/// <summary>
	/// プロジェクターのカテゴリー別データ
	/// </summary>
	[Serializable]
	public sealed class CategoryDataSection : DataForSendBase<CategoryDataSection>
	{
		#region オブジェクト群
		/// <summary>
		/// デバイス状態情報
		/// </summary>
		[JsonPropertyName("DeviceStatus")]
		public List<DeviceStatusForSend> DeviceStatus { get; } = new List<DeviceStatusForSend>();


		/// <summary>
		/// 入力信号情報
		/// </summary>
		[JsonPropertyName("InSignal")]
		public List<InSignalForSend> InSignal { get; } = new List<InSignalForSend>();


		/// <summary>
		/// AC入力情報
		/// </summary>
		[JsonPropertyName("AcIn")]
		public List<AcInForSend> AcIn { get; } = new List<AcInForSend>();


		/// <summary>
		/// 温度情報
		/// </summary>
		[JsonPropertyName("Temperature")]
		private readonly List<TempForSend> _temperature = new List<TempForSend>();


		/// <summary>
		/// ファンスピード情報
		/// </summary>
		[JsonPropertyName("Fan")]
		private readonly List<FanForSend> _fan = new List<FanForSend>();


		/// <summary>
		/// エラー状態情報
		/// </summary>
		[JsonPropertyName("Error")]
		private readonly List<ErrorForSend> _error = new List<ErrorForSend>();


		/// <summary>
		/// メンテナンスメッセージ情報
		/// </summary>
		[JsonPropertyName("Maintenance")]
		private readonly List<MainteForSend> _maintenance = new List<MainteForSend>();


		/// <summary>
		/// 周辺機器情報
		/// </summary>
		[JsonPropertyName("AroundDevice")]
		public List<AroundDeviceForSend> AroundDevice { get; } = new List<AroundDeviceForSend>();

		/// <summary>
		/// メニュー設定
		/// </summary>
		[JsonPropertyName("MenuSettings")]
		public MenuSettingsList MenuSettings { get; } = new MenuSettingsList();
		#endregion


		#region コンストラクタ
		/// <summary>
		/// カテゴリー情報テーブル向けコンストラクタ
		/// </summary>
		public CategoryDataSection(List<RemoteProjectorInfo> projDetail,
			List<ErrorForSend> errorDetailInfos,
			List<MainteForSend> maintenanceInfo,
			List<AroundDeviceForSend> aroundDeviceFors,
			ForGuiForSend forGuiForSend)
		{
			// Each projector adds one entry to each of these six collections, so they keep the
			// order and length of projDetail; an empty projDetail leaves them empty.
			foreach (var item in projDetail)
			{
				DeviceStatus.Add(new DeviceStatusForSend(item));
				InSignal.Add(new InSignalForSend(item));
				AcIn.Add(new AcInForSend(item));
				_temperature.Add(new TempForSend(item));
				_fan.Add(new FanForSend(item));
				MenuSettings.Add(new MenuSettings(item));
			}

			// These three lists are the caller's own instances, not copies, so later changes made
			// through the caller's references show up here.
			_error = errorDetailInfos;
			_maintenance = maintenanceInfo;
			AroundDevice = aroundDeviceFors;

			ForGui = forGuiForSend;
		}

		/// <summary>
		/// 中身を直接セットするコンストラクタ(主にテスト向け)
		/// </summary>
		public CategoryDataSection(
			List<DeviceStatusForSend> deviceStatus,
			List<InSignalForSend> inSignal,
			List<AcInForSend> acIn,
			List<TempForSend> temperature,
			List<FanForSend> fan,
			List<ErrorForSend> error,
			List<MainteForSend> mainte,
			List<AroundDeviceForSend> aroundDevice,
			ForGuiForSend forGui,
			MenuSettingsList menuSettings)
		{
			// Arguments are stored as given, null included; GetDiffData passes null for every
			// category that did not change.
			DeviceStatus = deviceStatus;
			InSignal = inSignal;
			AcIn = acIn;
			_temperature = temperature;
			_fan = fan;
			_error = error;
			_maintenance = mainte;
			AroundDevice = aroundDevice;
			ForGui = forGui;
			MenuSettings = menuSettings;
		}
		#endregion


		#region プロパティ
		/// <summary>
		/// Outside serialization the stored list comes back unchanged. During serialization, a list
		/// whose entries all have empty TemperatureParts, including an empty list, becomes null.
		/// Otherwise only entries with parts are kept: entries with 0, 2 and 0 parts yield a new
		/// list holding just the entry with 2.
		/// </summary>
		public List<TempForSend> Temperature
		{
			get
			{
				if (AllDataForSend.CalledFromJsonSerializer())
				{
					if (_temperature == null)
					{
						return null;
					}

					// すべて空要素であればnull、ひとつでも中身があれば中身あるものを返す
					if (_temperature.Count(x => x.TemperatureParts.Count == 0) == _temperature.Count)
					{
						return null;
					}

					return _temperature.Where(x => x.TemperatureParts.Count != 0).ToList();
				}

				return _temperature;
			}
		}

		/// <summary>
		/// Same filtering as Temperature, applied to FanParts.
		/// </summary>
		public List<FanForSend> Fan
		{
			get
			{
				if (AllDataForSend.CalledFromJsonSerializer())
				{
					if (_fan == null)
					{
						return null;
					}

					// すべて空要素であればnull、ひとつでも中身があれば中身あるものを返す
					if (_fan.Count(x => x.FanParts.Count == 0) == _fan.Count)
					{
						return null;
					}

					return _fan.Where(x => x.FanParts.Count != 0).ToList();
				}

				return _fan;
			}
		}
		
		

		/// <summary>
		/// Same filtering as Temperature, applied to ErrorDetailForSend.
		/// </summary>
		public List<ErrorForSend> Error
		{
			get
			{
				if (AllDataForSend.CalledFromJsonSerializer())
				{
					if (_error == null)
					{
						return null;
					}

					// すべて空要素であればnull、ひとつでも中身があれば中身あるものを返す
					if (_error.Count(x => x.ErrorDetailForSend.Count == 0) == _error.Count)
					{
						return null;
					}

					return _error.Where(x => x.ErrorDetailForSend.Count != 0).ToList();
				}

				return _error;
			}
		}


		/// <summary>
		/// Unlike the three properties above, no entries are filtered; the stored list, null or
		/// not, is returned in every case.
		/// </summary>
		public List<MainteForSend> Maintenance
		{
			get
			{
				if (AllDataForSend.CalledFromJsonSerializer())
				{
					if (_maintenance == null)
					{
						return null;
					}

				}

				return _maintenance;
			}
		}


		/// <summary>
		/// GUI専用
		/// </summary>
		[JsonPropertyName("ForGui")]
		public ForGuiForSend ForGui { get; }
		#endregion

		#region 内部メソッド群
		/// <summary>
		/// Reads the categories through their properties, so the filtered lists are compared when
		/// serialization is in progress; SequenceEqual throws ArgumentNullException when either
		/// side's list is null.
		/// </summary>
		public override bool EqualsCore(CategoryDataSection data)
		{
			if (data == null)
			{
				return false;
			}

			if (!DeviceStatus.SequenceEqual(data.DeviceStatus))
			{
				return false;
			}

			if (!InSignal.SequenceEqual(data.InSignal))
			{
				return false;
			}

			if (!AcIn.SequenceEqual(data.AcIn))
			{
				return false;
			}

			if (!Temperature.SequenceEqual(data.Temperature))
			{
				return false;
			}

			if (!Fan.SequenceEqual(data.Fan))
			{
				return false;
			}

			if (!Error.SequenceEqual(data.Error))
			{
				return false;
			}

			if (!Maintenance.SequenceEqual(data.Maintenance))
			{
				return false;
			}

			if (!AroundDevice.SequenceEqual(data.AroundDevice))
			{
				return false;
			}
			// ForGui and MenuSettings are single objects, so they are compared with their !=
			// operator instead of SequenceEqual.
			if (ForGui != data.ForGui)
			{
				return false;
			}

			if (MenuSettings != data.MenuSettings)
			{
				return false;
			}

			return true;
		}
		#endregion
		
		#region static メソッド

		/// <summary>
		/// 今回分と前回分を比較して、異なるデータを検出する
		/// </summary>
		/// <param name="latestData">今回の情報</param>
		/// <param name="lastSendData">前回の情報</param>
		/// <param name="timerRequest">定期送信データであり前回値をそのまま使用するかどうか</param>
		/// <returns>異なるデータが検出されていない場合はnullを返す。
		/// 異なるデータがある場合は異なるデータのみ格納して返す。</returns>
		public static CategoryDataSection GetDiffData(CategoryDataSection latestData, CategoryDataSection lastSendData, bool timerRequest)
		{
			// Each category is diffed by its own GetDiffData; only InSignal receives timerRequest,
			// and the error diff also gets the latest DeviceStatus list. Both sections must be
			// non-null.
			var deviceStatus = DeviceStatusForSend.GetDiffData(latestData.DeviceStatus, lastSendData.DeviceStatus);
			var inSignal = InSignalForSend.GetDiffData(latestData.InSignal, lastSendData.InSignal, timerRequest);
			var acIn = AcInForSend.GetDiffData(latestData.AcIn, lastSendData.AcIn);
			var temperature = TempForSend.GetDiffData(latestData.Temperature, lastSendData.Temperature);
			var fan = FanForSend.GetDiffData(latestData.Fan, lastSendData.Fan);
			var error = ErrorForSend.GetDiffData(latestData.Error, lastSendData.Error, latestData.DeviceStatus);
			var mainte = MainteForSend.GetDiffData(latestData.Maintenance, lastSendData.Maintenance);
			var aroundDevice = AroundDeviceForSend.GetDiffData(latestData.AroundDevice, lastSendData.AroundDevice);
			var forGui = ForGuiForSend.GetDiffData(latestData.ForGui, lastSendData.ForGui);
			var menuSettings = MenuSettingsList.GetDiffData(latestData.MenuSettings, lastSendData.MenuSettings);

			lastSendData = null;
			lastSendData = latestData;

			// 全部の要素で新規データがない場合は'null'をかえす
			if (deviceStatus == null 
				&& inSignal == null 
				&& acIn == null 
				&& temperature == null 
				&& fan == null 
				&& error == null 
				&& mainte == null 
				&& aroundDevice == null 
				&& forGui == null
				&& menuSettings == null)
			{
				return null;
			}

			// Categories whose diff was null stay null in the result; for example, when only fan
			// entries changed, the new section holds the fan diff and nine null categories.
			return new CategoryDataSection(deviceStatus, inSignal, acIn, temperature, fan, error, mainte, aroundDevice, forGui, menuSettings);
		}
		#endregion
	}
}
