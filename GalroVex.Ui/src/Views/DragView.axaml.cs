/*
 * Avalonia user control whose constructor only calls InitializeComponent, adding no behavior of
 * its own.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GalroVex.Ui.Views;

public partial class DragView : UserControl
{
    public DragView()
    {
        InitializeComponent();
    }
}
