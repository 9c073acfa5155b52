using GalroVex.Data;
using GalroVex.Model;

namespace GalroVex.Ui.Tests;

public class FileServiceTests
{
    [Fact]
    public async Task Saved_version_stays_in_the_folder()
    {
        var folder = TestApp.Folder();
        var service = new FileService(folder);
        var (fit, _) = await ActivityReader.ConvertToFitAsync(TestApp.Gpx());
        var act = new Activity { Name = "ride", Version = new FileVersion("ride.fit", fit) };
        await service.CreateAsync(act);
        var first = act.Version!;
        // The same bytes read back become the content of the new version.
        var read = (await ActivityReader.ReadAsync(fit)).Match(r => r.Fit, f => throw new Exception(f.Message));

        var saved = await service.SaveVersionAsync(service.GetFile(act), read, UndoableAction.Repair);

        // The saved version names the version it was made from and the action.
        Assert.Equal(new FileEdit(first.Id!, "Repair"), saved.MadeBy);
        // A second FileService over the same folder reads the saved version back as the current
        // one.
        Assert.Equal(saved.Id, (await new FileService(folder).ReadAsync(act.Id!)).Version!.Id);
    }
}
