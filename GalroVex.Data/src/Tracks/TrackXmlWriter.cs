using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace GalroVex.Data.Tracks;

/// <summary>Writes GPX and TCX documents: indented UTF-8, points through their field lists.</summary>
public static class TrackXmlWriter
{
    public static byte[] Write(Action<XmlWriter> write)
    {
        using var stream = new MemoryStream();
        using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
        {
            writer.WriteStartDocument();
            write(writer);
            writer.WriteEndDocument();
        }
        return stream.ToArray();
    }

    public static void WriteStart(XmlWriter w, XName name) => w.WriteStartElement(name.LocalName, name.NamespaceName);

    public static void WriteElement(XmlWriter w, XName name, string? text) => w.WriteElementString(name.LocalName, name.NamespaceName, text);

    /// <summary>
    /// The point element with its attribute fields, then its element fields in list order; fields
    /// with nothing to write are left out, and consecutive fields share their common parent elements.
    /// </summary>
    public static void WritePoint(XmlWriter w, XName pointName, Trackpoint point, IReadOnlyList<TrackpointXmlField> fields)
    {
        WriteStart(w, pointName);
        foreach (var field in fields.Where(f => f.IsAttribute))
        {
            if (field.Write(point) is { } value)
                w.WriteAttributeString(field.Path[^1].LocalName, field.Path[^1].NamespaceName, value);
        }

        var open = new List<XName>();
        foreach (var field in fields.Where(f => !f.IsAttribute))
        {
            if (field.Write(point) is not { } value)
                continue;
            var parents = field.Path.Take(field.Path.Count - 1).ToList();
            var shared = open.Zip(parents).TakeWhile(pair => pair.First == pair.Second).Count();
            for (; open.Count > shared; open.RemoveAt(open.Count - 1))
                w.WriteEndElement();
            foreach (var parent in parents.Skip(shared))
            {
                WriteStart(w, parent);
                open.Add(parent);
            }
            WriteElement(w, field.Path[^1], value);
        }
        for (; open.Count > 0; open.RemoveAt(open.Count - 1))
            w.WriteEndElement();
        w.WriteEndElement();
    }
}
