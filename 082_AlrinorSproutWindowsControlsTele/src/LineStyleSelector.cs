/*
 * Presents a Telerik combo box for choosing a line style, which can come from code, from the
 * layer, from a list of predefined style numbers or from a supplied list of advanced items. The
 * control keeps its own item collection, rebuilt when either list changes once the template has
 * supplied PART_ComboBox. It selects an item from the LineStyle, LineStyleName and ValueSource
 * properties. Choosing an item in the combo box writes those three properties back, with
 * isChangingProperty set so their change callbacks do not select again. The ByCode and ByLayer
 * entries are two fixed instances recognized by reference throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Telerik.Properties;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    public class LineStyleSelector : ContentControl
    {
        #region Static Fields

        public static readonly DependencyProperty AdvancedLineStylesProperty;

        public static readonly DependencyProperty CodeLineStyleProperty;

        public static readonly DependencyProperty CodeLineStyleNameProperty;

        public static readonly DependencyProperty ValueSourceProperty;

        public static readonly DependencyProperty LayerLineStyleProperty;

        public static readonly DependencyProperty LayerLineStyleNameProperty;

        public static readonly DependencyProperty LineStyleProperty;

        public static readonly DependencyProperty LineStyleNameProperty;

        public static readonly DependencyProperty HasCodeProperty;

        public static readonly DependencyProperty HasLayerProperty;

        public static readonly DependencyProperty IsDropDownOpenProperty;

        public static readonly DependencyProperty PredefinedLineStylesProperty;

        #endregion

        #region Fields

        /// <summary>
        /// Backs the combo box. The order is the ByCode entry, the ByLayer entry, one new entry per
        /// predefined style in the given order, then the advanced items sorted by Text.
        /// </summary>
        private readonly BindableCollection<LineStyleSelectorItem> items = new BindableCollection<LineStyleSelectorItem>();

        /// <summary>
        /// Fixed entries compared by reference. They are kept in or out of items according to
        /// HasCode and HasLayer. Their LineStyle, Name and CustomDefinition are overwritten by the
        /// code and layer callbacks.
        /// </summary>
        private readonly LineStyleSelectorItem byCodeItem;

        private readonly LineStyleSelectorItem byLayerItem;

        private RadComboBox comboBox;

        /// <summary>
        /// True only while OnSelectionChanged writes LineStyleName, LineStyle and ValueSource.
        /// Callbacks that check it return at once, so those writes neither reselect in the combo
        /// box nor change the two fixed entries.
        /// </summary>
        private bool isChangingProperty;

        #endregion

        #region Constructors and Destructors

        static LineStyleSelector()
        {
            AdvancedLineStylesProperty = DependencyProperty.Register(
                "AdvancedLineStyles",
                typeof(IEnumerable<LineStyleSelectorItem>),
                typeof(LineStyleSelector),
                new PropertyMetadata(null, OnAdvancedLineStylesPropertyChanged));

            CodeLineStyleProperty = DependencyProperty.Register(
                "CodeLineStyle",
                typeof(int),
                typeof(LineStyleSelector),
                new PropertyMetadata(0, OnCodeLineStyleChanged));

            CodeLineStyleNameProperty = DependencyProperty.Register(
                "CodeLineStyleName", 
                typeof(string), 
                typeof(LineStyleSelector),
                new PropertyMetadata(default(string), OnCodeLineStyleNameChanged));

            ValueSourceProperty = DependencyProperty.Register(
                "ValueSource",
                typeof(SelectorValueSource),
                typeof(LineStyleSelector),
                new PropertyMetadata(default(SelectorValueSource), OnValueSourceChanged));

            LayerLineStyleProperty = DependencyProperty.Register(
                "LayerLineStyle",
                typeof(int),
                typeof(LineStyleSelector),
                new PropertyMetadata(0, OnLayerLineStyleChanged));

            LayerLineStyleNameProperty = DependencyProperty.Register(
                "LayerLineStyleName", 
                typeof(string), 
                typeof(LineStyleSelector),
                new PropertyMetadata(default(string), OnLayerLineStyleNameChanged));

            // LineStyle and LineStyleName bind two-way by default, so a choice made in the combo
            // box flows back to bound sources without setting a binding mode.
            LineStyleProperty = DependencyProperty.Register(
                "LineStyle",
                typeof(int),
                typeof(LineStyleSelector),
                new FrameworkPropertyMetadata(
                    0,
                    OnLineStyleChanged)
                {
                    BindsTwoWayByDefault = true
                });

            LineStyleNameProperty = DependencyProperty.Register(
                "LineStyleName", 
                typeof(string),
                typeof(LineStyleSelector),
                new FrameworkPropertyMetadata(
                    default(string),
                    OnLineStyleNameChanged)
                {
                    BindsTwoWayByDefault = true
                });

            // HasCode defaults to false and HasLayer to true, so the default list starts with the
            // ByLayer entry followed by the predefined styles.
            HasCodeProperty = DependencyProperty.Register(
                "HasCode",
                typeof(bool),
                typeof(LineStyleSelector),
                new PropertyMetadata(false, OnHasCodeChanged));

            HasLayerProperty = DependencyProperty.Register(
                "HasLayer",
                typeof(bool),
                typeof(LineStyleSelector),
                new PropertyMetadata(true, OnHasLayerChanged));

            IsDropDownOpenProperty = DependencyProperty.Register(
                "IsDropDownOpen",
                typeof(bool),
                typeof(LineStyleSelector),
                new PropertyMetadata(false, OnIsDropDownOpenPropertyChanged));

            // Defaults to LineStyleHelper.SupportedLineStyle. Each value becomes one entry named
            // through StrokePattern.GetPatternName.
            PredefinedLineStylesProperty = DependencyProperty.Register(
                "PredefinedLineStyles",
                typeof(IEnumerable<int>),
                typeof(LineStyleSelector),
                new PropertyMetadata(LineStyleHelper.SupportedLineStyle, OnPredefinedLineStylesPropertyChanged));

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LineStyleSelector),
                new FrameworkPropertyMetadata(typeof(LineStyleSelector)));
        }
        
        public LineStyleSelector()
        {
            // LayerLineStyle and CodeLineStyle still hold their defaults of 0 here, so both
            // entries start at style 0. Later changes are copied in by the change callbacks, not
            // bound.
            byLayerItem = new LineStyleSelectorItem
            {
                LineStyle = LayerLineStyle,
                Text = Properties.Resources.Selector_ByLayer
            };

            byCodeItem = new LineStyleSelectorItem
            {
                LineStyle = CodeLineStyle,
                Text = Properties.Resources.Selector_ByCode
            };
        }

        #endregion

        #region Public Properties

        public IEnumerable<LineStyleSelectorItem> AdvancedLineStyles
        {
            get
            {
                return (IEnumerable<LineStyleSelectorItem>)this.GetValue(AdvancedLineStylesProperty);
            }
            set
            {
                this.SetValue(AdvancedLineStylesProperty, value);
            }
        }

        public int CodeLineStyle
        {
            get
            {
                return (int)this.GetValue(CodeLineStyleProperty);
            }
            set
            {
                this.SetValue(CodeLineStyleProperty, value);
            }
        }

        public string CodeLineStyleName
        {
            get
            {
                return (string)this.GetValue(CodeLineStyleNameProperty);
            }
            set
            {
                this.SetValue(CodeLineStyleNameProperty, value);
            }
        }

        public bool HasCode
        {
            get
            {
                return (bool)this.GetValue(HasCodeProperty);
            }
            set
            {
                this.SetValue(HasCodeProperty, value);
            }
        }

        public bool HasLayer
        {
            get
            {
                return (bool)this.GetValue(HasLayerProperty);
            }
            set
            {
                this.SetValue(HasLayerProperty, value);
            }
        }

        public bool IsDropDownOpen
        {
            get
            {
                return (bool)this.GetValue(IsDropDownOpenProperty);
            }
            set
            {
                this.SetValue(IsDropDownOpenProperty, value);
            }
        }

        public int LayerLineStyle
        {
            get
            {
                return (int)this.GetValue(LayerLineStyleProperty);
            }
            set
            {
                this.SetValue(LayerLineStyleProperty, value);
            }
        }

        public string LayerLineStyleName
        {
            get
            {
                return (string)this.GetValue(LayerLineStyleNameProperty);
            }
            set
            {
                this.SetValue(LayerLineStyleNameProperty, value);
            }
        }

        public int LineStyle
        {
            get
            {
                return (int)this.GetValue(LineStyleProperty);
            }
            set
            {
                this.SetValue(LineStyleProperty, value);
            }
        }

        public string LineStyleName
        {
            get
            {
                return (string)this.GetValue(LineStyleNameProperty);
            }
            set
            {
                this.SetValue(LineStyleNameProperty, value);
            }
        }

        public IEnumerable<int> PredefinedLineStyles
        {
            get
            {
                return (IEnumerable<int>)this.GetValue(PredefinedLineStylesProperty);
            }
            set
            {
                this.SetValue(PredefinedLineStylesProperty, value);
            }
        }

        public SelectorValueSource ValueSource
        {
            get
            {
                return (SelectorValueSource)this.GetValue(ValueSourceProperty);
            }
            set
            {
                this.SetValue(ValueSourceProperty, value);
            }
        }

        #endregion

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.comboBox = this.GetTemplateChild("PART_ComboBox") as RadComboBox;

            if (this.comboBox == null)
            {
                throw new NotImplementedException("PART_Combobox not found");
            }

            // Property changes made before this point were skipped because comboBox was null, so
            // the list is built here from the current properties. This overload also reads
            // AdvancedLineStyles, so both lists are included.
            this.UpdateComboBoxItems(this.PredefinedLineStyles);
            this.UpdateSelectorValueSource(this.ValueSource);

            this.comboBox.IsDropDownOpen = this.IsDropDownOpen;
            // The handler is attached only after the initial selection. Selecting from ValueSource
            // just above therefore does not write LineStyle, LineStyleName or ValueSource back.
            this.comboBox.SelectionChanged += this.OnSelectionChanged;
        }

        private static void OnAdvancedLineStylesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            // This callback and the predefined-styles callback do not check isChangingProperty;
            // they rebuild the list at once.
            selector?.UpdateComboBoxItems(e.NewValue as IEnumerable<LineStyleSelectorItem>);
        }

        private static void OnCodeLineStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            // The property is typed int, so the boxed new value always unboxes here. Only the
            // ByCode entry's LineStyle changes, not its Name or CustomDefinition.
            var codeLineStyle = e.NewValue as int?;

            if (codeLineStyle != null)
            {
                selector.byCodeItem.LineStyle = codeLineStyle.Value;
            }
        }

        private static void OnCodeLineStyleNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            // A null name leaves the ByCode entry untouched. A name with no match among ordinary
            // entries resets the entry to style 0 with no name or definition. This includes any
            // name set before the template built items.
            if (e.NewValue is string codeLineStyleName)
            {
                var item = selector.GetLineStyleItem(codeLineStyleName);

                if (item != null)
                {
                    selector.byCodeItem.LineStyle = item.LineStyle;
                    selector.byCodeItem.Name = item.Name;
                    selector.byCodeItem.CustomDefinition = item.CustomDefinition;
                }
                else
                {
                    selector.byCodeItem.LineStyle = 0;
                    selector.byCodeItem.Name = null;
                    selector.byCodeItem.CustomDefinition = null;
                }
            }
        }

        /// <summary>
        /// Adds or removes only the ByCode entry in place, without a full rebuild, and leaves the
        /// current selection alone.
        /// </summary>
        private static void OnHasCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            selector.RefreshItemsByCode();
        }

        private static void OnHasLayerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            selector.RefreshItemsByLayer();
        }

        private static void OnIsDropDownOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector?.comboBox == null)
            {
                return;
            }

            selector.comboBox.IsDropDownOpen = (bool)e.NewValue;
        }

        private static void OnLayerLineStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            var layerLineStyle = e.NewValue as int?;

            if (layerLineStyle != null)
            {
                // Mirrors the ByCode handling: only the number is copied, and the name and
                // definition stay as they were.
                selector.byLayerItem.LineStyle = layerLineStyle.Value;
            }
        }

        private static void OnLayerLineStyleNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            if (e.NewValue is string layerLineStyleName)
            {
                var item = selector.GetLineStyleItem(layerLineStyleName);

                if (item != null)
                {
                    selector.byLayerItem.LineStyle = item.LineStyle;
                    selector.byLayerItem.Name = item.Name;
                    selector.byLayerItem.CustomDefinition = item.CustomDefinition;
                }
                else
                {
                    // Same reset rule as for ByCode: an unknown name clears the ByLayer entry to
                    // style 0 with no name or definition.
                    selector.byLayerItem.LineStyle = 0;
                    selector.byLayerItem.Name = null;
                    selector.byLayerItem.CustomDefinition = null;
                }
            }
        }

        private static void OnLineStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            var lineStyle = e.NewValue as int?;

            // Only in Custom mode does a new number move the selection, after it is snapped to the
            // nearest supported style. If no predefined entry has the snapped style, the lookup
            // returns null and the selection stays as it was.
            if (lineStyle != null && selector.ValueSource == SelectorValueSource.Custom)
            {
                var closestItem = selector.GetClosestLineStyleItem(lineStyle.Value);

                selector.UpdateSelectedItem(closestItem);
            }
        }

        private static void OnLineStyleNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            // Also only in Custom mode. The name must match an ordinary entry exactly, with case,
            // or the selection is left unchanged.
            if (e.NewValue is string lineStyleName && selector.ValueSource == SelectorValueSource.Custom)
            {
                var selectedItem = selector.GetLineStyleItem(lineStyleName);

                selector.UpdateSelectedItem(selectedItem);
            }
        }

        private static void OnPredefinedLineStylesPropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            selector?.UpdateComboBoxItems(e.NewValue as IEnumerable<int>);
        }

        private static void OnValueSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as LineStyleSelector;

            if (selector == null || selector.isChangingProperty)
            {
                return;
            }

            // Runs only for changes from outside. OnSelectionChanged sets ValueSource with
            // isChangingProperty raised, so its own choice is not applied a second time.
            if (e.NewValue is SelectorValueSource valueSource)
            {
                selector.UpdateSelectorValueSource(valueSource);
            }
        }

        /// <summary>
        /// The value is first snapped to a supported style and then matched against entries without
        /// text, which are the predefined ones. Null is returned if no such entry exists, for example
        /// when PredefinedLineStyles was set to a list that leaves that style out.
        /// </summary>
        private LineStyleSelectorItem GetClosestLineStyleItem(int lineStyle)
        {
            if (this.items.Count == 0)
            {
                return null;
            }

            lineStyle = LineStyleHelper.GetClosestLineStyle(lineStyle);

            LineStyleSelectorItem closestItem = this.items
                .Where(i => !i.HasText)
                .FirstOrDefault(i => i.LineStyle == lineStyle);

            return closestItem;
        }

        private LineStyleSelectorItem GetLineStyleItem(string lineStyleName)
        {
            // The two fixed entries are excluded because the name callbacks copy a matching
            // entry's Name into them. Since they sit first in items, they would otherwise be found
            // before the entry they copied. string.Equals compares ordinally.
            LineStyleSelectorItem lineStyleItem =
                this.items.FirstOrDefault(
                    i =>
                    string.Equals(i.Name, lineStyleName) && i != this.byCodeItem
                    && i != this.byLayerItem);

            return lineStyleItem;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that only removes the selection has no added item and is ignored.
            LineStyleSelectorItem selectedItem = e.AddedItems.Cast<LineStyleSelectorItem>().FirstOrDefault();

            if (selectedItem != null)
            {
                this.isChangingProperty = true;

                this.LineStyleName = selectedItem.Name;
                // LineStyle is derived from the chosen entry's Name through
                // StrokePattern.GetPattern, not copied from the entry's LineStyle number.
                this.LineStyle = StrokePattern.GetPattern(selectedItem.Name);

                // The fixed entries are recognized by reference. Any other entry, predefined or
                // advanced, makes the source Custom.
                if (selectedItem == this.byCodeItem)
                {
                    this.ValueSource = SelectorValueSource.ByCode;
                }
                else if (selectedItem == this.byLayerItem)
                {
                    this.ValueSource = SelectorValueSource.ByLayer;
                }
                else
                {
                    this.ValueSource = SelectorValueSource.Custom;
                }

                this.isChangingProperty = false;
            }
        }

        private void RefreshItemsByCode()
        {
            if (!this.HasCode && this.items.Contains(this.byCodeItem))
            {
                this.items.Remove(this.byCodeItem);
            }
            else if (this.HasCode && !this.items.Contains(this.byCodeItem))
            {
                // The ByCode entry always goes to the top.
                this.items.Insert(0, this.byCodeItem);
            }
        }

        private void RefreshItemsByLayer()
        {
            if (!this.HasLayer && this.items.Contains(this.byLayerItem))
            {
                this.items.Remove(this.byLayerItem);
            }
            else if (this.HasLayer && !this.items.Contains(this.byLayerItem))
            {
                // Keeps ByCode before ByLayer. With ByCode present the layer entry goes to index
                // 1, otherwise to index 0. For example, [ByCode, style A] becomes [ByCode,
                // ByLayer, style A].
                if (this.HasCode && this.items.Contains(this.byCodeItem))
                {
                    this.items.Insert(1, this.byLayerItem);
                }
                else
                {
                    this.items.Insert(0, this.byLayerItem);
                }
            }
        }

        private void UpdateComboBoxItems(IEnumerable<int> predefinedItems)
        {
            if (this.comboBox == null)
            {
                return;
            }

            // With notifications off, the combo box would not see the rebuild. It is therefore
            // detached first and given the collection again once the contents are final.
            this.comboBox.ItemsSource = null;
            this.items.IsNotifying = false;

            this.items.Clear();

            if (this.HasCode)
            {
                this.items.Add(this.byCodeItem);
            }

            if (this.HasLayer)
            {
                this.items.Add(this.byLayerItem);
            }

            if (predefinedItems != null)
            {
                // New entry objects are made on every rebuild, so an entry selected before no
                // longer belongs to items. This overload does not restore the selection.
                this.items.AddRange(predefinedItems.Select(i => new LineStyleSelectorItem
                {
                    LineStyle = i,
                    Name = StrokePattern.GetPatternName(i)
                }));
            }

            // Advanced items come from the property here and from the argument in the other
            // overload; both are ordered by Text.
            if (this.AdvancedLineStyles != null)
            {
                this.items.AddRange(this.AdvancedLineStyles.OrderBy(i => i.Text));
            }

            this.comboBox.ItemsSource = this.items;
            this.items.IsNotifying = true;
            this.comboBox.ItemsSource = this.items;
        }

        private void UpdateComboBoxItems(IEnumerable<LineStyleSelectorItem> advancedLineStylesItems)
        {
            if (this.comboBox == null)
            {
                return;
            }

            // Kept because the rebuild below replaces every predefined entry object. The old
            // selection is then mapped onto the new list.
            var oldSelectedItem = this.comboBox.SelectedItem as LineStyleSelectorItem;

            this.comboBox.ItemsSource = null;
            this.items.IsNotifying = false;

            this.items.Clear();

            if (this.HasCode)
            {
                this.items.Add(this.byCodeItem);
            }

            if (this.HasLayer)
            {
                this.items.Add(this.byLayerItem);
            }

            if (this.PredefinedLineStyles != null)
            {
                this.items.AddRange(this.PredefinedLineStyles.Select(i => new LineStyleSelectorItem
                {
                    LineStyle = i,
                    Name = StrokePattern.GetPatternName(i)
                }));
            }

            if (advancedLineStylesItems != null)
            {
                this.items.AddRange(advancedLineStylesItems.OrderBy(i => i.Text));
            }

            this.comboBox.ItemsSource = this.items;
            this.items.IsNotifying = true;
            this.comboBox.ItemsSource = this.items;

            if (oldSelectedItem != null)
            {
                // ByCode or ByLayer is kept as it is if still listed. Otherwise a named entry is
                // found again by Name, and an unnamed one by its LineStyle snapped to the closest
                // supported style. If the lookup yields null, no selection is set.
                var lineStyleItem = (oldSelectedItem == this.byCodeItem || oldSelectedItem == this.byLayerItem)
                                    && this.items.Contains(oldSelectedItem)
                                        ? oldSelectedItem
                                        : !string.IsNullOrEmpty(oldSelectedItem.Name)
                                            ? this.GetLineStyleItem(oldSelectedItem.Name)
                                            : this.GetClosestLineStyleItem(oldSelectedItem.LineStyle);

                if (lineStyleItem != null)
                {
                    this.UpdateSelectedItem(lineStyleItem);
                }
            }
        }

        private void UpdateSelectedItem(LineStyleSelectorItem lineStyleSelectorItem)
        {
            // Null comes from failed lookups and is ignored, as is any call made before the
            // template supplied the combo box.
            if (lineStyleSelectorItem == null || this.comboBox == null)
            {
                return;
            }

            this.comboBox.SelectedItem = lineStyleSelectorItem;
        }

        private void UpdateSelectorValueSource(SelectorValueSource selectorValueSource)
        {
            // Values other than the three handled cases fall through without changing the
            // selection.
            switch (selectorValueSource)
            {
                case SelectorValueSource.ByLayer:
                    this.UpdateSelectedItem(this.byLayerItem);
                    break;
                case SelectorValueSource.ByCode:
                    this.UpdateSelectedItem(this.byCodeItem);
                    break;
                case SelectorValueSource.Custom:
                    // Custom prefers an exact name match and falls back to the numeric LineStyle
                    // only when LineStyleName is null or empty. A failed name lookup does not fall
                    // back.
                    var lineStyleSelectorItem = !string.IsNullOrEmpty(this.LineStyleName)
                                                    ? this.GetLineStyleItem(this.LineStyleName)
                                                    : this.GetClosestLineStyleItem(this.LineStyle);

                    this.UpdateSelectedItem(lineStyleSelectorItem);
                    break;
            }
        }

        #endregion
    }
}
