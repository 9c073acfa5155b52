using System.Collections.ObjectModel;
using Dynastream.Fit;
using GalroVex.Data;
using GalroVex.Data.Fit;
using GalroVex.Data.Fit.Edits;
using GalroVex.Model;
using GalroVex.Model.Workouts;
using ReactiveUI;
using ReactiveUI.SourceGenerators;
using Units;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// The laps of the selected loaded activity, whose edited speeds or distances are written into the
/// activity as a new version.
/// </summary>
public partial class LapListViewModel : ViewModelBase, ILapViewModel
{
    readonly IFileService _files;
    readonly FileViewModel _fileList;

    public LapListViewModel(IFileService files, FileViewModel fileList)
    {
        _files = files;
        _fileList = fileList;

        // The rows follow the selected activity once loaded, and each saved version of it.
        fileList.WhenAnyValue(x => x.SelectedFile, x => x.SelectedFile!.FitFile, (file, _) => file?.FitFile)
            .Subscribe(fit =>
            {
                Laps.Clear();
                foreach (var lap in fit?.Laps ?? [])
                {
                    Laps.Add(new LapViewModel(SpeedOf(lap), DistanceOf(lap)));
                }
            });
    }

    public ObservableCollection<LapViewModel> Laps { get; } = [];

    [Reactive]
    public partial int SelectedIndex { get; set; }

    /// <summary>Percent of the records rewritten by the running speed edit.</summary>
    [Reactive]
    public partial double Progress { get; set; }

    [Reactive]
    public partial bool IsProgressVisible { get; set; }

    /// <summary>Each lap whose speed was edited gets that speed as a flat speed.</summary>
    public async Task HandleSetLapSpeedsClicked()
    {
        if (_fileList.SelectedFile is not { FitFile: { } fit } file)
        {
            return;
        }
        var speeds = Edited(fit, (row, lap) => row.Speed == SpeedOf(lap)).ToDictionary(i => i, i => Laps[i].Speed);
        if (speeds.Count == 0)
        {
            return;
        }

        IProgress<double> progress = new Progress<double>(p => Progress = p);
        Progress = 0;
        IsProgressVisible = true;
        var edited = await Task.Run(() =>
            new ApplyLapSpeedsEdit(new FitFile(fit), speeds, handleProgress: (i, n) => progress.Report(100.0 * i / n)).Apply());
        await _files.SaveVersionAsync(file, edited, UndoableAction.LapSpeeds);
        IsProgressVisible = false;
    }

    /// <summary>Each lap whose distance was edited ends where it covers that distance.</summary>
    public async Task HandleSetLapDistancesClicked()
    {
        if (_fileList.SelectedFile is not { FitFile: { } fit } file)
        {
            return;
        }
        var editedLaps = Edited(fit, (row, lap) => row.Distance.Meters() == DistanceOf(lap).Meters()).ToList();
        if (editedLaps.Count == 0)
        {
            return;
        }

        var edited = new FitFile(fit);
        foreach (var i in editedLaps)
        {
            edited = new SetLapDistanceEdit(edited, i, Laps[i].Distance.Meters()).Apply();
        }
        await _files.SaveVersionAsync(file, edited, UndoableAction.LapDistances);
    }

    public void HandleRemoveLapClicked()
    {
        if (SelectedIndex >= 0)
        {
            Laps.RemoveAt(SelectedIndex);
        }
    }

    /// <summary>The new row starts as a copy of the last one.</summary>
    public void HandleAddLapClicked() =>
        Laps.Add(Laps.LastOrDefault() is { } last
            ? new LapViewModel(new Speed(last.Speed), new Distance(last.Distance))
            : new LapViewModel(new Speed(0, Unit.MetersPerSecond), new Distance(0, Unit.Meters)));

    /// <summary>The activity's laps whose row differs from the lap; rows past its laps are left out.</summary>
    IEnumerable<int> Edited(FitFile fit, Func<LapViewModel, LapMesg, bool> same) =>
        Enumerable.Range(0, Math.Min(Laps.Count, fit.Laps.Count)).Where(i => !same(Laps[i], fit.Laps[i]));

    static Speed SpeedOf(LapMesg lap) =>
        new(Convert.ToDouble(lap.GetFieldValue("EnhancedAvgSpeed") ?? lap.GetFieldValue("AvgSpeed") ?? 0.0), Unit.MetersPerSecond);

    static Distance DistanceOf(LapMesg lap) => new(lap.GetTotalDistance() ?? 0, Unit.Meters);
}
