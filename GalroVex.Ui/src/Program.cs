/*
 * Entry point that configures Avalonia with platform detection, the Inter font, trace logging and
 * ReactiveUI, then runs the desktop lifetime.
 */
using Avalonia;
using ReactiveUI.Avalonia;

namespace GalroVex.Ui;

class Program
{
    [STAThread]
    public static void Main(string[] args) => BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .WithInterFont()
            .LogToTrace()
            .UseReactiveUI(_ => { });
}
