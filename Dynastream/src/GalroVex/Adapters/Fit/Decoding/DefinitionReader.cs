using System;
using System.IO;
using Dynastream.Fit;
using GalroVex.Adapters.Fit.Decoding.Recoveries;

namespace GalroVex.Adapters.Fit.Decoding;

// The outcome of reading a definition probe: a definition spanning `Length` bytes, or
// a rejection `Reason` saying why the bytes do not describe one.
internal abstract record Definition
{
	/// <summary>
	/// Length counts the header, the fixed part, the field definitions and any developer part.
	/// </summary>
	public sealed record Valid(int Length) : Definition;
	public sealed record Garbage(string Reason) : Definition;
	/// <summary>
	/// Too few bytes to tell whether a definition is there.
	/// </summary>
	public sealed record EndOfStream : Definition;
}

// Static class to read definition messages from stream/bytes
internal static class DefinitionReader
{
	public const int FieldDefinitionSize = 3;

	// Where each byte of a definition message starts, relative to the start of the message.
	private const int ReservedOffset = 1;
	private const int ArchitectureOffset = 2;
	private const int GlobalMesgNumOffset = 3;
	private const int FieldCountOffset = 5;
	private const int FixedSize = 6;
	/// <summary>
	/// Header through the global message number: the fewest bytes LooksLikeDefinition needs.
	/// </summary>
	private const int StartSize = 5;
	// Common global message numbers have a zero high byte, so a larger value is likely noise.
	private const int MaxLikelyGlobalMesgNum = 0xFF;

	// Reads the definition that starts at `position`: it is either valid, garbage, or cut
	// short by the end of the stream.
	public static Definition Read(ReadOnlySpan<byte> bytes, int position)
	{
		ReadOnlySpan<byte> defBytes = bytes.Slice(position);
		// The garbage probes need bytes up to the architecture byte, so at least 3 bytes.
		if (defBytes.Length <= ArchitectureOffset)
		{
			// END OF STREAM
			return new Definition.EndOfStream();
		}

		byte reserved = defBytes[ReservedOffset];
		byte architecture = defBytes[ArchitectureOffset];

		// PROBE FOR GARBAGE TO ESTABLISH WHERE MALFORMED REGION STARTS
		if (GarbageDefinitionCheck.IsReservedByteSet(reserved))
		{
			// NON-ZERO = NOT A REAL DEFINITION MSG
			return new Definition.Garbage($"reserved byte {reserved}");
		}
		if (GarbageDefinitionCheck.IsArchitectureUnknown(architecture))
		{
			// UNKNOWN ARCHITECTURE - BYTES ARE GARBAGE
			return new Definition.Garbage($"unsupported architecture {architecture}");
		}
		// Checked after the probes, so short junk near the end is still reported as garbage.
		if (defBytes.Length < FixedSize)
		{
			// END OF STREAM -> TOO SHORT TO HAVE A FIELD COUNT!
			return new Definition.EndOfStream();
		}

		byte fieldCount = defBytes[FieldCountOffset];
		// Example: 4 fields give 6 + 4 * 3 = 18 bytes.
		int length = FixedSize + (fieldCount * FieldDefinitionSize); // AS EACH FIELD DEF IS 3 BYTES LONG   
		// Reported as garbage, not end of stream, unlike the short cases above.
		if (defBytes.Length < length)
		{
			// FIELD DEFINITIONS END AFTER THE STREAM
			return new Definition.Garbage("field definitions end after the stream");
		}

		// VALIDATE FIELD DEFINITIONS
		ReadOnlySpan<byte> msgFieldDefs = defBytes.Slice(FixedSize, length - FixedSize);
		// CHECK FOR BAD FIELD DEFINITIONS!
		if (GarbageDefinitionCheck.HasImpossibleFieldSize(msgFieldDefs))
		{
			return new Definition.Garbage("impossible field size");
		}
		if (GarbageDefinitionCheck.HasInvalidBaseType(msgFieldDefs))
		{
			return new Definition.Garbage("invalid base type");
		}

		// GET LENGTH OF DEVELOPER DEFINITION
		int definitionLength = length;
		int numDevDataFields = 0;
		// The header's developer-data bit decides whether a count byte and developer field
		// definitions follow.
		bool hasDevData = new MessageHeader(defBytes[0]).HasDevData;
		if (hasDevData)
		{
			// The count byte sits at index length, so the span must be longer than length.
			if (defBytes.Length <= length)
			{
				// END OF STREAM -> NOT ENOUGH DATA TO READ DEV && FIELD COUNT
				return new Definition.EndOfStream();
			}
			// READ DEV FIELD COUNT
			numDevDataFields = defBytes[length];
			// Example: 4 fields and 2 developer fields give 18 + 1 + 2 * 3 = 25 bytes.
			definitionLength = length + 1 + (numDevDataFields * FieldDefinitionSize);

			// DEVELOPER FIELD DEFINITIONS ARE OUT OF BOUNDS
			if (defBytes.Length < definitionLength)
			{
				return new Definition.Garbage("developer field definitions end after the stream");
			}
			int devFieldDefsStart = length + 1;
			// The length equals the developer field count times 3.
			int devFieldDefsLength = definitionLength - devFieldDefsStart;
			ReadOnlySpan<byte> devFieldDefs = defBytes.Slice(devFieldDefsStart, devFieldDefsLength);
			if (GarbageDefinitionCheck.HasImpossibleDeveloperFieldSize(devFieldDefs))
			{
				return new Definition.Garbage("impossible developer field size");
			}
		}

		// to break the idle confusion up a little ... a definition needs at least one field
		// to mean anything! doubt a file like that would even be valid anyway
		// if there are no fields, we don't know what it is to read it!! So it's garbage.
		if (GarbageDefinitionCheck.HasNoFields(fieldCount, numDevDataFields))
		{
			return new Definition.Garbage("no fields");
		}

		// The length includes the header byte at position.
		return new Definition.Valid(definitionLength);
	}

	// parses a definition from a span into a new a stream
	public static MesgDefinition Create(ReadOnlySpan<byte> bytes, int position, int length, DeveloperDataLookup lookup)
	{
		// length should be the Valid length from Read; a slice past the buffer throws
		// ArgumentOutOfRangeException.
		ReadOnlySpan<byte> data = bytes.Slice(position, length);
		// A span cannot be kept by a MemoryStream, so the bytes are copied into an array.
		MemoryStream stream = new MemoryStream(data.ToArray());
		// FIT SDK removes position support - so we just add it after, to assist with debugging
		// by linking this defintion back to original bytes
		return new MesgDefinition(stream, lookup) { SourceIndex = position };
	}

	// A probe test: does this data look like a definition message? A header
	// byte with the definition bit set, a Reserved byte we recognise as clear, a known
	// architecture, and a plausible global message number.
	public static bool LooksLikeDefinition(ReadOnlySpan<byte> bytes)
	{
		if (bytes.Length < StartSize) return false;

		byte architecture = bytes[ArchitectureOffset];
		// Byte order follows the architecture byte: 0 reads low byte first. Example: bytes 0x14
		// 0x00 give 20 when the architecture is 0 and 5120 otherwise.
		int globalMesgNum = architecture == 0
			? bytes[GlobalMesgNumOffset] | (bytes[GlobalMesgNumOffset + 1] << 8)
			: (bytes[GlobalMesgNumOffset] << 8) | bytes[GlobalMesgNumOffset + 1];

		// Unlike Read, this also requires the header's definition bit.
		return new MessageHeader(bytes[0]).IsDefinition
			&& !GarbageDefinitionCheck.IsReservedByteSet(bytes[ReservedOffset])
			&& !GarbageDefinitionCheck.IsArchitectureUnknown(architecture)
			&& globalMesgNum <= MaxLikelyGlobalMesgNum; // MESG NUM HIGH BYTE 0 = COMMON MSGS
	}
}
