// Stands in for the GalroVex licence server, which is not part of this program. It refuses every
// request, so no licence key is ever issued and the program stays in its evaluation state.
using GalroVex.Model;

namespace GalroVex.Online;

public class LicenseServer
{
    /// <summary>The account's licence, or null when the server refuses one.</summary>
    public Task<License?> RequestAsync(string username) => Task.FromResult<License?>(null);
}
