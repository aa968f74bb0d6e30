using System;

namespace RennoTo.Config
{
	public sealed class Settings
	{
		/// <summary>
		/// 端末状態取得間隔（[分]）
		/// </summary>
		public int IntervalOfGettingStatus { get; } = 10;

		/// <summary>
		/// キープアライブインターバル（[分]）
		/// </summary>
		public int KeepAliveInterval { get; } = 1;

		/// <summary>
		/// 制御可否
		/// </summary>
		public bool AllowControl { get; } = true;

		/// <summary>
		/// ロック解除パスワード
		/// </summary>
		public string UnlockPassword { get; } = string.Empty;

		/// <summary>
		/// 初回SendLogを送信する時間(時)
		/// </summary>
		public int InitialSendTime { get; } = 11;
		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="intervalOfGettingStatus">端末状態取得間隔（分</param>
		/// <param name="keepAliveInterval">キープアライブのインターバル（分</param>
		/// <param name="allowControl">制御可否</param>
		/// <param name="gatewayDataSendTime">Gw情報データ送信時間</param>
		/// <exception cref="ArgumentException"></exception>
		public Settings(
			int intervalOfGettingStatus,
			int keepAliveInterval,
			bool allowControl,
			int gatewayDataSendTime,
			bool allowSendImage,
			string unlockPassword,
			int initialSendTime)
		{
			// Both intervals are in minutes and must be at least 1; zero or negative values are
			// rejected.
			if (intervalOfGettingStatus <= 0)
			{
				throw new ArgumentException();
			}
			if (keepAliveInterval <= 0)
			{
				throw new ArgumentException();
			}
			
			this.IntervalOfGettingStatus = intervalOfGettingStatus;
			this.KeepAliveInterval = keepAliveInterval;
			this.AllowControl = allowControl;
			// The send time and initial send hour are stored without range checks.
			this.GatewayDataSendTime = gatewayDataSendTime;
			this.AllowSendImage = allowSendImage;
			this.UnlockPassword = unlockPassword;
			this.InitialSendTime = initialSendTime;
		}
		/// <summary>
		/// Gw情報送信時間
		/// </summary>
		public int GatewayDataSendTime { get; }
	
		/// <summary>
		/// イメージの取得可否
		/// </summary>
		public bool AllowSendImage { get; }
	}
}
