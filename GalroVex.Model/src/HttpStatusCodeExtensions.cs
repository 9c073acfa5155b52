namespace GalroVex.Model;

using System.Net;

/// <summary>Extensions for HttpStatusCode.</summary>
public static class HttpStatusCodeExtensions
{
    /// <summary>Is this a server error, 500 or above?</summary>
    public static bool IsServerError(this HttpStatusCode status) => (int)status >= 500;
}
