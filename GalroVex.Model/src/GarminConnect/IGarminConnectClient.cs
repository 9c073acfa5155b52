using System.Net;

namespace GalroVex.Model.GarminConnect;
/// <summary>
/// Combines the reader and writer with a name-keyed cookie map, logout and an authentication check.
/// </summary>
public interface IGarminConnectClient : IGarminReader, IGarminWriter
{
    Dictionary<string, Cookie> Cookies { get; set; }
    Task<bool> LogoutAsync();
    Task<bool> IsAuthenticatedAsync();
}
