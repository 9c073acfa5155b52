// Stands in for the Garmin FIT SDK (Dynastream.Fit): a definition message (local and global
// message number, byte order, field and developer field definitions). As in the program's own copy
// of the SDK, it derives from the program's MessageBase.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynastream.Utility;
using GalroVex.Adapters.Fit.Extensions;

namespace Dynastream.Fit
{
    public class MesgDefinition : MessageBase
    {
        private const byte DefinitionHeader = 0x40;
        private const byte DeveloperDataFlag = 0x20;
        private const byte LocalMesgNumMask = 0x0F;

        private readonly List<FieldDefinition> fields_ = [];

        public byte LocalMesgNum { get; set; }
        public ushort GlobalMesgNum { get; set; }
        public byte NumFields { get; set; }
        internal bool IsBigEndian { get; }
        internal List<DeveloperFieldDefinition> DeveloperFieldDefinitions { get; } = [];

        /// <summary>
        /// Reads a definition message from the start of the stream: header byte, reserved byte,
        /// architecture, global message number, field definitions and, when the header says so,
        /// developer field definitions (described through the lookup).
        /// </summary>
        public MesgDefinition(Stream stream, DeveloperDataLookup lookup) : base(stream)
        {
            var reader = new EndianBinaryReader(stream, false);
            byte header = reader.ReadByte();
            LocalMesgNum = (byte)(header & LocalMesgNumMask);
            reader.ReadByte();
            IsBigEndian = reader.ReadByte() != 0;
            reader.IsBigEndian = IsBigEndian;
            GlobalMesgNum = reader.ReadUInt16();
            NumFields = reader.ReadByte();
            for (int i = 0; i < NumFields; i++)
            {
                fields_.Add(new FieldDefinition(reader.ReadByte(), reader.ReadByte(), reader.ReadByte()));
            }
            if ((header & DeveloperDataFlag) != 0)
            {
                byte count = reader.ReadByte();
                for (int i = 0; i < count; i++)
                {
                    byte num = reader.ReadByte();
                    byte size = reader.ReadByte();
                    byte developerDataIndex = reader.ReadByte();
                    DeveloperFieldDefinitions.Add(new DeveloperFieldDefinition(num, size, developerDataIndex, lookup.GetDescription(developerDataIndex, num)));
                }
            }
        }

        /// <summary>A little-endian definition that fits the message's fields and developer fields as they are.</summary>
        public MesgDefinition(Mesg mesg) : base((MessageBase)null!)
        {
            LocalMesgNum = mesg.LocalNum;
            GlobalMesgNum = mesg.Num;
            fields_.AddRange(mesg.Fields.Select(f => new FieldDefinition(f)));
            NumFields = (byte)fields_.Count;
            DeveloperFieldDefinitions.AddRange(mesg.DeveloperFields.Values.Select(f => new DeveloperFieldDefinition(f)));
        }

        public MesgDefinition(MesgDefinition other) : base(other)
        {
            LocalMesgNum = other.LocalMesgNum;
            GlobalMesgNum = other.GlobalMesgNum;
            NumFields = other.NumFields;
            IsBigEndian = other.IsBigEndian;
            fields_.AddRange(other.fields_);
            DeveloperFieldDefinitions.AddRange(other.DeveloperFieldDefinitions);
        }

        /// <summary>The size of a data message of this definition, its header byte included.</summary>
        public int GetMesgSize()
        {
            return 1 + fields_.Sum(f => f.Size) + DeveloperFieldDefinitions.Sum(f => f.Size);
        }

        public List<FieldDefinition> GetFields()
        {
            return fields_;
        }

        /// <summary>Adds a field definition; NumFields is left to the caller.</summary>
        public void AddField(FieldDefinition field)
        {
            fields_.Add(field);
        }

        public void Write(Stream stream)
        {
            var writer = new EndianBinaryWriter(stream, IsBigEndian);
            bool hasDeveloperFields = DeveloperFieldDefinitions.Count > 0;
            writer.Write((byte)(DefinitionHeader | (hasDeveloperFields ? DeveloperDataFlag : 0) | (LocalMesgNum & LocalMesgNumMask)));
            writer.Write((byte)0);
            writer.Write((byte)(IsBigEndian ? 1 : 0));
            writer.Write(GlobalMesgNum);
            writer.Write((byte)fields_.Count);
            foreach (FieldDefinition field in fields_)
            {
                writer.Write(field.Num);
                writer.Write(field.Size);
                writer.Write(field.Type);
            }
            if (hasDeveloperFields)
            {
                writer.Write((byte)DeveloperFieldDefinitions.Count);
                foreach (DeveloperFieldDefinition field in DeveloperFieldDefinitions)
                {
                    writer.Write(field.Num);
                    writer.Write(field.Size);
                    writer.Write(field.DeveloperDataIndex);
                }
            }
            writer.Flush();
        }
    }

    public class FieldDefinition
    {
        public byte Num { get; }
        internal byte Size { get; }
        internal byte Type { get; }

        internal FieldDefinition(byte num, byte size, byte type)
        {
            Num = num;
            Size = size;
            Type = type;
        }

        /// <summary>A definition sized to the field's values; a field without values takes one value's room.</summary>
        public FieldDefinition(Field field)
        {
            Num = field.Num;
            Type = field.Type;
            Size = FitTypes.GetFieldSize(field.Type, field.RawValues);
            if (Size == 0)
            {
                Size = Fit.BaseType[field.Type & (byte)Fit.BaseTypeField.Mask].size;
            }
        }
    }

    internal class DeveloperFieldDefinition
    {
        public byte Num { get; }
        public byte Size { get; }
        public byte DeveloperDataIndex { get; }
        private readonly DeveloperFieldDescription? description_;
        private readonly byte type_;

        public DeveloperFieldDefinition(byte num, byte size, byte developerDataIndex, DeveloperFieldDescription? description)
        {
            Num = num;
            Size = size;
            DeveloperDataIndex = developerDataIndex;
            description_ = description;
            type_ = Fit.BaseType[(byte)Fit.BaseTypeField.Byte].baseTypeField;
        }

        public DeveloperFieldDefinition(DeveloperField field)
        {
            Num = field.Num;
            DeveloperDataIndex = field.DeveloperDataIndex;
            type_ = field.Type;
            Size = FitTypes.GetFieldSize(field.Type, field.RawValues);
            if (Size == 0)
            {
                Size = Fit.BaseType[field.Type & (byte)Fit.BaseTypeField.Mask].size;
            }
        }

        /// <summary>An empty field of this definition: typed by its description, or plain bytes without one.</summary>
        public DeveloperField CreateField()
        {
            return description_ != null
                ? new DeveloperField(description_.Description, description_.DeveloperDataId)
                : new DeveloperField(Num, DeveloperDataIndex, type_);
        }
    }
}
