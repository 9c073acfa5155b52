using System.Diagnostics;
using Dynastream.Fit;
using GalroVex.Data.Automation;
using static GalroVex.Data.Tests.TestActivity;

namespace GalroVex.Automation.Tests;

/// <summary>
/// Runs the built automation program as a child process, the way the desktop program hosts it:
/// the request goes to its stdin, the reply comes back on its stdout.
/// </summary>
public class AutomationProgramTests
{
    static async Task<(int ExitCode, AutomationReply? Reply, string Stderr)> RunProgram(byte[] request)
    {
        var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "GalroVex.Automation.dll")])
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var process = Process.Start(start)!;
        // Both output pipes are drained while the request is written, because a child that fills a
        // pipe buffer would block and this write would block with it.
        var stderr = process.StandardError.ReadToEndAsync();
        var stdout = new MemoryStream();
        var copy = process.StandardOutput.BaseStream.CopyToAsync(stdout);
        await process.StandardInput.BaseStream.WriteAsync(request);
        // Closing stdin marks the end of the request.
        process.StandardInput.Close();
        // Output is drained before waiting for exit, so a full pipe cannot keep the child from
        // finishing.
        await Task.WhenAll(copy, stderr);
        await process.WaitForExitAsync();
        stdout.Position = 0;
        // Reply is null when stdout holds no reply, and the bad-request cases depend on that.
        return (process.ExitCode, AutomationProtocol.ReadReply(stdout), await stderr);
    }

    static Task<(int ExitCode, AutomationReply? Reply, string Stderr)> Run(string code, byte[]? file = null)
    {
        var request = new MemoryStream();
        AutomationProtocol.WriteRequest(request, new AutomationRequest(code, file ?? BuildFit().GetBytes()));
        return RunProgram(request.ToArray());
    }

    [Fact]
    public async Task A_script_that_edits_returns_the_changed_file()
    {
        var (exit, reply, _) = await Run("""
            new ShiftTimeEdit(fit, TimeSpan.FromMinutes(5)).Apply();
            foreach (var r in records) r.SetHeartRate(null);
            """);

        Assert.Equal(0, exit);
        var fit = Ok(await GalroVex.Data.ActivityReader.ReadAsync(Assert.IsType<Succeeded>(reply).Fit)).Fit;
        Assert.Equal(Start.AddMinutes(5), fit.Records[0].GetTimestamp().GetDateTime());
        Assert.All(fit.Records, r => Assert.Null(r.GetHeartRate()));
    }

    [Theory]
    [InlineData("Log($\"{records.Count} records, {laps.Count} lap\");", typeof(Unchanged), "60 records, 1 lap")]
    [InlineData("Log(new Distance(1.5, Unit.Kilometer).Meters().ToString());", typeof(Unchanged), "1500")]
    [InlineData("Log(\"fine\");\nint speed = \"fast\";", typeof(CompileFailed), "Line 2:")]
    [InlineData("throw new InvalidOperationException(\"no GPS here\");", typeof(RunFailed), "Inner exception: no GPS here")]
    public async Task A_script_that_changes_nothing_fails_to_compile_or_throws_says_so(string code, Type kind, string output)
    {
        var (exit, reply, _) = await Run(code);

        // Compile errors and thrown exceptions still exit with 0. The kind of reply carries the
        // failure.
        Assert.Equal(0, exit);
        Assert.IsType(kind, reply);
        Assert.Contains(output, reply!.Output);
    }

    [Fact]
    public async Task Console_output_of_the_script_goes_to_stderr()
    {
        var (_, reply, stderr) = await Run("Console.WriteLine(\"to the console\");");

        // Stdout carries only the reply, so console text from the script has to go to stderr.
        Assert.IsType<Unchanged>(reply);
        Assert.Contains("to the console", stderr);
    }

    /// <summary>
    /// Each part has a four-byte length in front of it. The first request claims five bytes of code
    /// but holds one. The second holds a four-byte script and a three-byte file that is no
    /// activity.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 5, 0, 0, 0, (byte)'L' }, 2)]
    [InlineData(new byte[] { 4, 0, 0, 0, (byte)'L', (byte)'o', (byte)'g', (byte)';', 3, 0, 0, 0, (byte)'a', (byte)'b', (byte)'c' }, 3)]
    public async Task A_bad_request_or_a_file_that_is_no_activity_gives_no_reply_and_its_exit_code(byte[] request, int exitCode)
    {
        var (exit, reply, _) = await RunProgram(request);

        Assert.Equal(exitCode, exit);
        Assert.Null(reply);
    }
}
