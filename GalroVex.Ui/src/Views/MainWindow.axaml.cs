/*
 * Avalonia window whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

using GalroVex.Ui.ViewModels;

namespace GalroVex.Ui.Views;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        // Without this call the window's AXAML content is never built.
        InitializeComponent();
    }
}
