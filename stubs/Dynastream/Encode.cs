// Stands in for the Garmin FIT SDK (Dynastream.Fit): writes a FIT file (header, definition and
// data messages, closing CRC).
using System.IO;
using System.Linq;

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

        /// <summary>
        /// Writes the message with the definition last written for its local message number. When
        /// that definition is missing or lacks room for one of the message's fields (a field set
        /// after the message was read), a definition fitting the message is written first, as the
        /// SDK does.
        /// </summary>
        public void Write(Mesg mesg)
        {
            MesgDefinition? definition = definitions_[mesg.LocalNum & 0x0F];
            if (definition == null || !Supports(definition, new MesgDefinition(mesg)))
            {
                definition = new MesgDefinition(mesg);
                Write(definition);
            }
            mesg.Write(data_, definition);
        }

        private static bool Supports(MesgDefinition definition, MesgDefinition needed)
        {
            return definition.GlobalMesgNum == needed.GlobalMesgNum
                && needed.GetFields().All(f => definition.GetFields().Any(d => d.Num == f.Num && d.Size >= f.Size))
                && needed.DeveloperFieldDefinitions.All(f => definition.DeveloperFieldDefinitions.Any(d =>
                    d.Num == f.Num && d.DeveloperDataIndex == f.DeveloperDataIndex && d.Size >= f.Size));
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
