using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using GalroVex.Model.Workouts;
using Units;

namespace GalroVex.Ui.Converters;

/// <summary>
/// Shows a speed, in full precision when the parameter is true (the text to edit), and reads an
/// edited text back. Text that is no speed is refused with the message of its parsing.
/// </summary>
public class SpeedToStringValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Speed)?.ToString(parameter is true);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            var speed = new Speed(value as string ?? "");
            // A length or an angle is no speed: converting it throws.
            speed.Convert(Unit.MetersPerSecond);
            return speed;
        }
        catch (Exception e) when (e is FormatException or ArgumentException)
        {
            return new BindingNotification(new DataValidationException(e.Message), BindingErrorType.DataValidationError);
        }
    }
}
