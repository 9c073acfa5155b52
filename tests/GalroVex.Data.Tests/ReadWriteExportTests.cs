using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Tracks;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class ReadWriteExportTests
{
    [Fact]
    public async Task ReadAsync_decodes_a_fit_file_and_reports_progress_on_the_way()
    {
        var progress = new Reports();

        // The reports must include values strictly between 0 and 100, and the last one must be
        // exactly 100.
        var read = Ok(await ActivityReader.ReadAsync(BuildFit(records: 600).GetBytes(), progress));

        Assert.Equal(FileFormat.Fit, read.Format);
        Assert.Empty(read.Recoveries);
        Assert.Equal(600, read.Fit.Records.Count);
        Assert.Equal(Start.AddSeconds(10), read.Fit.Records[10].InstantOfTime());
        Assert.Equal(HeartRate(10), read.Fit.Records[10].GetHeartRate());
        // The latitude is stored in semicircles, so it is compared in degrees to six places.
        Assert.Equal(Latitude(10), read.Fit.Records[10].GetPositionLat()!.Value.ToDegrees(), 6);
        Assert.Equal(Sport.Running, Assert.Single(read.Fit.Sessions).GetSport());
        Assert.Single(read.Fit.Laps);
        // The builder writes one start event and one stop-all event.
        Assert.Equal(2, read.Fit.GetTimerEvents().Count);
        Assert.Contains(progress.Values, p => p is > 0 and < 100);
        Assert.Equal(100, progress.Values[^1]);
    }

    [Fact]
    public async Task Chained_fit_files_read_as_one_activity_or_as_written()
    {
        using var stream = new MemoryStream();
        // Both files are written back to back into one stream.
        new Writer().Write([BuildFit(), BuildFit(start: Start.AddHours(1))], stream);
        var bytes = stream.ToArray();

        // ReadAsync joins the chained files into one activity; ReadAsWrittenAsync keeps each
        // file's own file id.
        var chained = Ok(await ActivityReader.ReadAsync(bytes)).Fit;
        var written = Ok(await ActivityReader.ReadAsWrittenAsync(bytes)).Fit;

        Assert.Equal(120, chained.Records.Count);
        Assert.Single(chained.Get<FileIdMesg>());
        Assert.Single(chained.Get<ActivityMesg>());
        // Each session points at its own lap after the laps are numbered across both files.
        Assert.Equal([0, 1], chained.Sessions.Select(s => (int)s.GetFirstLapIndex()!.Value));
        Assert.Equal(2, written.Get<FileIdMesg>().Count);
        // The start time comes from the first file in the chain.
        Assert.Equal(Start, await ActivityReader.ReadStartTimeAsync(bytes));
    }

    [Fact]
    public async Task A_fit_file_read_and_written_again_gives_the_same_bytes()
    {
        var bytes = BuildFit().GetBytes();

        var read = Ok(await ActivityReader.ReadAsync(bytes));

        // Reading and then writing leaves every byte unchanged, including the CRC.
        Assert.Equal(bytes, read.Fit.GetBytes());
    }

    [Fact]
    public async Task ReadAsync_converts_a_gpx_track_to_fit()
    {
        var read = Ok(await ActivityReader.ReadAsync(BuildGpx(points: 20)));

        Assert.Equal(FileFormat.Gpx, read.Format);
        Assert.Equal(20, read.Fit.Records.Count);
        Assert.Equal(Start.AddSeconds(19), read.Fit.Records[^1].InstantOfTime());
        Assert.Equal(HeartRate(19), read.Fit.Records[^1].GetHeartRate());
        Assert.Equal(Latitude(19), read.Fit.Records[^1].GetPositionLat()!.Value.ToDegrees(), 6);
        Assert.Equal(Sport.Running, Assert.Single(read.Fit.Sessions).GetSport());
    }

    [Fact]
    public async Task ReadAsync_converts_a_tcx_activity_to_fit_with_its_laps()
    {
        var read = Ok(await ActivityReader.ReadAsync(BuildTcx(laps: 2)));

        Assert.Equal(FileFormat.Tcx, read.Format);
        Assert.Equal(20, read.Fit.Records.Count);
        // The second lap starts at its tenth point, 10 s in.
        Assert.Equal([Start, Start.AddSeconds(10)], read.Fit.Laps.Select(l => l.Start()));
        // Each lap keeps the 30 m it declares in the TCX, not a sum of its points.
        Assert.All(read.Fit.Laps, l => Assert.Equal(30, l.GetTotalDistance()));
        Assert.Equal(Sport.Running, Assert.Single(read.Fit.Sessions).GetSport());
        // The last point's distance is 3 · 19 = 57 m.
        Assert.Equal(57, read.Fit.Records[^1].GetDistance());
    }

    [Fact]
    public async Task A_track_without_timestamps_needs_them_added_before_it_converts()
    {
        // The failure carries the parsed track, so timestamps can be added and the track converted
        // without reading it again.
        var failure = Assert.IsType<ReadFailure.NoTimestamps>(
            (await ActivityReader.ReadAsync(BuildGpx(points: 5, timed: false))).Match<ReadFailure?>(_ => null, f => f));

        // Points get a fixed 2 s step from Start: 0, 2, 4, 6 and 8 s.
        var timed = Timing.AddTimestamps(failure.Track, Start, new Timing.FixedInterval(TimeSpan.FromSeconds(2)));
        var fit = Ok(TrackConverter.ConvertToFit(timed)).Fit;

        Assert.Equal(FileFormat.Gpx, failure.Format);
        Assert.Equal(Enumerable.Range(0, 5).Select(i => Start.AddSeconds(2 * i)), fit.Records.Select(r => r.InstantOfTime()));
    }

    [Fact]
    public async Task Gpx_is_offered_for_export_only_with_positions()
    {
        var withPositions = BuildFit().GetBytes();
        var without = BuildFit(positions: false).GetBytes();

        Assert.Equal(FileFormat.All, await Exporter.GetFormatsAsync(withPositions));
        // Without positions, GPX is left out of the offer.
        Assert.Equal([FileFormat.Fit, FileFormat.Tcx], await Exporter.GetFormatsAsync(without));
        // Asking for GPX anyway returns the NoPositions message.
        Assert.Equal(Exporter.NoPositions, (await Exporter.GetBytesAsync(without, FileFormat.Gpx)).Match(_ => "", e => e));
    }

    [Theory]
    [InlineData("fit")]
    [InlineData("tcx")]
    [InlineData("gpx")]
    public async Task An_export_reads_back_as_the_same_activity(string key)
    {
        var format = FileFormat.FindByKey(key)!;

        var exported = Ok(await Exporter.GetBytesAsync(BuildFit().GetBytes(), format));
        var read = Ok(await ActivityReader.ReadAsync(exported));

        // The exported bytes are detected as the requested format.
        Assert.Equal(format, FileFormat.Detect(exported));
        Assert.Equal(60, read.Fit.Records.Count);
        var last = read.Fit.Records[^1];
        Assert.Equal(Start.AddSeconds(59), last.InstantOfTime());
        Assert.Equal(HeartRate(59), last.GetHeartRate());
        Assert.Equal(Latitude(59), last.GetPositionLat()!.Value.ToDegrees(), 6);
        Assert.Equal(Sport.Running, Assert.Single(read.Fit.Sessions).GetSport());
    }
}
