/*
 * Holds the six SNMPv1 trap fields, which the encoder writes in declaration order: enterprise OID,
 * agent address, generic and specific trap codes, time stamp and bindings.
 */
using System;
using System.Net;
using Privatra.Binary.Encoder;

namespace Privatra.Snmp
{
	public class TrapPdu : SnmpPduData
	{
		private ObjectId _enterprise;
		private IPAddress _agentAddress;
		private GenericTrapType _genericTrap;
		private int _specificTrap;
		private TimeSpan _timeStamp;
		private VarBindList _variableBindings;

		public ObjectId Enterprise
		{
			get { return _enterprise; }
			set { _enterprise = value; }
		}

		public IPAddress AgentAddress
		{
			get { return _agentAddress; }
			set { _agentAddress = value; }
		}

		public GenericTrapType GenericTrap
		{
			get { return _genericTrap; }
			set { _genericTrap = value; }
		}

		/// <summary>
		/// The trap uses this code when GenericTrap is EnterpriseSpecific, but it is encoded in
		/// every case, as 0 by default.
		/// </summary>
		public int SpecificTrap
		{
			get { return _specificTrap; }
			set { _specificTrap = value; }
		}

		public TimeSpan TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

		public VarBindList VariableBindings
		{
			get { return _variableBindings; }
			set { _variableBindings = value; }
		}
	}
}
