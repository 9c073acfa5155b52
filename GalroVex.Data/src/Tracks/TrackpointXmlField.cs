using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace GalroVex.Data.Tracks;

/// <summary>
/// How one typed <see cref="Trackpoint"/> concept is located in an XML element and read or written
/// back from it, so a format can be described as an ordered list of fields instead of as bespoke
/// read and write code per depth. The XML counterpart of <see cref="TrackpointRecordField"/>.
/// </summary>
public sealed record TrackpointXmlField(
    IReadOnlyList<XName> Path,
    Func<Trackpoint, string, Trackpoint> Read,
    Func<Trackpoint, string> Write,
    bool IsAttribute = false)
{
    /// <summary>
    /// Nine decimals for coordinates, three for decimal values, none for whole numbers; 1.23456
    /// written with Decimal is "1.235".
    /// </summary>
    public const string Coordinate = "0.#########";

    public const string Decimal = "0.###";

    public const string Whole = "0";

    /// <summary>
    /// Computed once from the constructor's path, so a later with-expression that replaces Path
    /// leaves Key unchanged.
    /// </summary>
    private readonly string key = string.Join('/', Path.Select(n => n.LocalName));

    /// <summary>
    /// The element names from the trackpoint down to the value.
    /// </summary>
    public IReadOnlyList<XName> Path { get; init; } = Path;

    /// <summary>
    /// The trackpoint with the value parsed out of the element's text, or the trackpoint unchanged
    /// when the text does not parse, so a reader never fails on a value it cannot use.
    /// </summary>
    public Func<Trackpoint, string, Trackpoint> Read { get; init; } = Read;

    /// <summary>
    /// The text to write for the value, or <c>null</c> when there is nothing to write.
    /// </summary>
    public Func<Trackpoint, string> Write { get; init; } = Write;

    /// <summary>
    /// Whether the value is an attribute on <see cref="Path"/>'s last element rather than the text
    /// of that element.
    /// </summary>
    public bool IsAttribute { get; init; } = IsAttribute;

    /// <summary>
    /// The local names of <see cref="Path"/> joined with '/'.
    /// </summary>
    public string Key => key;

    /// <summary>
    /// A numeric value at <paramref name="path"/>, written with <paramref name="format"/> in the
    /// invariant culture. <paramref name="set"/> and <paramref name="get"/> are the setter and getter
    /// of the value on the trackpoint.
    /// </summary>
    public static TrackpointXmlField CreateNumber(
        XName[] path,
        Func<Trackpoint, double, Trackpoint> set,
        Func<Trackpoint, double?> get,
        string format) =>
        new(
            path,
            (p, text) => ParseNumber(text) is { } value ? set(p, value) : p,
            p => get(p) is { } value ? value.ToString(format, CultureInfo.InvariantCulture) : null);

    /// <summary>
    /// A single-name path whose value is an attribute of the trackpoint element itself rather than
    /// a child's text.
    /// </summary>
    public static TrackpointXmlField CreateAttribute(
        string name,
        Func<Trackpoint, double, Trackpoint> set,
        Func<Trackpoint, double?> get,
        string format) =>
        CreateNumber([XName.Get(name)], set, get, format) with { IsAttribute = true };

    /// <summary>
    /// Read only: Write always returns null, so this element is never emitted.
    /// </summary>
    public static TrackpointXmlField CreateReadOnly(
        XName[] path,
        Func<Trackpoint, double, Trackpoint> set) =>
        new(
            path,
            (p, text) => ParseNumber(text) is { } value ? set(p, value) : p,
            _ => null);

    /// <summary>
    /// Time is taken from and written as the element's text.
    /// </summary>
    public static TrackpointXmlField CreateTime(XName name) =>
        new(
            [name],
            (p, text) => ParseTime(text) is { } value ? p with { Time = value } : p,
            p => p.Time is { } value ? FormatTime(value) : null);

    /// <summary>
    /// InvariantCulture so a number reads the same regardless of the machine's locale and its
    /// decimal separator. Values that are not finite are treated as absent.
    /// </summary>
    public static double? ParseNumber(string text) =>
        double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) &&
        double.IsFinite(value)
            ? value
            : null;

    /// <summary>
    /// Parsed in the invariant culture; a time written without a zone is taken as UTC, and the
    /// result is always in UTC.
    /// </summary>
    public static DateTime? ParseTime(string text) =>
        DateTimeOffset.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var time)
            ? time.UtcDateTime
            : null;

    /// <summary>
    /// The value is formatted as given with a literal Z and no fractional seconds, so the caller
    /// must pass UTC and sub-second precision is lost.
    /// </summary>
    public static string FormatTime(DateTime utc) =>
        utc.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
}
