using System.Globalization;
using Avalonia.Data.Converters;

namespace GalroVex.Ui.Converters;

/// <summary>Shows a time span and reads one back from text.</summary>
public class TimeSpanToStringValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as TimeSpan?)?.ToString(null, culture);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        TimeSpan.Parse(value as string ?? "", culture);
}
