using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GalroVex.Ui.Views;

/// <summary>
/// Code-behind for the drag overlay; its markup only shows a folder icon, so no state lives here.
/// </summary>
public class DragView : UserControl
{
    public DragView()
    {
        InitializeComponent();
    }

    public void InitializeComponent
    (
          bool loadXaml = true
    )
    {
        // Passing false skips loading the markup, leaving the control empty.
        if(loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
