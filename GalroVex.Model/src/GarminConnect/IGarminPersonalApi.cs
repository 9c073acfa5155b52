namespace GalroVex.Model.GarminConnect;
/// <summary>
/// Read access opened by signing in with a key string, which yields a GarminKey, and closed by
/// SignOut.
/// </summary>
public interface IGarminPersonalApi : IGarminReader
{
    GarminKey Key { get; }
    Task<GarminKey> SignInAsync(string key, CancellationToken ct = default);
    void SignOut();
}
