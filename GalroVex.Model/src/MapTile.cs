namespace GalroVex.Model;

/// <summary>A tile of a map.</summary>
public class MapTile
{
    /// <summary>The provider's name for this tile.</summary>
    public required string Id { get; set; }

    /// <summary>The tile's bytes.</summary>
    public byte[] Bytes { get; set; } = [];

}
