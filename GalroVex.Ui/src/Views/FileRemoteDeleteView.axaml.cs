using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;

namespace GalroVex.Ui.Views;

public partial class FileRemoteDeleteView : UserControl
{
    public FileRemoteDeleteView()
    {
        InitializeComponent();
    }
}
