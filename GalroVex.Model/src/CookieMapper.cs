/*
 * Converts cookies between the model and System.Net types, one at a time or as a whole collection.
 */
using GalroVex.Model.Extensions;

namespace GalroVex.Model;

public static class CookieMapper
{
	public static System.Net.Cookie MapSystemCookie(this Cookie c) => new()
	{
		Name = c.Name,
		Value = c.Value,
		Domain = c.Domain,
		Path = c.Path,
		HttpOnly = c.HttpOnly,
		Secure = c.IsSecure,
		Expires = c.Expires,
	};
	
	public static Cookie MapModel(this System.Net.Cookie c) => new()
	{
		Name = c.Name,
		Value = c.Value,
		Domain = c.Domain,
		Path = c.Path,
		HttpOnly = c.HttpOnly,
		IsSecure = c.Secure,
		Expires = c.Expires,
	};

	public static System.Net.CookieContainer MapCookieContainer(this Dictionary<string, Cookie>? cookies, string? domain = null)
	{
		var result = new System.Net.CookieContainer();
		// A null dictionary gives an empty container rather than an error.
		if (cookies == null) return result;
		
		// With no domain every cookie is added; otherwise only cookies whose Domain string matches
		// exactly.
		foreach (var cookie in cookies.Values.Where(c => domain == null || c.Domain == domain).ToList())
		{
			result.Add(cookie.MapSystemCookie());
		}
		
		return result;
	}

	public static Dictionary<string, Cookie> MapModel(this System.Net.CookieContainer cookies) =>
		cookies
			.GetAllCookies()
			.Select(c => c.MapModel())
			.ToDictionaryAllowDuplicateKeys(c => c.Name, c => c);
}
