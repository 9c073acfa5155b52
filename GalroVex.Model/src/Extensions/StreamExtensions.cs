namespace GalroVex.Model.Extensions;

public static class StreamExtensions
{
    /// <summary>
    /// Reads from the current position to the end of the stream.
    /// </summary>
    public static byte[] ReadAllBytes(this Stream stream)
    {
        using var ms = new MemoryStream();
        stream.CopyTo(ms);
        return ms.ToArray();
    }
}
