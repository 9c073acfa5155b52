using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Extensions;

using Fit = Dynastream.Fit.Fit;

// Static class containing methods related to Field utilities
public static class FieldTools
{
	// Reads field value from stream, based off (undocumented?) FIT SDK differences
	public static void ReadFieldValue(FieldBase field, byte size, BinaryReader mesgReader)
	{
		// Masking drops the flag bits so only the base type number is compared.
		byte baseType = (byte)(field.Type & (byte)Fit.BaseTypeField.Mask);
		if (baseType == (byte)(Fit.BaseTypeField.String))
		{
			byte[] bytes = mesgReader.ReadBytes(size);
			List<byte> buffer = new();
			// pre parse as it's important to keep trailing \0

			if (!Array.Exists(bytes, x => x != 0)) return;
			// An all-zero block has already returned with no values added. Each zero byte closes a
			// value and stays in it, so "ab\0c\0" gives "ab\0" and "c\0", and writing them back
			// restores the same bytes.
			for (int i = 0; i < size; i++)
			{
				byte b = bytes[i];
				buffer.Add(b);
				if (b == 0)
				{
					field.AddValue(buffer.ToArray());
					buffer.Clear();
				}
			}
			// Bytes after the last zero become a final value with no terminator.
			if (buffer.Count > 0)
			{
				field.AddValue(buffer.ToArray());
				buffer.Clear();
			}
			// Strings return here, so they never get SourceData.
			return;
		}

		// Unknown base types read as a single value. Example: a UInt16 field with a 6-byte block
		// holds 3 values.
		int quantityOfVals = baseType >= 0 && baseType < Fit.BaseType.Length
		? size / Fit.BaseType[baseType].size // we can do this as this is NOT a string
		: 1;
		// TryReadValue returns true for an invalid value. A single invalid value is not stored,
		// but arrays store every slot, invalid ones included, so positions stay aligned.
		for (int i = 0; i < quantityOfVals; i++)
		{
			// read one by one as this is more generic - some types are +1 bytes per value
			if (!TryReadValue(out object? value, field.Type, mesgReader, size) || quantityOfVals > 1)
			{
				field.SetRawValue(i, value);
			}
		}
		// Bytes left over when the block is not a whole multiple of the type size are skipped.
		if (baseType < Fit.BaseType.Length) mesgReader.ReadBytes(size % Fit.BaseType[baseType].size);
		// Rewind by the block size and read it again, so SourceData holds the field's original
		// bytes; Math.Min keeps the position from going below zero.
		if (!FitConfig.CacheSourceData) return;
		// move stream back!
		mesgReader.BaseStream.Position -= Math.Min(mesgReader.BaseStream.Position, size);
		field.SourceData = mesgReader.ReadBytes(size);
	}

	// Returns true when the value read is the type's invalid value, or of an unknown type
	private static bool TryReadValue(out object? value, byte type, BinaryReader mesgReader, byte size)
	{
		// Starts as invalid, so the unknown-type branch always reports invalid.
		bool invalid = true;
		byte baseType = (byte)(type & (byte)Fit.BaseTypeField.Mask);
		// using baseType.invalidValue with object as allows for compiler to auto cast
		switch (baseType)
		{
			case (byte)(Fit.BaseTypeField.Byte):
			case (byte)(Fit.BaseTypeField.Enum):
			case (byte)(Fit.BaseTypeField.UInt8):
			case (byte)(Fit.BaseTypeField.UInt8z):
			{
				value = mesgReader.ReadByte();
				invalid = (byte)value == (byte)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.SInt8):
			{
				value = mesgReader.ReadSByte();
				invalid = (sbyte)value == (sbyte)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.SInt16):
			{
				value = mesgReader.ReadInt16();
				invalid = (short)value == (short)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.UInt16):
			case (byte)(Fit.BaseTypeField.UInt16z):
			{
				value = mesgReader.ReadUInt16();
				invalid = (ushort)value == (ushort)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.SInt32):
			{
				value = mesgReader.ReadInt32();
				invalid = (int)value == (int)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.UInt32):
			case (byte)(Fit.BaseTypeField.UInt32z):
			{
				value = mesgReader.ReadUInt32();
				invalid = (uint)value == (uint)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.SInt64):
			{
				value = mesgReader.ReadInt64();
				invalid = (long)value == (long)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.UInt64):
			case (byte)(Fit.BaseTypeField.UInt64z):
			{
				value = mesgReader.ReadUInt64();
				invalid = (ulong)value == (ulong)Fit.BaseType[baseType].invalidValue;
			}
			break;
			case (byte)(Fit.BaseTypeField.Float32):
			{
				value = mesgReader.ReadSingle();
				// NaN never equals itself, so floats are checked with IsNaN instead of comparing
				// with invalidValue.
				invalid = float.IsNaN((float)value);
			}
			break;
			case (byte)(Fit.BaseTypeField.Float64):
			{
				value = mesgReader.ReadDouble();
				invalid = double.IsNaN((double)value);
			}
			break;
			// Unknown types take the whole block as one byte array.
			default:
			{
				// read as is, we don't know what to assume
				value = mesgReader.ReadBytes(size);
			}
			break;
		}

		return invalid;
	}

	// pads field to block size (and handles bigger field sizes than block size)
	public static void WriteField(FieldBase field, byte expectedSize, BinaryWriter bw)
	{
		// Unknown types still write expectedSize bytes, so the record keeps the length its
		// definition declares.
		if (!FitTypes.TypeMap.ContainsKey(field.Type))
		{
			// unknown type - just write zeros
			bw.Write(new byte[expectedSize]);
			return;
		}
		// Example: a 6-byte UInt16 block holding one value is written as that value plus two
		// invalid values; five values are cut to three.
		List<object> valuesFitSize = FitToSize(expectedSize, field.Type, field.RawValues);
		// write data!
		// set to base type
		byte type = (byte)(field.Type & (byte)Fit.BaseTypeField.Mask);
		// Values are unboxed to the exact type, so a boxed value of another numeric type throws
		// InvalidCastException.
		foreach (object value in valuesFitSize)
		{
			Write(bw, type, value);
		}
	}

	// Writes a value to stream - all ugly, can't set BaseType.Int8z to sbyte without casting at runtime.
	public static void Write(BinaryWriter bw, byte baseType, object value)
	{
		switch (baseType)
		{
			case (byte)(Fit.BaseTypeField.Byte):
			case (byte)(Fit.BaseTypeField.Enum):
			case (byte)(Fit.BaseTypeField.UInt8):
			case (byte)(Fit.BaseTypeField.UInt8z):
			{
				bw.Write((byte)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.SInt8):
			{
				bw.Write((sbyte)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.UInt16):
			case (byte)(Fit.BaseTypeField.UInt16z):
			{
				bw.Write((ushort)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.SInt16):
			{
				bw.Write((short)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.UInt32):
			case (byte)(Fit.BaseTypeField.UInt32z):
			{
				bw.Write((uint)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.SInt32):
			{
				bw.Write((int)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.UInt64):
			case (byte)(Fit.BaseTypeField.UInt64z):
			{
				bw.Write((ulong)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.SInt64):
			{
				bw.Write((long)value);
				break;
			}
				case (byte)(Fit.BaseTypeField.Float32):
			{
				bw.Write((float)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.Float64):
			{
				bw.Write((double)value);
				break;
			}
			case (byte)(Fit.BaseTypeField.String):
			{
				// The bytes are written as they are, with no length prefix.
				bw.Write((byte[])value);
				break;
			}
			// Unknown base types write nothing.
			default:
			{
				break;
			}
		}
	}

	// FIT isn't very strict about field block sizes, it NEEDS to match up with a whole multiple of type size
	// We trim values to match block size, or pad with invalid value to make it fit
	public static List<object> FitToSize(int size, byte type, IEnumerable<object> values)
	{
		// for Strings - make sure all values are joined and trimmed to block size 
		if ((type & (byte)Fit.BaseTypeField.Mask) == (byte)Fit.BaseTypeField.String)
		{
			// String values are joined, cut to the block size, then zero-padded by Array.Resize.
			// Example: "ab\0" in a 4-byte block becomes "ab\0\0".
			byte[] bytes = values
				.SelectMany(v => (byte[])v)
				.Take(size)
				.ToArray();
			Array.Resize(ref bytes, size);
			return [bytes];
		}
		// pad, or trim each value
		// first check size of type
		int amount = size / FitTypes.TypeMap[type].size;
		// then get invalid value for type
		object invalid = FitTypes.GetInvalidValue(type);
		// concat with amount of invalids to fill block
		return [.. values
			.Concat(Enumerable.Repeat(invalid, amount))
			// and take to make sure
			.Take(amount)];
	}
}
