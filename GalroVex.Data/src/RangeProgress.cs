using System;

namespace GalroVex.Data;

// IProgress<double> takes 0-100; this maps 0-100 reports into the band
// [from, to] of an outer 0-100 progress
internal sealed class RangeProgress(IProgress<double>? inner, double from, double to) : IProgress<double>
{
    private readonly IProgress<double>? inner = inner;
    private readonly double from = from;
    private readonly double to = to;
    private int _reported = -1;

    public void Report(double percent)
    {
        // Example: with from 20 and to 60, an inner 50 maps to 20 + 40 * 0.5 = 40.
        double overall = from + (to - from) * Math.Clamp(percent, 0.0, 100.0) / 100.0;
        // Forwards only when the whole-number percent rises, so equal or lower reports are
        // dropped.
        if ((int)overall <= _reported)
            return; // thousands of sub-percent steps don't need forwarding
        _reported = (int)overall;
        inner?.Report(overall);
    }

    /// <summary>
    /// An empty total counts as finished, avoiding a division by zero.
    /// </summary>
    public void Report(int done, int total) =>
        Report(total == 0 ? 100 : 100.0 * done / total);
}
