namespace Alrinor.Sprout.Windows.UserControls
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Caliburn.Micro;
    using Alrinor.Sprout.Extensibility;
    using Alrinor.Sprout.Media;
    using Telerik.Windows.Controls;

    public partial class ColorRampSelector
    {
        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="Brush"/> property. 
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(ColorRampSelector), new PropertyMetadata(OnBrushChanged));

        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="ComboBoxStyle"/> property. 
        /// </summary>
        public static readonly DependencyProperty ComboBoxStyleProperty =
            DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(ColorRampSelector), new PropertyMetadata(null, OnComboBoxStyleChanged));

        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="SelectedColorRamp"/> property. 
        /// </summary>
        public static readonly DependencyProperty SelectedColorRampProperty =
            DependencyProperty.Register("SelectedColorRamp", typeof(IList<ColorRampItem>), typeof(ColorRampSelector));
        
        /// <summary>
        /// The <see cref="DependencyProperty"/> for the <see cref="ValueSource"/> property. 
        /// </summary>
        public static readonly DependencyProperty ValueSourceProperty =
            DependencyProperty.Register("ValueSource", typeof(ColorRampSelectorValueSource), typeof(ColorRampSelector), new PropertyMetadata(ColorRampSelectorValueSource.Undefined, OnValueSourceChanged));
        
        /// <summary>
        /// The preset items are kept in fields so selection handlers and brush matching can compare
        /// by reference, not by gradient content.
        /// </summary>
        private readonly ColorRampSelectorItem jetItem;
        private readonly ColorRampSelectorItem spectrumItem;
        private readonly ColorRampSelectorItem hsvItem;
        private readonly ColorRampSelectorItem grayscaleItem;
        private readonly ColorRampSelectorItem customItem;
        private readonly BindableCollection<ColorRampSelectorItem> items;
        /// <summary>
        /// True while the combo box is pushing its choice into Brush, so OnBrushChanged does not
        /// reselect an item in return.
        /// </summary>
        private bool setSource;
        /// <summary>
        /// True while code sets ComboBox.SelectedItem, so ItemSelected_OnSelectionChanged does not
        /// write Brush back.
        /// </summary>
        private bool setSelectedItemInCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorRampSelector" /> class.
        /// </summary>
        public ColorRampSelector()
        {
            InitializeComponent();

            // Each preset brush is built once here; OnBrushChanged only recognises a preset when
            // Brush holds this same instance, so an equal but separately built brush selects the
            // custom item.
            jetItem = new ColorRampSelectorItem { Brush = CreateBrush(ColorRamps.Jet) };
            spectrumItem = new ColorRampSelectorItem { Brush = CreateBrush(ColorRamps.Spectrum) };
            hsvItem = new ColorRampSelectorItem { Brush = CreateBrush(ColorRamps.HSV) };
            grayscaleItem = new ColorRampSelectorItem { Brush = CreateBrush(ColorRamps.Grayscale) };
            // The custom item starts with text and no brush; it gets a brush only when an
            // unmatched Brush arrives from outside.
            customItem = new ColorRampSelectorItem { Text = StringData.ColorRampSelector_CustomItem_Text };

            items = new BindableCollection<ColorRampSelectorItem>
            {
                jetItem,
                spectrumItem,
                hsvItem,
                grayscaleItem,
                customItem
            };

            ComboBox.ItemsSource = items;
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Brush"/> the color ramp selector uses to visualize the <see cref="SelectedColorRamp"/>. 
        /// </summary>
        /// <value>
        /// The  <see cref="Brush"/> the color ramp selector uses to visualize the <see cref="SelectedColorRamp"/>. 
        /// </value>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Style"/> the color ramp selector combo box uses. 
        /// </summary>
        /// <value>
        /// The  <see cref="Style"/> the color ramp selector combo box uses. 
        /// </value>
        public Style ComboBoxStyle
        {
            get { return (Style)GetValue(ComboBoxStyleProperty); }
            set { SetValue(ComboBoxStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ColorRampItem"/> list the color ramp selector uses to visualize the <see cref="Brush"/>. 
        /// </summary>
        /// <value>
        /// The  <see cref="ColorRampItem"/> list the color ramp selector uses to visualize the <see cref="Brush"/>. 
        /// </value>
        public IList<ColorRampItem> SelectedColorRamp
        {
            get { return (IList<ColorRampItem>)GetValue(SelectedColorRampProperty); }
            set { SetValue(SelectedColorRampProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="ColorRampItem"/> list should be auto-created using <see cref="Brush"/>. All steps are defined by equal distance. 
        /// </summary>
        /// <value>
        /// A value indicating whether the <see cref="ColorRampItem"/> list should be auto-created using <see cref="Brush"/>. All steps are defined by equal distance. 
        /// </value>
        public ColorRampSelectorValueSource ValueSource
        {
            get { return (ColorRampSelectorValueSource)GetValue(ValueSourceProperty); }
            set { SetValue(ValueSourceProperty, value); }
        }

        /// <summary>
        /// Returns null for a null ramp; an empty ramp gives a gradient brush with no stops.
        /// Offsets are copied as given, so two items at 0 and 1 span the whole brush.
        /// </summary>
        private static Brush CreateBrush(IList<ColorRampItem> colorRamp)
        {
            if (colorRamp == null)
            {
                return null;
            }

            LinearGradientBrush brush = new LinearGradientBrush();
            foreach (ColorRampItem item in colorRamp)
            {
                brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(item.Color.A, item.Color.R, item.Color.G, item.Color.B), item.Offset));
            }

            return brush;
        }

        private static void OnBrushChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ColorRampSelector _this = d as ColorRampSelector;
            if (_this == null)
            {
                return;
            }

            // Under the Brush source the ramp is rebuilt on every change, even one made from the
            // combo box. A brush that is not a LinearGradientBrush, or null, gives an empty list
            // rather than null.
            if (_this.ValueSource == ColorRampSelectorValueSource.Brush)
            {
                _this.SelectedColorRamp = e.NewValue as LinearGradientBrush == null
                    ? new List<ColorRampItem>()
                    : (e.NewValue as LinearGradientBrush).GradientStops.Select<GradientStop, ColorRampItem>(s => new ColorRampItem(Alrinor.Sprout.Media.Color.FromArgb(s.Color.A, s.Color.R, s.Color.G, s.Color.B), s.Offset)).ToList<ColorRampItem>();
            }

            // This return must come after the ramp update above so combo box choices still refresh
            // SelectedColorRamp.
            if (_this.setSource)
            {
                // set from the combo box
                return;
            }

            Brush newBrush = e.NewValue as Brush;
            // Falls back to the custom item when no preset instance matches, and the custom item
            // then takes the new brush so the list can show it.
            ColorRampSelectorItem selectedItem = _this.customItem;
            foreach (ColorRampSelectorItem item in _this.items)
            {
                // The custom item is skipped so a brush it held earlier is never taken as a match
                // ahead of the presets.
                if (item != _this.customItem && item.Brush == newBrush)
                {
                    selectedItem = item;
                    break;
                }
            }

            if (selectedItem == _this.customItem)
            {
                _this.customItem.Brush = newBrush;
            }

            _this.setSelectedItemInCode = true;
            // A null brush clears the selection instead of selecting the custom item.
            _this.ComboBox.SelectedItem = newBrush == null ? null : selectedItem;
            _this.setSelectedItemInCode = false;
        }

        private static void OnComboBoxStyleChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ColorRampSelector _this = d as ColorRampSelector;
            if (_this == null)
            {
                return;
            }

            _this.ComboBox.Style = e.NewValue as Style;
        }
        
        private static void OnValueSourceChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ColorRampSelector _this = d as ColorRampSelector;
            if (_this == null)
            {
                return;
            }

            // Only the two concrete sources act; Undefined leaves Brush and SelectedColorRamp
            // independent.
            switch (_this.ValueSource)
            {
                case ColorRampSelectorValueSource.Brush:
                    // Replays the current brush as a change from null so SelectedColorRamp and the
                    // selection match it at once.
                    OnBrushChanged(_this, new DependencyPropertyChangedEventArgs(BrushProperty, null, _this.Brush));
                    break;
                case ColorRampSelectorValueSource.SelectedColorRamp:
                    // This assignment runs OnBrushChanged, which matches the new brush to an item;
                    // a fresh brush never equals a preset, so the custom item is selected.
                    _this.Brush = CreateBrush(_this.SelectedColorRamp);
                    break;
            }
        }

        private void ItemSelected_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (setSelectedItemInCode)
            {
                // set from outside
                return;
            }

            // Must be set before Brush is assigned, because the property-changed callback runs
            // synchronously inside the setter.
            setSource = true;

            if (ComboBox.SelectedItem == jetItem)
            {
                Brush = jetItem.Brush;
            }
            else if (ComboBox.SelectedItem == spectrumItem)
            {
                Brush = spectrumItem.Brush;
            }
            else if (ComboBox.SelectedItem == hsvItem)
            {
                Brush = hsvItem.Brush;
            }
            else if (ComboBox.SelectedItem == grayscaleItem)
            {
                Brush = grayscaleItem.Brush;
            }
            else if (ComboBox.SelectedItem == customItem)
            {
                // The custom brush may be null before any outside brush was set, which then clears
                // Brush.
                Brush = customItem.Brush;
            }

            setSource = false;
        }
    }
}
