using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace GalroVex.Ui.Views;

public class FileDeleteView : UserControl
{
    public FileDeleteView()
    {
        InitializeComponent();
    }

    public void InitializeComponent
    (
          bool loadXaml = true
    )
    {
        // Passing false skips loading the markup, so no bindings to the delete view model exist.
        if(loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
