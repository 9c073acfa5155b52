using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dynastream.Fit;

namespace GalroVex.Adapters.Fit.Decoding;

// Static class to read data messages from stream/bytes, based on a provided local definition
internal static class DataMessageReader
{
	// Reads a DataMessage from a byte buffer at position into a stream
	public static Mesg Read(ReadOnlySpan<byte> bytes, int position, byte localMesgNum, MesgDefinition definition)
	{
		// GetMesgSize includes the header byte, which sits at position and has already been read.
		int size = definition.GetMesgSize() - 1; // localMesgNum already read
		int bodyStart = position + 1;
		// A record running past the buffer gives null instead of throwing.
		if ((bodyStart + size) > bytes.Length)
		{
			// end of stream reached?
			return null;
		}

		// FIT SDK compliant, as we're already at position + 1
		ReadOnlySpan<byte> msgBytes = bytes.Slice(bodyStart, size);
		// Put the header back in front of the body, so Mesg.Create sees a whole record. Example: a
		// 10-byte message copies 9 bytes after position, with localMesgNum first.
		byte[] buffer = new byte[1 + msgBytes.Length];
		buffer[0] = localMesgNum;
		msgBytes.CopyTo(new Span<byte>(buffer).Slice(1, msgBytes.Length));

		return Mesg.Create(new MemoryStream(buffer), definition);
	}
}
