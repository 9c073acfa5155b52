using System.Diagnostics;
using GalroVex.Model.Web;

namespace GalroVex.Ui.Web;

/// <summary>Opens an address in the system's browser (xdg-open on Linux).</summary>
public class ProcessBrowser : IBrowser
{
    public Task OpenAsync(string url)
    {
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true })?.Dispose();
        return Task.CompletedTask;
    }
}
