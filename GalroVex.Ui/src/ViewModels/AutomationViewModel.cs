/*
 * Lets the user edit a C# script and run it over the activity currently selected in the file list.
 * HandleRunClicked captures the selected loaded file and runs RunAutomation on a background task,
 * which sends the script and the activity's bytes to a child process and parses its reply. Back on
 * the UI thread, it shows the output and saves any returned activity as a new version. The shared
 * cancellation source lets Stop end the child process, and CanRun and IsRunning are recomputed
 * around each run. CompileAndRun, with WrapCode and GetMetadataReferences, compiles the wrapped
 * script with Roslyn and invokes it in this process instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Reflection.Metadata;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Avalonia.Threading;
using GalroVex.Data;
using GalroVex.Data.Automation;
using GalroVex.Data.Fit;
using GalroVex.Model;
using GalroVex.Model.Extensions;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

public partial class AutomationViewModel : ViewModelBase, IAutomationViewModel
{
  /// <summary>
  /// The names fit, records, laps and Log are the parameters of the Run method that WrapCode places
  /// the script inside. The sample sets record speeds on a sine curve between 0 and 3.5: d grows by
  /// 0.005 per record, so one cycle spans about 1257 records.
  /// </summary>
  protected const string DefaultCode = @"// Available: fit, records, laps, Log()

// Print summary
Log($""Sessions: {fit.Sessions.Count}"");
Log($""Laps: {laps.Count}"");
Log($""Records: {records.Count}"");

// Print first session info
var session = fit.Sessions.FirstOrDefault();
if (session != null)
{
  Log($""Sport: {session.GetSport()}"");
  Log($""Distance: {session.GetTotalDistance()} m"");
  Log($""Duration: {session.GetTotalElapsedTime()} s"");
}

// Print lap summaries
for (int i = 0; i < laps.Count; i++)
{
  var lap = laps[i];
  Log($""Lap {i + 1}: {lap.GetTotalDistance():F0}m, {lap.GetTotalElapsedTime():F0}s"");
}

// Modify records
double d = 0;
foreach (var r in records)
{
  r.SetEnhancedSpeed(1.75f + 1.75f * (float)Math.Sin(d));
  d += 0.005;
}
Log($""Updated {records.Count} records"");
";
  [Reactive]
  public partial string Code { get; set; }

  [Reactive]
  public partial string Output { get; set; }

  public IFileService FileService { get; }

  /// <summary>The file list whose selected loaded activity the script runs over.</summary>
  public FileViewModel? FileList { get; }

  [Reactive]
  public partial bool IsRunning { get; set; }

  [Reactive]
  public partial bool CanRun { get; set; }

  /// <summary>
  /// Holds the source of the most recent run; each run replaces it, and Stop cancels whichever one
  /// is current.
  /// </summary>
  private System.Threading.CancellationTokenSource? cts_ = null;

  public AutomationViewModel(IFileService fileService, FileViewModel? fileList = null)
  {
    Code = DefaultCode;
    Output = "";
    FileService = fileService;
    FileList = fileList;
    UpdateCanRun();
    
    // Subscribe to file changes to update CanRun
    if (fileList != null)
    {
      // The selection and its loaded file change after construction, for example after a save
      // loads a new version, so CanRun is recomputed on every change.
      fileList.WhenAnyValue(x => x.SelectedFile, x => x.SelectedFile!.FitFile)
        .Subscribe(_ => UpdateCanRun());
    }
  }

  private void UpdateCanRun()
  {
    // Running is allowed only when the selection has a loaded activity and no run is in progress.
    CanRun = FileList?.SelectedFile?.FitFile != null && !IsRunning;
  }

  public async Task HandleRunClicked()
  {
    // Captures the file and its activity at click time, so a selection change during the run does
    // not change what is saved.
    if (FileList?.SelectedFile is not { FitFile: { } fit } file)
    {
      Output = "Error: No FIT file is loaded. Please load a FIT file first.";
      return;
    }

    // Cancel any existing execution
    cts_?.Cancel();
    // The token is taken from this new source, so a later click or Stop cancels this run through
    // the shared field.
    cts_ = new System.Threading.CancellationTokenSource();
    var ct = cts_.Token;

    IsRunning = true;
    CanRun = false;
    Output = "Compiling and running...";

    try
    {
      // If ct is already cancelled when Task.Run is called, it throws OperationCanceledException
      // without starting the work, which the first catch handles.
      await Task.Run(async () =>
      {
        ct.ThrowIfCancellationRequested();
        // Compile and run the scripting code on background thread
        var result = await RunAutomation(Code, fit, ct);
        ct.ThrowIfCancellationRequested();

        // Output and the save touch UI-bound state, so they run on the UI thread. Saving happens
        // only for a successful result that carries a parsed activity.
        await Dispatcher.UIThread.InvokeAsync(async () =>
        {
          Output = result.Output;

          // If successful and a FIT file was returned, update and save
          if (result.Success && result.ModifiedFitFile != null)
          {
            await SaveAndReload(file, result.ModifiedFitFile);
          }
        });
      }, ct);
    }
    catch (OperationCanceledException)
    {
      // Appends rather than replaces, so the partial output and any "Cancelling..." note stay
      // visible.
      Output += "\n\nScript execution cancelled.";
    }
    catch (Exception ex)
    {
      Output = $"Error: {ex.Message}\n{ex.StackTrace}";
    }
    finally
    {
      // IsRunning must be cleared before UpdateCanRun, which reads it.
      IsRunning = false;
      UpdateCanRun();
    }
  }

  public void HandleStopClicked()
  {
    cts_?.Cancel();
    Output += "\n\nCancelling...";
  }

  /// <summary>
  /// Persists the script's copy as a new version of the activity, which can be undone; the source
  /// version is never overwritten.
  /// </summary>
  private async Task SaveAndReload(OpenFile mainFile, FitFile fitFile)
  {
    try
    {
      await FileService.SaveVersionAsync(mainFile, fitFile, UndoableAction.Automation);
      Output += "\n\nSuccess! New version saved and loaded.";
    }
    catch (Exception ex)
    {
      Output += $"\n\nError saving file: {ex.Message}";
    }
  }

  /// <summary>
  /// Runs the script in the automation program built beside this one, as a child process: the
  /// request goes to its standard input, the reply comes back on its standard output and the
  /// script's console output on its standard error. Cancelling ends the process.
  /// </summary>
  private async Task<(bool Success, string Output, FitFile? ModifiedFitFile)> RunAutomation(string code, FitFile fit, CancellationToken ct)
  {
    // Starts the automation program through the dotnet host, from the application's own base
    // directory.
    var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "GalroVex.Automation.dll")])
    {
      RedirectStandardInput = true,
      RedirectStandardOutput = true,
      RedirectStandardError = true,
    };
    using var process = Process.Start(start)!;
    // On cancellation the whole process tree is killed, which closes its pipes so the awaits below
    // finish. Disposing the registration stops a later cancel from killing a process that has
    // already ended.
    using var kill = ct.Register(() => process.Kill(entireProcessTree: true));
    // Both output pipes are drained before the request is written. Otherwise the child could block
    // on a full pipe while this side blocks writing its input.
    var stderr = process.StandardError.ReadToEndAsync();
    var stdout = new MemoryStream();
    var copy = process.StandardOutput.BaseStream.CopyToAsync(stdout);
    AutomationProtocol.WriteRequest(process.StandardInput.BaseStream, new AutomationRequest(code, fit.GetBytes()));
    // Closing standard input marks the end of the request for the child.
    process.StandardInput.Close();
    await Task.WhenAll(copy, stderr);
    await process.WaitForExitAsync();
    // A kill makes the reply incomplete, so a cancelled run throws here instead of parsing it.
    ct.ThrowIfCancellationRequested();

    stdout.Position = 0;
    var reply = AutomationProtocol.ReadReply(stdout);
    // Without a readable reply, the exit code picks the message. For example, exit code 2 means
    // the request could not be read, and any unlisted code such as 1 is reported by number.
    var output = reply?.Output ?? process.ExitCode switch
    {
      2 => "Error: The automation program could not read the request.",
      3 => "Error: The automation program could not read the activity.",
      var exit => $"Error: The automation program ended with exit code {exit}.",
    };
    if ((await stderr).Length > 0)
    {
      output += $"\nConsole output:\n{await stderr}";
    }

    // A Succeeded reply carries activity bytes that are parsed again here. If they cannot be read,
    // the result is still a success but with no activity, so nothing is saved.
    return reply is Succeeded s
      ? (true, output, (await ActivityReader.ReadAsync(s.Fit, ct: ct)).Match(r => r.Fit, _ => null))
      : (false, output, null);
  }

  private Task<(bool Success, string Output, FitFile? ModifiedFitFile)> CompileAndRun(string code, FitFile fit, CancellationToken ct = default)
  {
    var output = new StringBuilder();

    try
    {
      ct.ThrowIfCancellationRequested();
      // Create a copy for the script to modify
      var fitCopy = new FitFile(fit);

      // Wrap code in a class to avoid top-level statement issues
      string wrappedCode = WrapCode(code);

      output.AppendLine("Compiling...");

      // Parse and compile
      ct.ThrowIfCancellationRequested();
      SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(wrappedCode);

      // Get references to current assemblies
      var references = GetMetadataReferences();

      CSharpCompilation compilation = CSharpCompilation.Create(
        "AutomationScript",
        syntaxTrees: new[] { syntaxTree },
        references: references,
        options: new CSharpCompilationOptions(
          OutputKind.DynamicallyLinkedLibrary,
          optimizationLevel: OptimizationLevel.Release,
          allowUnsafe: false));

      using var ms = new MemoryStream();
      var result = compilation.Emit(ms, cancellationToken: ct);

      if (!result.Success)
      {
        var failures = result.Diagnostics
          .Where(d => d.Severity == DiagnosticSeverity.Error)
          .Select(d => $"Line {d.Location.GetLineSpan().StartLinePosition.Line - 13}: {d.GetMessage()}");

        output.AppendLine("Compilation errors:");
        foreach (var error in failures)
        {
          output.AppendLine($"  {error}");
        }

        return Task.FromResult((false, output.ToString(), (FitFile?)null));
      }

      ct.ThrowIfCancellationRequested();
      output.AppendLine("Compilation successful. Running...");

      ms.Seek(0, SeekOrigin.Begin);
      // Loads the compiled bytes into the current process, so the script runs with this process's
      // permissions.
      Assembly assembly = Assembly.Load(ms.ToArray());

      // Find and run the script
      var scriptType = assembly.GetType("GalroVex.Automation.Script");
      // The type and method names must match the ones WrapCode generates; otherwise runMethod is
      // null.
      var runMethod = scriptType?.GetMethod("Run");

      if (runMethod == null)
      {
        output.AppendLine("Error: Could not find Run method in compiled script.");
        return Task.FromResult((false, output.ToString(), (FitFile?)null));
      }

      // Create script output string builder
      var scriptOutput = new StringBuilder();
      Action<string> scriptLogAction = msg => scriptOutput.AppendLine(msg);

      ct.ThrowIfCancellationRequested();
      // The arguments follow the Run signature. Records and laps are the copy's own lists, so the
      // script changes the copy and never the shown activity.
      runMethod.Invoke(null, new object[] { fitCopy, fitCopy.Records, fitCopy.Laps, scriptLogAction });

      output.AppendLine("Execution completed.");
      
      if (scriptOutput.Length > 0)
      {
        output.AppendLine("\nScript output:");
        output.Append(scriptOutput);
      }

      output.AppendLine($"\nModified {fitCopy.Records.Count} records in {fitCopy.Laps.Count} laps.");

      // Return the modified FIT file so it can be saved
      return Task.FromResult((true, output.ToString(), (FitFile?)fitCopy));
    }
    catch (OperationCanceledException)
    {
      throw;
    }
    catch (Exception ex)
    {
      output.AppendLine($"Runtime error: {ex.Message}");
      // Exceptions thrown by the script arrive wrapped by reflection invocation, so the inner
      // message is the script's actual error.
      if (ex.InnerException != null)
      {
        output.AppendLine($"Inner exception: {ex.InnerException.Message}");
      }
      return Task.FromResult((false, output.ToString(), (FitFile?)null));
    }
  }

  private string WrapCode(string userCode)
  {
    return $@"
using System;
using System.Collections.Generic;
using System.Linq;
using Dynastream.Fit;
using GalroVex.Data.Fit;
using DateTime = System.DateTime;

namespace GalroVex.Automation
{{
  public static class Script
  {{
    public static void Run(FitFile fit, List<RecordMesg> records, List<LapMesg> laps, Action<string> Log)
    {{
      {userCode}
    }}
  }}
}}
";
  }

  /// <summary>
  /// Only assemblies already loaded in this process are considered. Names are matched by prefix, so
  /// "System.Collections.Concurrent" is taken under "System.Collections". The set of names keeps
  /// each assembly from being referenced twice.
  /// </summary>
  private List<MetadataReference> GetMetadataReferences()
  {
    var references = new List<MetadataReference>();
    var addedAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    void AddAssembly(Assembly assembly)
    {
      var name = assembly.GetName().Name;
      if (name != null && addedAssemblies.Add(name))
      {
        AddAssemblyReference(references, assembly);
      }
    }

    // Include essential framework assemblies
    string[] essentialPrefixes = new[]
    {
      "System.Runtime",
      "System.Private.CoreLib",
      "System.Collections",
      "System.Linq",
      "System.Console",
      "netstandard",
      "System.Memory",
      "System.Numerics",
      "System.Text",
      "System.Threading",
      "System.ComponentModel",
      "System.ObjectModel",
      "mscorlib"
    };

    // Add essential framework assemblies
    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
    {
      var name = assembly.GetName().Name;
      if (name == null)
        continue;

      if (essentialPrefixes.Any(prefix => name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) ||
          name.Equals("netstandard", StringComparison.OrdinalIgnoreCase))
      {
        AddAssembly(assembly);
      }
    }

    // Explicitly add the required libraries
    AddAssembly(typeof(Dynastream.Fit.RecordMesg).Assembly);
    // These give the script the FIT message types and FitFile that the wrapper's using directives
    // and Run signature need.
    AddAssembly(typeof(FitFile).Assembly);
    AddAssembly(typeof(GalroVex.Model.Activity).Assembly);

    return references;
  }

  private static unsafe void AddAssemblyReference(List<MetadataReference> references, Assembly assembly)
  {
    // Location is empty for assemblies loaded from bytes or bundled into a single file. Those fall
    // back to their in-memory metadata.
    var location = assembly.Location;
    if (!string.IsNullOrEmpty(location))
    {
      references.Add(MetadataReference.CreateFromFile(location));
      return;
    }

    // The metadata pointer stays valid while the assembly is loaded; this method is unsafe because
    // of the byte pointer. An assembly with neither a file nor raw metadata is left out.
    if (assembly.TryGetRawMetadata(out var blob, out var length))
    {
      var moduleMetadata = ModuleMetadata.CreateFromMetadata((IntPtr)blob, length);
      var assemblyMetadata = AssemblyMetadata.Create(moduleMetadata);
      references.Add(assemblyMetadata.GetReference());
    }
  }
}
