using GalroVex.Data;
using GalroVex.Model;

namespace GalroVex.Ui.Tests;

public class FileServiceTests
{
    [Fact]
    public async Task Saved_versions_undo_and_redo_and_stay_in_the_folder()
    {
        var folder = TestApp.Folder();
        var service = new FileService(folder);
        var (fit, _) = await ActivityReader.ConvertToFitAsync(TestApp.Gpx());
        var act = new Activity { Name = "ride", Version = new FileVersion("ride.fit", fit) };
        await service.CreateAsync(act);
        var first = act.Version!;
        var read = (await ActivityReader.ReadAsync(fit)).Match(r => r.Fit, f => throw new Exception(f.Message));

        var saved = await service.SaveVersionAsync(service.GetFile(act), read, UndoableAction.Repair);

        Assert.Equal(new FileEdit(first.Id!, "Repair"), saved.MadeBy);
        Assert.True(await service.UndoAsync(act));
        Assert.Equal(first.Id, act.Version!.Id);
        Assert.False(await service.UndoAsync(act));
        Assert.Equal(saved.Id, (await new FileService(folder).ReadAsync(act.Id!)).RedoVersion!.Id);
        Assert.True(await service.RedoAsync(act));
        Assert.Equal(saved.Id, (await new FileService(folder).ReadAsync(act.Id!)).Version!.Id);
        Assert.False(await service.RedoAsync(act));
    }

    [Fact]
    public async Task Query_lists_the_stored_activities_that_match()
    {
        var service = new FileService(TestApp.Folder());
        await service.CreateAsync(new Activity { Name = "Morning ride" });
        await service.CreateAsync(new Activity { Name = "Evening walk" });

        service.Query = new ActivityQuery { Search = new("walk") };

        Assert.Equal("Evening walk", Assert.Single(service.QueryResults.Matches).Primary.Name);
    }
}
