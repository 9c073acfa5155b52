/*
 * Sums, maximizes, minimizes or weight-averages a value read from each item, doing the arithmetic
 * in double through Cast and casting the result back.
 */
using GalroVex.Model.Extensions;

namespace GalroVex.Model.Data;

public abstract class Aggregator<TAgg>(IEnumerable<TAgg> toAggregate, double totalWeight, Func<TAgg, double> getOneWeight)
{
    protected readonly IEnumerable<TAgg> _toAggregate = toAggregate;
    protected double _totalWeight = totalWeight;

    protected Func<TAgg, double> _getOneWeight = getOneWeight;

    public TResult GetSum<TResult>(Func<TAgg, TResult> getValue) => apply(getValue, Enumerable.Sum);

    public TResult GetMax<TResult>(Func<TAgg, TResult> getValue) => apply(getValue, Enumerable.Max);

    public TResult GetMin<TResult>(Func<TAgg, TResult> getValue) => apply(getValue, Enumerable.Min);

    public TResult? GetWeightedAvg<TResult>(Func<TAgg, TResult> getValue)
    {
        // A zero total weight returns default instead of dividing by zero.
        if (this._totalWeight == 0)
            return default(TResult);
        // Each weight is divided by the total given to the constructor: weights 1 and 3, total 4,
        // values 10 and 20 give 17.5.
        double? sum = this._toAggregate.Select(l => this._getOneWeight(l) / this._totalWeight * getValue(l).Cast<TResult, double>()).Sum();
        if (!sum.HasValue)
            return default(TResult);
        return sum.Value.Cast<double, TResult>();
    }

    /// <summary>
    /// Max and Min throw on an empty sequence.
    /// </summary>
    TResult apply<TResult>(Func<TAgg, TResult> getValue, Func<IEnumerable<double>, double> func) => func(_toAggregate.Select(l => getValue(l).Cast<TResult, double>())).Cast<double, TResult>();
}
