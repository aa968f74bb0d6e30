/*
 * Message the server sends: an ID plus a payload of any type, whose runtime type name travels in
 * TypeName so the receiver can rebuild it.
 */
namespace PipeNotificationCommunicator
{
	public class NotifyData
	{
		public NotificationID NotificationId { get; set; }    // 通知ID
		public string? TypeName { get; set; }    // Payload変数のTypeを復元するため
		public object? Payload { get; set; }    // 通知に載せるデータ（可変型）

		public NotifyData()
		{
			NotificationId = NotificationID.NOTIFY_DATATYPE;		// 通知ID
			Payload = null;			// 通知メッセージに載せるデータ
			TypeName = null;			// 暫定措置
		}
	}
}
