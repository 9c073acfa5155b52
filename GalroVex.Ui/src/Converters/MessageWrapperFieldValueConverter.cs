using System.Globalization;
using Avalonia.Data.Converters;
using GalroVex.Ui.ViewModels;

namespace GalroVex.Ui.Converters;

/// <summary>The value of a row's field, named by the parameter, as the drop-down names it.</summary>
public class MessageWrapperFieldValueConverter(MessageWrapper wrapper, bool prettify) : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        parameter is string name ? MessageWrapper.GetText(wrapper.Mesg, name, prettify, culture) : null;

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
