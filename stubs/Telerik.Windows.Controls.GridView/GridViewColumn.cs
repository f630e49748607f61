// Stands in for Telerik.Windows.Controls.GridViewColumn of Telerik UI for WPF: one grid column, which builds the element shown in each of its cells.
using System;
using System.ComponentModel;
using System.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public abstract class GridViewColumn : FrameworkContentElement, INotifyPropertyChanged
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(GridViewColumn), new PropertyMetadata(null, OnAnyPropertyChanged));

        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible", typeof(bool), typeof(GridViewColumn), new PropertyMetadata(true, OnAnyPropertyChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(GridViewColumn), new PropertyMetadata(false, OnAnyPropertyChanged));

        public static readonly DependencyProperty IsFilterableProperty =
            DependencyProperty.Register("IsFilterable", typeof(bool), typeof(GridViewColumn), new PropertyMetadata(true, OnAnyPropertyChanged));

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(GridViewLength), typeof(GridViewColumn), new PropertyMetadata(new GridViewLength(1.0, GridViewLengthUnitType.Auto), OnAnyPropertyChanged));

        public event PropertyChangedEventHandler PropertyChanged;

        public GridViewLength Width
        {
            get => (GridViewLength)this.GetValue(WidthProperty);
            set => this.SetValue(WidthProperty, value);
        }

        /// <summary>
        /// The width the column was last laid out with.
        /// </summary>
        public double ActualWidth { get; internal set; }

        public virtual object Header
        {
            get => this.GetValue(HeaderProperty);
            set => this.SetValue(HeaderProperty, value);
        }

        public AggregateFunctionCollection AggregateFunctions { get; } = new AggregateFunctionCollection();

        public bool IsVisible
        {
            get => (bool)this.GetValue(IsVisibleProperty);
            set => this.SetValue(IsVisibleProperty, value);
        }

        public virtual bool IsReadOnly
        {
            get => (bool)this.GetValue(IsReadOnlyProperty);
            set => this.SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// The widest the column may be.
        /// </summary>
        public double MaxWidth { get; set; } = double.PositiveInfinity;

        public bool IsFilterable
        {
            get => (bool)this.GetValue(IsFilterableProperty);
            set => this.SetValue(IsFilterableProperty, value);
        }

        public bool ShowFilterButton { get; set; } = true;

        public bool ShowFieldFilters { get; set; } = true;

        public bool ShowDistinctFilters { get; set; } = true;

        public string UniqueName { get; set; }

        public DataTemplate CellTemplate { get; set; }

        public DataTemplate CellEditTemplate { get; set; }

        public GridViewDataControl DataControl { get; internal set; }

        /// <summary>
        /// The place the column is shown at; -1 until a grid places it.
        /// </summary>
        public int DisplayIndex { get; set; } = -1;

        public double MinWidth { get; set; }

        /// <summary>
        /// The element shown in a cell of this column: the cell template's content, else none.
        /// </summary>
        public virtual FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return this.CellTemplate?.LoadContent() as FrameworkElement;
        }

        /// <summary>
        /// The element that edits a cell of this column: the edit template's content, else none.
        /// </summary>
        public virtual FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return this.CellEditTemplate?.LoadContent() as FrameworkElement;
        }

        /// <summary>
        /// The editor of this column's field filter; none means the grid's plain text filter.
        /// </summary>
        public virtual FrameworkElement CreateFieldFilterEditor()
        {
            return null;
        }

        /// <summary>
        /// Turns a distinct cell value into what the filter list shows; none shows the value.
        /// </summary>
        protected virtual Func<object, object> FilteringDisplayFunc => null;

        public virtual object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            cancelledCell = false;
            return this.GetExportCellContent(item);
        }

        protected virtual object GetExportCellContent(object item)
        {
            return item;
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            this.PropertyChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Asks the grid to rebuild this column's cells.
        /// </summary>
        public void Refresh()
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(null));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private static void OnAnyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GridViewColumn)d).OnPropertyChanged(new PropertyChangedEventArgs(e.Property.Name));
        }
    }
}
