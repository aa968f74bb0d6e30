/*
 * Sends encoded SNMP messages over UDP to one host's trap port 162; the constructor connects the
 * socket, so each send needs no destination.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Privatra.Snmp
{
	public class SnmpClient : IDisposable
	{
		public const int TRAP_DESTINATION_PORT = 162;

		private UdpClient _client;

		public SnmpClient(string host)
		{
			_client = new UdpClient(host, TRAP_DESTINATION_PORT);
		}

		~SnmpClient()
		{
			Dispose();
		}

		public void Dispose()
		{
			// Errors from closing are swallowed because this also runs from the finalizer.
			try
			{
				if (_client != null)
				{
					_client.Close();
				}
			}
			catch
			{ 
			}
		}

		public IPAddress LocalEndPointAddress
		{
			get
			{
				if (_client != null)
				{
					var endPoint = (IPEndPoint)_client.Client.LocalEndPoint;
					return endPoint.Address;
				}
				return null;
			}
		}

		public int SendMessage(SnmpMessage message)
		{
			var data = SnmpBerEncoder.Encode(message);
			// Returns the number of bytes sent.
			return _client.Send(data, data.Length);
		}
	}
}
