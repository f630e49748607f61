/*
 * Hosts a color selector in a drop-down button and keeps the button's open state in step with the
 * picker. OnApplyTemplate looks up the "PART_DropDownComboButton" and "PART_ColorSelector"
 * template parts. It copies IsOpen and SelectedColor into them, then listens for the selector's
 * ColorSelectorClosed event. Later IsOpen changes are forwarded to the button. A SelectedColor
 * change or a closed selector shuts the button. State flows one way only: closing the button never
 * writes back to IsOpen, and SelectedColor reaches the selector only when the template is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
    /// <summary>
    /// Represents an improved Color picker that prevents unnecessary view update of the connected <see cref="SelectedColor"/> DependencyProperty
    /// </summary>
    public class ColorPickerPlus : Control
    {
        #region Static Fields
        /// <summary>
        /// Identifies the IsOpen dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(ColorPickerPlus), new PropertyMetadata(OnIsOpenChanged));

        /// <summary>
        /// Identifies the SelectedColor dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPickerPlus), new PropertyMetadata(OnColorChanged));
        #endregion Static Fields

        #region Fields
        /// <summary>
        /// Set in OnApplyTemplate; it stays null when the template has no "PART_ColorSelector" or
        /// that part is not a ColorSelector, so every use is null-checked.
        /// </summary>
        private ColorSelector colorSelector;
        /// <summary>
        /// The only control whose IsOpen the picker drives; it is null before the template is
        /// applied or when the part is missing or of another type.
        /// </summary>
        private RadDropDownButton dropDownButton;
        #endregion Fields

        #region Constructors  and Destructors
        /// <summary>
        /// Makes the theme style keyed by this type supply the control's template, which must
        /// contain the named parts.
        /// </summary>
        static ColorPickerPlus()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorPickerPlus),
                new FrameworkPropertyMetadata(typeof(ColorPickerPlus)));
        }
        #endregion Constructors  and Destructors

        #region Public  Properties

        /// <summary>
        /// Gets or sets whether the <see cref="ColorSelector"/> dropdown is open.
        /// </summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets the currently selected color.
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
        #endregion Public  Properties

        #region Public  Methods and Operators

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.dropDownButton = this.GetTemplateChild("PART_DropDownComboButton") as RadDropDownButton;
            if (this.dropDownButton != null)
            {
                // IsOpen may have been set before the template existed, when OnIsOpenChanged had
                // no button to forward to, so the current value is pushed here.
                this.dropDownButton.IsOpen = this.IsOpen;
            }

            this.colorSelector = this.GetTemplateChild("PART_ColorSelector") as ColorSelector;

            // Runs after both parts are looked up, so the selector gets the color and the button
            // gets the open state in one pass.
            this.UpdateView();
        }
        #endregion Public  Methods and Operators

        #region Methods

        /// <summary>
        /// Closes the drop-down when SelectedColor changes; it does not pass the new color on to
        /// the embedded selector.
        /// </summary>
        private static void OnColorChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var picker = source as ColorPickerPlus;

            if (picker == null)
            {
                return;
            }

            if (picker.dropDownButton != null)
            {
                picker.dropDownButton.IsOpen = false;
            }
        }

        /// <summary>
        /// Mirrors the new IsOpen value onto the button; before the template is applied there is no
        /// button and the change is only stored in the property.
        /// </summary>
        private static void OnIsOpenChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue == e.NewValue)
            {
                return;
            }

            var picker = source as ColorPickerPlus;

            if (picker == null)
            {
                return;
            }

            if (picker.dropDownButton != null)
            {
                picker.dropDownButton.IsOpen = (bool)e.NewValue;
            }
        }

        /// <summary>
        /// Handles the selector's ColorSelectorClosed, raised after Apply or Cancel; it closes only
        /// the button, so the picker's IsOpen property keeps its old value.
        /// </summary>
        private void OnColorSelectorClosed(object sender, EventArgs eventArgs)
        {
            if (this.dropDownButton != null)
            {
                this.dropDownButton.IsOpen = false;
            }
        }

        /// <summary>
        /// Seeds the embedded selector with this picker's SelectedColor and attaches the close
        /// handler, then reapplies IsOpen to the button.
        /// </summary>
        private void UpdateView()
        {
            if (this.colorSelector != null)
            {
                this.colorSelector.SelectedColor = this.SelectedColor;
                this.colorSelector.ColorSelectorClosed += this.OnColorSelectorClosed;
            }

            if (this.dropDownButton != null)
            {
                // The drop-down follows the IsOpen value after every template application.
                this.dropDownButton.IsOpen = this.IsOpen;
            }
        }
        #endregion Methods
    }
}
