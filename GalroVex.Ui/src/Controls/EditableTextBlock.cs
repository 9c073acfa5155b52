using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Media;

namespace GalroVex.Ui.Controls;

/// <summary>
/// Shows DisplayText; a click swaps in a text box holding Text. Enter or leaving the box writes the
/// box's text to Text, Escape drops it. A text the binding refuses keeps the box open with the
/// binding's message.
/// </summary>
public class EditableTextBlock : Border
{
    public static readonly StyledProperty<string?> DisplayTextProperty =
        AvaloniaProperty.Register<EditableTextBlock, string?>(nameof(DisplayText));

    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<EditableTextBlock, string?>(nameof(Text), defaultBindingMode: BindingMode.TwoWay, enableDataValidation: true);

    readonly TextBlock _display = new();
    readonly TextBox _edit = new() { IsVisible = false };
    Exception? _error;

    public EditableTextBlock()
    {
        // A transparent background lets a click anywhere on the block start the edit.
        Background = Brushes.Transparent;
        _display.Bind(TextBlock.TextProperty, this.GetObservable(DisplayTextProperty));
        Child = new Panel { Children = { _display, _edit } };
        PointerPressed += (_, _) => BeginEdit();
        _edit.KeyDown += (_, e) =>
        {
            if (e.Key == Key.Enter)
            {
                Commit();
            }
            else if (e.Key == Key.Escape)
            {
                EndEdit();
            }
        };
        _edit.LostFocus += (_, _) => Commit();
    }

    public string? DisplayText
    {
        get => GetValue(DisplayTextProperty);
        set => SetValue(DisplayTextProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    void BeginEdit()
    {
        if (_edit.IsVisible)
        {
            return;
        }
        _edit.Text = Text;
        _display.IsVisible = false;
        _edit.IsVisible = true;
        _edit.Focus();
        _edit.SelectAll();
    }

    void Commit()
    {
        if (!_edit.IsVisible)
        {
            return;
        }
        Text = _edit.Text;
        if (_error is null)
        {
            EndEdit();
        }
    }

    void EndEdit()
    {
        UpdateDataValidation(TextProperty, BindingValueType.Value, null);
        _edit.IsVisible = false;
        _display.IsVisible = true;
    }

    protected override void UpdateDataValidation(AvaloniaProperty property, BindingValueType state, Exception? error)
    {
        base.UpdateDataValidation(property, state, error);
        if (property == TextProperty)
        {
            _error = error;
            DataValidationErrors.SetError(_edit, error);
        }
    }
}
