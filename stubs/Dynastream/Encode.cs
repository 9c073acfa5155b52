// Stands in for the Garmin FIT SDK (Dynastream.Fit): writes a FIT file (header, definition and
// data messages, closing CRC).
using System.IO;

namespace Dynastream.Fit
{
    public class Encode
    {
        private readonly Stream stream_;
        private readonly byte protocolVersion_;
        private readonly MemoryStream data_ = new();
        private readonly MesgDefinition?[] definitions_ = new MesgDefinition?[16];

        /// <summary>Messages are gathered until Close, which writes the whole file to the stream.</summary>
        public Encode(Stream stream, ProtocolVersion version)
        {
            stream_ = stream;
            protocolVersion_ = (byte)((Fit.ProtocolMajorVersion << 4) | Fit.ProtocolMinorVersion);
        }

        public void Write(MesgDefinition mesgDefinition)
        {
            mesgDefinition.Write(data_);
            definitions_[mesgDefinition.LocalMesgNum & 0x0F] = mesgDefinition;
        }

        /// <summary>Writes the message with the definition last written for its local message number.</summary>
        /// <exception cref="FitException">No definition of this message is in force for its local number.</exception>
        public void Write(Mesg mesg)
        {
            MesgDefinition? definition = definitions_[mesg.LocalNum & 0x0F];
            if (definition == null || definition.GlobalMesgNum != mesg.Num)
            {
                throw new FitException($"FIT encode error: no definition of message {mesg.Num} for local message number {mesg.LocalNum}");
            }
            mesg.Write(data_, definition);
        }

        /// <summary>Writes the header with the data size, the data and the file CRC. The stream stays open.</summary>
        public void Close()
        {
            var file = new MemoryStream();
            Header.Write(file, protocolVersion_, (uint)data_.Length);
            data_.WriteTo(file);
            byte[] bytes = file.ToArray();
            ushort crc = CRC.Calc16(bytes, bytes.Length);
            stream_.Write(bytes, 0, bytes.Length);
            stream_.WriteByte((byte)crc);
            stream_.WriteByte((byte)(crc >> 8));
            stream_.Flush();
        }
    }
}
