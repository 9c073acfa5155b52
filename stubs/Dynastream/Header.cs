// Stands in for the Garmin FIT SDK (Dynastream.Fit): the FIT file header (12 or 14 bytes).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Dynastream.Fit
{
    public class Header
    {
        internal const byte Size = 14;
        private const int SizeWithoutCrc = 12;
        private const string DataType = ".FIT";

        private readonly byte size_;
        private readonly string dataType_;
        private readonly ushort crc_;
        private readonly ushort computedCrc_;

        public byte ProtocolVersion { get; }
        public uint DataSize { get; }

        /// <summary>
        /// Reads the header at the stream's position and leaves the stream just after it.
        /// </summary>
        /// <exception cref="EndOfStreamException">The stream ends inside the header.</exception>
        /// <exception cref="FitException">The header size byte is too small for a header.</exception>
        public Header(Stream stream)
        {
            int size = stream.ReadByte();
            if (size < 0)
            {
                throw new EndOfStreamException("FIT header: the stream ends before the header");
            }
            if (size < SizeWithoutCrc)
            {
                throw new FitException($"FIT header: size {size} is smaller than {SizeWithoutCrc} bytes");
            }
            byte[] bytes = new byte[size];
            bytes[0] = (byte)size;
            int read = 1;
            while (read < size)
            {
                int n = stream.Read(bytes, read, size - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException($"FIT header: the stream ends after {read} of {size} header bytes");
                }
                read += n;
            }

            size_ = (byte)size;
            ProtocolVersion = bytes[1];
            DataSize = BinaryPrimitives.ReadUInt32LittleEndian(bytes.AsSpan(4));
            dataType_ = Encoding.ASCII.GetString(bytes, 8, 4);
            if (size >= Size)
            {
                crc_ = BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(12));
                computedCrc_ = CRC.Calc16(bytes, SizeWithoutCrc);
            }
        }

        /// <summary>
        /// True when the header names the ".FIT" data type and its CRC, where one is stored (non-zero),
        /// matches.
        /// </summary>
        public bool IsValid()
        {
            return dataType_ == DataType && (size_ < Size || crc_ == 0 || crc_ == computedCrc_);
        }

        /// <summary>Writes a 14-byte header with its CRC.</summary>
        internal static void Write(Stream stream, byte protocolVersion, uint dataSize)
        {
            byte[] bytes = new byte[Size];
            bytes[0] = Size;
            bytes[1] = protocolVersion;
            BinaryPrimitives.WriteUInt16LittleEndian(bytes.AsSpan(2), Fit.ProfileVersion);
            BinaryPrimitives.WriteUInt32LittleEndian(bytes.AsSpan(4), dataSize);
            Encoding.ASCII.GetBytes(DataType, 0, 4, bytes, 8);
            BinaryPrimitives.WriteUInt16LittleEndian(bytes.AsSpan(12), CRC.Calc16(bytes, SizeWithoutCrc));
            stream.Write(bytes, 0, Size);
        }
    }
}
