/*
 * Mutable settings holding the last sync time, Garmin session data, Strava cookies and the map
 * style.
 */
using ReactiveUI;

namespace GalroVex.Model;

public class AppSettings : ReactiveObject
{
    public DateTime? LastSynced { get; set; }
	public string? GarminSessionId { get; set; }
	public SavedGarminSession? GarminSession { get; set; }
	public string? GarminPersonalApiKey { get; set; }
	public Dictionary<string, Cookie>? StravaCookies { get; set; }
	public MapStyle MapStyle { get; set; }
}
