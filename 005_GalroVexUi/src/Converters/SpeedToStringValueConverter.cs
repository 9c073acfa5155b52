using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;
using GalroVex.Model.Workouts;

namespace GalroVex.Ui.Converters;

/// <summary>
/// Shows a speed, in full precision when the parameter is true (the text to edit), and reads an
/// edited text back. Text that is no speed is refused with the parser's message.
/// </summary>
public class SpeedToStringValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        (value as Speed)?.ToString(parameter is true);

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        try
        {
            return new Speed(value as string ?? "");
        }
        catch (FormatException e)
        {
            return new BindingNotification(e, BindingErrorType.DataValidationError);
        }
    }
}
