using System.Globalization;
using System.Text;
using Dynastream.Fit;
using GalroVex.Model.Extensions;
using DateTime = System.DateTime;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// One message as a row of a message grid. Its cells find their field by column name: the
/// profile's field name, or "Field N" for a field the profile does not know.
/// </summary>
public class MessageWrapper(Mesg mesg)
{
    public Mesg Mesg { get; } = mesg;

    public static string FieldName(Field field) => field.Name == "unknown" ? $"Field {field.Num}" : field.Name;

    public static Field? FindField(Mesg mesg, string name) => mesg.Fields.FirstOrDefault(f => FieldName(f) == name);

    /// <summary>The profile's names for the values of the field's type; null when the profile has no such type.</summary>
    public static ProfileTypeInfo? TypeInfo(Field field) =>
        ProfileTypes.TryGet(field.ProfileType.ToString(), out var info) ? info : null;

    /// <summary>
    /// The field's values as text. Pretty text gives a value's name, a time as a local date and a
    /// latitude or longitude in degrees.
    /// </summary>
    public static string? GetText(Mesg mesg, string name, bool prettify, CultureInfo culture) =>
        FindField(mesg, name) is { } field
            ? string.Join(", ", Enumerable.Range(0, field.Count).Select(i => Text(field, field.GetValue(i), prettify, culture)))
            : null;

    /// <summary>
    /// Sets the field from a cell: text as the cell shows it (empty takes the value away), or a
    /// value. False when the message lacks the field or the value does not fit it.
    /// </summary>
    public bool SetFieldValue(string name, object? value, bool prettify)
    {
        if (FindField(Mesg, name) is not { } field)
        {
            return false;
        }

        try
        {
            field.SetValue(value is string text ? Parse(field, text, prettify, CultureInfo.CurrentCulture) : value);
            return true;
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            return false;
        }
    }

    static bool IsPosition(Field field) =>
        field.ProfileType == Profile.Type.Sint32 && (field.Name.EndsWith("Lat") || field.Name.EndsWith("Long"));

    static string? Text(Field field, object? value, bool prettify, CultureInfo culture)
    {
        if (value is byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
        }
        if (!prettify || value is null)
        {
            return Convert.ToString(value, culture);
        }
        if (IsPosition(field))
        {
            return Convert.ToInt32(value).ToDegrees().ToString(culture);
        }
        if (field.ProfileType == Profile.Type.DateTime)
        {
            return new Dynastream.Fit.DateTime(Convert.ToUInt32(value)).GetDateTime().ToLocalTime().ToString(culture);
        }
        if (field.ProfileType == Profile.Type.LocalDateTime)
        {
            return new Dynastream.Fit.DateTime(Convert.ToUInt32(value)).GetDateTime().ToString(culture);
        }
        return TypeInfo(field)?.ValueNames.TryGetValue((int)Convert.ToInt64(value), out var named) == true
            ? named
            : Convert.ToString(value, culture);
    }

    /// <summary>The inverse of <see cref="Text"/>; plain text is left for the field to convert.</summary>
    static object? Parse(Field field, string text, bool prettify, CultureInfo culture)
    {
        if (text.Length == 0)
        {
            return null;
        }
        if (!prettify)
        {
            return text;
        }
        if (IsPosition(field))
        {
            return double.Parse(text, culture).ToSemicircles();
        }
        if (field.ProfileType == Profile.Type.DateTime)
        {
            return new Dynastream.Fit.DateTime(DateTime.Parse(text, culture)).GetTimeStamp();
        }
        if (field.ProfileType == Profile.Type.LocalDateTime)
        {
            return new Dynastream.Fit.DateTime(DateTime.SpecifyKind(DateTime.Parse(text, culture), DateTimeKind.Utc)).GetTimeStamp();
        }
        return TypeInfo(field) is { } info && info.NameValues.TryGetValue(text, out var named) ? named : text;
    }
}
