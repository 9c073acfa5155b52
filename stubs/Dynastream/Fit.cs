// Stands in for the Garmin FIT SDK (Dynastream.Fit): protocol constants, base types, CRC-16,
// the exception type and the protocol version. Written from the FIT protocol facts.
using System;

namespace Dynastream.Fit
{
    public class Fit
    {
        public const byte ProtocolMajorVersion = 2;
        public const byte ProtocolMinorVersion = 0;

        /// <summary>Profile version 21.205 as the file header stores it (major * 1000 + minor).</summary>
        internal const ushort ProfileVersion = 21205;

        /// <summary>Base type numbers (the low five bits of a base type byte), and the mask for them.</summary>
        public enum BaseTypeField : byte
        {
            Enum = 0,
            SInt8 = 1,
            UInt8 = 2,
            SInt16 = 3,
            UInt16 = 4,
            SInt32 = 5,
            UInt32 = 6,
            String = 7,
            Float32 = 8,
            Float64 = 9,
            UInt8z = 10,
            UInt16z = 11,
            UInt32z = 12,
            Byte = 13,
            SInt64 = 14,
            UInt64 = 15,
            UInt64z = 16,
            Mask = 0x1F,
        }

        public struct FitType
        {
            /// <summary>The whole base type byte, with the endian flag 0x80 on multi-byte types.</summary>
            public byte baseTypeField;
            /// <summary>The invalid value, boxed as the base type's CLR type.</summary>
            public object invalidValue;
            public byte size;

            internal FitType(byte baseTypeField, object invalidValue, byte size)
            {
                this.baseTypeField = baseTypeField;
                this.invalidValue = invalidValue;
                this.size = size;
            }
        }

        /// <summary>One row per base type, indexed by base type number.</summary>
        public static readonly FitType[] BaseType =
        [
            new(0x00, (byte)0xFF, 1),                                    // enum
            new(0x01, (sbyte)0x7F, 1),                                   // sint8
            new(0x02, (byte)0xFF, 1),                                    // uint8
            new(0x83, (short)0x7FFF, 2),                                 // sint16
            new(0x84, (ushort)0xFFFF, 2),                                // uint16
            new(0x85, 0x7FFFFFFF, 4),                                    // sint32
            new(0x86, 0xFFFFFFFFu, 4),                                   // uint32
            new(0x07, (byte)0x00, 1),                                    // string
            new(0x88, BitConverter.Int32BitsToSingle(-1), 4),           // float32: all bits set
            new(0x89, BitConverter.Int64BitsToDouble(-1L), 8),          // float64: all bits set
            new(0x0A, (byte)0x00, 1),                                    // uint8z
            new(0x8B, (ushort)0x0000, 2),                                // uint16z
            new(0x8C, 0x00000000u, 4),                                   // uint32z
            new(0x0D, (byte)0xFF, 1),                                    // byte
            new(0x8E, 0x7FFFFFFFFFFFFFFFL, 8),                           // sint64
            new(0x8F, 0xFFFFFFFFFFFFFFFFUL, 8),                          // uint64
            new(0x90, 0x0000000000000000UL, 8),                          // uint64z
        ];

        /// <summary>The CLR type a value of this base type byte is kept as; string values are byte arrays.</summary>
        internal static System.Type ClrType(byte type)
        {
            int index = type & (byte)BaseTypeField.Mask;
            if (index == (byte)BaseTypeField.String || index >= BaseType.Length)
            {
                return typeof(byte[]);
            }
            return BaseType[index].invalidValue.GetType();
        }
    }

    public class FitException : Exception
    {
        public FitException(string message) : base(message)
        {
        }
    }

    public enum ProtocolVersion
    {
        V20,
    }

    /// <summary>The FIT CRC-16 (polynomial 0x8005, reflected, initial value 0).</summary>
    public static class CRC
    {
        public static ushort Calc16(byte[] data, long size)
        {
            ushort crc = 0;
            for (long i = 0; i < size; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
