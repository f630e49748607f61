using Caliburn.Micro;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Media.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls
{
    /// <summary>
    ///     The selector control for use in the Feature Coding UserControl
    /// </summary>
    public partial class FeatureColorSelector : UserControl, IComponentConnector
    {
        #region Constructors

        /// <summary>
        /// Static constructor to initialize DependencyProperties and all of the available colors
        /// </summary>
        static FeatureColorSelector()
        {
            //Populate the color list
            Colors = new List<System.Windows.Media.Color>();
            // The palette is static, so every selector instance shares this one list, and any
            // change to it shows up in all of them.
            foreach (var color in Alrinor.Sprout.Windows.Controls.Media.Utilities.Colors.StandardColors)
            {
                Colors.Add(color);
            }
            // A default Color is appended after the standard colours, so it is always the last
            // entry.
            Colors.Add(new System.Windows.Media.Color());

            // Every Color-typed property starts from default Color, so a first real assignment is
            // a change and runs its callback.
            ColorProperty =
                DependencyProperty.Register(
                    "Color",
                    typeof(Color),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(new Color(), ColorChanged));

            LayerColorProperty =
                DependencyProperty.Register(
                    "LayerColor",
                    typeof(Color),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(new Color(), LayerColorChanged));

            CodeColorProperty =
                DependencyProperty.Register(
                    "CodeColor",
                    typeof(Color),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(new Color(), CodeColorChanged));

            ComboBoxStyleProperty =
                DependencyProperty.Register(
                    "ComboBoxStyle",
                    typeof(Style),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(null, ComboBoxStyleChanged));

            HasCodeProperty =
                DependencyProperty.Register(
                    "HasCode",
                    typeof(bool),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(false, HasCodeChanged));

            ValueSourceProperty =
                DependencyProperty.Register(
                    "ValueSource",
                    typeof(SelectorValueSource),
                    typeof(FeatureColorSelector),
                    new PropertyMetadata(SelectorValueSource.Undefined, ValueSourceChanged));
        }

        /// <summary>
        /// Creates the selector and loads its layout
        /// </summary>
        public FeatureColorSelector()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Bindable Properties

        /// <summary>
        /// All the available colors that will appear in the dropdown
        /// </summary>
        public static List<System.Windows.Media.Color> Colors { get; set; }

        /// <summary>
        /// The color of the color code bar that appears in the dropdown (this is the set color in model objects)
        /// </summary>
        public Color CodeColor
        {
            get { return (Color)GetValue(CodeColorProperty); }

            set { SetValue(CodeColorProperty, value); }
        }

        /// <summary>
        /// The color of the selector (this is what we set to a feature to change its color in the settings UserControl)
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }

            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// The style of the ComboBox control. Determines how the control is rendered.
        /// </summary>
        public Style ComboBoxStyle
        {
            get { return (Style)GetValue(ComboBoxStyleProperty); }

            set { SetValue(ComboBoxStyleProperty, value); }
        }

        /// <summary>
        /// If a code color exists. Determines whether or not the Color and Code Color need to be mutually exclusive
        /// </summary>
        public bool HasCode
        {
            get { return (bool)GetValue(HasCodeProperty); }

            set { SetValue(HasCodeProperty, value); }
        }

        /// <summary>
        /// The color of the layer color bar that appears in the dropdown (this is the set color in model objects)
        /// </summary>
        public Color LayerColor
        {
            get { return (Color)GetValue(LayerColorProperty); }

            set { SetValue(LayerColorProperty, value); }
        }

        /// <summary>
        /// The ValueSource of the FeatureColorSelector. Determines how the value has been populated.
        /// </summary>
        public SelectorValueSource ValueSource
        {
            get { return (SelectorValueSource)GetValue(ValueSourceProperty); }

            set { SetValue(ValueSourceProperty, value); }
        }

        #endregion Bindable Properties

        #region Dependency Properties

        public static readonly DependencyProperty CodeColorProperty;
        public static readonly DependencyProperty ColorProperty;
        public static readonly DependencyProperty ComboBoxStyleProperty;
        public static readonly DependencyProperty HasCodeProperty;
        public static readonly DependencyProperty LayerColorProperty;
        public static readonly DependencyProperty ValueSourceProperty;

        #endregion Dependency Properties

        #region Event Handlers

        /// <summary>
        /// While HasCode is true, a code colour change moves the dropdown selection to the matching
        /// item. Otherwise, a code colour that differs from Color switches the selector into code
        /// mode.
        /// </summary>
        private static void CodeColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var selector = (FeatureColorSelector)sender;

            if ((e.NewValue != null) &&
                (e.NewValue != e.OldValue))
            {
                var newColor = (Color)e.NewValue;
                var existingItem = GetFeatureColorSelectorItem(selector.ComboBox.Items.OfType<FeatureColorSelectorItem>().ToList(), newColor);

                if (selector.HasCode)
                {
                    // Assigning SelectedItem raises SelectionChanged and re-enters
                    // ComboBoxSelectionChanged. The check keeps an unchanged selection from firing
                    // it again.
                    if (selector.ComboBox.SelectedItem != existingItem)
                    {
                        selector.ComboBox.SelectedItem = existingItem;
                    }
                }
                else if (selector.Color != newColor)
                {
                    selector.HasCode = true;
                }
            }
            else if ((e.NewValue == null) && (selector.Color != null))
            {
                selector.HasCode = false;
            }
        }

        /// <summary>
        /// While HasCode is false, a colour change drives the dropdown selection. While it is true,
        /// a colour that differs from CodeColor leaves code mode.
        /// </summary>
        private static void ColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var selector = (FeatureColorSelector)sender;

            if ((e.NewValue != null) &&
                (e.NewValue != e.OldValue))
            {
                var newColor = (Color)e.NewValue;
                var existingItem = GetFeatureColorSelectorItem(selector.ComboBox.Items.OfType<FeatureColorSelectorItem>().ToList(), newColor);

                if (!selector.HasCode)
                {
                    if (selector.ComboBox.SelectedItem != existingItem)
                    {
                        selector.ComboBox.SelectedItem = existingItem;
                    }
                }
                else if (selector.CodeColor != newColor)
                {
                    selector.HasCode = false;
                }

                // Only the first colour change marks the value as Recorded. Later changes leave an
                // already set source alone.
                if (selector.ValueSource == SelectorValueSource.Undefined)
                {
                    selector.ValueSource = SelectorValueSource.Recorded;
                }
            }
            else if ((e.NewValue == null) && (selector.CodeColor != null))
            {
                selector.HasCode = true;
            }
        }

        private static void ComboBoxStyleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var selector = (FeatureColorSelector)sender;
            selector.ComboBox.Style = (Style)e.NewValue;
        }

        /// <summary>
        /// Turning code mode on copies Color into CodeColor, and turning it off copies CodeColor
        /// into Color. Each copy re-enters the matching change callback above, so edits here must
        /// keep the three callbacks consistent.
        /// </summary>
        private static void HasCodeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var selector = (FeatureColorSelector)sender;

            var newValue = (bool)e.NewValue;
            if (newValue)
            {
                selector.CodeColor = selector.Color;
            }
            else
            {
                selector.Color = selector.CodeColor;
            }
        }

        private static void LayerColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void ValueSourceChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion Event Handlers

        #region Private Members

        /// <summary>
        /// A list of all available colors in the selector
        /// </summary>
        private readonly BindableCollection<FeatureColorSelectorItem> colorList;

        private readonly FeatureColorSelectorItem layerItem;

        /// <summary>
        /// A color that is known as a Layer Color (can be in a feature as a layer, or the color of the combobox when HasCode is false)
        /// </summary>
        private readonly FeatureColorSelectorItem layerSelectorItem;

        /// <summary>
        /// Determines if the component has been initialized
        /// </summary>
        private bool iAmInitialized;

        #endregion Private Members

        #region Private Methods

        /// <summary>
        /// Picking the item whose colour equals CodeColor switches to code mode instead of storing
        /// a recorded colour. Any other pick sets Color and marks the value as chosen by the user.
        /// </summary>
        private void ComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var newItem = (sender as RadComboBox).SelectedItem as FeatureColorSelectorItem;
            if (newItem != null)
            {
                if (newItem.Color == CodeColor)
                {
                    HasCode = true;
                }
                else
                {
                    // Color is set before ValueSource. If the source is still Undefined,
                    // ColorChanged first marks it Recorded, and the next lines then replace that
                    // with User.
                    Color = newItem.Color;
                    if (ValueSource != SelectorValueSource.User)
                    {
                        ValueSource = SelectorValueSource.User;
                    }
                }
            }
        }

        /// <summary>
        /// Disables access to the XAML resources
        /// </summary>
        private void DisableXamlAccess()
        {
            // The ComboBox items are cleared before the items are disposed, so the dropdown never
            // holds disposed items.
            this.ComboBox.Items.Clear();

            foreach (var item in this.colorList)
            {
                item.Dispose();
            }
            // The list is emptied after disposal, so a later pass over it finds nothing to dispose
            // twice.
            this.colorList.Clear();

            this.layerItem.Dispose();

            this.layerSelectorItem.Dispose();
        }

        #endregion Private Methods
    }
}
