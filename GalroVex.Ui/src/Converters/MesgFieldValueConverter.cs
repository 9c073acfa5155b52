using System.Globalization;
using Avalonia.Data.Converters;
using Dynastream.Fit;
using GalroVex.Ui.ViewModels;

namespace GalroVex.Ui.Converters;

/// <summary>Shows a message's field, named by the parameter, as text, pretty or not.</summary>
public class MesgFieldValueConverter(bool prettify) : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is Mesg mesg && parameter is string name ? MessageWrapper.GetText(mesg, name, prettify, culture) : null;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
