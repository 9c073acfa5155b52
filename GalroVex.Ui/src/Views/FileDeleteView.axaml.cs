/*
 * Code-behind whose constructor only loads the view's markup and keeps no state.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GalroVex.Ui.Views;

public partial class FileDeleteView : UserControl
{
    public FileDeleteView()
    {
        InitializeComponent();
    }
}
