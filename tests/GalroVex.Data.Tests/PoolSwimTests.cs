using System.Collections.Immutable;
using Dynastream.Fit;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.PoolSwims;
using GalroVex.Model.PoolSwims;
using Units;
using DateTime = System.DateTime;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Data.Tests;

public class PoolSwimTests
{
    /// <summary>Laps of 0–170 s and 170–320 s; F30/20 is a 30 s freestyle length of 20 strokes, R a rest.</summary>
    public static FitFile BuildSwim() => BuildPoolSwim(
        [(30, 20), (30, 20), (30, 20), (60, 40), (20, null)],
        [(30, 20), (14, 10), (16, 10), (90, null)]);

    private static DateTime At(int seconds) => Start.AddSeconds(seconds);

    /// <summary>Each edit, and the swim's laps after it (F freestyle, B backstroke, ? no stroke, R rest).</summary>
    private static readonly (IPoolSwimEdit Edit, string Shape)[] Edits =
    [
        (new SplitLengthInHalfEdit(At(90)), "FFFFFR|FFFR"),
        (new MergeLengthsEdit([At(200), At(214)]), "FFFFFR|FFR"),
        (new ChangeStrokeEdit([At(170)], Stroke.Backstroke), "FFFFFR|BFR"),
        (new DeleteLengthsEdit([At(120)]), "FFFFR|BFR"),
        (new InsertLengthAtStartEdit(At(230)), "FFFFR|BF?R"),
        (new InsertLengthAtEndEdit(At(260)), "FFFFR|BF?R?"),
        (new MoveRestToOwnLapEdit(At(0)), "FFFF|R|BF?R?"),
        (new MoveRestsToOwnLapsEdit(), "FFFF|R|BF?|R|?"),
        (new SetSwimLapDistanceEdit(At(0), 75), "FFF|R|BF?|R|?"),
        (new ApplySuggestionsEdit(), "FFFF|R|BF?|R|?"),
        (new ChangePoolLengthEdit(new PoolLength(25, Unit.Yard)), "FFFF|R|BF?|R|?"),
    ];

    [Fact]
    public async Task Each_pool_swim_edit_is_written_to_the_file_and_reads_back()
    {
        var fit = BuildSwim();
        var swim = Read(fit);
        Assert.Equal("FFFFR|FFFR", Shape(swim));

        // Each edit goes to the file the previous one wrote, through its bytes.
        foreach (var (edit, shape) in Edits)
        {
            var edited = Ok(edit.Apply(swim));
            fit = Ok(await ActivityReader.ReadAsync(Ok(PoolSwimWriter.Write(fit, edited)).GetBytes())).Fit;
            var written = Read(fit);

            Assert.NotEqual(WithoutSources(swim), WithoutSources(edited));
            Assert.Equal(shape, Shape(written));
            Assert.Equal(WithoutSources(edited), WithoutSources(written));
            swim = written;
        }

        // 8 swimming lengths of 25 yd: the session and the last record carry the distance.
        Assert.Equal(8 * 22.86, Assert.Single(fit.Sessions).GetTotalDistance()!.Value, 2);
        Assert.Equal(8 * 22.86, fit.Records[^1].GetDistance()!.Value, 2);
        Assert.Equal(DisplayMeasure.Statute, fit.Sessions[0].GetPoolLengthUnit());
        // Each lap carries its own stroke count, and a lap split off with only rests carries none.
        Assert.Equal(swim.Laps.Select(l => (uint?)l.StrokeCount), fit.Laps.Select(l => l.GetTotalStrokes()));
    }

    private static PoolSwim Read(FitFile fit) => Assert.IsType<PoolSwimReading.Readable>(PoolSwimReader.Read(fit)).Saved;

    private static string Shape(PoolSwim swim) => string.Join("|", swim.Laps.Select(lap => string.Concat(lap.Lengths.Select(l => l switch
    {
        SwimLength.Active { Stroke: Stroke.Freestyle } => 'F',
        SwimLength.Active { Stroke: Stroke.Backstroke } => 'B',
        SwimLength.Active => '?',
        _ => 'R',
    }))));

    /// <summary>The swim without the message positions it was read from, which writing renumbers.</summary>
    private static PoolSwim WithoutSources(PoolSwim swim) => swim with
    {
        Laps = swim.Laps.Select(l => l with { SourceIndex = 0, Lengths = l.Lengths.Select(x => x with { SourceIndex = null }).ToImmutableList() })
            .ToImmutableList(),
    };
}
