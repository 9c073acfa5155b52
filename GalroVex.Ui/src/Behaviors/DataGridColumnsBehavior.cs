/*
 * Attached properties that let a view build a DataGrid's columns from a sequence of field
 * definitions and attach selection and edit handlers to it. Setting FieldColumnDefinitions or
 * PrettifyFields rebuilds every column through UpdateColumns; if that sequence raises
 * collection-change events, changes to it also trigger a rebuild. With prettifying on, a
 * definition with named values becomes a combo-box template column. Every other definition becomes
 * a one-way text column that reads the row's Mesg through a converter. The OnUnsavedChanges
 * callback is only read during a rebuild, so it must be set before the definitions or
 * PrettifyFields for combo edits to report through it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using GalroVex.Data.Fit;
using GalroVex.Ui.Converters;
using GalroVex.Ui.ViewModels;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace GalroVex.Ui.Behaviors
{
    public static class DataGridColumnsBehavior {
        // Attached properties
        public static readonly AttachedProperty<IEnumerable<FieldColumnDefinition>?> FieldColumnDefinitionsProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, IEnumerable<FieldColumnDefinition>?>(
                "FieldColumnDefinitions",
                typeof(DataGridColumnsBehavior));

        /// <summary>
        /// Defaults to true; toggling it rebuilds all columns and switches definitions with named
        /// values between combo-box and text columns.
        /// </summary>
        public static readonly AttachedProperty<bool> PrettifyFieldsProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, bool>(
                "PrettifyFields",
                typeof(DataGridColumnsBehavior),
                defaultValue: true);

        /// <summary>
        /// No change handler is registered for this property: each combo column captures the
        /// callback when it is built, so a later change only takes effect at the next rebuild.
        /// </summary>
        public static readonly AttachedProperty<Action<bool>?> OnUnsavedChangesProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, Action<bool>?>(
                "OnUnsavedChanges",
                typeof(DataGridColumnsBehavior));

        /// <summary>
        /// Routed into the grid's SelectionChanged event; replacing the value unhooks the previous
        /// handler before hooking the new one.
        /// </summary>
        public static readonly AttachedProperty<EventHandler<SelectionChangedEventArgs>?> OnSelectionChangedProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, EventHandler<SelectionChangedEventArgs>?>(
                "OnSelectionChanged",
                typeof(DataGridColumnsBehavior));

        /// <summary>
        /// Works like OnSelectionChanged, but for the grid's CellEditEnding event.
        /// </summary>
        public static readonly AttachedProperty<EventHandler<DataGridCellEditEndingEventArgs>?> OnCellEditEndingProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, EventHandler<DataGridCellEditEndingEventArgs>?>(
                "OnCellEditEnding",
                typeof(DataGridColumnsBehavior));

        /// <summary>
        /// Values only flow from this property into the grid, and nothing here writes the grid's
        /// own selection back into it; the default of -1 leaves the grid untouched.
        /// </summary>
        public static readonly AttachedProperty<int> SelectedIndexProperty =
            AvaloniaProperty.RegisterAttached<DataGrid, int>(
                "SelectedIndex",
                typeof(DataGridColumnsBehavior),
                defaultValue: -1);

        /// <summary>
        /// Keeps one handler per grid so the same delegate instance can later be removed from the
        /// old collection; the weak table does not keep a grid alive.
        /// </summary>
        private static readonly ConditionalWeakTable<DataGrid, NotifyCollectionChangedEventHandler> CollectionChangedHandlers = new();

        /// <summary>
        /// Runs once for the type, so these class handlers apply to every DataGrid that uses the
        /// properties.
        /// </summary>
        static DataGridColumnsBehavior() {
            FieldColumnDefinitionsProperty.Changed.AddClassHandler<DataGrid>(OnFieldColumnDefinitionsChanged);
            PrettifyFieldsProperty.Changed.AddClassHandler<DataGrid>(OnPrettifyFieldsChanged);
            OnSelectionChangedProperty.Changed.AddClassHandler<DataGrid>(OnSelectionChangedHandlerChanged);
            OnCellEditEndingProperty.Changed.AddClassHandler<DataGrid>(OnCellEditEndingHandlerChanged);
            SelectedIndexProperty.Changed.AddClassHandler<DataGrid>(OnSelectedIndexChanged);
        }

        public static IEnumerable<FieldColumnDefinition>? GetFieldColumnDefinitions(DataGrid element) =>
            element.GetValue(FieldColumnDefinitionsProperty);

        public static void SetFieldColumnDefinitions(DataGrid element, IEnumerable<FieldColumnDefinition>? value) =>
            element.SetValue(FieldColumnDefinitionsProperty, value);

        public static bool GetPrettifyFields(DataGrid element) =>
            element.GetValue(PrettifyFieldsProperty);

        public static void SetPrettifyFields(DataGrid element, bool value) =>
            element.SetValue(PrettifyFieldsProperty, value);

        public static Action<bool>? GetOnUnsavedChanges(DataGrid element) =>
            element.GetValue(OnUnsavedChangesProperty);

        public static void SetOnUnsavedChanges(DataGrid element, Action<bool>? value) =>
            element.SetValue(OnUnsavedChangesProperty, value);

        public static EventHandler<SelectionChangedEventArgs>? GetOnSelectionChanged(DataGrid element) =>
            element.GetValue(OnSelectionChangedProperty);

        public static void SetOnSelectionChanged(DataGrid element, EventHandler<SelectionChangedEventArgs>? value) =>
            element.SetValue(OnSelectionChangedProperty, value);

        public static EventHandler<DataGridCellEditEndingEventArgs>? GetOnCellEditEnding(DataGrid element) =>
            element.GetValue(OnCellEditEndingProperty);

        public static void SetOnCellEditEnding(DataGrid element, EventHandler<DataGridCellEditEndingEventArgs>? value) =>
            element.SetValue(OnCellEditEndingProperty, value);

        public static int GetSelectedIndex(DataGrid element) =>
            element.GetValue(SelectedIndexProperty);

        public static void SetSelectedIndex(DataGrid element, int value) =>
            element.SetValue(SelectedIndexProperty, value);

        private static void OnSelectedIndexChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e) {
            if(e.NewValue is not int index) {
                return;
            }

            // Negative values are ignored, so setting -1 never clears the grid's selection. If the
            // grid already shows the index, for example 3 and 3, nothing is set and nothing
            // scrolls.
            if(index >= 0 && dataGrid.SelectedIndex != index) {
                dataGrid.SelectedIndex = index;

                // Scrolls only when the new index resolved to an item.
                if(dataGrid.SelectedItem is not null) {
                    dataGrid.ScrollIntoView(dataGrid.SelectedItem, null);
                }
            }
        }

        private static void OnFieldColumnDefinitionsChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e) {
            // GetValue creates the handler on first use for a grid and returns that same instance
            // afterwards, so the removal below matches the earlier subscription. The handler
            // ignores the event's details and rebuilds every column.
            var handler = CollectionChangedHandlers.GetValue(dataGrid, grid => (_, _) => UpdateColumns(grid));

            // Unsubscribe old collection change notifications
            if (e.OldValue is INotifyCollectionChanged oldNotifier) {
                oldNotifier.CollectionChanged -= handler;
            }

            // Subscribe to new collection change notifications
            if (e.NewValue is INotifyCollectionChanged newNotifier) {
                newNotifier.CollectionChanged += handler;
            }

            // Update columns immediately
            UpdateColumns(dataGrid);
        }

        private static void OnPrettifyFieldsChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e) {
            UpdateColumns(dataGrid);
        }

        private static void OnSelectionChangedHandlerChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e) {
            if (e.OldValue is EventHandler<SelectionChangedEventArgs> oldHandler) {
                dataGrid.SelectionChanged -= oldHandler;
            }
            if (e.NewValue is EventHandler<SelectionChangedEventArgs> newHandler) {
                dataGrid.SelectionChanged += newHandler;
            }
        }

        private static void OnCellEditEndingHandlerChanged(DataGrid dataGrid, AvaloniaPropertyChangedEventArgs e) {
            if (e.OldValue is EventHandler<DataGridCellEditEndingEventArgs> oldHandler) {
                dataGrid.CellEditEnding -= oldHandler;
            }
            if (e.NewValue is EventHandler<DataGridCellEditEndingEventArgs> newHandler) {
                dataGrid.CellEditEnding += newHandler;
            }
        }

        /// <summary>
        /// Always a full rebuild rather than an incremental update; null definitions leave the grid
        /// with no columns.
        /// </summary>
        private static void UpdateColumns(DataGrid dataGrid) {
            var columns = GetFieldColumnDefinitions(dataGrid);
            if (columns is null) {
                dataGrid.Columns.Clear();
                return;
            }

            var prettifyFields = GetPrettifyFields(dataGrid);
            var onUnsavedChanges = GetOnUnsavedChanges(dataGrid);

            // Columns are re-added in the order the sequence yields them, and the sequence is
            // enumerated once per rebuild.
            dataGrid.Columns.Clear();
            foreach (var definition in columns) {
                dataGrid.Columns.Add(CreateColumn(definition, prettifyFields, onUnsavedChanges));
            }
        }

        private static DataGridColumn CreateColumn(FieldColumnDefinition definition, bool prettify, Action<bool>? onUnsavedChanges) {
            // Both conditions are needed: a definition with named values but prettifying off still
            // gets a plain text column. A null or empty NamedValues list also gets a text column.
            if (prettify && definition.NamedValues?.Any() == true) {
                return CreateComboBoxColumn(definition, prettify, onUnsavedChanges);
            }

            return CreateTextColumn(definition, prettify);
        }

        private static DataGridColumn CreateTextColumn(FieldColumnDefinition definition, bool prettify) {
            // The binding targets the row's Mesg, and the field name passed as ConverterParameter
            // picks which field the converter reads.
            return new DataGridTextColumn {
                Header = definition.Name,
                IsReadOnly = false,
                IsVisible = definition.IsVisible,
                Binding = new Binding {
                    Path = "Mesg",
                    Converter = new MesgFieldValueConverter(prettify),
                    ConverterParameter = definition.Name,
                    Mode = BindingMode.OneWay
                }
            };
        }

        private static DataGridColumn CreateComboBoxColumn(FieldColumnDefinition definition, bool prettify, Action<bool>? onUnsavedChanges) {
            // The template runs for each cell it realises. A null row context yields no control.
            var template = new FuncDataTemplate<MessageWrapper>((wrapper, scope) => {
                if (wrapper == null) {
                    return null;
                }

                // The combo is named after the field. Its items are the named values turned to
                // strings and sorted with the default string comparer, so SelectedValue is always
                // a string or null.
                var comboBox = new ComboBox
                {
                    Name = definition.Name,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    HorizontalContentAlignment = HorizontalAlignment.Stretch,
                    ItemsSource = definition.NamedValues?.Select(o => $"{o}")
                                          .OrderBy(s => s),
                    [!SelectingItemsControl.SelectedValueProperty] = new Binding
                    {
                        Path = "Mesg",
                        Converter = new MessageWrapperFieldValueConverter(wrapper, prettify),
                        ConverterParameter = definition.Name,
                        Mode = BindingMode.OneWay
                    }
                };

                // Saves to the record only on a real user change. A selection with nothing
                // removed, such as the first selection made by the binding, is skipped. A cell
                // with no MessageWrapper context is also skipped.
                comboBox.SelectionChanged += (sender, e) => {
                    if(e.RemovedItems.Count == 0 || comboBox.DataContext is not MessageWrapper current) {
                        return;
                    }
                    // A reused cell gets another row's record; a selection that only mirrors the
                    // record's stored value is not an edit.
                    var stored = MessageWrapper.GetText(current.Mesg, definition.Name, prettify, CultureInfo.CurrentCulture);
                    if(Equals(stored, comboBox.SelectedValue)) {
                        return;
                    }
                    // A definition without a name writes to the empty-string field. The edit goes
                    // to the record currently in the cell's DataContext, and the callback is then
                    // told there are unsaved changes.
                    current.SetFieldValue(definition.Name ?? "", comboBox.SelectedValue, prettify);
                    onUnsavedChanges?.Invoke(true);
                };

                return comboBox;
            });

            // A template column is used so each cell hosts its own combo box; the header shows the
            // raw field name.
            return new DataGridTemplateColumn {
                Header = definition.Name,
                IsVisible = definition.IsVisible,
                CellTemplate = template
            };
        }
    }
}
