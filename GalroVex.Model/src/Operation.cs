namespace GalroVex.Model;

/// <summary>A piece of work the user started and may cancel.</summary>
public sealed record Operation(Guid Id, CancellationToken Ct)
{
}
