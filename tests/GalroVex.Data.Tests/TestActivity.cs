using System.Globalization;
using System.Text;
using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using DateTime = System.DateTime;

namespace GalroVex.Data.Tests;

/// <summary>
/// Builds the small activities the tests read: a FIT one through the SDK stand-in's typed messages
/// and 004's <see cref="FitFile"/>, and GPX and TCX ones as text. Record i lies i seconds and 3i
/// meters after the start, at 47° + i·0.0001° north, 8° east, with a heart rate of 120 + i % 20.
/// </summary>
internal static class TestActivity
{
    /// <summary>
    /// The kind is UTC, so conversions to FIT time do not shift it.
    /// </summary>
    public static readonly DateTime Start = new(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);

    public static double Latitude(int i) => 47 + i * 0.0001;

    public const double Longitude = 8;

    /// <summary>
    /// Heart rate cycles through 120–139.
    /// </summary>
    public static byte HeartRate(int i) => (byte)(120 + i % 20);

    /// <summary>One session with one lap, timer events around the records, and the activity.</summary>
    public static FitFile BuildFit(int records = 60, bool positions = true, DateTime? start = null)
    {
        var t0 = start ?? Start;
        // The last record lies records − 1 seconds on: 59 s for 60 records.
        var end = t0.AddSeconds(records - 1);
        var fit = new FitFile();

        var fileId = new FileIdMesg();
        fileId.SetType(Dynastream.Fit.File.Activity);
        fileId.SetManufacturer(255);
        fileId.SetTimeCreated(new Dynastream.Fit.DateTime(t0));
        fit.Add(fileId);
        // One start event before the records and one stop-all after them give the two timer events
        // the tests count.
        fit.Add(Timer(t0, EventType.Start));
        for (var i = 0; i < records; i++)
        {
            var record = new RecordMesg();
            record.SetTimestamp(new Dynastream.Fit.DateTime(t0.AddSeconds(i)));
            if (positions)
            {
                record.SetPositionLat(Latitude(i).ToSemicircles());
                record.SetPositionLong(Longitude.ToSemicircles());
            }
            // 3 m per record matches the 3 m/s speed at one record a second.
            record.SetDistance(3f * i);
            record.SetEnhancedSpeed(3f);
            record.SetHeartRate(HeartRate(i));
            fit.Add(record);
        }
        fit.Add(Timer(end, EventType.StopAll));

        var lap = new LapMesg();
        lap.SetMessageIndex(0);
        lap.SetStartTime(new Dynastream.Fit.DateTime(t0));
        lap.SetTimestamp(new Dynastream.Fit.DateTime(end));
        // Totals run from the first record to the last: 59 s and 3 · 59 = 177 m for 60 records.
        lap.SetTotalElapsedTime(records - 1);
        lap.SetTotalTimerTime(records - 1);
        lap.SetTotalDistance(3f * (records - 1));
        lap.SetSport(Sport.Running);
        fit.Add(lap);

        var session = new SessionMesg();
        session.SetMessageIndex(0);
        session.SetStartTime(new Dynastream.Fit.DateTime(t0));
        session.SetTimestamp(new Dynastream.Fit.DateTime(end));
        session.SetTotalElapsedTime(records - 1);
        session.SetTotalTimerTime(records - 1);
        session.SetTotalDistance(3f * (records - 1));
        session.SetSport(Sport.Running);
        session.SetFirstLapIndex(0);
        session.SetNumLaps(1);
        fit.Add(session);

        var activity = new ActivityMesg();
        // No local timestamp is set; tests that need a sound file set it themselves.
        activity.SetTimestamp(new Dynastream.Fit.DateTime(end));
        activity.SetTotalTimerTime(records - 1);
        activity.SetNumSessions(1);
        fit.Add(activity);
        return fit;
    }

    /// <summary>
    /// A 25 m pool swim: one lap per array, each lap's lengths back to back from <see cref="Start"/>
    /// (a length without strokes is a rest, the others freestyle), and a record every 10 s.
    /// </summary>
    public static FitFile BuildPoolSwim(params (int Seconds, int? Strokes)[][] laps)
    {
        // The swim ends after the seconds of every length, rests included.
        var end = Start.AddSeconds(laps.SelectMany(l => l).Sum(l => l.Seconds));
        var fit = new FitFile();
        var fileId = new FileIdMesg();
        fileId.SetType(Dynastream.Fit.File.Activity);
        fileId.SetTimeCreated(new Dynastream.Fit.DateTime(Start));
        fit.Add(fileId);
        fit.Add(Timer(Start, EventType.Start));
        // Records fall every 10 s up to and including the end, so 95 s gives records at 0 to 90 s.
        for (var t = Start; t <= end; t = t.AddSeconds(10))
        {
            var record = new RecordMesg();
            record.SetTimestamp(new Dynastream.Fit.DateTime(t));
            record.SetHeartRate(HeartRate((int)(t - Start).TotalSeconds));
            fit.Add(record);
        }

        var at = Start;
        // Length indexes run across all laps, so a lap's first length index is the number of
        // lengths before it.
        ushort lengths = 0;
        for (var i = 0; i < laps.Length; i++)
        {
            var lap = new LapMesg();
            lap.SetMessageIndex((ushort)i);
            lap.SetStartTime(new Dynastream.Fit.DateTime(at));
            lap.SetFirstLengthIndex(lengths);
            lap.SetNumLengths((ushort)laps[i].Length);
            foreach (var (seconds, strokes) in laps[i])
            {
                var length = new LengthMesg();
                length.SetMessageIndex(lengths++);
                length.SetStartTime(new Dynastream.Fit.DateTime(at));
                // Each length starts where the previous one ended, so laps follow each other with
                // no gap.
                at = at.AddSeconds(seconds);
                length.SetTimestamp(new Dynastream.Fit.DateTime(at));
                length.SetTotalElapsedTime(seconds);
                length.SetTotalTimerTime(seconds);
                length.SetEvent(Event.Length);
                length.SetEventType(EventType.Stop);
                length.SetLengthType(strokes is null ? LengthType.Idle : LengthType.Active);
                if (strokes is { } count)
                {
                    // For example, 25 m in 25 s is 1 m/s.
                    length.SetAvgSpeed(25f / seconds);
                    length.SetFieldValue(LengthMesg.FieldDefNum.TotalStrokes, (ushort)count);
                    length.SetFieldValue(LengthMesg.FieldDefNum.SwimStroke, (byte)SwimStroke.Freestyle);
                }
                fit.Add(length);
            }

            // The lap lasts from its start to the end of its last length.
            var elapsed = (float)(at - lap.GetStartTime()!.GetDateTime()).TotalSeconds;
            lap.SetTimestamp(new Dynastream.Fit.DateTime(at));
            lap.SetTotalElapsedTime(elapsed);
            lap.SetTotalTimerTime(elapsed);
            // Rests add no distance: two swum lengths and one rest make 50 m.
            lap.SetTotalDistance(25f * laps[i].Count(l => l.Strokes is not null));
            lap.SetSport(Sport.Swimming);
            lap.SetSubSport(SubSport.LapSwimming);
            fit.Add(lap);
        }
        fit.Add(Timer(end, EventType.StopAll));

        var session = new SessionMesg();
        session.SetMessageIndex(0);
        session.SetStartTime(new Dynastream.Fit.DateTime(Start));
        session.SetTimestamp(new Dynastream.Fit.DateTime(end));
        session.SetTotalElapsedTime((float)(end - Start).TotalSeconds);
        session.SetTotalTimerTime((float)(end - Start).TotalSeconds);
        session.SetSport(Sport.Swimming);
        session.SetSubSport(SubSport.LapSwimming);
        session.SetTotalDistance(25f * laps.SelectMany(l => l).Count(l => l.Strokes is not null));
        session.SetPoolLength(25);
        session.SetPoolLengthUnit(DisplayMeasure.Metric);
        session.SetFirstLapIndex(0);
        session.SetNumLaps((ushort)laps.Length);
        fit.Add(session);
        return fit;
    }

    public static EventMesg Timer(DateTime at, EventType type)
    {
        var e = new EventMesg();
        e.SetTimestamp(new Dynastream.Fit.DateTime(at));
        e.SetEvent(Event.Timer);
        e.SetEventType(type);
        return e;
    }

    /// <summary>A GPX running track of <paramref name="points"/> points, timed or not.</summary>
    public static byte[] BuildGpx(int points = 20, bool timed = true)
    {
        var text = new StringBuilder("""
            <?xml version="1.0" encoding="UTF-8"?>
            <gpx version="1.1" creator="Test" xmlns="http://www.topografix.com/GPX/1/1" xmlns:gpxtpx="http://www.garmin.com/xmlschemas/TrackPointExtension/v1">
            <trk><type>running</type><trkseg>
            """);
        for (var i = 0; i < points; i++)
        {
            // Numbers are formatted with the invariant culture, so the decimal point is always a
            // '.'.
            text.Append(Invariant($"<trkpt lat=\"{Latitude(i)}\" lon=\"{Longitude}\"><ele>400</ele>"));
            if (timed)
                text.Append($"<time>{Start.AddSeconds(i):yyyy-MM-ddTHH:mm:ssZ}</time>");
            text.Append($"<extensions><gpxtpx:TrackPointExtension><gpxtpx:hr>{HeartRate(i)}</gpxtpx:hr></gpxtpx:TrackPointExtension></extensions></trkpt>");
        }
        return Encoding.UTF8.GetBytes(text.Append("</trkseg></trk></gpx>").ToString());
    }

    /// <summary>A TCX running activity of <paramref name="laps"/> laps of ten timed points each.</summary>
    public static byte[] BuildTcx(int laps = 2)
    {
        var text = new StringBuilder($"""
            <?xml version="1.0" encoding="UTF-8"?>
            <TrainingCenterDatabase xmlns="http://www.garmin.com/xmlschemas/TrainingCenterDatabase/v2">
            <Activities><Activity Sport="Running"><Id>{Start:yyyy-MM-ddTHH:mm:ssZ}</Id>
            """);
        // i carries across laps, so each lap's points continue the times and distances: the second
        // lap starts at 10 s and 30 m.
        for (int lap = 0, i = 0; lap < laps; lap++)
        {
            // Every lap declares 10 s and 30 m whatever its points say.
            text.Append($"<Lap StartTime=\"{Start.AddSeconds(i):yyyy-MM-ddTHH:mm:ssZ}\"><TotalTimeSeconds>10</TotalTimeSeconds><DistanceMeters>30</DistanceMeters>");
            text.Append("<Intensity>Active</Intensity><TriggerMethod>Manual</TriggerMethod><Track>");
            for (var end = i + 10; i < end; i++)
            {
                text.Append($"<Trackpoint><Time>{Start.AddSeconds(i):yyyy-MM-ddTHH:mm:ssZ}</Time>");
                text.Append(Invariant($"<Position><LatitudeDegrees>{Latitude(i)}</LatitudeDegrees><LongitudeDegrees>{Longitude}</LongitudeDegrees></Position>"));
                text.Append($"<DistanceMeters>{3 * i}</DistanceMeters><HeartRateBpm><Value>{HeartRate(i)}</Value></HeartRateBpm></Trackpoint>");
            }
            text.Append("</Track></Lap>");
        }
        return Encoding.UTF8.GetBytes(text.Append("</Activity></Activities></TrainingCenterDatabase>").ToString());
    }

    private static string Invariant(FormattableString text) => text.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// A failed result fails the test and includes its error in the message.
    /// </summary>
    public static T Ok<T, TError>(Result<T, TError> result) =>
        result.TryGetValue(out var value, out var error) ? value : throw new Xunit.Sdk.XunitException($"Failed: {error}");
}

/// <summary>Keeps every progress report, synchronously and in order.</summary>
internal sealed class Reports : IProgress<double>
{
    public List<double> Values { get; } = [];

    /// <summary>
    /// Unlike Progress&lt;T&gt;, nothing is posted to a synchronization context, so Values is
    /// complete when the read returns.
    /// </summary>
    public void Report(double value) => Values.Add(value);
}
