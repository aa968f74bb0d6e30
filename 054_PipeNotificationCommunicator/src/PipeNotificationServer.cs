/*
 * Server side that pushes one notification at a time to a connected client and blocks the caller
 * until the reply arrives. A background loop creates a pipe instance, waits for a client, then
 * waits on _readyToSendEvent; a caller of SendToClient or Ready stores the message under
 * _syncLock, sets that event, and waits on _responseReceivedEvent, which the loop sets after
 * writing the message and reading the reply. The notifyMessage and response fields are the
 * hand-off between the calling thread and the loop.
 */
using System;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace PipeNotificationCommunicator
{
	public class PipeNotificationServer
	{
		public PipeConnection Connection { get; set; }
		public string? PipeName { get; set; }

		// Task
		private Task? serverTask = null;
		private CancellationTokenSource? cts = null;

		// クライアントと接続できたか
		private bool _isConnected = false;

		// To synchronize thread
		private NotifyData notifyMessage = new NotifyData();
		private NotifyResponse response = new NotifyResponse();

		private readonly object _syncLock = new object();
		/// <summary>
		/// Set by ReadyToSend when a message is stored; the loop resets it after waking so each
		/// message is sent once.
		/// </summary>
		private readonly ManualResetEventSlim _readyToSendEvent = new(false);
		private readonly ManualResetEventSlim _responseReceivedEvent = new(false);

		// Ctor
		public PipeNotificationServer(PipeConnection connection)
		{
			Connection = connection;
			PipeName = PipeCommon.GetPipeName(connection);
		}

		// Interface
		public void Start()
		{
			serverTask = StartAsync();
		}

		private async Task StartAsync()
		{
			using (cts = new CancellationTokenSource())
			{
				var token = cts.Token;
				while (!token.IsCancellationRequested)
				{
					try
					{
						await ConnectAndSendAsync(token).ConfigureAwait(false);
					}
					catch (OperationCanceledException)
					{
						// task cancelled then terminated
						return;
					}
					catch (Exception ex)
					{
						// Other exception then retry
						_ = ex;
						await Task.Delay(1000, token);
					}
				}
			}
		}

		// 接続して通知を返す
		private async Task ConnectAndSendAsync(CancellationToken token)
		{
			using (var stream = CreateStream())
			{
				// 接続を待つ
				_isConnected = false;
				// Each round creates a fresh server instance and waits here; senders poll
				// _isConnected, so a send proceeds only while a client is attached.
				await stream.WaitForConnectionAsync(token);

				if (!stream.IsConnected)
				{
					return;
				}

				// クライアントと接続できた。
				_isConnected = true;

				// 通知内容が設定されるまで待つ
				try
				{
					// This blocking wait holds the loop's thread until a message is ready or the
					// token is cancelled.
					_readyToSendEvent.Wait(token);
					// 送受信が完了したら、またスタートまで待って送受信を繰り返す。
					_readyToSendEvent.Reset();
				}
				catch (OperationCanceledException)
				{
					return;
				}

				// クライアントに送信
				var buffer = PipeNotificationUtility.Serialize(notifyMessage);
				await PipeNotificationUtility.WriteWithLengthAsync(stream, buffer, token);

				PipeNotificationUtility.WaitForPipeDrain(stream);

				// クライアントから受信
				var responseBuffer = await PipeNotificationUtility.ReadWithLengthAsync(stream, token);

				// If reading throws instead, the Set below is skipped and the waiting caller times
				// out after 15 seconds with NOTIFICATION_NOT_RECEIVE_RESPONSE.
				if (responseBuffer.Length > 0)
				{
					try
					{
						response = PipeNotificationUtility.Deserialize<NotifyResponse>(responseBuffer, responseBuffer.Length);
					}
					catch (Exception)
					{
						// 戻ってきたメッセージをデシリアライズできなかった。
						response = new NotifyResponse
						{
							Result = NotificationResult.NOTIFICATION_NOT_ACCEPT,
							NotifyId = notifyMessage.NotificationId,
							Payload = null
						};
					}
				}
				else
				{
					// 戻ってきたメッセージが空っぽだった。
					response = new NotifyResponse
					{
						Result = NotificationResult.NOTIFICATION_NOT_RECEIVE_RESPONSE,
						NotifyId = notifyMessage.NotificationId,
						Payload = null
					};
				}

				_responseReceivedEvent.Set();
			}
		}

		public void Stop()
		{
			if (cts != null && !cts.IsCancellationRequested)
			{
				cts.Cancel();
			}
			if (serverTask != null && !serverTask.IsCompleted)
			{
				try
				{
					serverTask.Wait(1000);
				}
				catch (AggregateException)
				{
					// ignore
				}
			}

			cts?.Dispose();
			cts = null;
			serverTask = null;
		}

		// Send
		public (bool IsSuccess, T _Payload) SendToClient<T>(NotifyData notifyData)
		{
			var result = false;
			var payload = default(T);
			var response = Ready(notifyData);
			if (response.Result == NotificationResult.NOTIFICATION_ACCEPTED)
			{
				var receivedPayload = response.Payload;
				if (receivedPayload is T castPayload)
				{
					result = true;
					payload = castPayload;
				}
			}
			return (result, payload);
		}

		public NotifyResponse Ready(NotifyData notify)
		{
			var response = SetNotificationData(notify);
			return response;
		}

		/// <summary>
		/// Returns a copy of the stored reply; once SetNotificationData has finished, that stored
		/// reply has already been reset.
		/// </summary>
		public NotifyResponse GetResponse()
		{
			// クライアント端で返した結果を取得
			return GetNotificationResponse();
		}

		// Private member
		private void ReadyToSend()
		{
			if (!_readyToSendEvent.IsSet)
			{
				_readyToSendEvent.Set();
			}
		}

		private NamedPipeServerStream CreateStream()
		{
			var pipeAccessRule = new PipeAccessRule(
				new SecurityIdentifier(WellKnownSidType.WorldSid, null),
				PipeAccessRights.ReadWrite,
				AccessControlType.Allow
			);
			var pipeSecurity = new PipeSecurity();
			pipeSecurity.AddAccessRule(pipeAccessRule);
			// On Windows the current user also gets full control; GetPipeSecurity drops the whole
			// rule set elsewhere.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				pipeSecurity.AddAccessRule(new PipeAccessRule(
					WindowsIdentity.GetCurrent().User!,
					PipeAccessRights.FullControl,
					AccessControlType.Allow
				));
			}
			// Up to MAX_NUM_OF_SERVER_INSTANCE instances may share this name, each with 4096-byte
			// in and out buffers.
			return new NamedPipeServerStream(
				PipeName!,
				PipeDirection.InOut,
				PipeCommon.MAX_NUM_OF_SERVER_INSTANCE,
				PipeTransmissionMode.Byte,
				PipeOptions.Asynchronous,
				PipeCommon.MAX_BUFFER_SIZE,
				PipeCommon.MAX_BUFFER_SIZE,
				PipeNotificationUtility.GetPipeSecurity(pipeSecurity)
				);
		}

		// クライアントへの通知内容(メッセージ)を設定
		protected NotifyResponse SetNotificationData(NotifyData mes)
		{
			// 5秒間通知を試みる。
			for (int i = 0; !_isConnected && i < 5 * 1000; i += 100)
			{
				// Polls every 100 ms while no client is attached, giving up after 50 polls (5
				// seconds).
				Thread.Sleep(100);
			}

			// 再試行回数をオーバーしたなら通知を諦める
			if (!_isConnected)
			{
				// A default NotifyResponse has Result NOTIFICATION_NOT_RECEIVE_RESPONSE, value 0.
				return new NotifyResponse();
			}

			// The lock serializes callers, so a second sender waits until the first one's reply or
			// timeout.
			lock (_syncLock)
			{
				notifyMessage = mes;
				// Readyを設定して、接続完了後送信可能
				_responseReceivedEvent.Reset();

				// The response event was reset before signalling, so a Set left from an earlier
				// round cannot end this wait early.
				ReadyToSend();

				// 応答待ち(最大15秒間応答を待つ)
				if (!_responseReceivedEvent.Wait(15 * 1000))
				{
					var ret = new NotifyResponse
					{
						Result = NotificationResult.NOTIFICATION_NOT_RECEIVE_RESPONSE,
						NotifyId = notifyMessage.NotificationId,
						Payload = null,
					};
					return ret;
				}

				// The reply is copied before the shared field is reset, so the caller keeps its
				// values while the next round starts clean.
				_responseReceivedEvent.Reset();
				var response = GetNotificationResponse();
				this.response.Reset();
				return response;
			}
		}

		protected NotifyResponse GetNotificationResponse()
		{
			return response.ShallowCopy();
		}
	}
}
