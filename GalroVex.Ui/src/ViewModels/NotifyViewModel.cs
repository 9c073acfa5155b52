/*
 * Shows notification cards. Every non-null Message of the file list becomes a "Failed" card, and
 * every saved crash recovery becomes a card listing what was recovered. ButtonViewModel is one
 * card, and its commands close it through the Notifier with a yes or no answer.
 */
using System.Windows.Input;
using Avalonia.Threading;
using GalroVex.Data;
using ReactiveUI;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// The notification cards; the file list's failures and saved crash recoveries are posted here as
/// they happen.
/// </summary>
public class NotifyViewModel : ViewModelBase
{
    public NotifyViewModel(IFileService files, FileViewModel fileList)
    {
        // WhereNotNull means clearing Message shows nothing.
        fileList.WhenAnyValue(x => x.Message).WhereNotNull().Subscribe(message => Notifier.Show("Failed", message));
        // The card is posted to the UI thread, whatever thread raises RecoveriesSaved.
        files.RecoveriesSaved.Subscribe(saved => Dispatcher.UIThread.Post(() => Notifier.Show(
            $"{saved.File.Activity.Name} was recovered",
            "GalroVex saved what it could read of the damaged file:",
            string.Join(Environment.NewLine, saved.Recoveries))));
    }

    public Notifier Notifier { get; } = new();

    /// <summary>One card; its commands take the card itself as their parameter.</summary>
    public class ButtonViewModel
    {
        internal ButtonViewModel(Notifier notifier, string title, string message, object? content, bool isConfirmation, bool isCancelable, bool isDismiss)
        {
            Title = title;
            Message = message;
            Content = content;
            IsConfirmation = isConfirmation;
            IsCancelable = isCancelable;
            IsDismiss = isDismiss;
            // Only Confirm answers true. Cancel and Dismiss both close the card with false.
            Confirm = ReactiveCommand.Create<ButtonViewModel>(b => notifier.Close(b, true));
            Cancel = ReactiveCommand.Create<ButtonViewModel>(b => notifier.Close(b, false));
            Dismiss = ReactiveCommand.Create<ButtonViewModel>(b => notifier.Close(b, false));
        }

        public string Title { get; }

        public string Message { get; }

        public object? Content { get; }

        public bool IsConfirmation { get; }

        public bool IsCancelable { get; }

        public bool IsDismiss { get; }

        internal TaskCompletionSource<bool> Answer { get; } = new();

        public ICommand Confirm { get; }

        public ICommand Cancel { get; }

        public ICommand Dismiss { get; }
    }
}
