/*
 * An OID name and its value, encoded as a two-item sequence; a null value encodes as NULL.
 */
using Privatra.Binary.Encoder;

namespace Privatra.Snmp
{
	public class VarBind
	{
		private ObjectId _name;
		private object _value;

		public ObjectId Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
