using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Privatra.Binary.Encoder;
using Privatra.Snmp;
using Xunit;

namespace Protocols.Tests
{
    /// <summary>An SNMPv1 trap sent by 026 to UDP 162 on 127.0.0.1, read back as BER.</summary>
    public class SnmpTrapTests
    {
        [Fact]
        public void TrapV1_IsReceivedAndDecoded()
        {
            using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, SnmpClient.TRAP_DESTINATION_PORT)))
            using (var client = new SnmpClient("127.0.0.1"))
            {
                receiver.Client.ReceiveTimeout = 5000;
                var trap = new TrapPdu
                {
                    Enterprise = new ObjectId("1.3.6.1.4.1.99999.1"),
                    AgentAddress = IPAddress.Parse("127.0.0.1"),
                    GenericTrap = GenericTrapType.EnterpriseSpecific,
                    SpecificTrap = 7,
                    TimeStamp = TimeSpan.FromSeconds(12),
                    VariableBindings = new VarBindList(),
                };
                trap.VariableBindings.ValuableBindings.Add(new VarBind { Name = new ObjectId("1.3.6.1.4.1.99999.1.1"), Value = "LAMP ERROR" });
                trap.VariableBindings.ValuableBindings.Add(new VarBind { Name = new ObjectId("1.3.6.1.4.1.99999.1.2"), Value = 42 });
                client.SendMessage(new SnmpMessage { Version = 0, Community = "public", Data = trap });

                IPEndPoint from = null;
                byte[] packet = receiver.Receive(ref from);

                var message = Ber.Read(packet, 0, out _);
                Assert.Equal(0x30, message.Tag);
                List<Ber> fields = message.Children;
                Assert.Equal(0, fields[0].Integer);
                Assert.Equal("public", Encoding.ASCII.GetString(fields[1].Value));
                Ber pdu = fields[2];
                Assert.Equal(0xA4, pdu.Tag);
                Assert.Equal("1.3.6.1.4.1.99999.1", pdu.Children[0].Oid);
                Assert.Equal(0x40, pdu.Children[1].Tag);
                Assert.Equal(new byte[] { 127, 0, 0, 1 }, pdu.Children[1].Value);
                Assert.Equal(6, pdu.Children[2].Integer);
                Assert.Equal(7, pdu.Children[3].Integer);
                Assert.Equal(0x43, pdu.Children[4].Tag);
                Assert.Equal(1200, pdu.Children[4].Integer);
                List<Ber> bindings = pdu.Children[5].Children;
                Assert.Equal(2, bindings.Count);
                Assert.Equal("1.3.6.1.4.1.99999.1.1", bindings[0].Children[0].Oid);
                Assert.Equal("LAMP ERROR", Encoding.ASCII.GetString(bindings[0].Children[1].Value));
                Assert.Equal("1.3.6.1.4.1.99999.1.2", bindings[1].Children[0].Oid);
                Assert.Equal(42, bindings[1].Children[1].Integer);
            }
        }

        /// <summary>A BER element: tag, contents, and the elements inside a constructed one.</summary>
        private class Ber
        {
            public int Tag;
            public byte[] Value;

            public static Ber Read(byte[] data, int offset, out int next)
            {
                var ber = new Ber { Tag = data[offset] };
                int length = data[offset + 1];
                int pos = offset + 2;
                if ((length & 0x80) != 0)
                {
                    int count = length & 0x7f;
                    length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        length = (length << 8) | data[pos++];
                    }
                }
                ber.Value = new byte[length];
                Array.Copy(data, pos, ber.Value, 0, length);
                next = pos + length;
                return ber;
            }

            public List<Ber> Children
            {
                get
                {
                    var list = new List<Ber>();
                    for (int pos = 0; pos < Value.Length;)
                    {
                        list.Add(Read(Value, pos, out pos));
                    }
                    return list;
                }
            }

            public long Integer
            {
                get
                {
                    long value = (sbyte)Value[0];
                    for (int i = 1; i < Value.Length; i++)
                    {
                        value = (value << 8) | Value[i];
                    }
                    return value;
                }
            }

            public string Oid
            {
                get
                {
                    var parts = new List<string> { (Value[0] / 40).ToString(), (Value[0] % 40).ToString() };
                    long sub = 0;
                    for (int i = 1; i < Value.Length; i++)
                    {
                        sub = (sub << 7) | (long)(Value[i] & 0x7f);
                        if ((Value[i] & 0x80) == 0)
                        {
                            parts.Add(sub.ToString());
                            sub = 0;
                        }
                    }
                    return string.Join(".", parts);
                }
            }
        }
    }
}
