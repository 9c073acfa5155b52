using System;
using System.IO;
using System.Text;
#pragma warning disable CS1591 // Copied across

namespace Dynastream.Utility
{
    /// <summary>
    /// A BinaryWriter that can write multi-byte numbers in big-endian order; other writes go
    /// through unchanged.
    /// </summary>
    public class EndianBinaryWriter : BinaryWriter
    {
        #region Fields
        /// <summary>
        /// The written values will be in Big Endian Byte order if true. The written values will be in
        /// Little Endian Byte order if false.
        /// </summary>
        bool isBigEndian;
        #endregion

        #region Properties
        /// <summary>
        /// The written values will be in Big Endian Byte order if true. The written values will be in
        /// Little Endian Byte order if false.
        /// </summary>
        public bool IsBigEndian
        {
            get { return isBigEndian; }
            set { isBigEndian = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a new EndianBinaryWriter with the specified parameters.
        /// </summary>
        /// <param name="output"> The stream to be written to. </param>
        /// <param name="encoding"> The scheme by which strings are encoded. </param>
        /// <param name="isBigEndian">
        /// Values to be written to the stream will be in Big Endian Byte order if this
        /// parameter is true. Values to be written to the stream will be in Little Endian Byte
        /// order if this parameter is false.
        /// </param>
        public EndianBinaryWriter
        (
            Stream		output,
            Encoding	encoding,
            bool		isBigEndian
        ) : base(output, encoding)
        {
            this.isBigEndian = isBigEndian;
        }

        /// <summary>
        /// Constructs a new EndianBinaryWriter with the specified parameters.
        /// </summary>
        /// <param name="output"> The stream to be written to. </param>
        /// <param name="isBigEndian">
        /// Values to be written to the stream will be in Big Endian Byte order if this
        /// parameter is true. Values to be written to the stream will be in Little Endian Byte
        /// order if this parameter is false.
        /// </param>
        public EndianBinaryWriter
        (
            Stream output,
            bool isBigEndian
        ) : this(output, Encoding.UTF8, isBigEndian)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(short value)
        {
            // In big-endian mode the bytes are reversed before writing; for example 0x1234 is
            // written as 12 34.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                // Writing through the byte array overload sends the bytes unchanged and does not
                // apply the endian check again.
                Write(buff, 0, 2);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(ushort value)
        {
            // Same as for short: two bytes are reversed in big-endian mode.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 2);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(int value)
        {
            // In big-endian mode the four bytes are reversed, so 0x01020304 is written as 01 02 03
            // 04.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 4);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(uint value)
        {
            // In big-endian mode the four bytes are reversed, as for int.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 4);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(long value)
        {
            // In big-endian mode the eight bytes are reversed before writing.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 8);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(ulong value)
        {
            // In big-endian mode the eight bytes are reversed before writing.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 8);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(float value)
        {
            // In big-endian mode the four raw bytes of the float are reversed, without numeric
            // conversion.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 4);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }

        /// <summary>
        /// Writes the bytes of the value to the stream in the proper Endian Byte
        /// order according to the current IsBigEndian setting.
        /// </summary>
        public override void Write(double value)
        {
            // In big-endian mode the eight raw bytes of the double are reversed, without numeric
            // conversion.
            if (IsBigEndian)
            {   // Big-Endian
                byte[] buff = BitConverter.GetBytes(value);
                Array.Reverse(buff);
                Write(buff, 0, 8);
            }
            else
            {   // Little-Endian
                base.Write(value);
            }
        }
        #endregion

    }
}
