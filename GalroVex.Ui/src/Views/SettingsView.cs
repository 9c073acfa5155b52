/*
 * Avalonia user control whose constructor only calls InitializeComponent to build its content.
 */
using Avalonia.Controls;

namespace GalroVex.Ui.Views;

public partial class SettingsView : UserControl
{
    public SettingsView()
    {
        InitializeComponent();
    }
}
