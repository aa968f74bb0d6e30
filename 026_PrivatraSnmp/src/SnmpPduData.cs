/*
 * Base for PDU bodies; the encoder picks the wire format from the runtime subclass.
 */
namespace Privatra.Snmp
{
	public abstract class SnmpPduData
	{
		protected SnmpPduData()
		{
		}
	}
}
