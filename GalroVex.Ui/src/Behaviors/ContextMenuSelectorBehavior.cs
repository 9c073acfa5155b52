/*
 * Lets a DataGrid choose its context menu from a message name, using four attached properties: the
 * name plus a record menu, a lap menu and a default menu. A change to any of the four recomputes
 * the grid's ContextMenu in UpdateContextMenu. So the result is the same whatever order the
 * properties are set in. A missing specific menu falls back to the default menu.
 */
using System;
using Avalonia;
using Avalonia.Controls;

namespace GalroVex.Ui.Behaviors;

public abstract class ContextMenuSelectorBehavior
{
  // Attached property to identify the message type for menu selection
  public static readonly AttachedProperty<string> MessageNameProperty =
    AvaloniaProperty.RegisterAttached<DataGrid, string>(
      "MessageName",
      typeof(ContextMenuSelectorBehavior),
      null,
      inherits: false);

  // Attached property for the context menu to use when MessageName contains "Record"
  public static readonly AttachedProperty<ContextMenu> RecordMenuProperty =
    AvaloniaProperty.RegisterAttached<DataGrid, ContextMenu>(
      "RecordMenu",
      typeof(ContextMenuSelectorBehavior),
      null,
      inherits: false);

  // Attached property for the context menu to use when MessageName contains "Lap"
  public static readonly AttachedProperty<ContextMenu> LapMenuProperty =
    AvaloniaProperty.RegisterAttached<DataGrid, ContextMenu>(
      "LapMenu",
      typeof(ContextMenuSelectorBehavior),
      null,
      inherits: false);

  // Attached property for the default context menu
  public static readonly AttachedProperty<ContextMenu> DefaultMenuProperty =
    AvaloniaProperty.RegisterAttached<DataGrid, ContextMenu>(
      "DefaultMenu",
      typeof(ContextMenuSelectorBehavior),
      null,
      inherits: false);

  /// <summary>
  /// Runs before any static member is first used, so the handlers are in place before the first
  /// value is set; a change to any of the four properties leads to the same recomputation.
  /// </summary>
  static ContextMenuSelectorBehavior()
  {
    MessageNameProperty.Changed.AddClassHandler<DataGrid>(OnMessageNameChanged);
    RecordMenuProperty.Changed.AddClassHandler<DataGrid>(OnMenuChanged);
    LapMenuProperty.Changed.AddClassHandler<DataGrid>(OnMenuChanged);
    DefaultMenuProperty.Changed.AddClassHandler<DataGrid>(OnMenuChanged);
  }

  public static string GetMessageName(DataGrid element)
  {
    return element.GetValue(MessageNameProperty);
  }

  public static void SetMessageName(DataGrid element, string value)
  {
    element.SetValue(MessageNameProperty, value);
  }

  public static ContextMenu GetRecordMenu(DataGrid element)
  {
    return element.GetValue(RecordMenuProperty);
  }

  public static void SetRecordMenu(DataGrid element, ContextMenu value)
  {
    element.SetValue(RecordMenuProperty, value);
  }

  public static ContextMenu GetLapMenu(DataGrid element)
  {
    return element.GetValue(LapMenuProperty);
  }

  public static void SetLapMenu(DataGrid element, ContextMenu value)
  {
    element.SetValue(LapMenuProperty, value);
  }

  public static ContextMenu GetDefaultMenu(DataGrid element)
  {
    return element.GetValue(DefaultMenuProperty);
  }

  public static void SetDefaultMenu(DataGrid element, ContextMenu value)
  {
    element.SetValue(DefaultMenuProperty, value);
  }

  private static void OnMessageNameChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e)
  {
    UpdateContextMenu(dataGrid);
  }

  private static void OnMenuChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e)
  {
    UpdateContextMenu(dataGrid);
  }

  private static void UpdateContextMenu(DataGrid dataGrid)
  {
    var messageName = GetMessageName(dataGrid);
    // The "Record" test comes first and string.Contains is ordinal and case-sensitive. For
    // example, "LapRecord" gets the record menu, while "lap" or "record" in lower case get the
    // default menu.
    if (messageName?.Contains("Record") == true)
    {
      // If the specific menu is unset (null), the default menu is used instead, and that may
      // itself be null.
      dataGrid.ContextMenu = GetRecordMenu(dataGrid) ?? GetDefaultMenu(dataGrid);
    }
    else if (messageName?.Contains("Lap") == true)
    {
      dataGrid.ContextMenu = GetLapMenu(dataGrid) ?? GetDefaultMenu(dataGrid);
    }
    else
    {
      // Reached for a null name as well, since the null-conditional tests give null, which is not
      // equal to true.
      dataGrid.ContextMenu = GetDefaultMenu(dataGrid);
    }
  }
}
