/*
 * Predicates that flag definition messages as garbage: a nonzero reserved byte, an architecture
 * other than 0 or 1, an impossible field size, a base type missing from FitTypes.TypeMap, or no
 * fields at all. Field entries are walked in strides of DefinitionReader.FieldDefinitionSize, with
 * the size at offset 1 and the base type at offset 2 of each entry.
 */
using System;
using GalroVex.Adapters.Fit.Extensions;

namespace GalroVex.Adapters.Fit.Decoding.Recoveries;

internal static class GarbageDefinitionCheck {

    public const int MaxDeveloperFieldSize = 0x80;
    public const int CommonGarbageFieldSize = 0x27;
    private const int FieldSizeOffset = 1;
    private const int FieldBaseTypeOffset = 2;

    public static bool IsReservedByteSet(byte reserved) =>
        reserved != 0x0;

    public static bool IsArchitectureUnknown(byte architecture) =>
        architecture != 0x0 && // little endian
        architecture != 0x1;   // big endian

    public static bool HasImpossibleFieldSize(ReadOnlySpan<byte> fieldDefinitions) =>
        HasImpossibleSize(fieldDefinitions, byte.MaxValue);

    public static bool HasImpossibleDeveloperFieldSize(ReadOnlySpan<byte> developerFieldDefinitions) =>
        HasImpossibleSize(developerFieldDefinitions, MaxDeveloperFieldSize);

    public static bool HasInvalidBaseType(ReadOnlySpan<byte> fieldDefinitions) {
        // One unknown base type anywhere in the span is enough to reject the whole definition.
        for (var i = FieldBaseTypeOffset; i < fieldDefinitions.Length; i += DefinitionReader.FieldDefinitionSize) {
            if (!FitTypes.TypeMap.ContainsKey(fieldDefinitions[i])) {
                return true;
            }
        }
        return false;
    }

    public static bool HasNoFields(int fieldCount, int developerFieldCount) =>
        fieldCount + developerFieldCount == 0;

    /// <summary>
    /// One bad entry fails the whole span. Size is a byte, so with the byte.MaxValue limit only
    /// sizes 0 and 0x27 can trigger this for ordinary fields.
    /// </summary>
    private static bool HasImpossibleSize(ReadOnlySpan<byte> fieldDefinitions, int maxSize) {
        for (var i = FieldSizeOffset; i < fieldDefinitions.Length; i += DefinitionReader.FieldDefinitionSize) {
            var size = fieldDefinitions[i];
            if (size == 0 || size > maxSize || size == CommonGarbageFieldSize) {
                return true;
            }
        }
        return false;
    }
}
