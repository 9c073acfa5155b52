using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Converters;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Metadata;
using Avalonia.Styling;

namespace GalroVex.Ui.Views;

/// <summary>
/// Code-behind for the lap editor; bindings are compiled against LapListViewModel, so renamed
/// view-model members break the build.
/// </summary>
public class LapView : UserControl
{
    public LapView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Passing false skips XAML loading, leaving the control without its declared content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
