using System.Xml;
using GalroVex.Model;

namespace GalroVex.Data.Tracks;

/// <summary>
/// Streams a GPX or TCX document element by element, keeping the path of local names from the root.
/// Each <see cref="PointName"/> element becomes one point: its attribute fields and the element
/// fields found below it (matched by local names relative to the point) fill it in.
/// </summary>
public abstract class TrackXmlReader
{
    private readonly IReadOnlyList<TrackpointXmlField> _fields;

    protected TrackXmlReader(IReadOnlyList<TrackpointXmlField> fields)
    {
        _fields = fields;
    }

    protected abstract string PointName { get; }

    protected string? Creator { get; set; }

    protected DateTime? StartHint { get; set; }

    private protected TrackBuilder Builder { get; } = new();

    protected abstract void HandleStart(IReadOnlyList<string> path, Func<string, string?> attribute);

    protected abstract void HandleText(IReadOnlyList<string> path, string text);

    protected abstract void HandleEnd(IReadOnlyList<string> path);

    protected static bool EndsWith(IReadOnlyList<string> path, params string[] tail) => path.EndsWith(tail);

    /// <summary>The track, or the XML error that stopped the read.</summary>
    public Result<Track, string> ReadAll(byte[] bytes, IProgress<double>? progress)
    {
        var path = new List<string>();
        // The path length at the open point element, or -1 outside a point.
        var pointDepth = -1;
        using var stream = new MemoryStream(bytes, writable: false);
        try
        {
            using var reader = XmlReader.Create(stream, new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null,
                IgnoreComments = true,
            });
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        path.Add(reader.LocalName);
                        Func<string, string?> attribute = reader.GetAttribute;
                        HandleStart(path, attribute);
                        if (reader.LocalName == PointName && pointDepth < 0)
                        {
                            pointDepth = path.Count;
                            Builder.StartPoint();
                            foreach (var field in _fields.Where(f => f.IsAttribute))
                            {
                                if (attribute(field.Key) is { } value)
                                    Builder.SetPoint(p => field.Read(p, value));
                            }
                        }
                        // An empty element gets no end node of its own.
                        if (reader.IsEmptyElement)
                            End(path, ref pointDepth);
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                        if (pointDepth >= 0)
                        {
                            var key = string.Join('/', path.Skip(pointDepth));
                            foreach (var field in _fields.Where(f => !f.IsAttribute && f.Key == key))
                                Builder.SetPoint(p => field.Read(p, reader.Value));
                        }
                        HandleText(path, reader.Value);
                        break;
                    case XmlNodeType.EndElement:
                        End(path, ref pointDepth);
                        break;
                }
                progress?.Report(100.0 * stream.Position / Math.Max(1, bytes.Length));
            }
        }
        catch (XmlException e)
        {
            return e.Message;
        }

        progress?.Report(100);
        return new Track(Creator, StartHint, Builder.Finish(), []);
    }

    private void End(List<string> path, ref int pointDepth)
    {
        if (path.Count == pointDepth)
        {
            Builder.EndPoint();
            pointDepth = -1;
        }
        HandleEnd(path);
        path.RemoveAt(path.Count - 1);
    }
}

/// <summary>Tests on a path of element names.</summary>
public static class TrackXmlPathExtensions
{
    /// <summary>Whether the path's last names are <paramref name="tail"/>.</summary>
    public static bool EndsWith(this IReadOnlyList<string> path, params string[] tail) =>
        path.Count >= tail.Length && path.Skip(path.Count - tail.Length).SequenceEqual(tail);
}
