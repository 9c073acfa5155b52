/*
 * Cleanup kinds that ComputeChanges switches on. Each supplies a Name and a NothingFound text, and
 * Smooth carries the window whose half is searched on each side of a record.
 */
namespace GalroVex.Data.Fit.Edits;

public abstract record Cleanup
{
    public sealed record RemoveSpikes : Cleanup
    {
        public override string Name => "Remove spikes";
        public override string NothingFound => "No spikes found";
    }

    public sealed record Smooth(TimeSpan Window) : Cleanup
    {
        public override string Name => "Smooth";
        public override string NothingFound => "Nothing to smooth";
    }

    public sealed record Flatten : Cleanup
    {
        public override string Name => "Flatten";
        public override string NothingFound => "Please make a selection on the chart";
    }

    public abstract string Name { get; }
    public abstract string NothingFound { get; }
}
