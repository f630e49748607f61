/*
 * Shows a color choice in a templated RadComboBox and keeps the Color and ValueSource properties
 * in step with the selected item in both directions. The list holds the optional By Layer and By
 * Code entries, then one item per palette color. OnApplyTemplate finds PART_ComboBox, fills the
 * list and subscribes to SelectionChanged, and Loaded then makes sure something is selected. A
 * user's pick writes Color and ValueSource under the isChangingProperty flag. External changes to
 * ValueSource, Color, LayerColor or CodeColor move the selection, and custom colors not yet in the
 * list are appended as new items.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Assets.Colors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// A Control that can show colors which can be by predefined or custom.
    /// </summary>
    public class FeatureColorSelector : Control
    {
        /// <summary>
        /// Code Color in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CodeColorProperty =
            DependencyProperty.Register("CodeColor", typeof(Color), typeof(FeatureColorSelector), new PropertyMetadata(default(Color), OnCodeColorChanged));

        /// <summary>
        /// Color in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(FeatureColorSelector), new PropertyMetadata(default(Color), OnColorChanged));

        /// <summary>
        /// Colors in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ColorsProperty =
            DependencyProperty.Register("Colors", typeof(IEnumerable<System.Windows.Media.Color>), typeof(FeatureColorSelector), new PropertyMetadata(DefaultColors, OnColorsPropertyChanged));

        /// <summary>
        /// Color combo box style in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ComboBoxStyleProperty =
            DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(FeatureColorSelector), new PropertyMetadata(null, OnComboBoxStylePropertyChanged));

        /// <summary>
        /// If the selection model has Code color of the Feature, in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty HasCodeProperty =
            DependencyProperty.Register("HasCode", typeof(bool), typeof(FeatureColorSelector), new PropertyMetadata(false, OnHasCodeChanged));

        /// <summary>
        /// If the selection model has Layer color of the Feature, in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty HasLayerProperty =
            DependencyProperty.Register("HasLayer", typeof(bool), typeof(FeatureColorSelector), new PropertyMetadata(true, OnHasLayerChanged));

        /// <summary>
        /// Layer Color in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty LayerColorProperty =
            DependencyProperty.Register("LayerColor", typeof(Color), typeof(FeatureColorSelector), new PropertyMetadata(default(Color), OnLayerColorChanged));

        /// <summary>
        /// Selected value source, in DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ValueSourceProperty =
            DependencyProperty.Register("ValueSource", typeof(SelectorValueSource), typeof(FeatureColorSelector), new PropertyMetadata(default(SelectorValueSource), OnValueSourceChanged));

        /// <summary>
        /// Name of the template part that OnApplyTemplate looks up.
        /// </summary>
        private const string PartComboBoxName = "PART_ComboBox";
        /// <summary>
        /// Filled once by the DefaultColors getter and used as the default value of ColorsProperty.
        /// </summary>
        private static List<System.Windows.Media.Color> defaultColorList;
        /// <summary>
        /// The two predefined entries. Each instance keeps the same two objects for its lifetime,
        /// so the callbacks can recognize them by reference. Their Color follows CodeColor and
        /// LayerColor through the matching change callbacks.
        /// </summary>
        private readonly FeatureColorSelectorItem itemByCode;
        private readonly FeatureColorSelectorItem itemByLayer;
        /// <summary>
        /// Backing list of the combo box. UpdateComboBoxColors rebuilds it, RefreshListItems edits
        /// it, and it grows when a custom color that is not yet present gets selected.
        /// </summary>
        private readonly BindableCollection<FeatureColorSelectorItem> featureColorSelectorItems = new BindableCollection<FeatureColorSelectorItem>();
        /// <summary>
        /// True while OnSelectionChanged writes Color and ValueSource. The Color, ValueSource,
        /// LayerColor, CodeColor, HasLayer and HasCode callbacks return early while it is set, so a
        /// user's pick is not turned back into another SelectedItem change.
        /// </summary>
        private bool isChangingProperty;

        /// <summary>
        /// Initializes static members of the <see cref="FeatureColorSelector"/> class.
        /// </summary>
        static FeatureColorSelector()
        {
            // Points the default style key at this type, so the theme style for
            // FeatureColorSelector is applied; that style must supply PART_ComboBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FeatureColorSelector), new FrameworkPropertyMetadata(typeof(FeatureColorSelector)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureColorSelector"/> class.
        /// </summary>
        public FeatureColorSelector()
        {
            // The items take LayerColor and CodeColor as they are during construction. Later
            // values reach them through OnLayerColorChanged and OnCodeColorChanged.
            this.itemByLayer = new FeatureColorSelectorItem()
            {
                Color = this.LayerColor,
                Text = Properties.Resources.ContextAwareSelector_ByLayer,
                IsPredefined = true
            };
            this.itemByCode = new FeatureColorSelectorItem()
            {
                Color = this.CodeColor,
                Text = Properties.Resources.ContextAwareSelector_ByFeature,
                IsPredefined = true
            };
            // OnLoaded picks an initial item when the list has no selection yet.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Gets or Sets the selected Code Color
        /// </summary>
        public Color CodeColor
        {
            get { return (Color)GetValue(CodeColorProperty); }
            set { SetValue(CodeColorProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the selected Color
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the colors for palette
        /// </summary>
        public IEnumerable<System.Windows.Media.Color> Colors
        {
            get { return (IEnumerable<System.Windows.Media.Color>)GetValue(ColorsProperty); }
            set { SetValue(ColorsProperty, value); }
        }

        /// <summary>
        /// Gets or Sets ComboBox Style for the color selector
        /// </summary>
        public Style ComboBoxStyle
        {
            get { return (Style)GetValue(ComboBoxStyleProperty); }
            set { SetValue(ComboBoxStyleProperty, value); }
        }

        /// <summary>
        /// Gets or Sets If the selection model, the items source should contain the Code Color of the Feature
        /// </summary>
        public bool HasCode
        {
            get { return (bool)GetValue(HasCodeProperty); }
            set { SetValue(HasCodeProperty, value); }
        }

        /// <summary>
        /// Gets or Sets If the selection model, the items source should contain the Layer Color of the Feature
        /// </summary>
        public bool HasLayer
        {
            get { return (bool)GetValue(HasLayerProperty); }
            set { SetValue(HasLayerProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the selected Layer Color,
        /// </summary>
        public Color LayerColor
        {
            get { return (Color)GetValue(LayerColorProperty); }
            set { SetValue(LayerColorProperty, value); }
        }

        /// <summary>
        /// Gets the selectorComboBox control inside
        /// </summary>
        public RadComboBox SelectorComboBox { get; private set; }

        /// <summary>
        /// Gets or Sets thow the current selected ValueSource is
        /// </summary>
        public SelectorValueSource ValueSource
        {
            get { return (SelectorValueSource)GetValue(ValueSourceProperty); }
            set { SetValue(ValueSourceProperty, value); }
        }

        /// <summary>
        /// The getter first runs while ColorsProperty is being registered in the static
        /// initializers, so the list exists before any instance does. It holds the standard colors
        /// with Transparent appended as the last entry. Every call returns the same list object.
        /// </summary>
        internal static List<System.Windows.Media.Color> DefaultColors
        {
            get
            {
                if (defaultColorList == null)
                {
                    defaultColorList = new List<System.Windows.Media.Color>();
                    defaultColorList.AddRange(Alrinor.Sprout.Windows.Assets.Colors.Colors.StandardColors);
                    defaultColorList.Add(System.Windows.Media.Colors.Transparent);
                }

                return defaultColorList;
            }
        }

        /// <inheritDoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SelectorComboBox = GetTemplateChild(PartComboBoxName) as RadComboBox;
            // Throws both when the part is missing and when it is not a RadComboBox, because the
            // 'as' cast yields null in both cases.
            if (SelectorComboBox == null)
            {
                throw new Exception($"{PartComboBoxName} not found");
            }

            // The list is only filled now. UpdateComboBoxColors and UpdateComboBoxStyle return
            // early while SelectorComboBox is null, so Colors or ComboBoxStyle values set earlier
            // take effect here.
            UpdateComboBoxColors(Colors);
            if (ComboBoxStyle != null)
            {
                UpdateComboBoxStyle(ComboBoxStyle);
            }

            // The handler is attached after the list is filled, so the ItemsSource reset inside
            // the first UpdateComboBoxColors call does not reach OnSelectionChanged.
            SelectorComboBox.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Creates an item with only Color set, appends it to the given list and returns it, so the
        /// caller can select it in the same expression.
        /// </summary>
        private static FeatureColorSelectorItem AddNewCustomColorToList(IList<FeatureColorSelectorItem> featureColorSelectorItems, Color color)
        {
            var newCustomColor = new FeatureColorSelectorItem()
            {
                Color = color
            };

            featureColorSelectorItems.Add(newCustomColor);
            return newCustomColor;
        }

        /// <summary>
        /// Keeps itemByCode's color equal to CodeColor. If By Code is the current selection, Color
        /// is updated too. Setting ValueSource to ByCode raises no callback when it already holds
        /// that value.
        /// </summary>
        private static void OnCodeColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            if (e.NewValue is Color codeColor)
            {
                selectorControl.itemByCode.Color = codeColor;

                if (selectorControl.SelectorComboBox != null && selectorControl.SelectorComboBox.SelectedItem == selectorControl.itemByCode)
                {
                    // just in case: In corner cases the binding in XAML does not work
                    selectorControl.Color = selectorControl.itemByCode.Color;
                    selectorControl.ValueSource = SelectorValueSource.ByCode;
                }
            }
        }

        /// <summary>
        /// Acts only in Custom mode. It selects the first non-predefined item with the same color,
        /// treating any two colors with alpha 0 as equal, or appends a new item. Example: setting
        /// Color to ARGB(0,255,0,0) selects an existing non-predefined item whose alpha is 0,
        /// whatever its RGB, instead of adding one. In ByLayer or ByCode mode a new Color leaves
        /// the selection alone.
        /// </summary>
        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            if (e.NewValue is Color color)
            {
                // selectorControl.Color already holds the new value when this callback runs, so
                // reading it here gives the same color as e.NewValue.
                if (selectorControl.SelectorComboBox != null && selectorControl.ValueSource == SelectorValueSource.Custom)
                {
                    // Action: Check/Uncheck one item if value changed
                    selectorControl.SelectorComboBox.SelectedItem = selectorControl.featureColorSelectorItems.FirstOrDefault(c => (!c.IsPredefined && (c.Color.Equals(color) || (c.Color.A == 0 && selectorControl.Color.A == 0))))
                                                                    ?? AddNewCustomColorToList(selectorControl.featureColorSelectorItems, selectorControl.Color);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the new palette, which drops any custom colors appended
        /// earlier.
        /// </summary>
        private static void OnColorsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorSelector = d as FeatureColorSelector;
            if (colorSelector == null)
            {
                return;
            }

            colorSelector.UpdateComboBoxColors(e.NewValue as IEnumerable<System.Windows.Media.Color>);
        }

        /// <summary>
        /// Casts d directly instead of type-testing it like the other callbacks; the property is
        /// registered only on this type.
        /// </summary>
        private static void OnComboBoxStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FeatureColorSelector)d).UpdateComboBoxStyle(e.NewValue as Style);
        }

        /// <summary>
        /// Adds or removes the By Code item in place, without detaching ItemsSource the way
        /// UpdateComboBoxColors does.
        /// </summary>
        private static void OnHasCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            selectorControl.RefreshListItems();
        }

        /// <summary>
        /// Does the same as OnHasCodeChanged for the By Layer item.
        /// </summary>
        private static void OnHasLayerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            selectorControl.RefreshListItems();
        }

        /// <summary>
        /// Counterpart of OnCodeColorChanged for itemByLayer and LayerColor.
        /// </summary>
        private static void OnLayerColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            if (e.NewValue is Color color)
            {
                selectorControl.itemByLayer.Color = color;

                if (selectorControl.SelectorComboBox != null && selectorControl.SelectorComboBox.SelectedItem == selectorControl.itemByLayer)
                {
                    // just in case: In corner cases the binding in XAML does not work
                    selectorControl.Color = selectorControl.itemByLayer.Color;
                    selectorControl.ValueSource = SelectorValueSource.ByLayer;
                }
            }
        }

        /// <summary>
        /// Selecting an item raises SelectionChanged, and OnSelectionChanged then copies the item's
        /// color into Color. This is how choosing ByLayer or ByCode makes Color follow LayerColor
        /// or CodeColor. Nothing is selected before the template provides the combo box.
        /// </summary>
        private static void OnValueSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FeatureColorSelector selectorControl) || selectorControl.isChangingProperty)
            {
                return;
            }

            if (e.NewValue is SelectorValueSource source)
            {
                switch (source)
                {
                    case SelectorValueSource.ByLayer:
                        selectorControl.UpdateSelectedItem(selectorControl.itemByLayer);
                        break;
                    case SelectorValueSource.ByCode:
                        selectorControl.UpdateSelectedItem(selectorControl.itemByCode);
                        break;
                    case SelectorValueSource.Custom:
                        // Uses the same match rule as OnColorChanged, but against the current
                        // Color, and adds a custom item when nothing matches. This is why a Color
                        // set before switching to Custom still gets selected.
                        selectorControl.UpdateSelectedItem(selectorControl.featureColorSelectorItems
                                                         .FirstOrDefault(c => (!c.IsPredefined && (c.Color.Equals(selectorControl.Color) || (c.Color.A == 0 && selectorControl.Color.A == 0))))
                                                         ?? AddNewCustomColorToList(selectorControl.featureColorSelectorItems, selectorControl.Color));
                        break;
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // ensure that one item is selected at the beginning
            if (SelectorComboBox != null && SelectorComboBox.SelectedIndex < 0)
            {
                // Replays the ValueSource callback with the current value as both old and new,
                // only to reuse its selection logic.
                OnValueSourceChanged(this, new DependencyPropertyChangedEventArgs(ValueSourceProperty, ValueSource, ValueSource));
                // If the replay selected nothing, for example because ValueSource holds a value
                // outside the three handled cases, the first item is taken.
                if (SelectorComboBox.SelectedIndex < 0)
                {
                    SelectorComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Handles both user picks and programmatic SelectedItem changes. It copies the item's
        /// color into Color and derives ValueSource from which item it is. A change with removals
        /// but no additions, such as when ItemsSource is cleared, gives a null item and changes
        /// nothing.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedColor = e.AddedItems.Cast<FeatureColorSelectorItem>().FirstOrDefault();
            if (selectedColor != null)
            {
                // Set around both writes so that the Color and ValueSource callbacks skip
                // re-selecting.
                this.isChangingProperty = true;
                this.Color = selectedColor.Color;

                if (selectedColor == this.itemByCode)
                {
                    this.ValueSource = SelectorValueSource.ByCode;
                }
                else if (selectedColor == this.itemByLayer)
                {
                    this.ValueSource = SelectorValueSource.ByLayer;
                }
                else
                {
                    // Any item that is neither of the two predefined objects counts as Custom, and
                    // that includes the palette entries.
                    this.ValueSource = SelectorValueSource.Custom;
                }

                this.isChangingProperty = false;
            }
        }

        /// <summary>
        /// Each insertion goes to index 0, so the item inserted last ends up on top. With both
        /// flags turned on in one call the order is Layer, Code. Turning HasCode on later, while
        /// Layer is already listed, puts Code above Layer.
        /// </summary>
        private void RefreshListItems()
        {
            if (!HasCode && featureColorSelectorItems.Contains(itemByCode))
            {
                featureColorSelectorItems.Remove(itemByCode);
            }
            else if (HasCode && !featureColorSelectorItems.Contains(itemByCode))
            {
                featureColorSelectorItems.Insert(0, itemByCode);
            }

            if (!HasLayer && featureColorSelectorItems.Contains(itemByLayer))
            {
                featureColorSelectorItems.Remove(itemByLayer);
            }
            else if (HasLayer && !featureColorSelectorItems.Contains(itemByLayer))
            {
                featureColorSelectorItems.Insert(0, itemByLayer);
            }
        }

        /// <summary>
        /// Returns early before the template is applied; OnApplyTemplate calls it again at that
        /// point.
        /// </summary>
        private void UpdateComboBoxColors(IEnumerable<System.Windows.Media.Color> colors)
        {
            if (this.SelectorComboBox == null)
            {
                return; // ComboBox not found
            }

            // ItemsSource is detached and notifications are paused, so the combo box sees the
            // rebuilt list only once, when it is reattached at the end, instead of after each
            // Clear and Add.
            this.SelectorComboBox.ItemsSource = null;
            this.featureColorSelectorItems.IsNotifying = false;
            this.featureColorSelectorItems.Clear();

            // The Layer item is added before the Code item here. When both are shown, this gives
            // Layer, Code, the same order RefreshListItems produces.
            if (HasLayer)
            {
                featureColorSelectorItems.Add(itemByLayer);
            }

            if (HasCode)
            {
                featureColorSelectorItems.Add(itemByCode);
            }

            // Each palette color is converted component by component from the WPF color type to
            // the Color type used by this control's color properties. It is named through
            // PredefinedColor.GetColorName and marked IsCustom.
            featureColorSelectorItems.AddRange(colors.Select(c => new FeatureColorSelectorItem()
            {
                Color = Alrinor.Sprout.Media.Color.FromArgb(c.A, c.R, c.G, c.B),
                Text = PredefinedColor.GetColorName(Alrinor.Sprout.Media.Color.FromArgb(c.A, c.R, c.G, c.B)),
                IsCustom = true
            }));

            this.featureColorSelectorItems.IsNotifying = true;
            this.SelectorComboBox.ItemsSource = this.featureColorSelectorItems;
        }

        private void UpdateComboBoxStyle(Style style)
        {
            if (this.SelectorComboBox == null)
            {
                return; // ComboBox not found
            }

            this.SelectorComboBox.Style = style;
        }

        /// <summary>
        /// Used by the ValueSource callback. The selection change it causes is then handled by
        /// OnSelectionChanged.
        /// </summary>
        private void UpdateSelectedItem(FeatureColorSelectorItem selectedItem)
        {
            if (this.SelectorComboBox == null)
            {
                return; // ComboBox not found
            }

            this.SelectorComboBox.SelectedItem = selectedItem;
        }
    }
}
