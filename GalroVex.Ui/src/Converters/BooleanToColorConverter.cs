using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace GalroVex.Ui.Converters;

/// <summary>Shows true and false as two brushes, e.g. a selected item's border.</summary>
public class BooleanToColorConverter : IValueConverter
{
    /// <summary>Green and red unless set, as SettingsView's status dots use them.</summary>
    public IBrush? TrueColor { get; set; } = Brushes.LimeGreen;

    public IBrush? FalseColor { get; set; } = Brushes.Red;

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is true ? TrueColor : FalseColor;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
