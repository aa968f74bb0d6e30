/*
 * Builds the send-side record of one device's peripherals from either a RemoteAroundDeviceInfo or
 * an AroundDevice. It converts the id and date through the helper ToForSendValue methods and wraps
 * the camera and switcher data in AroundDeviceInfoForSend. GetDiffData matches the current list
 * against the previously sent one by DeviceId and returns only new or changed entries, or null
 * when there are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using RennoTo.Helper;

namespace RennoTo.Data
{
	[Serializable]
	public sealed class AroundDeviceForSend : DataForSendBase<AroundDeviceForSend>
	{
		[JsonPropertyName("DeviceId")]
		public string DeviceId { get; }

		[JsonPropertyName("LastUpdateDate")]
		public string LastUpdateDate { get; }

		[JsonPropertyName("AroundDeviceInfo")]
		public AroundDeviceInfoForSend AroundDeviceInfo { get; }

		#region コンストラクタ

		public AroundDeviceForSend(DateTime lastUpdateDate, Guid id, RemoteAroundDeviceInfo aroundDeviceInfo)
		{
			LastUpdateDate = DateTimeHelper.ToForSendValue(lastUpdateDate);
			DeviceId = GuidHelper.ToForSendValue(id);
			AroundDeviceInfo = new AroundDeviceInfoForSend(aroundDeviceInfo);
		}

		/// <summary>
		/// Copies both peripherals' Use, TargetId and IpAddr into a RemoteAroundDeviceInfo, so the
		/// formatting matches the other constructor; null child objects on info throw
		/// NullReferenceException.
		/// </summary>
		public AroundDeviceForSend(Guid id, AroundDevice info)
		{
			DeviceId = GuidHelper.ToForSendValue(id);
			LastUpdateDate = DateTimeHelper.ToForSendValue(info.LastUpdateDate);
			var aroundDeviceInfo = new RemoteAroundDeviceInfo();

			aroundDeviceInfo.NetworkCameraInfo = new RemoteNetworkCameraInfo();
			aroundDeviceInfo.NetworkCameraInfo.Use = info.NetworkCameraInfo.Use;
			aroundDeviceInfo.NetworkCameraInfo.TargetId = info.NetworkCameraInfo.TargetId;
			aroundDeviceInfo.NetworkCameraInfo.IpAddr = info.NetworkCameraInfo.IpAddr;

			aroundDeviceInfo.DigitalLinkSwitcherInfo = new RemoteDigitalLinkSwitcherInfo();
			aroundDeviceInfo.DigitalLinkSwitcherInfo.Use = info.DigitalLinkSwitcherInfo.Use;
			aroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId = info.DigitalLinkSwitcherInfo.TargetId;
			aroundDeviceInfo.DigitalLinkSwitcherInfo.IpAddr = info.DigitalLinkSwitcherInfo.IpAddr;

			AroundDeviceInfo = new AroundDeviceInfoForSend(aroundDeviceInfo);
		}
		#endregion


		#region 内部メソッド群
		/// <summary>
		/// LastUpdateDate is left out, so records that differ only in their date pass this check.
		/// </summary>
		public override bool EqualsCore(AroundDeviceForSend data)
		{
			if (data == null)
			{
				return false;
			}
			if (DeviceId != data.DeviceId)
			{
				return false;
			}
			if (AroundDeviceInfo != data.AroundDeviceInfo)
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
		/// <param name="lastData">前回の情報</param>
		/// <returns>異なるデータが検出されていない場合はnullを返す。
		/// 異なるデータがある場合は異なるデータのみ格納して返す。</returns>
		public static List<AroundDeviceForSend> GetDiffData(IReadOnlyList<AroundDeviceForSend> latestData, IReadOnlyList<AroundDeviceForSend> lastData)
		{
			// Identical lists in the same order return null at once; a null list makes
			// SequenceEqual throw ArgumentNullException.
			if (latestData.SequenceEqual(lastData))
			{
				return null;
			}
			var result = new List<AroundDeviceForSend>();

			// Example: latest A(changed), C(new) against last A, B adds A here and C below; B,
			// found only in last, is not reported.
			foreach (var latest in latestData)
			{
				foreach (var last in lastData)
				{
					// 同じデバイスIDであれば内部オブジェクトを比較して差分を記録する
					if (latest.DeviceId == last.DeviceId)
					{
						// 内部オブジェクトの差分を比較
						if (latest != last)
						{
							result.Add(latest);
						}
					}
				}
				// 前回分にデータが存在しないかどうかをチェック
				// LastにLatestデータが存在しない時のみ
				if (!lastData.Any(d => d.DeviceId == latest.DeviceId))
				{
					result.Add(latest);
				}
			}

			// An empty result is also reported as null, so callers never receive an empty list.
			if (result.Count == 0)
			{
				return null;
			}

			return result;
		}
		#endregion
	}
}
