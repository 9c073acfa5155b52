/*
 * Avalonia user control whose visual content is defined in paired markup.
 */
using Avalonia.Controls;

namespace GalroVex.Ui.Views;

public partial class NotifyView : UserControl
{
    public NotifyView()
    {
        // Builds the control's content from that markup; without it the control stays empty.
        InitializeComponent();
    }
}
