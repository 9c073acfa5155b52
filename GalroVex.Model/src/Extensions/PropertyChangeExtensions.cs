/*
 * Wraps ReactiveUI's ObservableForProperty so that it accepts only a lambda reading one property
 * directly from its parameter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using ReactiveUI;

namespace GalroVex.Model.Extensions;

public static class PropertyChangeExtensions
{
    [UnconditionalSuppressMessage("Trimming", "IL2026",
        Justification = "ReactiveUI reads the property by reflection. The lambda's expression tree references the property's getter, so the trimmer keeps it.")]
    public static IObservable<IObservedChange<TSender, TValue>> ObserveChanges<TSender, TValue>(
        this TSender sender,
        Expression<Func<TSender, TValue>> property)
    {
        var exp = property.Body as MemberExpression;

        // Rejects chains such as x => x.A.B, whose inner Expression isn't the parameter, and
        // bodies that aren't member reads at all.
        if (exp is not { Expression: ParameterExpression })
        {
            throw new ArgumentException("Must read one property of its parameter", nameof(property));
        }

        return sender.ObservableForProperty(property);
    }
}
