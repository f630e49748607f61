// Stands in for Telerik.Windows.Controls.DataControl of Telerik UI for WPF: the base of the data-bound controls, with items source and selection.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public abstract class DataControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataControl), new PropertyMetadata(null, (d, e) => ((DataControl)d).Items.SetSource((IEnumerable)e.NewValue)));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)this.GetValue(ItemsSourceProperty);
            set => this.SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => this.GetValue(SelectedItemProperty);
            set => this.SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object> SelectedItems => this.selectedItems;

        /// <summary>
        /// Gets the items the control shows, read from its items source.
        /// </summary>
        public DataItemCollection Items { get; } = new DataItemCollection();

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public ObservableCollection<ISortDescriptor> SortDescriptors { get; } = new ObservableCollection<ISortDescriptor>();

        public ObservableCollection<IGroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<IGroupDescriptor>();

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (DataControl)d;
            var removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            var added = e.NewValue == null ? new object[0] : new[] { e.NewValue };
            control.selectedItems.Clear();
            if (e.NewValue != null)
            {
                control.selectedItems.Add(e.NewValue);
            }

            control.SelectionChanged?.Invoke(control, new SelectionChangeEventArgs(removed, added));
        }
    }
}
