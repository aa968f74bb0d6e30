/*
 * Wraps the two peripheral records of a RemoteAroundDeviceInfo, a network camera and a digital
 * link switcher, into send-side objects with the same three fields Use, TargetId and IpAddr. Each
 * class takes its values once in the constructor and turns TargetId into its send form with
 * GuidHelper.ToForSendValue. Each defines EqualsCore over all of its fields, so the container's
 * check fails as soon as either child differs.
 */
using System;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Helper;

namespace RennoTo.Data
{
	/// <summary>
	/// NetworkCameraとDigitalLinkSwitcherのデータをまとめたクラス
	/// </summary>
	[Serializable]
	public sealed class AroundDeviceInfoForSend : DataForSendBase<AroundDeviceInfoForSend>
	{
		[JsonPropertyName("NetworkCamera")]
		public NetworkCameraForSend NetworkCamera { get; }

		[JsonPropertyName("DigitalLinkSwitcher")]
		public DigitalLinkSwitcherForSend DigitalLinkSwitcher { get; }

		/// <summary>
		/// info and both of its child objects must be non-null, because the child constructors read
		/// their fields directly.
		/// </summary>
		public AroundDeviceInfoForSend(RemoteAroundDeviceInfo info)
		{
			NetworkCamera = new NetworkCameraForSend(info.NetworkCameraInfo);
			DigitalLinkSwitcher = new DigitalLinkSwitcherForSend(info.DigitalLinkSwitcherInfo);
		}

		/// <summary>
		/// Compares the two children with their != operator rather than field by field; the child
		/// classes in turn compare Use, TargetId and IpAddr.
		/// </summary>
		public override bool EqualsCore(AroundDeviceInfoForSend data)
		{
			if (data == null)
			{
				return false;
			}
			if (NetworkCamera != data.NetworkCamera)
			{
				return false;
			}
			if (DigitalLinkSwitcher != data.DigitalLinkSwitcher)
			{
				return false;
			}
			return true;
		}
	}


	[Serializable]
	public sealed class NetworkCameraForSend : DataForSendBase<NetworkCameraForSend>
	{
		[JsonPropertyName("Use")]
		public bool Use { get; }

		[JsonPropertyName("TargetId")]
		public string TargetId { get; }

		[JsonPropertyName("IpAddr")]
		public string IpAddr { get; }

		#region コンストラクタ
		public NetworkCameraForSend(RemoteNetworkCameraInfo info)
		{
			Use = info.Use;
			// TargetId is stored in its converted send form, so EqualsCore compares the converted
			// strings, while IpAddr is kept exactly as received.
			TargetId = GuidHelper.ToForSendValue(info.TargetId);
			IpAddr = info.IpAddr;
		}
		#endregion


		#region 内部メソッド群
		public override bool EqualsCore(NetworkCameraForSend data)
		{
			if (data == null)
			{
				return false;
			}
			if (Use != data.Use)
			{
				return false;
			}
			if (TargetId != data.TargetId)
			{
				return false;
			}
			if (IpAddr != data.IpAddr)
			{
				return false;
			}
			return true;
		}
		#endregion
	}

	[Serializable]
	public sealed class DigitalLinkSwitcherForSend : DataForSendBase<DigitalLinkSwitcherForSend>
	{
		[JsonPropertyName("Use")]
		public bool Use { get; }

		[JsonPropertyName("TargetId")]
		public string TargetId { get; }

		[JsonPropertyName("IpAddr")]
		public string IpAddr { get; }

		#region コンストラクタ
		public DigitalLinkSwitcherForSend(RemoteDigitalLinkSwitcherInfo info)
		{
			Use = info.Use;
			TargetId = GuidHelper.ToForSendValue(info.TargetId);
			IpAddr = info.IpAddr;
		}
		#endregion


		#region 内部メソッド群
		public override bool EqualsCore(DigitalLinkSwitcherForSend data)
		{
			if (data == null)
			{
				return false;
			}
			if (Use != data.Use)
			{
				return false;
			}
			if (TargetId != data.TargetId)
			{
				return false;
			}
			if (IpAddr != data.IpAddr)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
