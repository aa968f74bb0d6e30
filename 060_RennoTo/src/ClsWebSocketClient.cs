/*
 * Keeps one static ClientWebSocket that Connect builds, connects and then reads until the socket
 * leaves the Open state. Each attempt calls Init for a new socket, and failures are reported
 * through events rather than thrown. Received messages go to EventSvrReceive as byte arrays;
 * timeouts and errors go to the other events. The task returned by Connect does not finish with
 * true until the receive loop ends. Send and Close use whatever socket the last Init created.
 */
using System;
using System.Net;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using RennoTo.Exceptions;
using RennoTo.Loggers;

namespace RennoTo
{
	public class ClsWebSocketClient
	{
		public event EventHandler<Exception> EventConnError;
		public event EventHandler<OperationCanceledException> EventConnTimeout;
		public event EventHandler<byte[]> EventSvrReceive;
		public event EventHandler<Exception> EventSvrError;
		public event EventHandler EventSvrSndTimeout;
		public event EventHandler EventSvrRecTimeout;

		private static ClsWebSocketClient _instance;
		private static ClientWebSocket _client;
		private CancellationTokenSource _receiveCts;

		public static ClsWebSocketClient Instance
		{
			get { return _instance ?? (_instance = new ClsWebSocketClient()); }
		}

		public IWebProxy Proxy { get; set; }
		public X509Certificate2 Cert { get; set; }
		public CredentialCache Credential { get; set; } = new CredentialCache();

		public SecurityProtocolType SecurityProtocol
		{
			get { return ServicePointManager.SecurityProtocol; }
			set { ServicePointManager.SecurityProtocol = value; }
		}
		public System.Net.Security.RemoteCertificateValidationCallback ServerCertificateValidationCallback
		{
			get { return ServicePointManager.ServerCertificateValidationCallback; }
			set { ServicePointManager.ServerCertificateValidationCallback = value; }
		}

		/// <summary>
		/// Reports Closed while no socket has been created yet.
		/// </summary>
		public WebSocketState CommStatus
		{
			get
			{
				if (_client != null)
					return _client.State;
				else
					return WebSocketState.Closed;
			}
		}

		/// <summary>
		/// All timeouts are in seconds, because SetToken and GetToken multiply them by 1000; zero
		/// or less means no timeout.
		/// </summary>
		public int ConnectTimeOut { get; set; }
		public int SendTimeOut { get; set; }
		public int ReceiveTimeOut { get; set; }
		public int ReceiveAuthRequestTimeOut { get; set; }
		/// <summary>
		/// Counts retries after the first attempt: 0 gives one attempt, 2 gives three.
		/// </summary>
		public int RetryCount { get; set; }

		private ClsWebSocketClient()
		{
		}

		public void Init()
		{
			try
			{
				// A ClientWebSocket can connect only once, so each call drops the old socket and
				// builds a new one.
				_client?.Dispose();
				_client = null;
				_client = new ClientWebSocket();
				_client.Options.Credentials = Credential;
				_client.Options.Proxy = Proxy;
				_client.Options.ClientCertificates = new X509CertificateCollection();
				if (Cert != null)
				{
					_client.Options.ClientCertificates.Add(Cert);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public async Task<bool> Connect(Uri uri)
		{
			for (int i = 0; i <= RetryCount; ++i)
			{
				try
				{
					Init();
					CancellationToken token = SetToken(ConnectTimeOut);
					// Blocks on the connect; if the token runs out, Wait throws
					// OperationCanceledException, which is reported as a timeout, and other
					// failures arrive wrapped in an AggregateException.
					_client.ConnectAsync(uri, token).Wait(token);
					// Errors inside the receive loop are caught there, so they never start a
					// retry.
					await waitingReceive();
					return true;
				}
				catch (OperationCanceledException canceledEx)
				{
					EventConnTimeout?.Invoke(this, canceledEx);
				}
				catch (Exception ex)
				{
					EventConnError?.Invoke(this, ex);
				}

				// Waits one second between attempts, and also after the last one before throwing.
				await Task.Delay(1000);
			}
			throw new RetryTimesExcessException(RetryCount);
		}

		private async Task waitingReceive()
		{
			// The first message gets ReceiveAuthRequestTimeOut and every later one gets
			// ReceiveTimeOut.
			bool isFirstWaitingReceive = true;
			while (_client!=null)
			{
				try
				{
					if (WebSocketState.Open != _client.State)
						break;

					var timeout = ReceiveTimeOut;
					if (isFirstWaitingReceive)
					{
						timeout = ReceiveAuthRequestTimeOut;
						isFirstWaitingReceive = false;
					}
					// One token covers every fragment of a message, so the timeout limits the
					// whole message.
					CancellationToken recCTokenSource = GetToken(timeout);
					var buffer = new byte[10240];
					var segment = new ArraySegment<byte>(buffer);

					var recvResult = await Receive(segment, recCTokenSource);
					if (recvResult.MessageType == WebSocketMessageType.Close)
					{
						await Close();
						break;
					}
					int count = recvResult.Count;
					while (!recvResult.EndOfMessage)
					{
						// recvData size over, terminate loop
						if (count >= buffer.Length)
						{
							EventSvrError?.Invoke(this, new ReceiveDataSizeExcessException());
							break;
						}

						// Each further fragment is written right after the bytes already read;
						// after a first fragment of 4000 bytes, the segment starts at 4000 with
						// 6240 bytes free.
						segment = new ArraySegment<byte>(buffer, count, buffer.Length - count);
						recvResult = await Receive(segment, recCTokenSource);
						count += recvResult.Count;
					}

					// Copies exactly count bytes. A message that stopped at the size limit is
					// still delivered, cut to 10240 bytes.
					var data = new byte[count];
					for (int i = 0; i < data.Length && i < buffer.Length; ++i)
					{
						data[i] = buffer[i];
					}

					EventSvrReceive?.Invoke(this, data);
				}
				catch (Exception ex)
				{
					// Receive timeouts also land here, and the loop goes on only while the state
					// still reads Open.
					EventSvrError?.Invoke(this, ex);
				}
			}
		}

		private CancellationToken SetToken(int timeout)
		{
			var source = new CancellationTokenSource();
			// With no timeout, CancellationToken.None lets the operation wait indefinitely.
			if (timeout > 0)
			{
				source.CancelAfter(timeout * 1000);
				return source.Token;
			}
			else
			{
				source.Dispose();
				return CancellationToken.None;
			}
		}

		private CancellationToken GetToken(int timeout)
		{
			// Kept in a field so the previous source is disposed for each message.
			_receiveCts?.Dispose();
			_receiveCts = new CancellationTokenSource();
			if (timeout > 0)
			{
				_receiveCts.CancelAfter(timeout * 1000);
			}
			return _receiveCts.Token;
		}

		private async Task<WebSocketReceiveResult> Receive(ArraySegment<byte> segment, CancellationToken token)
		{
			try
			{
				return await _client.ReceiveAsync(segment, token);
			}
			catch (OperationCanceledException)
			{
				// The exception is rethrown, so a timeout raises both EventSvrRecTimeout and, in
				// the loop, EventSvrError.
				EventSvrRecTimeout?.Invoke(this, new EventArgs());
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Sends the buffer as one complete message and returns false instead of throwing; a
		/// timeout raises EventSvrSndTimeout, then EventSvrError, and is logged.
		/// </summary>
		public async Task<bool> Send(WebSocketMessageType msgType, ArraySegment<byte> buffer)
		{
			try
			{
				CancellationToken token = SetToken(SendTimeOut);
				await _client.SendAsync(buffer, msgType, true, token);
				return true;
			}
			catch (OperationCanceledException oex)
			{
				if (EventSvrSndTimeout != null)
					EventSvrSndTimeout(this, new EventArgs());
				if (EventSvrError != null)
					EventSvrError(this, oex);
				ControlLogger.WriteException(oex, this.GetType().Name, "Send");
				return false;
			}
			catch (Exception ex)
			{
				if (EventSvrError != null)
					EventSvrError(this, ex);
				ControlLogger.WriteException(ex, this.GetType().Name, "Send");
				return false;
			}
		}

		public async Task<bool> Close()
		{
			try
			{
				// Also called by the receive loop when the server sends a Close frame, to finish
				// the closing handshake.
				await _client.CloseAsync(WebSocketCloseStatus.NormalClosure, "OK", CancellationToken.None);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
