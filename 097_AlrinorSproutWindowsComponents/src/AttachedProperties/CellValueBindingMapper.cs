/*
 * Binds the Text of an element placed inside a Telerik grid cell to that cell's Value, so the
 * element shows the cell's value without its own data path. The binding is made when the behavior
 * attaches and is removed when it detaches.
 */
namespace Alrinor.Sprout.Windows.Components.AttachedProperties
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interactivity;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    public class CellValueBindingMapper : Behavior<FrameworkElement>
    {
        /// <summary>
        /// OneWay by default. The value is read only once, when the behavior attaches, so changing
        /// it later does not rebuild the binding.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(BindingMode), typeof(CellValueBindingMapper), new PropertyMetadata(BindingMode.OneWay));

        public BindingMode Mode
        {
            get { return (BindingMode)this.GetValue(ModeProperty); }
            set { this.SetValue(ModeProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            var cell = this.AssociatedObject.ParentOfType<GridViewCell>();

            // Outside a grid cell there is nothing to bind to, and the element is left untouched.
            if (cell != null)
            {
                this.AssociatedObject.SetBinding(TextBlock.TextProperty, new Binding("Value") { Source = cell, Mode = this.Mode });
            }
        }

        protected override void OnDetaching()
        {
            // Clearing the local value also removes the binding made in OnAttached.
            this.AssociatedObject.ClearValue(TextBlock.TextProperty);
            base.OnDetaching();
        }
    }
}
