/*
 * Defines a closed family of record values in which each nested case carries its own data, such as
 * a position, count or reason text, and is compared by value because it is a record.
 */
namespace GalroVex.Model;

public abstract record Recovery
{
    public sealed record CrcMismatch : Recovery;
    public sealed record DataSizeTooSmall(long BytesAfter) : Recovery;
    public sealed record EndedInsideMessage(int Position) : Recovery;
    public sealed record CorruptBytesSkipped(int Position, int Count) : Recovery;
    public sealed record GarbageDefinitionDropped(int Position, string Reason) : Recovery;
    public sealed record GarbageRecordDropped(int Position) : Recovery;
    public sealed record MidFileFileIdDropped(int Position) : Recovery;
    public sealed record SwallowedRecordMessageDropped(int Position) : Recovery;
    public sealed record TimestampsReplaced(int Count) : Recovery;
    public sealed record DeveloperDataIdAdded : Recovery;
    public sealed record EndedEarly : Recovery;
    public sealed record UntimedPointsLeftOut(int Count) : Recovery;
    public sealed record ReadStopped(string Reason) : Recovery;

    /// <summary>
    /// Because this constructor is private, only the nested records can call it, so no type outside
    /// Recovery can derive from it.
    /// </summary>
    private Recovery()
    {
    }
}
