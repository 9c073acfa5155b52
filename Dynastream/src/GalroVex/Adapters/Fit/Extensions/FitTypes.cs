/*
 * Builds two lookups over the SDK base type table, one keyed by base type byte and one by table
 * position, then uses them to find a type's invalid value and a field's size in bytes.
 */
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Extensions;

using Fit = Dynastream.Fit.Fit;

public static class FitTypes
{
	public static Dictionary<byte, Fit.FitType> TypeMap { get; set; }
	public static Dictionary<byte, Fit.FitType> TypeIndexMap { get; set; }
	static FitTypes()
	{
		TypeMap = Fit.BaseType.ToDictionary(bt => bt.baseTypeField, bt => bt);
		// The key is the position in Fit.BaseType, so TypeIndexMap[0] is the table's first entry.
		TypeIndexMap = Fit.BaseType.Select((bt, i) => new { bt, i }).ToDictionary(pair => (byte) pair.i, pair => pair.bt);
	}

	public static object GetInvalidValue(byte type)
	{
		return TypeMap[type].invalidValue;
	}

	public static byte GetFieldSize(byte type, List<object> values)
	{
		byte size = 0;
		switch ((byte)(type & (byte)Fit.BaseTypeField.Mask))
		{
			case (byte)(Fit.BaseTypeField.Enum):
			case (byte)(Fit.BaseTypeField.SInt8):
			case (byte)(Fit.BaseTypeField.UInt8):
			case (byte)(Fit.BaseTypeField.UInt8z):
			case (byte)(Fit.BaseTypeField.SInt16):
			case (byte)(Fit.BaseTypeField.UInt16):
			case (byte)(Fit.BaseTypeField.UInt16z):
			case (byte)(Fit.BaseTypeField.SInt32):
			case (byte)(Fit.BaseTypeField.UInt32):
			case (byte)(Fit.BaseTypeField.UInt32z):
			case (byte)(Fit.BaseTypeField.SInt64):
			case (byte)(Fit.BaseTypeField.UInt64):
			case (byte)(Fit.BaseTypeField.UInt64z):
			case (byte)(Fit.BaseTypeField.Byte):
			case (byte)(Fit.BaseTypeField.Float32):
			case (byte)(Fit.BaseTypeField.Float64):
				// Size is value count times one value's width, e.g. three UInt16 values give 6
				// bytes; the byte cast keeps only the low 8 bits.
				size = (byte)(values.Count * Fit.BaseType[type & (byte)Fit.BaseTypeField.Mask].size);
				break;
			case (byte)(Fit.BaseTypeField.String):
				int totalLength = 0;
				foreach (byte[] b in values)
				{
					totalLength += b.Length;
				}
				// The string size is the sum of its byte arrays' lengths, capped at 255.
				size = (byte)(totalLength > 255 ? 255 : totalLength);
				break;
		}
		// Base types not listed above leave size at 0.
		return size;
	}
}
