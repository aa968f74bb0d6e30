/*
 * Outcome reported for one notification; value 0 is the reset default.
 */
namespace PipeNotificationCommunicator
{
	public enum NotificationResult
	{
		NOTIFICATION_NOT_RECEIVE_RESPONSE = 0,
		NOTIFICATION_NOT_ACCEPT,
		NOTIFICATION_ACCEPTED
	}
}
