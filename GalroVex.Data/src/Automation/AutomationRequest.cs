namespace GalroVex.Data.Automation
{
    /// <summary>A command for automation: some code and the file to run it over.</summary>
    public sealed record AutomationRequest(string Code, byte[] Fit);
}
