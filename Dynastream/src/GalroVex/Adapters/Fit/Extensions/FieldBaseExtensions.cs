/*
 * Chainable setters: each calls SetValue on the field and returns that same field, the invalid
 * value taken from FitTypes by type.
 */
using System;
using Dynastream.Fit;


namespace GalroVex.Adapters.Fit.Extensions;

public static class FieldBaseExtensions
{
	public static T WithInvalidValue<T>(this T field)
		where T : FieldBase
	{
		return field.WithValue(FitTypes.GetInvalidValue(field.Type));
	}

	public static T WithValue<T>(this T field, object value)
		where T : FieldBase
	{
		field.SetValue(value);
		return field;
	}
}
