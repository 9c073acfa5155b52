// Stands in for the Garmin FIT SDK (Dynastream.Fit): fields of a message and their values.
// Values are kept raw (as stored in the file, boxed as the base type's CLR type; strings as
// UTF-8 byte arrays); GetValue/SetValue apply the field's scale and offset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Dynastream.Fit
{
    public abstract class FieldBase
    {
        private readonly List<object> values_ = [];
        private protected double scale_ = 1;
        private protected double offset_;

        public byte Type { get; private protected set; }
        public byte[]? SourceData { get; set; }
        public List<object> RawValues => values_;
        public int Count => values_.Count;

        private protected FieldBase(byte type)
        {
            Type = type;
        }

        private protected FieldBase(FieldBase other)
        {
            Type = other.Type;
            scale_ = other.scale_;
            offset_ = other.offset_;
            SourceData = other.SourceData?.ToArray();
            values_.AddRange(other.values_.Select(v => v is byte[] bytes ? bytes.ToArray() : v));
        }

        public int GetNumValues()
        {
            return values_.Count;
        }

        public object? GetValue()
        {
            return GetValue(0);
        }

        /// <summary>The value with scale and offset applied (a double when they change it); null past the last value.</summary>
        public object? GetValue(int index)
        {
            if (index < 0 || index >= values_.Count)
            {
                return null;
            }
            object raw = values_[index];
            if (raw is byte[] || (scale_ == 1 && offset_ == 0))
            {
                return raw;
            }
            return Convert.ToDouble(raw) / scale_ - offset_;
        }

        public object? GetRawValue(int index)
        {
            return index >= 0 && index < values_.Count ? values_[index] : null;
        }

        public void SetValue(object? value)
        {
            SetValue(0, value);
        }

        /// <summary>
        /// Stores the value, turned back to its raw form. Null takes the value away: the last one
        /// is removed, an earlier one becomes the invalid value.
        /// </summary>
        public void SetValue(int index, object? value)
        {
            if (value == null)
            {
                if (index == values_.Count - 1)
                {
                    values_.RemoveAt(index);
                }
                else if (index < values_.Count)
                {
                    values_[index] = Fit.BaseType[Type & (byte)Fit.BaseTypeField.Mask].invalidValue;
                }
                return;
            }
            SetRawValue(index, ToRaw(value));
        }

        /// <summary>Replaces the raw value at index, or appends it when index is the count.</summary>
        public void SetRawValue(int index, object? value)
        {
            if (index == values_.Count)
            {
                values_.Add(value!);
            }
            else
            {
                values_[index] = value!;
            }
        }

        public void AddValue(object value)
        {
            values_.Add(value);
        }

        private object ToRaw(object value)
        {
            System.Type clrType = Fit.ClrType(Type);
            if (clrType == typeof(byte[]))
            {
                return value is string text ? Encoding.UTF8.GetBytes(text + "\0") : (byte[])value;
            }
            if (scale_ == 1 && offset_ == 0)
            {
                return Convert.ChangeType(value, clrType);
            }
            double raw = (Convert.ToDouble(value) + offset_) * scale_;
            if (clrType != typeof(float) && clrType != typeof(double))
            {
                raw = Math.Round(raw);
            }
            return Convert.ChangeType(raw, clrType);
        }
    }

    public class FieldComponent
    {
        public byte fieldNum;
        public bool accumulate;
        public double scale;
        public double offset;
        internal int bits;
    }

    public class Field : FieldBase
    {
        public byte Num { get; }
        public string Name { get; }
        public double Scale => scale_;
        public double Offset => offset_;
        public bool IsAccumulated { get; }
        public Profile.Type ProfileType { get; }
        public Dictionary<int, FieldComponent> Components { get; } = [];

        /// <summary>A field the profile does not describe.</summary>
        public Field(byte num, byte type) : base(type)
        {
            Num = num;
            Name = "unknown";
            int baseType = type & (byte)Fit.BaseTypeField.Mask;
            ProfileType = baseType < Fit.BaseType.Length ? (Profile.Type)baseType : Profile.Type.Byte;
        }

        public Field(Field other) : base(other)
        {
            Num = other.Num;
            Name = other.Name;
            IsAccumulated = other.IsAccumulated;
            ProfileType = other.ProfileType;
            foreach (var (index, component) in other.Components)
            {
                Components[index] = component;
            }
        }

        internal Field(Profile.FieldInfo info) : this(info, info.Type)
        {
        }

        /// <summary>A profile field stored with the given base type (the one its definition declares).</summary>
        internal Field(Profile.FieldInfo info, byte type) : base(type)
        {
            Num = info.Num;
            Name = info.Name;
            scale_ = info.Scale;
            offset_ = info.Offset;
            IsAccumulated = info.IsAccumulated;
            ProfileType = info.ProfileType;
            for (int i = 0; i < (info.Components?.Length ?? 0); i++)
            {
                Profile.ComponentInfo c = info.Components![i];
                Components[i] = new FieldComponent { fieldNum = c.FieldNum, accumulate = c.Accumulate, scale = c.Scale, offset = c.Offset, bits = c.Bits };
            }
        }
    }

    public class DeveloperField : FieldBase
    {
        private const byte FitBaseTypeIdFieldNum = 2;
        private const byte ScaleFieldNum = 6;
        private const byte OffsetFieldNum = 7;

        public byte Num { get; }
        public byte DeveloperDataIndex { get; }

        /// <summary>A developer field as its description declares it: number, developer data index, base type, scale and offset.</summary>
        public DeveloperField(FieldDescriptionMesg description, DeveloperDataIdMesg developerDataId)
            : base(Convert.ToByte(description.GetFieldValue(FitBaseTypeIdFieldNum) ?? Fit.BaseType[(byte)Fit.BaseTypeField.Byte].baseTypeField))
        {
            Num = description.GetFieldDefinitionNumber() ?? 0;
            DeveloperDataIndex = description.GetDeveloperDataIndex() ?? developerDataId.GetDeveloperDataIndex() ?? 0;
            scale_ = Convert.ToDouble(description.GetFieldValue(ScaleFieldNum) ?? 1);
            offset_ = Convert.ToDouble(description.GetFieldValue(OffsetFieldNum) ?? 0);
        }

        public DeveloperField(DeveloperField other) : base(other)
        {
            Num = other.Num;
            DeveloperDataIndex = other.DeveloperDataIndex;
        }

        /// <summary>A developer field without a known description, read as bytes.</summary>
        internal DeveloperField(byte num, byte developerDataIndex, byte type) : base(type)
        {
            Num = num;
            DeveloperDataIndex = developerDataIndex;
        }
    }
}
