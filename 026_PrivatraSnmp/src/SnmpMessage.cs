/*
 * Holds an SNMP message's version, community string and PDU, which the encoder writes in that
 * order; the community starts empty rather than null.
 */
namespace Privatra.Snmp
{
	public class SnmpMessage
	{
		private int _version;
		private string _community = string.Empty;
		protected SnmpPduData _data;

		public int Version
		{
			get { return _version; }
			set { _version = value; }
		}

		public string Community
		{
			get { return _community; }
			set { _community = value; }
		}

		public SnmpPduData Data
		{
			get { return _data; }
			set { _data = value; }
		}
	}
}
