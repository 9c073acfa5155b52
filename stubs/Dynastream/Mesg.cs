// Stands in for the Garmin FIT SDK (Dynastream.Fit): a data message. As in the program's own copy
// of the SDK, it derives from the program's MessageBase (source position and bytes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dynastream.Utility;
using GalroVex.Adapters.Fit.Extensions;

namespace Dynastream.Fit
{
    public class Mesg : MessageBase
    {
        private readonly List<Field> fields_ = [];

        public string Name { get; }
        public ushort Num { get; }
        public byte LocalNum { get; set; }
        public IEnumerable<Field> Fields => fields_;
        public Dictionary<byte, Field> FieldsByNum
        {
            get
            {
                var byNum = new Dictionary<byte, Field>();
                foreach (Field f in fields_)
                {
                    byNum[f.Num] = f;
                }
                return byNum;
            }
        }
        public Dictionary<byte, DeveloperField> DeveloperFields { get; } = [];

        /// <summary>A deep copy: fields and developer fields are copied too.</summary>
        public Mesg(Mesg mesg) : base(mesg)
        {
            Name = mesg.Name;
            Num = mesg.Num;
            LocalNum = mesg.LocalNum;
            fields_.AddRange(mesg.fields_.Select(f => new Field(f)));
            foreach (var (key, field) in mesg.DeveloperFields)
            {
                DeveloperFields[key] = new DeveloperField(field);
            }
        }

        public Mesg(string name, ushort num) : base((MessageBase)null!)
        {
            Name = name;
            Num = num;
        }

        /// <summary>Reads a data message: the stream holds its header byte, then the fields as the definition lays them out.</summary>
        private Mesg(Stream stream, MesgDefinition definition) : base(stream)
        {
            Profile.MesgInfo? info = Profile.GetMesgInfo(definition.GlobalMesgNum);
            Name = info?.Name ?? "unknown";
            Num = definition.GlobalMesgNum;
            var reader = new EndianBinaryReader(stream, definition.IsBigEndian);
            LocalNum = (byte)(reader.ReadByte() & 0x0F);
            foreach (FieldDefinition fieldDefinition in definition.GetFields())
            {
                Profile.FieldInfo? fieldInfo = info?.FieldsByNum.GetValueOrDefault(fieldDefinition.Num);
                Field field = fieldInfo != null
                    ? new Field(fieldInfo, fieldDefinition.Type)
                    : new Field(fieldDefinition.Num, fieldDefinition.Type);
                Read(field, fieldDefinition.Size, reader);
                SetField(field);
            }
            foreach (DeveloperFieldDefinition fieldDefinition in definition.DeveloperFieldDefinitions)
            {
                DeveloperField field = fieldDefinition.CreateField();
                Read(field, fieldDefinition.Size, reader);
                SetDeveloperField(field);
            }
        }

        public static Mesg Create(Stream stream, MesgDefinition definition)
        {
            return new Mesg(stream, definition);
        }

        /// <summary>Reads one field's block; the stream ends up after the block whatever the values took.</summary>
        private static void Read(FieldBase field, byte size, BinaryReader reader)
        {
            long start = reader.BaseStream.Position;
            FieldTools.ReadFieldValue(field, size, reader);
            reader.BaseStream.Position = start + size;
        }

        public Field? GetField(byte num)
        {
            return fields_.FirstOrDefault(f => f.Num == num);
        }

        public Field? GetField(string name)
        {
            return fields_.FirstOrDefault(f => f.Name == name);
        }

        public object? GetFieldValue(byte num)
        {
            return GetField(num)?.GetValue();
        }

        public object? GetFieldValue(byte num, int index)
        {
            return GetField(num)?.GetValue(index);
        }

        public object? GetFieldValue(string name)
        {
            return GetField(name)?.GetValue();
        }

        /// <summary>Sets the field's value; a field the message lacks is added from the profile first.</summary>
        public void SetFieldValue(byte num, object? value)
        {
            Field? field = GetField(num);
            if (field == null && value != null && Profile.GetFieldInfo(Num, num) is { } info)
            {
                field = new Field(info);
                SetField(field);
            }
            field?.SetValue(value);
        }

        public void SetFieldValue(string name, object? value)
        {
            Field? field = GetField(name);
            if (field == null && value != null && Profile.GetFieldInfo(Num, name) is { } info)
            {
                field = new Field(info);
                SetField(field);
            }
            field?.SetValue(value);
        }

        public int GetNumFieldValues(byte num)
        {
            return GetField(num)?.GetNumValues() ?? 0;
        }

        /// <summary>Replaces the field with the same number, or adds it at the end.</summary>
        public void SetField(Field field)
        {
            int index = fields_.FindIndex(f => f.Num == field.Num);
            if (index >= 0)
            {
                fields_[index] = field;
            }
            else
            {
                fields_.Add(field);
            }
        }

        public void InsertField(int index, Field field)
        {
            fields_.RemoveAll(f => f.Num == field.Num);
            fields_.Insert(Math.Min(index, fields_.Count), field);
        }

        public void RemoveField(Field field)
        {
            fields_.Remove(field);
        }

        /// <summary>
        /// Replaces the developer field with the same number and developer data index, or adds it
        /// under the first free key (two developers may use the same field number).
        /// </summary>
        public void SetDeveloperField(DeveloperField field)
        {
            foreach (var (key, existing) in DeveloperFields)
            {
                if (existing.Num == field.Num && existing.DeveloperDataIndex == field.DeveloperDataIndex)
                {
                    DeveloperFields[key] = field;
                    return;
                }
            }
            byte free = 0;
            while (DeveloperFields.ContainsKey(free))
            {
                free++;
            }
            DeveloperFields[free] = field;
        }

        /// <summary>
        /// Fills the fields that components of this message's fields name, taking each component's
        /// bits from the value, least significant first; a rolling counter component is added to the
        /// accumulator's running total. A field that already holds a value keeps it.
        /// </summary>
        public void ExpandComponents(Accumulator accumulator)
        {
            foreach (Field field in fields_.ToList())
            {
                if (field.Components.Count == 0 || field.Count == 0)
                {
                    continue;
                }
                var bits = new List<bool>();
                int size = Fit.BaseType[field.Type & (byte)Fit.BaseTypeField.Mask].size;
                foreach (object raw in field.RawValues)
                {
                    ulong value = Bits(raw);
                    for (int i = 0; i < size * 8; i++)
                    {
                        bits.Add(((value >> i) & 1) != 0);
                    }
                }
                int position = 0;
                foreach (FieldComponent component in field.Components.Values)
                {
                    if (position + component.bits > bits.Count)
                    {
                        break;
                    }
                    long value = 0;
                    for (int i = 0; i < component.bits; i++)
                    {
                        value |= (bits[position + i] ? 1L : 0L) << i;
                    }
                    position += component.bits;
                    if (component.accumulate)
                    {
                        value = accumulator.Accumulate(Num, component.fieldNum, value, component.bits);
                    }
                    Field? target = GetField(component.fieldNum);
                    if (target == null)
                    {
                        if (Profile.GetFieldInfo(Num, component.fieldNum) is not { } info)
                        {
                            continue;
                        }
                        target = new Field(info);
                        SetField(target);
                    }
                    if (target.Count == 0)
                    {
                        target.SetValue(value / component.scale - component.offset);
                    }
                }
            }
        }

        private static ulong Bits(object raw) => raw switch
        {
            byte b => b,
            sbyte s => (byte)s,
            short s => (ushort)s,
            ushort u => u,
            int i => (uint)i,
            uint u => u,
            long l => (ulong)l,
            ulong u => u,
            _ => 0,
        };

        /// <summary>Writes the header byte and the fields as the definition lays them out, padding or cutting values to each block.</summary>
        public void Write(Stream stream, MesgDefinition definition)
        {
            var writer = new EndianBinaryWriter(stream, definition.IsBigEndian);
            writer.Write((byte)(definition.LocalMesgNum & 0x0F));
            foreach (FieldDefinition fieldDefinition in definition.GetFields())
            {
                Field field = GetField(fieldDefinition.Num) ?? new Field(fieldDefinition.Num, fieldDefinition.Type);
                FieldTools.WriteField(field, fieldDefinition.Size, writer);
            }
            foreach (DeveloperFieldDefinition fieldDefinition in definition.DeveloperFieldDefinitions)
            {
                DeveloperField field = DeveloperFields.Values.FirstOrDefault(f => f.Num == fieldDefinition.Num && f.DeveloperDataIndex == fieldDefinition.DeveloperDataIndex)
                    ?? fieldDefinition.CreateField();
                FieldTools.WriteField(field, fieldDefinition.Size, writer);
            }
            writer.Flush();
        }

        // Conversions the typed messages' accessors use.
        private protected static float? ToFloat(object? value) => value == null ? null : Convert.ToSingle(value);
        private protected static byte? ToByte(object? value) => value == null ? null : Convert.ToByte(value);
        private protected static sbyte? ToSByte(object? value) => value == null ? null : Convert.ToSByte(value);
        private protected static ushort? ToUShort(object? value) => value == null ? null : Convert.ToUInt16(value);
        private protected static uint? ToUInt(object? value) => value == null ? null : Convert.ToUInt32(value);
        private protected static int? ToInt(object? value) => value == null ? null : Convert.ToInt32(value);
        private protected static DateTime? ToDateTime(object? value) => value == null ? null : new DateTime(Convert.ToUInt32(value));

        /// <summary>A string field's text: its bytes as UTF-8, up to the first null.</summary>
        private protected static string? ToText(Field? field)
        {
            if (field == null || field.Count == 0)
            {
                return null;
            }
            byte[] bytes = field.RawValues.OfType<byte[]>().SelectMany(b => b).ToArray();
            int end = Array.IndexOf(bytes, (byte)0);
            return Encoding.UTF8.GetString(bytes, 0, end < 0 ? bytes.Length : end);
        }
    }
}
