namespace GalroVex.Model.GarminConnect;

/// <summary>
/// The personal API key as far as it is known: missing, or accepted by a sign-in.
/// </summary>
public abstract record GarminKey
{
    private GarminKey()
    {
    }

    /// <summary>Null unless the key may be used.</summary>
    public string? UsableKey => this is Accepted accepted ? accepted.Key : null;

    public sealed record Missing : GarminKey;

    public sealed record Accepted(string Key) : GarminKey;
}
