/*
 * Extends BinaryReader so its 16-, 32- and 64-bit integer reads and its float and double reads can
 * take big-endian input. When IsBigEndian is set, the bytes are pulled straight from BaseStream,
 * reversed and converted with BitConverter. Otherwise BinaryReader's own little-endian read runs.
 * The flag is checked on every call, so it can be flipped between reads of one stream. Character,
 * string, byte and decimal reads keep BinaryReader's handling.
 */
using System;
using System.IO;
using System.Text;
#pragma warning disable CS1591 // Copied across

namespace Dynastream.Utility
{
    public class EndianBinaryReader : BinaryReader
    {
        #region Fields
        /// <summary>
        /// Byte order used by the overridden reads; this is the only state the class adds to
        /// BinaryReader.
        /// </summary>
        bool isBigEndian;
        #endregion

        #region Properties
        /// <summary>
        /// Can be changed at any time; each overridden read looks at it again, so one reader can
        /// mix byte orders within one stream.
        /// </summary>
        public bool IsBigEndian
        {
            get { return isBigEndian; }
            set { isBigEndian = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The encoding only affects BinaryReader's character and string reads; the byte-order flag
        /// never touches those.
        /// </summary>
        public EndianBinaryReader
        (
            Stream              input,
            Encoding            encoding,
            bool                isBigEndian
        ) : base(input, encoding)
        {
            this.isBigEndian = isBigEndian;
        }

        /// <summary>
        /// Uses UTF-8 as the encoding for character and string reads.
        /// </summary>
        public EndianBinaryReader
        (
            Stream	input,
            bool	isBigEndian
        ) : this(input, Encoding.UTF8, isBigEndian)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Example in big-endian mode with bytes 01 02: they are reversed to 02 01, which
        /// BitConverter on a little-endian host reads as 0x0102 = 258. The little-endian base path
        /// would give 0x0201 = 513.
        /// </summary>
        public override short ReadInt16()
        {
            if (IsBigEndian)
            {   // Big-Endian
                // The buffer holds exactly the value's width; every overridden read repeats this
                // pattern with 2, 4 or 8 bytes.
                byte[] buff = new byte[2];
                // Reads until the buffer is full, so at the end of the stream this throws
                // as the little-endian path does.
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToInt16(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadInt16();
            }
        }

        public override ushort ReadUInt16()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[2];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToUInt16(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadUInt16();
            }
        }

        public override int ReadInt32()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[4];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToInt32(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadInt32();
            }
        }

        public override uint ReadUInt32()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[4];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToUInt32(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadUInt32();
            }
        }

        public override long ReadInt64()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[8];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToInt64(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadInt64();
            }
        }

        public override ulong ReadUInt64()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[8];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToUInt64(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadUInt64();
            }
        }

        /// <summary>
        /// The four raw bytes are reversed before being read as an IEEE 754 single, so the bit
        /// pattern is reordered, not the numeric value.
        /// </summary>
        public override float ReadSingle()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[4];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToSingle(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadSingle();
            }
        }

        public override double ReadDouble()
        {
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = new byte[8];
                BaseStream.ReadExactly(buff);
                Array.Reverse(buff);
                return BitConverter.ToDouble(buff, 0);
            }
            else
            {   // Little-Endian
                return base.ReadDouble();
            }
        }
        #endregion

    }
}
