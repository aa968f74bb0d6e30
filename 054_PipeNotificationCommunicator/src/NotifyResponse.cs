/*
 * Reply the client sends back for one notification, holding a result, the echoed ID and an
 * optional payload typed through TypeName.
 */
namespace PipeNotificationCommunicator
{
	public class NotifyResponse
	{
		public NotificationResult Result { get; set; }		// クライアントの処理結果
		public NotificationID NotifyId { get; set; }	// クライアントで実施した処理（サーバと照合兼ねて）
		public object? Payload { get; set; }			// 処理結果に載せるデータ（クエリの返答など）
		public string? TypeName { get; set; }			// Payload変数のTypeを復元するため

		/// <summary>
		/// Copies fields only, so the copy refers to the same Payload object as the original.
		/// </summary>
		public NotifyResponse ShallowCopy()
		{
			return (NotifyResponse)MemberwiseClone();
		}

		public void Reset()
		{
			Result = NotificationResult.NOTIFICATION_NOT_RECEIVE_RESPONSE;
			NotifyId = NotificationID.NOTIFY_DATATYPE;// 通知ID
			Payload = null;			// 通知メッセージに載せるデータ
			TypeName = null;
		}
	}
}
