using System;
using System.Text;

namespace Privatra.Binary.Encoder
{
    /// <summary>
    /// Describes the BER tag types for universal and application data
    /// </summary>
    public enum Tag : byte
    {
        /// <summary>
        /// Boolean
        /// </summary>
        Boolean = 0x1,
        /// <summary>
        /// Integer
        /// </summary>
        Integer = 0x2,
        /// <summary>
        /// BitString
        /// </summary>
        BitString = 0x3,
        /// <summary>
        /// OctetString
        /// </summary>
        OctetString = 0x4,
        /// <summary>
        /// Null
        /// </summary>
        Null = 0x5,
        /// <summary>
        /// ObjectIdentifier
        /// </summary>
        ObjectIdentifier = 0x6,
        /// <summary>
        /// ObjectDescriptor
        /// </summary>
        ObjectDescriptor = 0x7,
        /// <summary>
        /// External
        /// </summary>
        External = 0x8,
        /// <summary>
        /// Real
        /// </summary>
        Real = 0x9,
        /// <summary>
        /// Enumerated
        /// </summary>
        Enumerated = 0xa,
        /// <summary>
        /// Utf8String
        /// </summary>
        Utf8String = 0xc,
        /// <summary>
        /// Sequence
        /// </summary>
        Sequence = 0x10,
        /// <summary>
        /// Set
        /// </summary>
        Set = 0x11,
        /// <summary>
        /// NumericString
        /// </summary>
        NumericString = 0x12,
        /// <summary>
        /// PrintableString
        /// </summary>
        PrintableString = 0x13,
        /// <summary>
        /// TeletexString
        /// </summary>
        TeletexString = 0x14,
        /// <summary>
        /// VideotexString
        /// </summary>
        VideotexString = 0x15,
        /// <summary>
        /// Ia5String
        /// </summary>
        Ia5String = 0x16,
        /// <summary>
        /// UtcTime
        /// </summary>
        UtcTime = 0x17,
        /// <summary>
        /// GeneralizedTime
        /// </summary>
        GeneralizedTime = 0x18,
        /// <summary>
        /// GraphicString
        /// </summary>
        GraphicString = 0x19,
        /// <summary>
        /// VisibleString
        /// </summary>
        VisibleString = 0x1a,
        /// <summary>
        /// GeneralString
        /// </summary>
        GeneralString = 0x1b,
        /// <summary>
        /// CharacterString
        /// </summary>
        CharacterString = 0x1c,
        /// <summary>
        /// Combination
        /// </summary>
        Combination = 0x30,
        /// <summary>
        /// Time
        /// </summary>
        Time = 0x32,      
        // all SNMP specific from here on
        /// <summary>
        /// IpAddress
        /// </summary>
        IpAddress = 0x40,
        /// <summary>
        /// Counter
        /// </summary>
        Counter = 0x41,
        /// <summary>
        /// GaugeCounter
        /// </summary>
        GaugeCounter = 0x42,
        /// <summary>
        /// TimeTicks
        /// </summary>
        TimeTicks = 0x43,
        // names the SNMP encoder uses for the tags above
        /// <summary>
        /// Null
        /// </summary>
        NULL = Null,
        /// <summary>
        /// SEQUENCE and SEQUENCE OF (constructed)
        /// </summary>
        SEQUENCE_SEQUENCE_OF = Combination,
    }
}
