/*
 * Declares an interface with no members.
 */
namespace GalroVex.Ui.ViewModels;

public interface IAutomationViewModel
{
}
