/*
 * Shared base for view models, giving subclasses ReactiveUI property-change notification.
 */
using ReactiveUI;

namespace GalroVex.Ui.ViewModels;

public class ViewModelBase : ReactiveObject
{
}
