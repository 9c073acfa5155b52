using GalroVex.Data.Fit;
using GalroVex.Data.Thumbnails;
using GalroVex.Data.Tracks;
using GalroVex.Model;
using ReactiveUI.Builder;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class ThumbnailTests
{
    // An open file watches its properties through ReactiveUI, which the program sets up at start.
    static ThumbnailTests() => RxAppBuilder.CreateReactiveUIBuilder().WithCoreServices().BuildApp();

    [Fact]
    public void A_fit_activity_gives_every_thumbnail_with_long_lines_cut_to_100_points()
    {
        // 250 records are more than MaxPoints, so every line is cut down.
        var thumbnail = ActivityThumbnail.From(BuildFit(records: 250));

        var track = Assert.IsType<Thumbnail.GpsTrack>(thumbnail.Choose(ThumbnailType.GpsTrack));
        Assert.Equal(ActivityThumbnail.MaxPoints, track.Points.Count);
        // Y holds the negated latitude, and the first and last points are kept exactly.
        Assert.Equal(-Latitude(0), track.Points[0].Y, 6);
        Assert.Equal(-Latitude(249), track.Points[^1].Y, 6);
        var heartRate = Assert.IsType<Thumbnail.HeartRate>(thumbnail.Choose(ThumbnailType.HeartRate));
        Assert.Equal(ActivityThumbnail.MaxPoints, heartRate.Points.Count);
        // The first bucket averages the heart rates of seconds 0 to 2: 120, 121 and 122.
        Assert.Equal((1, 121), (heartRate.Points[0].X, heartRate.Points[0].Y));
        Assert.IsType<Thumbnail.LapTimes>(thumbnail.Choose(ThumbnailType.LapTimes));
        Assert.IsType<Thumbnail.PaceSpeed>(thumbnail.Choose(ThumbnailType.PaceSpeed));
        // A run without positions falls back to its speed line.
        Assert.IsType<Thumbnail.PaceSpeed>(ActivityThumbnail.From(BuildFit(positions: false)).Choose(ThumbnailType.GpsTrack));
        // None chooses no thumbnail.
        Assert.Null(thumbnail.Choose(ThumbnailType.None));
    }

    [Fact]
    public void A_track_without_speed_falls_back_to_its_lap_times()
    {
        // The TCX points carry no speed.
        var thumbnail = ActivityThumbnail.From(Ok(TcxReader.Read(BuildTcx(laps: 2))));

        // 20 points are under the limit, so none are cut.
        Assert.Equal(20, Assert.IsType<Thumbnail.GpsTrack>(thumbnail.Choose(ThumbnailType.GpsTrack)).Points.Count);
        var laps = Assert.IsType<Thumbnail.LapTimes>(thumbnail.Choose(ThumbnailType.PaceSpeed));
        Assert.Equal(Start, laps.Start);
        // Bar starts are offsets from laps.Start.
        Assert.Equal([TimeSpan.Zero, TimeSpan.FromSeconds(10)], laps.Bars.Select(b => b.Start));
    }

    [Fact]
    public async Task A_stored_activity_loads_its_thumbnail_again_when_its_version_changes()
    {
        // The folder is deleted in the finally block even when an assertion fails.
        var folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var files = new FileService(folder);
            var act = new Activity { Name = "Run", StartTime = Start, Version = new FileVersion("run.fit", BuildFit().GetBytes()) };
            Assert.True(await files.CreateAsync(act));
            var file = files.GetFile(Assert.IsType<Activity>(await files.ReadAsync(act.Id!)));
            var thumbnails = new ThumbnailService(files);

            var repo = thumbnails.GetOrAddRepo(file);
            var keys = new List<string?>();
            repo.PropertyChanged += (_, e) => keys.Add(e.PropertyName);

            // The same file gives the same repo.
            Assert.Same(repo, thumbnails.GetOrAddRepo(file));
            Assert.Equal(act.Version.Id, repo.Key);
            Assert.NotNull((await repo.LoadAsync(CancellationToken.None)).GpsTrack);
            await files.SaveVersionAsync(file, BuildFit(positions: false), UndoableAction.Repair);
            // Saving a new version raises exactly one change, for Key.
            Assert.Equal([nameof(IThumbnailRepo.Key)], keys);
            // The repo loads the new version, which has no positions.
            Assert.Null((await repo.LoadAsync(CancellationToken.None)).GpsTrack);
        }
        finally
        {
            Directory.Delete(folder, recursive: true);
        }
    }
}
