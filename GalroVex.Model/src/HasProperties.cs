/*
 * Raises PropertyChanged for subclasses: Set stores a value only when the default equality
 * comparer finds it different, then notifies under the calling property's name; every overload
 * ends in the one that invokes the event.
 */
namespace GalroVex.Model;

using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>Implements property-changed notification.</summary>
public class HasProperties : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>Sets a field and notifies if the value changed.</summary>
    public bool Set<T>(ref T current, T newValue, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(current, newValue))
        {
            return false;
        }

        // Written before notifying, so handlers that read the property see the new value.
        current = newValue;
        NotifyPropertyChanged(propertyName);
        return true;
    }

    /// <summary>Notifies that these properties changed.</summary>
    public void NotifyPropertyChanged(params string[] propertyNames)
    {
        foreach (var propertyName in propertyNames)
        {
            // One event per name, in order; an empty array raises none.
            NotifyPropertyChanged(propertyName);
        }
    }

    public void NotifyPropertyChanged([CallerMemberName] string? propertyName = null) =>
        NotifyPropertyChanged(this, new(propertyName));

    /// <summary>Notifies that a property changed.</summary>
    public void NotifyPropertyChanged(object? sender, PropertyChangedEventArgs args) =>
        PropertyChanged?.Invoke(sender, args);

}
