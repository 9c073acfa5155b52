/*
 * Avalonia user control that watches its DataContext and keeps it as the record view model
 * whenever it has the expected type.
 */
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using GalroVex.Ui.ViewModels;
namespace GalroVex.Ui.Views
{
    public partial class RecordView : UserControl
    {
        private IRecordViewModel vm_ = null!;
        public RecordView()
        {
            InitializeComponent();
            this.ObservableForProperty(x => x.DataContext).Subscribe(_ => HandleDataContextChanged());
        }
        private void HandleDataContextChanged()
        {
            // A null or differently typed DataContext returns early, so vm_ keeps the last
            // matching view model, or null before any arrives.
            if (this.DataContext is not IRecordViewModel vm)
                return;
            vm_ = vm;
        }
    }
}
