using System;
using System.Collections.Generic;
using ReactiveUI;
using ReactiveUI.SourceGenerators;

namespace GalroVex.Ui.ViewModels;

/// <summary>
/// Describes one column in a dynamically generated message grid.
/// </summary>
public partial class FieldColumnDefinition : ReactiveObject
{
  public string Name { get; set; }

  /// <summary>
  /// Columns titled "Field ..." are treated as unnamed. A null Name makes this false.
  /// </summary>
  public bool IsNamed => Name?.StartsWith("Field ") == false;

  public bool IsUsed { get; set; }
  
  /// <summary>
  /// Values the field takes that have names of their own.
  /// </summary>
  public HashSet<object> NamedValues { get; set; }

  [Reactive]
  public partial bool IsVisible { get; set; }

  public FieldColumnDefinition()
  {
    IsVisible = true;
  }
}
