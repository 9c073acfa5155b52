/*
 * Avalonia user control whose contents are defined in its AXAML markup.
 */
using Avalonia.Controls;

namespace GalroVex.Ui.Views
{
    public partial class DeviceFileImportView : UserControl
    {
        public DeviceFileImportView()
        {
            // Loads that markup; named child controls exist only after this call.
            InitializeComponent();
        }
    }
}
