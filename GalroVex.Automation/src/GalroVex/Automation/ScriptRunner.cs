/*
 * Compiles a script body in memory with Roslyn, loads it and calls its Run method with the FIT
 * file, its records, its laps and a log callback, then reports the outcome as an AutomationReply.
 * WrapCode puts the body inside a fixed class, GetMetadataReferences supplies the assemblies it
 * may use, and Run snapshots the file's bytes before and after the call to tell a changed file
 * from an unchanged one. Failures while compiling, finding the method, running or serializing end
 * in a reply carrying the log gathered so far.
 */
using System.Collections.Immutable;
using System.Reflection;
using System.Reflection.Metadata;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using GalroVex.Data.Automation;
using GalroVex.Data.Fit;

namespace GalroVex.Automation;

public static class ScriptRunner
{
  /// <summary>
  /// Compiles and runs an automation script against <paramref name="fit"/>.
  /// </summary>
  public static AutomationReply Run(string code, FitFile fit)
  {
    // Holds the progress log that every reply carries; the script's own messages are collected
    // separately and appended after execution.
    var outputBuilder = new StringBuilder();

    try
    {
      var fullCode = WrapCode(code);

      outputBuilder.AppendLine("Compiling...");

      var syntaxTree = CSharpSyntaxTree.ParseText(fullCode);

      var references = GetMetadataReferences();

      var compilation = CSharpCompilation.Create(
        "AutomationScript",
        new[] { syntaxTree },
        references,
        new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: false)
          .WithOptimizationLevel(OptimizationLevel.Release)
          .WithAllowUnsafe(false)
      );

      using (var stream = new MemoryStream())
      {
        var result = compilation.Emit(stream);

        if (!result.Success)
        {
          var errors = result.Diagnostics
            .Where(d => d.Severity == DiagnosticSeverity.Error)
            .Select(d => $"Line {d.Location.GetMappedLineSpan().StartLinePosition.Line + 1}:{d.GetMessage()}");

          outputBuilder.AppendLine("Compilation errors:");
          foreach (var error in errors)
            outputBuilder.AppendLine($"  {error}");

          return new CompileFailed(outputBuilder.ToString());
        }

        outputBuilder.AppendLine("Compilation successful. Running...");

        stream.Seek(0, SeekOrigin.Begin);
        var assembly = Assembly.Load(stream.ToArray());

        // This name must match the namespace and class written by WrapCode; a missing type or
        // method gives RunFailed.
        var scriptType = assembly.GetType("GalroVex.Automation.Script");
        var method = scriptType?.GetMethod("Run");

        if (method == null)
        {
          outputBuilder.AppendLine("Error: Could not find Run method in compiled script.");
          return new RunFailed(outputBuilder.ToString());
        }

        // Snapshot taken before the script runs; both snapshots go through PreparedBytes so they
        // are produced the same way and can be compared byte for byte.
        var initialBytes = PreparedBytes(fit);

        var scriptOutput = new StringBuilder();
        Action<string> log = msg =>
        {
          scriptOutput.AppendLine(msg);
        };

        // A static call, so there is no target; the argument order follows the Run signature in
        // WrapCode, and an exception thrown by the script lands in the outer catch.
        method.Invoke(null, new object[] { fit, fit.Records, fit.Laps, log });

        outputBuilder.AppendLine("Execution completed.");

        if (scriptOutput.Length > 0)
        {
          outputBuilder.AppendLine("\nScript output:");
          outputBuilder.Append(scriptOutput);
        }

        try
        {
          var finalBytes = PreparedBytes(fit);

          AutomationReply reply;
          // Any byte difference yields Succeeded with the new bytes; identical bytes yield
          // Unchanged with no payload.
          if (!finalBytes.AsSpan().SequenceEqual(initialBytes))
          {
            reply = new Succeeded(outputBuilder.ToString(), finalBytes);
          }
          else
          {
            reply = new Unchanged(outputBuilder.ToString());
          }

          return reply;
        }
        catch (Exception ex)
        {
          // An exception while serializing the edited file becomes a run failure that keeps the
          // log and script output gathered so far.
          outputBuilder.Append($"\n\nError saving file: {ex.Message}");
          return new RunFailed(outputBuilder.ToString());
        }
      }
    }
    catch (Exception ex)
    {
      outputBuilder.AppendLine($"Runtime error: {ex.Message}");
      // Reflection wraps exceptions thrown inside the script, so the inner message is the one
      // naming the script's own error.
      if (ex.InnerException != null)
      {
        outputBuilder.AppendLine($"Inner exception: {ex.InnerException.Message}");
      }
      return new RunFailed(outputBuilder.ToString());
    }
  }

  private static byte[] PreparedBytes(FitFile fit)
  {
    fit.PrepareForSave();
    return fit.GetBytes();
  }

  private static string WrapCode(string userCode)
  {
    // The $$ raw literal keeps single braces literal and substitutes only {{userCode}}, which
    // becomes the body of Run with fit, records, laps and Log in scope.
    return $$"""

      using System;
      using System.Collections.Generic;
      using System.Linq;
      using Dynastream.Fit;
      using GalroVex.Data.Fit;
      using GalroVex.Data.Fit.Edits;
      using GalroVex.Model.Workouts;
      using Units;
      using DateTime = System.DateTime;

      namespace GalroVex.Automation
      {
        public static class Script
        {
          public static void Run(FitFile fit, IReadOnlyList<RecordMesg> records, IReadOnlyList<LapMesg> laps, Action<string> Log)
          {
      #line 1
            {{userCode}}
          }
        }
      }

      """;
  }

  private static List<MetadataReference> GetMetadataReferences()
  {
    var references = new List<MetadataReference>();
    // Names compare case-insensitively, so an assembly reached by both the runtime scan and an
    // explicit add is referenced once.
    var addedAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    void AddAssembly(Assembly assembly)
    {
      var name = assembly.GetName().Name;
      if (name != null && addedAssemblies.Add(name))
      {
        AddAssemblyReference(references, assembly);
      }
    }

    // .NET runtime assemblies
    var runtimePatterns = new[] {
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

    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
    {
      var name = assembly.GetName().Name;
      if (name == null) continue;

      // Matching is by prefix, so System.Collections also admits System.Collections.Immutable, and
      // System.Text admits any loaded assembly whose name starts that way.
      var isRuntimeAssembly = runtimePatterns.Any(prefix => name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) ||
                              name.Equals("netstandard", StringComparison.OrdinalIgnoreCase);

      if (isRuntimeAssembly)
      {
        AddAssembly(assembly);
      }
    }

    // Explicitly add key assemblies for scripting
    AddAssembly(typeof(global::Dynastream.Fit.RecordMesg).Assembly);
    AddAssembly(typeof(global::GalroVex.Data.Fit.FitFile).Assembly);
    AddAssembly(typeof(global::GalroVex.Model.Activity).Assembly);
    // The model's types derive from ReactiveObject, so calls on them need its assembly too.
    AddAssembly(typeof(global::ReactiveUI.ReactiveObject).Assembly);
    AddAssembly(typeof(global::GalroVex.Model.Workouts.Speed).Assembly);
    AddAssembly(typeof(global::Units.Unit).Assembly);

    return references;
  }

  private static unsafe void AddAssemblyReference(List<MetadataReference> references, Assembly assembly)
  {
    // Assemblies loaded from bytes, like the compiled scripts, have an empty Location, so their
    // metadata is read from memory through the pointer TryGetRawMetadata returns, which is why the
    // method is unsafe; if that also fails, the assembly gets no reference.
    if (!string.IsNullOrEmpty(assembly.Location))
    {
      references.Add(MetadataReference.CreateFromFile(assembly.Location));
    }
    else
    {
      if (assembly.TryGetRawMetadata(out var blob, out int length))
      {
        var moduleMetadata = ModuleMetadata.CreateFromMetadata((IntPtr)blob, length);
        var assemblyMetadata = AssemblyMetadata.Create(moduleMetadata);
        references.Add(assemblyMetadata.GetReference());
      }
    }
  }
}
