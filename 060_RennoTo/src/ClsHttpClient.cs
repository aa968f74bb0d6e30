/*
 * Keeps one lazily created HttpClient for the whole process, built by Init from the handler,
 * timeout and base address set beforehand. Get and Post send relative paths against that base
 * address and return the response as is. Close disposes the client and gives the instance a new,
 * empty handler, so a later Init starts from fresh handler settings. Get and Post need Init first,
 * because until then _client is null.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace RennoTo
{
	public class ClsHttpClient
	{
		private static ClsHttpClient _instance;
		private HttpClient _client;

		public static ClsHttpClient Instance
		{
			get { return _instance ?? (_instance = new ClsHttpClient()); }
		}
		public TimeSpan ClientTimeout { get; set; }
		/// <summary>
		/// Passed to the HttpClient in Init and replaced in Close, so any setup done on it has to
		/// be repeated before each Init.
		/// </summary>
		public WebRequestHandler ClientHandler { get; set; } = new WebRequestHandler();
		/// <summary>
		/// Sets ServicePointManager, so the value applies to every connection in the process,
		/// ClsWebSocketClient included.
		/// </summary>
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
		public bool IsProcessing { get; private set; }

		private ClsHttpClient()
		{
		}

		public void Init(string baseUri)
		{
			try
			{
				_client = new HttpClient(ClientHandler);
				// HttpClient rejects a zero or negative timeout other than
				// Timeout.InfiniteTimeSpan, so ClientTimeout must be set before Init; its default
				// of zero is rejected.
				_client.Timeout = ClientTimeout;
				_client.BaseAddress = new Uri(baseUri);
				_client.DefaultRequestHeaders.Add("User-Agent", "RMPF Gateway");
				IsProcessing = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public async Task<HttpResponseMessage> Get(string command)
		{
			try
			{
				return await _client.GetAsync(command);
			}
			catch (TaskCanceledException tcex)
			{
				throw tcex;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

		public async Task<HttpResponseMessage> Post(string command, HttpContent content, CancellationToken token)
		{
			try
			{
				return await _client.PostAsync(command, content, token);
			}
			catch (TaskCanceledException tcex)
			{
				throw tcex;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

		public void Close()
		{
			try
			{
				_client?.Dispose();
				_client = null;

				ClientHandler = null;
				ClientHandler = new WebRequestHandler();
				IsProcessing = false;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
