/*
 * Contract for logging a string; Log is asynchronous and returns a Task.
 */
using System.Threading.Tasks;

namespace GalroVex.Ui.ViewModels;

public interface ILogViewModel
{
    Task Log(string s);
}
