/*
 * Automation view model built with a null base argument and preloaded default code.
 */
namespace GalroVex.Ui.ViewModels;

public class DesignAutomationViewModel : AutomationViewModel
{
    public DesignAutomationViewModel()
        : base(null)
    {
        Code = DefaultCode;
    }
}
