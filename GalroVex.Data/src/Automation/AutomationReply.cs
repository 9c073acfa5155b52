namespace GalroVex.Data.Automation
{
    /// <summary>What running a script over a file produced.</summary>
    public abstract record AutomationReply(string Output);

    /// <summary>
    /// The script failed to compile; Output holds the diagnostics.
    /// </summary>
    public sealed record CompileFailed(string Output) : AutomationReply(Output);

    public sealed record RunFailed(string Output) : AutomationReply(Output);

    /// <summary>
    /// Only this reply carries a file back.
    /// </summary>
    public sealed record Succeeded(string Output, byte[] Fit) : AutomationReply(Output);
}
