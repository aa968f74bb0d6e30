/*
 * Shared buffer limits and pipe-name derivation, so a server and client built from the same
 * PipeConnection open the same pipe.
 */
using System.IO.Pipes;
using System.Text.Json;


namespace PipeNotificationCommunicator
{
	// メッセージの定義に必要な値
	public static class PipeCommon
	{
		// パイプ名の接頭辞
		private const string PIPE_NAME_PREFIX = "NotificationPipeName_";

		// 送受信するバッファのサイズ
		public const int MAX_BUFFER_SIZE = 1024 * 4;

		// パイプで接続できる相手の上限数
		public const int MAX_NUM_OF_SERVER_INSTANCE = 10;


		/// <summary>
		/// Enum ToString yields the member name, e.g. DataSendTaskReset gives
		/// NotificationPipeName_DataSendTaskReset.
		/// </summary>
		public static string GetPipeName(PipeConnection conn)
		{
			return $"{PIPE_NAME_PREFIX}{conn.ToString()}";
		}
		
	}
}
