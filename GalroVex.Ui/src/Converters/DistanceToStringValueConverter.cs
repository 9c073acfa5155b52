using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using GalroVex.Model.Workouts;
using Units;

namespace GalroVex.Ui.Converters;

/// <summary>
/// Shows a distance and reads an edited text back. Text that is no distance is refused with
/// the message of its parsing.
/// </summary>
public class DistanceToStringValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Distance)?.ToString();

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            var distance = new Distance(value as string ?? "");
            // A speed or an angle is no distance: converting it throws.
            distance.Meters();
            return distance;
        }
        catch (Exception e) when (e is FormatException or ArgumentException)
        {
            return new BindingNotification(new DataValidationException(e.Message), BindingErrorType.DataValidationError);
        }
    }
}
