using Avalonia.Controls;

namespace GalroVex.Ui.ViewModels;

/// <summary>A tab of the records screen: a message type's name and the grid of its messages.</summary>
public class DataGridWrapper(string name, DataGrid dataGrid)
{
    public string Name { get; } = name;

    public DataGrid DataGrid { get; } = dataGrid;
}
