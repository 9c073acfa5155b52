namespace GalroVex.Model;

/// <summary>A license key.</summary>
public abstract record License(string Key)
{
    /// <summary>A license key, with its payload and signature.</summary>
    public sealed record Signed(string Key, string Payload, string Signature)
        : License(Key);

    /// <summary>A revoked license key.</summary>
    public sealed record Revoked(string Key)
        : License(Key);
}
