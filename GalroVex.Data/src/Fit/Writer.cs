using Dynastream.Fit;
using File = System.IO.File;
using Log = GalroVex.Model.Log;

namespace GalroVex.Data.Fit;

public class Writer
{
    /// <exception cref="UnauthorizedAccessException"><paramref name="destination"/> is not permitted.</exception>
    /// <exception cref="DirectoryNotFoundException">A directory in <paramref name="destination"/> is missing.</exception>
    /// <exception cref="PathTooLongException"><paramref name="destination"/> is too long.</exception>
    /// <exception cref="IOException">An I/O error occurred.</exception>
    public void Write(FitFile fitFile, string destination)
    {
        // A null file writes nothing and creates no destination file.
        if (fitFile is null) return;
        // FileMode.Create truncates an existing file.
        using var fs = new FileStream(destination, FileMode.Create);
        Write(fitFile, fs);
    }

    /// <summary>Writes several messages as successive complete files.</summary>
    ///
    /// <remarks>
    /// Each is encoded into its own buffer first, then copied to the destination stream.
    /// </remarks>
    public void Write(IEnumerable<FitFile> files, Stream dest)
    {
        foreach (var file in files)
        {
            // Each file's encoder is closed on its own buffer, so closing cannot close the shared
            // destination.
            var partial = new MemoryStream();
            Write(file, partial);
            partial.Position = 0;
            partial.CopyTo(dest);
        }
    }

    /// <inheritdoc cref="Write(FitFile, string)" />
    public void Write(FitFile fitFile, Stream dest)
    {
        var enc = new Encode(dest, ProtocolVersion.V20);
        // An encoding error is only logged; the encoder is still closed and what was written
        // stays.
        try
        {
            foreach (var evt in fitFile.Events)
            {
                switch (evt)
                {
                case MesgEventArgs mesg:
                    mesg.DebugLog();
                    enc.Write(mesg.mesg);
                    break;
                case MesgDefinitionEventArgs definition:
                    definition.DebugLog();
                    enc.Write(definition.mesgDef);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex.Message);
        }

        // Counts come from the file's lists, not from what was written before any error.
        Log.Info($"Wrote {fitFile.Messages.Count} messages and {fitFile.MessageDefinitions.Count} definitions");
        // Closing finishes the encoded file, so it runs after every message is written.
        enc.Close();
    }
}
