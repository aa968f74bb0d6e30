/*
 * Codes for SNMP messages: the generic trap kinds carried in a v1 trap, and the tag byte that
 * opens each PDU.
 */
namespace Privatra.Snmp
{
    public enum GenericTrapType
    {
        ColdStart = 0,
        WarmStart = 1,
        LinkDown = 2,
        LinkUp = 3,
        AuthenticationFailure = 4,
        EgpNeighborLoss = 5,
        EnterpriseSpecific = 6,
        // name the controller (001) uses
        Enterprise = EnterpriseSpecific
    }

	public enum SnmpMessageTag : byte
	{
		/// <summary>
		/// Each tag is 0xA0 plus the PDU number, so Trap is 0xA0 + 4 = 0xA4.
		/// </summary>
		GetRequest      = 0xA0,
		GetNextRequest  = 0xA1,
		GetResponse     = 0xA2,
		SetRequest      = 0xA3,
		Trap            = 0xA4,
		GetBulkRequest  = 0xA5,
		InformRequest   = 0xA6,
		SnmpV2Trap      = 0xA7,
		Report          = 0xA8,
	}
}
