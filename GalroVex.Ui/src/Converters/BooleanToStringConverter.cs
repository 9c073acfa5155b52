using System.Globalization;
using Avalonia.Data.Converters;

namespace GalroVex.Ui.Converters;

/// <summary>Shows true as "Active" and false as the parameter's text, e.g. "Signed out".</summary>
public class BooleanToStringConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is true ? "Active" : parameter;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
