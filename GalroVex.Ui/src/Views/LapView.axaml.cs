/*
 * Avalonia user control whose constructor only loads the layout and named elements declared in its
 * paired markup.
 */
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

public partial class LapView : UserControl
{
    public LapView()
    {
        // Named controls from the markup stay unset until this runs.
        InitializeComponent();
    }
}
