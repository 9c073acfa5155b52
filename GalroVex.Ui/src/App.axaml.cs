/*
 * Loads the XAML resources, then builds the main window and its view model, but only under a
 * classic desktop lifetime.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using GalroVex.Data;
using GalroVex.Ui.Storage;
using GalroVex.Ui.ViewModels;
using GalroVex.Ui.Views;

namespace GalroVex.Ui;

public partial class App : Application
{
    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        // Under any other lifetime no window or view model is created.
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            var window = new MainWindow();
            // The adapter gets the window so that its file pickers open from that window's storage
            // provider.
            var viewModel = new MainWindowViewModel(new FileService(), new AvaloniaStorageAdapter(window));
            window.DataContext = viewModel;
            // A device attached at the start is found now: its files are offered for import.
            viewModel.DeviceImport.SearchForFiles.Execute().Subscribe();
            desktop.MainWindow = window;
        }

        base.OnFrameworkInitializationCompleted();
    }
}
