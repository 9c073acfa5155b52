using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using GalroVex.Model.Workouts;

namespace GalroVex.Ui.Converters;

/// <summary>
/// Shows a distance and reads an edited text back. Text that is no distance is refused with
/// the parser's message.
/// </summary>
public class DistanceToStringValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Distance)?.ToString();

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            return new Distance(value as string ?? "");
        }
        catch (FormatException e)
        {
            return new BindingNotification(e, BindingErrorType.DataValidationError);
        }
    }
}
