/*
 * A templated WPF control for choosing a color ramp through a Telerik RadComboBox that its
 * template must supply as PART_ComboBox. The static constructor points the default style key at
 * this type, so the theme's style for ColorRampSelector provides the template. The dependency
 * properties are values the template binds to, and SelectedColorRamp binds two-way by default so a
 * selection flows back to the source. OnApplyTemplate stores the combo box, and later
 * ComboBoxStyle changes are copied onto it.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using Alrinor.Sprout.Media;

    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Control = System.Windows.Controls.Control;

    /// <summary>
    /// user control representing a combobox to select a color ramp
    /// </summary>
    public class ColorRampSelector : Control
    {
        /// <summary>
        /// Defaults to Continuous when nothing is set.
        /// </summary>
        public static readonly DependencyProperty ColorDistributionKindProperty = DependencyProperty.Register("ColorDistributionKind", typeof(ColorDistributionKind), typeof(ColorRampSelector), new PropertyMetadata(ColorDistributionKind.Continuous));

        public static readonly DependencyProperty ColorModeProperty = DependencyProperty.Register("ColorMode", typeof(ColorMode), typeof(ColorRampSelector), new PropertyMetadata(ColorMode.Default));

        /// <summary>
        /// Registered without metadata, so it defaults to false.
        /// </summary>
        public static readonly DependencyProperty ColorOnlyProperty = DependencyProperty.Register("ColorOnly", typeof(bool), typeof(ColorRampSelector));

        /// <summary>
        /// The change callback forwards each new style to the template's combo box.
        /// </summary>
        public static readonly DependencyProperty ComboBoxStyleProperty = DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(ColorRampSelector), new PropertyMetadata(null, OnComboBoxStylePropertyChanged));

        /// <summary>
        /// color ramps offered in the combo box
        /// </summary>
        public static readonly DependencyProperty ColorRampsProperty = DependencyProperty.Register("ColorRamps", typeof(IList<ColorRamp>), typeof(ColorRampSelector));

        /// <summary>
        /// selected color ramp
        /// </summary>
        public static readonly DependencyProperty SelectedColorRampProperty = DependencyProperty.Register(
            "SelectedColorRamp",
            typeof(ColorRamp),
            typeof(ColorRampSelector),
            new FrameworkPropertyMetadata { BindsTwoWayByDefault = true });

        /// <summary>
        /// Null until OnApplyTemplate runs; set from the template part.
        /// </summary>
        private global::Telerik.Windows.Controls.RadComboBox comboBox;

        static ColorRampSelector()
        {
            // Without this override the control would look up its base type's style and get no
            // template with PART_ComboBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorRampSelector), new FrameworkPropertyMetadata(typeof(ColorRampSelector)));
        }

        public ColorDistributionKind ColorDistributionKind
        {
            get
            {
                return (ColorDistributionKind)this.GetValue(ColorDistributionKindProperty);
            }

            set
            {
                this.SetValue(ColorDistributionKindProperty, value);
            }
        }

        public ColorMode ColorMode
        {
            get
            {
                return (ColorMode)this.GetValue(ColorModeProperty);
            }

            set
            {
                this.SetValue(ColorModeProperty, value);
            }
        }

        public bool ColorOnly
        {
            get
            {
                return (bool)this.GetValue(ColorOnlyProperty);
            }

            set
            {
                this.SetValue(ColorOnlyProperty, value);
            }
        }

        public IList<ColorRamp> ColorRamps
        {
            get
            {
                return (IList<ColorRamp>)this.GetValue(ColorRampsProperty);
            }

            set
            {
                this.SetValue(ColorRampsProperty, value);
            }
        }

        public Style ComboBoxStyle
        {
            get
            {
                return (Style)this.GetValue(ComboBoxStyleProperty);
            }

            set
            {
                this.SetValue(ComboBoxStyleProperty, value);
            }
        }

        public ColorRamp SelectedColorRamp
        {
            get
            {
                return (ColorRamp)this.GetValue(SelectedColorRampProperty);
            }

            set
            {
                this.SetValue(SelectedColorRampProperty, value);
            }
        }

        /// <summary>
        /// The as-cast yields null both when the part is missing and when it is not a RadComboBox,
        /// and either case throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.comboBox = this.GetTemplateChild("PART_ComboBox") as global::Telerik.Windows.Controls.RadComboBox;
            if (this.comboBox == null)
            {
                throw new global::System.Exception("PART_ComboBox not found");
            }
        }

        private static void OnComboBoxStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ColorRampSelector)d;
            // The property is registered on this type, so d is always a ColorRampSelector or a
            // subclass and the cast holds.
            control.UpdateColorRampSelectorStyle((Style)e.NewValue);
        }

        /// <summary>
        /// A style change arriving before the template is applied is ignored here because comboBox
        /// is still null; a null style clears the combo box's local style.
        /// </summary>
        private void UpdateColorRampSelectorStyle(Style newValue)
        {
            if (this.comboBox == null)
            {
                return;
            }

            this.comboBox.Style = newValue;
        }
    }
}
