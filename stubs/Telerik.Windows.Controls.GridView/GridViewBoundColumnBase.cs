// Stands in for Telerik.Windows.Controls.GridViewBoundColumnBase of Telerik UI for WPF: a column bound to one member of the row item, shown as text and edited in a text box.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public abstract class GridViewBoundColumnBase : GridViewColumn
    {
        private Binding dataMemberBinding;

        // Read and set through reflection by columns that make the grid read values through the binding.
        private bool shouldUseBinding;

        public System.Type DataType { get; set; }

        public System.Type FilterMemberType { get; set; }

        /// <summary>
        /// Gets or sets the property of the cell editor that the data member binding targets.
        /// </summary>
        public DependencyProperty BindingTarget { get; set; }

        /// <summary>
        /// The value the data member binding reads from the item, following its property path.
        /// </summary>
        public object GetCellContent(object item)
        {
            string path = this.DataMemberBinding?.Path?.Path;
            if (string.IsNullOrEmpty(path) || path == ".")
            {
                return item;
            }

            object value = item;
            foreach (var name in path.Split('.'))
            {
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            }

            return value;
        }

        protected System.Globalization.CultureInfo GetFieldFilterCulture()
        {
            return System.Globalization.CultureInfo.CurrentCulture;
        }

        public Binding DataMemberBinding
        {
            get => this.dataMemberBinding;
            set
            {
                this.dataMemberBinding = value;
                this.OnDataMemberBindingChanged();
            }
        }

        public Binding IsReadOnlyBinding { get; set; }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var element = base.CreateCellElement(cell, dataItem);
            if (element != null || this.DataMemberBinding == null)
            {
                return element;
            }

            var textBlock = new TextBlock();
            textBlock.SetBinding(TextBlock.TextProperty, this.DataMemberBinding);
            return textBlock;
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var element = base.CreateCellEditElement(cell, dataItem);
            if (element != null || this.DataMemberBinding == null)
            {
                return element;
            }

            var textBox = new TextBox();
            textBox.SetBinding(TextBox.TextProperty, this.DataMemberBinding);
            return textBox;
        }

        /// <summary>
        /// Writes the cell editor's value to the bound source and gives the validation errors that
        /// the binding then reports.
        /// </summary>
        public virtual IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            var editor = gridViewCell.Content as TextBox;
            var expression = editor == null ? null : BindingOperations.GetBindingExpression(editor, TextBox.TextProperty);
            if (expression == null)
            {
                return new List<string>();
            }

            expression.UpdateSource();
            return Validation.GetErrors(editor).Select(error => error.ErrorContent?.ToString()).ToList();
        }

        public virtual object GetNewValueFromEditor(object editor)
        {
            return (editor as TextBox)?.Text;
        }

        protected virtual object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            (editingElement as TextBox)?.SelectAll();
            return null;
        }

        protected virtual void OnDataMemberBindingChanged()
        {
        }
    }
}
