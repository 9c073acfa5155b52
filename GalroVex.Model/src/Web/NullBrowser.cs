/*
 * An IBrowser whose OpenAsync ignores the URL and returns an already completed task.
 */
using System.Threading.Tasks;

namespace GalroVex.Model.Web
{
    public class NullBrowser : IBrowser
    {
        public Task OpenAsync(string url)
        {
            return Task.CompletedTask;
        }
    }
}
