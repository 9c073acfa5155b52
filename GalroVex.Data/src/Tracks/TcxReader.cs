/*
 * Builds a Track from TCX XML through start, text and end callbacks. Activity elements open and
 * close sessions, Lap elements open and close laps, and Track elements inside a lap open and close
 * segments. While a lap is open, text is matched against lap total setters by its path relative to
 * the Lap. Outside a lap, text only supplies a start hint and a creator name.
 */
using Dynastream.Fit;
using GalroVex.Model;

namespace GalroVex.Data.Tracks;

/// <summary>TCX values and enum names.</summary>
internal sealed class TcxNames<T>(params (T Value, string Name)[] pairs) where T : struct, Enum
{
    /// <summary>
    /// Parse returns the first value whose name matches exactly, with case and whitespace counted,
    /// or null when none matches. GetName does the reverse lookup and also returns null for a null
    /// value.
    /// </summary>
    public T? Parse(string? name) => pairs.Where(p => p.Name == name).Select(p => (T?)p.Value).FirstOrDefault();
    public string? GetName(T? value) => value is { } v ? pairs.Where(p => EqualityComparer<T>.Default.Equals(p.Value, v)).Select(p => p.Name).FirstOrDefault() : null;
}

internal static class TcxNames
{
    /// <summary>
    /// Only running and cycling are mapped, so ParseSport turns any other or missing sport name
    /// into Sport.Generic.
    /// </summary>
    public static readonly TcxNames<Sport> Sports = new((Sport.Running, "Running"), (Sport.Cycling, "Biking"));
    public static readonly TcxNames<Intensity> Intensities = new((Intensity.Active, "Active"), (Intensity.Rest, "Resting"));
    public static readonly TcxNames<LapTrigger> Triggers = new((LapTrigger.Manual, "Manual"), (LapTrigger.Distance, "Distance"),
        (LapTrigger.PositionLap, "Location"), (LapTrigger.Time, "Time"));
}

/// <summary>Reads Garmin TCX activities.</summary>
public sealed class TcxReader : TrackXmlReader
{
    protected override string PointName => "Trackpoint";
    /// <summary>
    /// Holds the index of the open Lap element in the path, or -1 when no lap is open.
    /// </summary>
    private int _lapDepth = -1;

    private TcxReader() : base(TcxTrackpointFields.All) { }

    /// <summary>
    /// Each call builds a new reader because _lapDepth holds per-document state, and the private
    /// constructor enforces this.
    /// </summary>
    public static Result<Track, string> Read(byte[] bytes, IProgress<double>? progress = null) => new TcxReader().ReadAll(bytes, progress);

    protected override void HandleStart(IReadOnlyList<string> path, Func<string, string?> attribute)
    {
        switch (path[^1])
        {
            case "Activity":
                Builder.StartSession(ParseSport(attribute("Sport")));
                break;
            case "Lap":
                Builder.StartLap(new LapTotals { StartTime = attribute("StartTime") is { } s ? TrackpointXmlField.ParseTime(s) : null });
                // For the path TrainingCenterDatabase/Activities/Activity/Lap this stores 3, the
                // Lap element's index.
                _lapDepth = path.Count - 1;
                break;
            case "Track" when _lapDepth >= 0:
                Builder.StartSegment();
                break;
        }
    }

    private static readonly Dictionary<string, Func<LapTotals, string, LapTotals>> LapFields = new()
    {
        ["TotalTimeSeconds"] = (t, s) => t with { TotalSeconds = TrackpointXmlField.ParseNumber(s) },
        ["DistanceMeters"] = (t, s) => t with { Meters = TrackpointXmlField.ParseNumber(s) },
        ["MaximumSpeed"] = (t, s) => t with { MaxSpeed = TrackpointXmlField.ParseNumber(s) },
        ["Calories"] = (t, s) => t with { Calories = TrackpointXmlField.ParseNumber(s) },
        ["AverageHeartRateBpm/Value"] = (t, s) => t with { AverageHeartRate = TrackpointXmlField.ParseNumber(s) },
        ["MaximumHeartRateBpm/Value"] = (t, s) => t with { MaxHeartRate = TrackpointXmlField.ParseNumber(s) },
        ["Intensity"] = (t, s) => t with { Intensity = TcxNames.Intensities.Parse(s.Trim()) },
        ["TriggerMethod"] = (t, s) => t with { Trigger = TcxNames.Triggers.Parse(s.Trim()) },
    };

    protected override void HandleText(IReadOnlyList<string> path, string text)
    {
        if (_lapDepth >= 0)
        {
            // Joins the element names below the Lap. For example, text in
            // Lap/AverageHeartRateBpm/Value gives the key "AverageHeartRateBpm/Value", while
            // trackpoint text such as "Track/Trackpoint/Time" matches no key and is ignored here.
            var relative = string.Join('/', path.Skip(_lapDepth + 1));
            if (LapFields.TryGetValue(relative, out var set))
            {
                Builder.SetTotals(t => set(t, text));
            }
        }
        else if (EndsWith(path, ["Activity", "Id"]) && StartHint is null)
        {
            // Only the first Activity Id seen outside a lap sets StartHint; later ones are
            // skipped.
            StartHint = TrackpointXmlField.ParseTime(text);
        }
        else if (EndsWith(path, ["Activity", "Creator", "Name"]) && Creator is null)
        {
            // As with StartHint, only the first creator name is kept.
            Creator = text.Trim();
        }
    }

    protected override void HandleEnd(IReadOnlyList<string> path)
    {
        switch (path[^1])
        {
            case "Activity":
                Builder.EndSession();
                break;
            // Checking the depth stops a Lap element at another depth from closing the lap.
            // Resetting to -1 sends later text back to the activity branches and stops Track
            // handling outside laps.
            case "Lap" when path.Count - 1 == _lapDepth:
                Builder.EndLap();
                _lapDepth = -1;
                break;
            case "Track" when _lapDepth >= 0:
                Builder.EndSegment();
                break;
        }
    }

    public static Sport ParseSport(string? sport) => TcxNames.Sports.Parse(sport) ?? Sport.Generic;
}
