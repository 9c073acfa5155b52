/*
 * Hosts a code editor whose text is kept in two-way sync with an automation view model's Code
 * property. Once the control has loaded, it finds the editor, applies a dark style and C# TextMate
 * highlighting, and then binds to the current view model or waits for the data context to change.
 * Each binding attaches one editor handler and one view-model handler, and only the most recently
 * bound view model's handlers act.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using AvaloniaEdit;
using AvaloniaEdit.TextMate;
using GalroVex.Ui.ViewModels;
using TextMateSharp.Grammars;

namespace GalroVex.Ui.Views;

public partial class AutomationView : UserControl
{
    TextEditor? editor_;

    /// <summary>
    /// The view model most recently bound; handlers attached for earlier view models do nothing.
    /// </summary>
    AutomationViewModel? boundVm_;

    public AutomationView()
    {
        InitializeComponent();
        Loaded += (_, _) => InitializeEditor();
    }

    void InitializeEditor()
    {
        editor_ = this.FindControl<TextEditor>("CodeEditor");
        if (editor_ == null)
        {
            return;
        }

        editor_.ShowLineNumbers = true;
        editor_.Background = new SolidColorBrush(Color.Parse("#1E1E1E"));
        editor_.Foreground = new SolidColorBrush(Color.Parse("#D4D4D4"));
        editor_.FontFamily = new FontFamily(
            "Cascadia Code, Fira Code, Consolas, Menlo, Monaco, monospace");
        editor_.FontSize = 13;

        var registry = new RegistryOptions(ThemeName.DarkPlus);
        var installation = editor_.InstallTextMate(registry);
        var language = registry.GetLanguageByExtension(".cs");
        // If no grammar matches ".cs", the editor keeps its styling but has no highlighting.
        if (language != null)
        {
            installation.SetGrammar(registry.GetScopeByLanguageId(language.Id));
        }

        if (DataContext is AutomationViewModel vm)
        {
            SetupBindings(vm);
        }
        else
        {
            // Each later change to an automation view model binds again.
            DataContextChanged += (_, _) =>
            {
                if (DataContext is AutomationViewModel viewModel)
                    SetupBindings(viewModel);
            };
        }
    }

    void SetupBindings(AutomationViewModel vm)
    {
        if (editor_ == null)
        {
            return;
        }

        // Earlier handlers stay attached, so replacing boundVm_ is what silences them.
        boundVm_ = vm;
        editor_.Text = vm.Code;
        editor_.TextChanged += (_, _) =>
        {
            // The inequality check keeps the editor and view-model handlers from echoing each
            // other's updates.
            if (vm == boundVm_ && editor_.Text != vm.Code)
            {
                vm.Code = editor_.Text;
            }
        };

        vm.PropertyChanged += (_, e) =>
        {
            if (vm == boundVm_ && e.PropertyName == nameof(vm.Code) && editor_.Text != vm.Code)
            {
                editor_.Text = vm.Code;
            }
        };
    }
}
