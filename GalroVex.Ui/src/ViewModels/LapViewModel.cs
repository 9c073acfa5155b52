using GalroVex.Model.Workouts;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>One lap's target speed and distance, as the user edits them.</summary>
public partial class LapViewModel : ViewModelBase
{
    public LapViewModel(Speed speed, Distance distance)
    {
        Speed = speed;
        Distance = distance;
    }

    [Reactive]
    public partial Speed Speed { get; set; }

    [Reactive]
    public partial Distance Distance { get; set; }
}
