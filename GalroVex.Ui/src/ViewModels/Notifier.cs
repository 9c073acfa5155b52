using System.Collections.ObjectModel;
using GalroVex.Model;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// The cards the program posts for the user: notes to dismiss, and confirmations that await
/// Continue or Cancel.
/// </summary>
public class Notifier
{
    public ObservableCollection<NotifyViewModel.ButtonViewModel> Buttons { get; } = [];

    public void Show(string title, string message, object? content = null) =>
        Buttons.Add(new(this, title, message, content, isConfirmation: false, isCancelable: false, isDismiss: true));

    /// <summary>The sentence a site's refusal carries, as it stands.</summary>
    public void Show(Error.SiteRefusal refusal) => Show("Refused", refusal.UserMessage);

    /// <summary>True when the user continues, false when they cancel.</summary>
    public Task<bool> ConfirmAsync(string title, string message)
    {
        var button = new NotifyViewModel.ButtonViewModel(this, title, message, null, isConfirmation: true, isCancelable: true, isDismiss: false);
        Buttons.Add(button);
        return button.Answer.Task;
    }

    internal void Close(NotifyViewModel.ButtonViewModel button, bool answer)
    {
        Buttons.Remove(button);
        button.Answer.TrySetResult(answer);
    }
}
