/*
 * Makes a field typed by base-type table position, holding that type's invalid value.
 */
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Extensions;

public static class FieldFactory
{
    public static Field FromType(byte num, byte typeIndex)
	{
		return new Field(
			num,
			FitTypes.TypeIndexMap[typeIndex].baseTypeField
			).WithInvalidValue();
	}
}
