/*
 * Turns an SNMP message tree into BER bytes by recursion: each composite encodes its children in
 * order into one list, which CreateBerBytes then wraps under the composite's tag. Values with no
 * static SNMP type, such as the PDU and the binding values, go through Encode(object), which picks
 * an overload by runtime type.
 */
using System.Collections.Generic;
using Privatra.Binary.Encoder;

namespace Privatra.Snmp
{
	public class SnmpBerEncoder : BerEncoder
	{
		public static byte[] Encode(object data)
		{
			if (data == null)
			{
				// A null value becomes a NULL element with empty content.
				return CreateBerBytes(Tag.NULL, new byte[]{});
			}
			else if (data is SnmpMessage)
			{
				return Encode((SnmpMessage)data);
			}
			else if (data is TrapPdu)
			{
				return Encode((TrapPdu)data);
			}
			else if (data is GenericTrapType)
			{
				return Encode((GenericTrapType)data);
			}
			else if (data is VarBindList)
			{
				return Encode((VarBindList)data);
			}
			else if (data is VarBind)
			{
				return Encode((VarBind)data);
			}

			// Plain values land here, including the ints passed in below, because inside this
			// class an int argument binds to Encode(object) rather than to a base overload.
			return BerEncoder.Encode(data);
		}

		public static byte[] Encode(SnmpMessage data)
		{
			var result = new List<byte>();
			if (data != null)
			{
				result.AddRange(Encode(data.Version));
				result.AddRange(Encode(data.Community));
				result.AddRange(Encode(data.Data));
			}

			return CreateBerBytes(Tag.SEQUENCE_SEQUENCE_OF, result.ToArray());
		}

		public static byte[] Encode(TrapPdu data)
		{
			var result = new List<byte>();
			if (data != null)
			{
				result.AddRange(Encode(data.Enterprise));
				result.AddRange(Encode(data.AgentAddress));
				result.AddRange(Encode(data.GenericTrap));
				result.AddRange(Encode(data.SpecificTrap));
				result.AddRange(Encode(data.TimeStamp));
				result.AddRange(Encode(data.VariableBindings));
			}
			// Field order follows the SNMPv1 Trap-PDU, and a null PDU still yields an empty 0xA4
			// element.
			return CreateBerBytes((byte)SnmpMessageTag.Trap, result.ToArray());
		}

		public static byte[] Encode(GenericTrapType data)
		{
			return Encode((int)data);
		}

		public static byte[] Encode(VarBindList data)
		{
			var result = new List<byte>();
			if (data != null)
			{
				foreach (var varbind in data.ValuableBindings)
				{
					result.AddRange(Encode(varbind));
				}
			}
			return CreateBerBytes(Tag.SEQUENCE_SEQUENCE_OF, result.ToArray());
		}

		public static byte[] Encode(VarBind data)
		{
			var result = new List<byte>();
			if (data != null)
			{
				result.AddRange(Encode(data.Name));
				result.AddRange(Encode(data.Value));
			}
			return CreateBerBytes(Tag.SEQUENCE_SEQUENCE_OF, result.ToArray());
		}
	}
}
