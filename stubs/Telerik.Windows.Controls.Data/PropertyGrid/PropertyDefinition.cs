// Stands in for Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition of Telerik UI for WPF: one row of a property grid
// (which property of the shown item, its label, group, editor and whether it can be edited).
using System;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
    public class PropertyDefinition : DependencyObject
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(PropertyDefinition), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PropertyDefinition), new PropertyMetadata(false));

        public string Name { get; set; }

        public string SortMemberPath { get; set; }

        public bool IsBrowsable { get; set; } = true;

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string GroupName { get; set; }

        public int OrderIndex { get; set; }

        public Type PropertyType { get; set; }

        public Binding Binding { get; set; }

        public DataTemplate EditorTemplate { get; set; }

        public PropertyDefinitionCollection ParentCollection { get; set; }

        public bool IsReadOnly
        {
            get { return (bool)this.GetValue(IsReadOnlyProperty); }
            set { this.SetValue(IsReadOnlyProperty, value); }
        }

        public Visibility Visibility
        {
            get { return (Visibility)this.GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
        }
    }
}
