/*
 * Decides after each notification round whether an alarm should be raised, and if so fires
 * AlarmRequired with empty event args. Notify asks isAlarmRequired, which combines two independent
 * checks. The first looks at current errors or warnings on the projectors and is gated by the
 * error-warning alarm setting. The second looks at current replacement, cleaning, overhaul or
 * unconditional information and is gated by the notification settings. Both results are written to
 * the notification log before the decision, and all state is read from the ConfigManager and
 * ProjectorManager singletons.
 */
using System;
using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Notification.Alarm
{
	class AlarmNotify : INotification
	{
		/////////////////////////////////////////////////////////////////////////////////////////////////
		// イベント
		/////////////////////////////////////////////////////////////////////////////////////////////////

		public event AlarmRequiredEventHandler AlarmRequired;

		/////////////////////////////////////////////////////////////////////////////////////////////////
		// イベント起こしメソッド
		/////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// AlarmRequiredイベント起こし
		/// </summary>
		protected void OnAlarmRequired()
		{
			// When no handler is subscribed, the event is not raised, so Notify can run with no
			// listeners attached.
			if ( AlarmRequired != null )
			{
				AlarmRequired( this, EventArgs.Empty );
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////
		// 公開メソッド
		/////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// アラーム通知
		/// </summary>
		public void Notify( NotificationItemList itemList )
		{
			if ( isAlarmRequired( itemList ) )
			{
				// アラーム通知要求発生
				OnAlarmRequired();
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////
		// 非公開メソッド
		/////////////////////////////////////////////////////////////////////////////////////////////////

		private bool isAlarmRequired( NotificationItemList itemList )
		{
			// Both checks run before they are combined, so the log records both flags even when
			// the first one alone would already decide the result.
			bool isExistAlarmRequiredError = this.isExistAlarmRequiredError( itemList );
			bool isExistAlarmRequiredInfo = this.isExistAlarmRequiredInfo( itemList );
			NotificationLogger.WriteAlarmNotifyLog( isExistAlarmRequiredError, isExistAlarmRequiredInfo );

			if ( isExistAlarmRequiredError || isExistAlarmRequiredInfo )
			{
				return true;
			}
			return false;
		}

		private bool isExistAlarmRequiredError( NotificationItemList itemList )
		{
			// This setting gates the whole error/warning check: with it off, existing errors or
			// warnings do not request an alarm.
			if ( ConfigManager.Instance.AdvanceWarningConfig.ErrorWarning.EnableErrorWarningAlarm )
			{
				if ( ProjectorManager.Instance.IsExistError || ProjectorManager.Instance.IsExistWarning )
				{
					return true;
				}
			}
			return false;
		}

		private bool isExistAlarmRequiredInfo( NotificationItemList itemList )
		{
			NotificationConfig config = ConfigManager.Instance.AdvanceWarningConfig.Notification;
			// The master alarm switch gates every information kind, including unconditionally
			// notified information. Each per-kind switch below filters only its own kind.
			if ( config.EnableNotifyAlarm )
			{
				if ( ( config.NotifySettingPartsReplacement.EnableNotifyAlarm && ProjectorManager.Instance.IsExistReplaceInformation ) ||
					 ( config.NotifySettingPartsCleaning.EnableNotifyAlarm && ProjectorManager.Instance.IsExistCleaningInformation ) ||
					 ( config.NotifySettingOverhaul.EnableNotifyAlarm && ProjectorManager.Instance.IsExistOverhaulInformation ) ||
					 ProjectorManager.Instance.IsExistUnconditionallyNotifyInfo )
				{
					return true;
				}
			}
			return false;
		}

	}
}
