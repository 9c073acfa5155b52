/*
 * Opens the given URL string asynchronously, returning a plain Task.
 */
namespace GalroVex.Model.Web;
public interface IBrowser
{
    Task OpenAsync(string url);
}
