/*
 * Client side of a request/response exchange repeated in a loop: Start launches StartAsync, which
 * keeps calling ConnectAndRespondAsync until cancelled and waits one second after any other
 * failure before retrying. Each round connects to the named pipe, reads one length-prefixed
 * NotifyData, passes it to the abstract OnExecute, and writes one NotifyResponse before the pipe
 * is disposed. Response and IsConnected are shared with callers and reflect the latest round.
 */
using System;
using System.IO.Pipes;
using System.Security.Cryptography;
using System.Text.Json;

using System.Threading;
using System.Threading.Tasks;

namespace PipeNotificationCommunicator
{
	public abstract class PipeNotificationClient
	{
		// Handler
		public event EventHandler<NotifyExecutedEventArgs>? NotifyExecute = null;
		/// <summary>
		/// Subclasses turn a received message into the success flag and payload placed in the
		/// reply; an exception thrown here makes the reply NOTIFICATION_NOT_ACCEPT.
		/// </summary>
		protected abstract (bool IsSuccess, object? Payload) OnExecute(NotifyData notifyMessage);

		// Common
		private readonly string serverName;
		public string PipeName { get; set; }
		public NotifyResponse? Response { get; set; }

		// Status
		public bool IsConnected { get; private set; } = false;

		// Task
		private Task? clientTask = null;
		private CancellationTokenSource? cts = null;

		protected PipeNotificationClient()
		{
			// "." names the local machine, so the client connects only to a pipe on this computer.
			serverName = ".";
		}

		// Interface
		public void Start()
		{
			// Stopping first cancels any earlier loop before a new one is launched.
			Stop();
			clientTask = StartAsync();
		}

		public void Stop()
		{
			IsConnected = false;
			cts?.Cancel();
			cts?.Dispose();
			cts = null;
			if (clientTask != null)
			{
				// Waits at most one second for the loop to observe cancellation; exceptions from
				// the cancelled task are swallowed.
				if (!clientTask.IsCompleted)
				{
					try
					{
						// Wait for task cancel.
						clientTask.Wait(1000);
					}
					catch
					{
						// Ignore exception
					}
				}
				clientTask = null;
			}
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
						await ConnectAndRespondAsync(token).ConfigureAwait(false);
					}
					catch (OperationCanceledException)
					{
						// Task cancelled then terminated
						return;
					}
					catch (Exception ex)
					{
						// Other exception then retry
						_ = ex;
						IsConnected = false;
						// The delay uses the token and sits outside the try, so a Stop during the
						// wait ends StartAsync with OperationCanceledException instead of
						// retrying.
						await Task.Delay(1000, token);
					}
				}
			}
		}

		private async Task ConnectAndRespondAsync(CancellationToken token)
		{
			using (var pipe = new NamedPipeClientStream(
				serverName, PipeName, PipeDirection.InOut, PipeOptions.Asynchronous, System.Security.Principal.TokenImpersonationLevel.Impersonation))
			{
				// Try to connect with server 
				await pipe.ConnectAsync(token).ConfigureAwait(false);

				// Check if connected
				if (!pipe.IsConnected)
				{
					IsConnected = false;
					return;
				}

				// Updtate connected status 
				IsConnected = true;

				// Read notification data from server.
				var buffer = await PipeNotificationUtility.ReadWithLengthAsync(pipe, token);
				// ReadWithLengthAsync already throws on non-positive lengths; either way, throwing
				// here sends the loop into its one-second retry.
				if (buffer.Length == 0)
				{
					// Disconnected
					IsConnected = false;
					throw new Exception("No receive message.");
				}

				// Deserialize
				NotifyData? msg = null;
				try
				{
					msg = PipeNotificationUtility.Deserialize<NotifyData>(buffer, buffer.Length);
				}
				catch (Exception ex)
				{
					// Invalid notification data.
					_ = ex;
					Response = new NotifyResponse
					{
						Result = NotificationResult.NOTIFICATION_NOT_ACCEPT,
						NotifyId = NotificationID.NOTIFY_DATATYPE,
						Payload = null
					};
					// A message that cannot be parsed is still answered, with NotifyId
					// NOTIFY_DATATYPE since no ID could be read.
					await SendResponseAsync(pipe, Response, token);
					return;
				}

				// Execute
				try
				{
					// OnExecute
					var (result, payload) = OnExecute(msg);

					// Notify response
					Response = new NotifyResponse
					{
						Result = result ? NotificationResult.NOTIFICATION_ACCEPTED : NotificationResult.NOTIFICATION_NOT_ACCEPT,
						NotifyId = msg.NotificationId,
						Payload = payload
					};
				}
				catch (Exception)
				{
					Response = new NotifyResponse
					{
						Result = NotificationResult.NOTIFICATION_NOT_ACCEPT,
						NotifyId = msg.NotificationId,
						Payload = null
					};
				}

				// Return response to server.
				await SendResponseAsync(pipe, Response, token);
			}
		}

		/// <summary>
		/// Any failure while serializing, writing or draining is swallowed, so the round still ends
		/// normally and the loop reconnects.
		/// </summary>
		private async Task SendResponseAsync(NamedPipeClientStream stream, NotifyResponse response, CancellationToken token)
		{
			try
			{
				// Serialize response.
				var bytes = PipeNotificationUtility.Serialize(response);

				// Send response
				await PipeNotificationUtility.WriteWithLengthAsync(stream, bytes, token);

				// Wait sending to server.
				PipeNotificationUtility.WaitForPipeDrain(stream);
			}
			catch (Exception)
			{
				//no op
			}
		}

		// Serverに通知を返信する部分のうち、上位アプリケーションに渡す部分
		protected virtual (bool IsSuccess, object? Payload) OnNotifyExecute(NotifyData notifyMessage)
		{
			// Create event args.
			var args = new NotifyExecutedEventArgs(notifyMessage);

			// Handler exceptions are swallowed; IsSuccess and Payload keep whatever was set before
			// the throw, and with no handler IsSuccess stays false so the reply is
			// NOTIFICATION_NOT_ACCEPT.
			try
			{
				// Trigger callback.
				NotifyExecute?.Invoke(this, args);
			}
			catch (Exception)
			{
				// no op.
			}
			return (args.IsSuccess, args.Payload);
		}
	}
}
