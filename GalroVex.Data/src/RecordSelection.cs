using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroVex.Data;

// The time range over which analysis visualizes.
// RecordSelection is None or Range.
public abstract record RecordSelection
{
    /// <summary>
    /// Orders the ends, so Create(7, 3) gives First 3 and Last 7.
    /// </summary>
    public static Range Create(int a, int b) => new(Math.Min(a, b), Math.Max(a, b));

    /// <summary>
    /// The range of records falling within from and to, inclusive —
    /// nearest record when none falls within.
    /// </summary>
    public static Range CreateBetween(IReadOnlyList<DateTime> times, DateTime from, DateTime to)
    {
        // Assumes times ascend only through taking the first and last matches as the span ends.
        List<int> inRange = [.. Enumerable.Range(0, times.Count).Where(i => times[i] >= from && times[i] <= to)];
        if (inRange.Count > 0)
            return Create(inRange[0], inRange[^1]);
        // Nearness is measured against from alone; with an empty list the range
        // is 0 to 0.
        if (times.Count == 0)
            return Create(0, 0);
        int nearest = Enumerable.Range(0, times.Count).MinBy(i => Math.Abs((times[i] - from).Ticks));
        return Create(nearest, nearest);
    }

    /// <summary>
    /// Returns an empty list for None or for a range outside the items.
    /// </summary>
    public IReadOnlyList<T> GetSelected<T>(IReadOnlyList<T> items) =>
        this is Range range && range.First >= 0 && range.Last < items.Count
            ? items.Skip(range.First).Take(range.Last - range.First + 1).ToList()
            : new List<T>();

    public sealed record None : RecordSelection;

    public sealed record Range : RecordSelection
    {
        public int First { get; }
        public int Last { get; }
        internal Range(int first, int last)
        {
            First = first;
            Last = last;
        }
    }
}
