using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using GalroVex.Model;
using GalroVex.Model.Extensions;


namespace GalroVex.Adapters.Fit.Extensions;

public class MessageBase : HasProperties
{
	// byte location in FIT file
	public long SourceIndex { get; set; }
	// size of message in bytes
	public long SourceLength { get; set; }
	// data to write back/source data
	public byte[] SourceData { get; set; }

	// copy constructor
	public MessageBase(MessageBase other)
	{
		// ToArray copies, so the two messages never share a buffer; a null other gives empty data
		// and zero positions.
		SourceData = other?.SourceData?.ToArray() ?? [];
		SourceLength = other?.SourceLength ?? 0;
		SourceIndex = other?.SourceIndex ?? 0;
	}

	public MessageBase(Stream source)
	{
		CacheData(source);
	}

	public void CacheData(Stream source)
	{
		if (!FitConfig.CacheSourceData) return;
		// The whole stream is read from the start, then the position is put back so the caller
		// keeps reading where it was.
		long pos = source.Position;
		source.Position = 0;
		SourceData = source.ReadAllBytes();
		SourceLength = SourceData.Length;
		source.Position = pos;
	}
}
