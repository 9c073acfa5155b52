/*
 * Writes automation requests and replies to a binary stream and reads them back. Strings and byte
 * arrays both go out as a length prefix followed by the bytes, with strings encoded as UTF-8. A
 * request is the code followed by the file bytes. A reply starts with a one-byte tag naming its
 * kind, then the output, and a success adds the file bytes. The readers return null instead of
 * throwing when the stream ends early or a length is bad.
 */
using System.Text;

namespace GalroVex.Data.Automation
{
    /// <summary>
    /// The wire format for automation: a request in, a reply out.
    /// </summary>
    public static class AutomationProtocol
    {
        /// <summary>
        /// These tag values are written as the first byte of every reply, so the reading side must
        /// use the same numbers.
        /// </summary>
        private const byte CompileFailed = 1;
        private const byte RunFailed = 2;
        private const byte Succeeded = 3;
        private const byte Unchanged = 4;

        public static void WriteRequest(Stream stream, AutomationRequest request)
        {
            using BinaryWriter writer = new(stream, Encoding.UTF8, leaveOpen: true);
            WriteString(writer, request.Code);
            WriteBytes(writer, request.Fit);
        }

        public static AutomationRequest? ReadRequest(Stream stream)
        {
            using BinaryReader reader = new(stream, Encoding.UTF8, leaveOpen: true);
            try
            {
                // The arguments are read in the same order WriteRequest writes them: the code
                // first, then the file bytes.
                return new AutomationRequest(ReadString(reader), ReadBytes(reader));
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        public static void WriteReply(Stream stream, AutomationReply reply)
        {
            using BinaryWriter writer = new(stream, Encoding.UTF8, leaveOpen: true);
            switch (reply)
            {
                case CompileFailed f:
                    writer.Write(CompileFailed);
                    WriteString(writer, f.Output);
                    break;
                case RunFailed f:
                    writer.Write(RunFailed);
                    WriteString(writer, f.Output);
                    break;
                case Succeeded s:
                    writer.Write(Succeeded);
                    WriteString(writer, s.Output);
                    WriteBytes(writer, s.Fit);
                    break;
                case Unchanged u:
                    writer.Write(Unchanged);
                    WriteString(writer, u.Output);
                    break;
            }
        }

        public static AutomationReply? ReadReply(Stream stream)
        {
            using BinaryReader reader = new(stream, Encoding.UTF8, leaveOpen: true);
            try
            {
                // An unknown tag yields null, and only the tag byte has been consumed from the
                // stream.
                return reader.ReadByte() switch
                {
                    CompileFailed => new CompileFailed(ReadString(reader)),
                    RunFailed => new RunFailed(ReadString(reader)),
                    Succeeded => new Succeeded(ReadString(reader), ReadBytes(reader)),
                    Unchanged => new Unchanged(ReadString(reader)),
                    _ => null
                };
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        private static void WriteString(BinaryWriter writer, string s) =>
            WriteBytes(writer, Encoding.UTF8.GetBytes(s));

        private static void WriteBytes(BinaryWriter writer, byte[] bytes)
        {
            // BinaryWriter writes the length as a four-byte little-endian Int32. For example, the
            // string "hi" becomes 02 00 00 00 68 69.
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        private static string ReadString(BinaryReader reader) =>
            Encoding.UTF8.GetString(ReadBytes(reader));

        private static byte[] ReadBytes(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            if (length < 0)
            {
                throw new EndOfStreamException();
            }

            // BinaryReader.ReadBytes returns a shorter array when the stream ends, so a length
            // mismatch means truncation and is reported the same way as a negative length.
            byte[] data = reader.ReadBytes(length);
            if (data.Length != length)
            {
                throw new EndOfStreamException();
            }

            return data;
        }
    }
}
