using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Alrinor.Sprout.Windows.Controls.Telerik.Media;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents a drop-down color picker.
    /// </summary>
    public class ColorPickerComboBox : System.Windows.Controls.Control
    {
        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>        
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(ColorPickerComboBox), new PropertyMetadata(false, OnIsDropDownOpenChanged));

        /// <summary>
        /// Identifies the <see cref="IsNoColorVisible"/> dependency property.
        /// </summary>        
        public static readonly DependencyProperty IsNoColorVisibleProperty =
            DependencyProperty.Register("IsNoColorVisible", typeof(bool), typeof(ColorPickerComboBox), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="SelectedColor"/> dependency property.
        /// </summary>        
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPickerComboBox), new PropertyMetadata(default(Color), OnColorChanged));

        private ColorSelector colorSelector;
        private Window parent;

        /// <summary>
        /// Makes the control look up its default template by its own type.
        /// </summary>
        static ColorPickerComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPickerComboBox), new FrameworkPropertyMetadata(typeof(ColorPickerComboBox)));
        }

        /// <summary>
        /// Gets or sets whether the drop-down is open.
        /// </summary>
        /// <value><c>true</c> if the drop-down is open; otherwise, <c>false</c>. The default value is <c>false</c>.</value>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <c>No Color</c> color is visible.
        /// </summary>
        public bool IsNoColorVisible
        {
            get { return (bool)GetValue(IsNoColorVisibleProperty); }
            set { SetValue(IsNoColorVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected color. This is a dependency property.
        /// </summary>
        /// <value>The selected color.</value>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template part is optional. Without it, opening the drop-down never hooks the
            // Escape key.
            this.colorSelector = this.GetTemplateChild("PART_ColorSelector") as ColorSelector;
            if (this.colorSelector != null)
            {
                this.colorSelector.ColorSelectorClosed += this.OnColorSelectorClosed;
            }
            this.Focusable = true;
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPickerComboBox)d).OnColorChanged();
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPickerComboBox)d).OnIsDropDownOpenChanged(e);
        }

        /// <summary>
        /// Picking a color always closes the drop-down.
        /// </summary>
        private void OnColorChanged()
        {
            this.IsDropDownOpen = false;
        }

        private void OnColorSelectorClosed(object sender, EventArgs eventArgs)
        {
            this.IsDropDownOpen = false;
        }

        /// <summary>
        /// While the drop-down is open, the window's PreviewKeyDown is hooked so Escape works
        /// wherever focus is. The hook is removed on close.
        /// </summary>
        private void OnIsDropDownOpenChanged(DependencyPropertyChangedEventArgs e)
        {
            this.IsDropDownOpen = (bool)e.NewValue;
            if (this.IsDropDownOpen && this.colorSelector != null)
            {
                // The window is cached after the first lookup, so unhooking uses the same instance
                // that was hooked.
                this.parent = this.parent ?? Window.GetWindow(this);
                if (this.parent != null)
                {
                    // Change callbacks fire only when the value actually changes, so two opens in
                    // a row never subscribe twice.
                    this.parent.PreviewKeyDown += this.OnKeyDown;
                }
            }
            else
            {
                if (this.parent != null)
                {
                    this.parent.PreviewKeyDown -= this.OnKeyDown;
                }
            }
        }

        /// <summary>
        /// Escape is handled only while the drop-down is open, because this handler is attached
        /// only then.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.colorSelector?.Close();
            }
        }
    }
}
