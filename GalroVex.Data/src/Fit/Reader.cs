using Dynastream.Fit;
using GalroVex.Adapters.Fit.Decoding;
using GalroVex.Model.Extensions;

namespace GalroVex.Data.Fit;

/// <summary>
/// Feeds what <see cref="FitDecoder"/> decodes into <see cref="FitFile"/>s: one per FIT file laid
/// end to end in the stream, each in the list from its first event on.
/// </summary>
public class Reader
{
    private readonly List<FitFile> _files = [];
    private FitFile? _current;

    /// <summary>
    /// False when the stream's bytes are not a FIT file. Otherwise the decoder is ready and
    /// <paramref name="files"/> fills as they are decoded; the stream is left at its
    /// start, and <see cref="ReadSomeAsync"/> moves it along with the decoder.
    /// </summary>
    public bool TryGetDecoder(Stream stream, out List<FitFile> files, out FitDecoder decoder)
    {
        files = _files;
        stream.Position = 0;
        var bytes = stream.ReadAllBytes();
        stream.Position = 0;
        if (!FitDecoder.IsFIT(bytes))
        {
            decoder = null!;
            return false;
        }

        decoder = new FitDecoder(bytes);
        decoder.MesgDefinitionEvent += (_, e) => Current().AddEvent(e);
        decoder.MesgEvent += (_, e) => Current().AddEvent(new MesgEventArgs { mesg = MessageFactory.Create(e.mesg) });
        decoder.DeveloperFieldDescriptionEvent += (_, e) => Current().AddEvent(e);
        // The next file starts with the next event, so no empty file trails the last one.
        decoder.FitFileRead += () => _current = null;
        _current = new FitFile();
        _files.Add(_current);
        return true;
    }

    private FitFile Current()
    {
        if (_current == null)
        {
            _current = new FitFile();
            _files.Add(_current);
        }

        return _current;
    }

    /// <summary>Decodes up to <paramref name="messageCount"/> more messages and moves the stream to where the decoder stands.</summary>
    public static Task ReadSomeAsync(Stream stream, FitDecoder decoder, int messageCount)
    {
        decoder.Read(messageCount);
        stream.Position = Math.Min(decoder.Position, stream.Length);
        return Task.CompletedTask;
    }
}
