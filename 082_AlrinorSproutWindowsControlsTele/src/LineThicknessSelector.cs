/*
 * Shows line thicknesses in the template's PART_ComboBox, which is filled from an internal
 * BindableCollection: an optional by-code entry first, then an optional by-layer entry, then one
 * entry per value in Thicknesses. Picking an entry writes Thickness and ValueSource. While it
 * does, isChangingProperty makes the change callbacks return early, so they do not reselect.
 * Setting ValueSource or Thickness from outside moves the selection instead; a Custom thickness
 * snaps to the nearest supported preset. Work on the combo box waits until OnApplyTemplate has
 * found it.
 */
using Telerik.Windows.Controls;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  public class LineThicknessSelector : System.Windows.Controls.ContentControl
  {
    public static readonly DependencyProperty CodeThicknessProperty =
      DependencyProperty.Register( nameof( CodeThickness ), typeof( int ), typeof( LineThicknessSelector ), new PropertyMetadata( 0, OnCodeThicknessChanged ) );

    public static readonly DependencyProperty ValueSourceProperty =
      DependencyProperty.Register( nameof( ValueSource ), typeof( SelectorValueSource ), typeof( LineThicknessSelector ), new PropertyMetadata( default( SelectorValueSource ), OnValueSourceChanged ) );

    public static readonly DependencyProperty LayerThicknessProperty =
      DependencyProperty.Register( nameof( LayerThickness ), typeof( int ), typeof( LineThicknessSelector ), new PropertyMetadata( 0, OnLayerThicknessChanged ) );

    public static readonly DependencyProperty ThicknessProperty =
      DependencyProperty.Register( nameof( Thickness ), typeof( int ), typeof( LineThicknessSelector ), new FrameworkPropertyMetadata( 0, OnThicknessChanged ) { BindsTwoWayByDefault = true } );

    public static readonly DependencyProperty HasCodeProperty =
      DependencyProperty.Register( nameof( HasCode ), typeof( bool ), typeof( LineThicknessSelector ), new PropertyMetadata( false, OnHasCodeChanged ) );

    /// <summary>
    /// Defaults differ: a new selector lists the by-layer entry but not the by-code one, since
    /// HasCode defaults to false.
    /// </summary>
    public static readonly DependencyProperty HasLayerProperty =
      DependencyProperty.Register( nameof( HasLayer ), typeof( bool ), typeof( LineThicknessSelector ), new PropertyMetadata( true, OnHasLayerChanged ) );

    public static readonly DependencyProperty IsDropDownOpenProperty =
      DependencyProperty.Register( nameof( IsDropDownOpen ), typeof( bool ), typeof( LineThicknessSelector ), new PropertyMetadata( false, OnIsDropDownOpenPropertyChanged ) );

    /// <summary>
    /// Upper bound of the band of values that snap to each preset, filled in the static
    /// constructor.
    /// </summary>
    private static readonly int[] Separator;
    /// <summary>
    /// Fixed presets used for snapping. The read-only collection is also the shared default of
    /// Thicknesses for every instance.
    /// </summary>
    private static readonly System.Collections.ObjectModel.ReadOnlyCollection<int> SupportedLineThickness =
      new System.Collections.ObjectModel.ReadOnlyCollection<int>( new System.Collections.Generic.List<int> { 25, 50, 75, 100, 150, 225, 300, 450, 600 } );

    /// <summary>
    /// Identifies the ThicknessesProperty dependency property, which specifies the thicknesses which can be selected.
    /// </summary>
    public static readonly DependencyProperty ThicknessesProperty =
      DependencyProperty.Register( nameof( Thicknesses ), typeof( System.Collections.Generic.IEnumerable<int> ), typeof( LineThicknessSelector ), new PropertyMetadata( SupportedLineThickness, OnThicknessesPropertyChanged ) );

    /// <summary>
    /// The two labelled entries live as long as the control. They are matched by reference in
    /// OnSelectionChanged and reinserted when HasCode or HasLayer turns on.
    /// </summary>
    private readonly LineThicknessSelectorItem byCodeItem;
    private readonly LineThicknessSelectorItem byLayerItem;
    /// <summary>
    /// Backing list of the combo box; while it notifies, single inserts and removals show up in the
    /// displayed list.
    /// </summary>
    private readonly Caliburn.Micro.BindableCollection<LineThicknessSelectorItem> items = new Caliburn.Micro.BindableCollection<LineThicknessSelectorItem>();
    private RadComboBox comboBox;
    /// <summary>
    /// True while OnSelectionChanged writes Thickness and ValueSource. The callbacks that check it
    /// then return at once, so the user's pick is not turned back into a new selection.
    /// </summary>
    private bool isChangingProperty;

    static LineThicknessSelector()
    {
      DefaultStyleKeyProperty.OverrideMetadata( typeof( LineThicknessSelector ), new FrameworkPropertyMetadata( typeof( LineThicknessSelector ) ) );
      Separator = new int[SupportedLineThickness.Count];
      for (int i = 0; i < SupportedLineThickness.Count; i++)
      {
        if (i + 1 < SupportedLineThickness.Count)
        {
          // Midpoint to the next preset, using integer division: (25 + 50) / 2 = 37, and (100 +
          // 150) / 2 = 125.
          Separator[i] = (SupportedLineThickness[i] + SupportedLineThickness[i + 1]) / 2;
        }
        else
        {
          // The last band is open-ended, so the search loop catches every value below
          // int.MaxValue.
          Separator[i] = int.MaxValue;
        }
      }
    }

    public LineThicknessSelector()
    {
      // Here these read the property defaults of 0. OnLayerThicknessChanged and
      // OnCodeThicknessChanged keep them in step afterwards.
      byLayerItem = new LineThicknessSelectorItem
      {
        Thickness = LayerThickness,
        Text = Properties.Resources.Selector_ByLayer
      };

      byCodeItem = new LineThicknessSelectorItem
      {
        Thickness = CodeThickness,
        Text = Properties.Resources.Selector_ByCode
      };
    }

    public int CodeThickness
    {
      get => (int)GetValue( CodeThicknessProperty );
      set => SetValue( CodeThicknessProperty, value );
    }

    public bool HasCode
    {
      get => (bool)GetValue( HasCodeProperty );
      set => SetValue( HasCodeProperty, value );
    }

    public bool HasLayer
    {
      get => (bool)GetValue( HasLayerProperty );
      set => SetValue( HasLayerProperty, value );
    }

    public bool IsDropDownOpen
    {
      get => (bool)GetValue( IsDropDownOpenProperty );
      set => SetValue( IsDropDownOpenProperty, value );
    }

    public int LayerThickness
    {
      get => (int)GetValue( LayerThicknessProperty );
      set => SetValue( LayerThicknessProperty, value );
    }

    public int Thickness
    {
      get => (int)GetValue( ThicknessProperty );
      set => SetValue( ThicknessProperty, value );
    }

    /// <summary>
    /// Gets the thicknesses which can be selected.
    /// </summary>
    public System.Collections.Generic.IEnumerable<int> Thicknesses
    {
      get => (System.Collections.Generic.IEnumerable<int>)GetValue( ThicknessesProperty );
      set => SetValue( ThicknessesProperty, value );
    }

    public SelectorValueSource ValueSource
    {
      get => (SelectorValueSource)GetValue( ValueSourceProperty );
      set => SetValue( ValueSourceProperty, value );
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      comboBox = GetTemplateChild( "PART_ComboBox" ) as RadComboBox;

      if (comboBox is null)
      {
        throw new System.NotImplementedException( "PART_Combobox not found" );
      }

      // Order matters. Entries must exist before one can be selected. SelectionChanged is attached
      // last, so this first selection does not write back into Thickness and ValueSource.
      UpdateComboBoxItems( Thicknesses );
      UpdateSelectorValueSource( ValueSource );
      // Copies a drop-down state that was set before the template existed; later changes go
      // through OnIsDropDownOpenPropertyChanged.
      comboBox.IsDropDownOpen = IsDropDownOpen;
      comboBox.SelectionChanged += OnSelectionChanged;
    }

    /// <summary>
    /// Returns the first preset whose band bound is above the value. For 120: it is not below 37,
    /// 62 or 87 but is below 125, so the result is 100. Exactly 125 goes to 150, so ties round up.
    /// Anything under 37, negatives included, gives 25. Only int.MaxValue reaches the final return,
    /// which gives 600.
    /// </summary>
    private static int GetClosestLineThickness( int item )
    {
      for (int i = 0; i < SupportedLineThickness.Count; i++)
      {
        if (item < Separator[i])
        {
          return SupportedLineThickness[i];
        }
      }

      return SupportedLineThickness.Last();
    }

    private static void OnCodeThicknessChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      if (e.NewValue is int thickness)
      {
        // Keeps the by-code entry equal to CodeThickness, so picking that entry writes this value
        // to Thickness.
        lts.byCodeItem.Thickness = thickness;
      }
    }

    private static void OnHasCodeChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      // Adds or removes the by-code entry straight in the displayed list.
      lts.RefreshItemsByCode();
    }

    private static void OnHasLayerChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      lts.RefreshItemsByLayer();
    }

    private static void OnIsDropDownOpenPropertyChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      // No combo box exists before the template is applied; OnApplyTemplate copies the value then.
      if ((d as LineThicknessSelector)?.comboBox is null)
      {
        return;
      }

      if (e.NewValue is bool isDropDownOpen)
      {
        (d as LineThicknessSelector).comboBox.IsDropDownOpen = isDropDownOpen;
      }
    }

    private static void OnLayerThicknessChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      if (e.NewValue is int thickness)
      {
        lts.byLayerItem.Thickness = thickness;
      }
    }

    private static void OnThicknessChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      if (e.NewValue is int thickness)
      {
        // In ByCode or ByLayer mode the labelled entry stays selected whatever the number is. Only
        // Custom follows Thickness, and the selection stays as it is when no preset entry matches.
        if (lts.ValueSource == SelectorValueSource.Custom)
        {
          lts.UpdateSelectedItem( lts.GetClosestThicknessItem( thickness ) );
        }
      }
    }

    private static void OnThicknessesPropertyChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      (d as LineThicknessSelector)?.UpdateComboBoxItems( e.NewValue as System.Collections.Generic.IEnumerable<int> );
    }

    private static void OnValueSourceChanged( System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e )
    {
      if (!(d is LineThicknessSelector lts) || lts.isChangingProperty)
      {
        return;
      }

      if (e.NewValue is SelectorValueSource valueSource)
      {
        // Moves the combo box selection to the entry that matches the new source.
        lts.UpdateSelectorValueSource( valueSource );
      }
    }

    /// <summary>
    /// Returns null when there are no items. If the snapped thickness is not among the items
    /// without text, for example when Thicknesses was set to other values, null is returned too.
    /// </summary>
    private LineThicknessSelectorItem GetClosestThicknessItem( int thickness )
    {
      // Empty list
      if (items.Count == 0)
      {
        return null;
      }

      int closestThickness = GetClosestLineThickness( thickness );

      // Entries are rebuilt as new objects on each list update, so matching is by value. For
      // example, 120 snaps to 100, and the first entry without text whose Thickness is 100 is
      // returned.
      return items.Where( i => !i.HasText ).FirstOrDefault( i => i.Thickness == closestThickness );
    }

    private void OnSelectionChanged( object sender, System.Windows.Controls.SelectionChangedEventArgs e )
    {
      // Only the first added item counts; a selection change with nothing added leaves both
      // properties untouched.
      LineThicknessSelectorItem selectedItem = e.AddedItems.Cast<LineThicknessSelectorItem>().FirstOrDefault();
      if (!(selectedItem is null))
      {
        isChangingProperty = true;
        // For a labelled entry this is CodeThickness or LayerThickness, as last mirrored into it.
        Thickness = selectedItem.Thickness;

        if (selectedItem == byCodeItem)
        {
          ValueSource = SelectorValueSource.ByCode;
        }
        else if (selectedItem == byLayerItem)
        {
          ValueSource = SelectorValueSource.ByLayer;
        }
        else
        {
          ValueSource = SelectorValueSource.Custom;
        }

        isChangingProperty = false;
      }
    }

    private void RefreshItemsByCode()
    {
      if (!HasCode && items.Contains( byCodeItem ))
      {
        items.Remove( byCodeItem );
      }
      else if (HasCode && !items.Contains( byCodeItem ))
      {
        // Index 0 keeps by-code first, the same order UpdateComboBoxItems builds.
        items.Insert( 0, byCodeItem );
      }
    }

    private void RefreshItemsByLayer()
    {
      if (!HasLayer && items.Contains( byLayerItem ))
      {
        items.Remove( byLayerItem );
      }
      else if (HasLayer && !items.Contains( byLayerItem ))
      {
        // By-layer goes right after by-code when that entry is present, otherwise first. This
        // keeps the order by-code, by-layer, presets.
        if (HasCode && items.Contains( byCodeItem ))
        {
          items.Insert( 1, byLayerItem );
        }
        else
        {
          items.Insert( 0, byLayerItem );
        }
      }
    }

    private void UpdateComboBoxItems( System.Collections.Generic.IEnumerable<int> predefinedItems )
    {
      if (comboBox is null)
      {
        return;
      }

      // Detaching ItemsSource and pausing the collection's notifications lets the combo box take
      // the rebuilt list as a whole, instead of one Clear and many Add notices.
      comboBox.ItemsSource = null;
      items.IsNotifying = false;

      items.Clear();

      if (HasCode)
      {
        // Same order the Refresh methods keep: by-code, by-layer, then presets.
        items.Add( byCodeItem );
      }

      if (HasLayer)
      {
        items.Add( byLayerItem );
      }

      if (predefinedItems != null)
      {
        // One new entry without text for each value, in the given order; repeated values give
        // repeated entries.
        items.AddRange( predefinedItems.Select( i => new LineThicknessSelectorItem { Thickness = i } ) );
      }

      comboBox.ItemsSource = items;
      items.IsNotifying = true;

      comboBox.ItemsSource = items;
    }

    private void UpdateSelectedItem( LineThicknessSelectorItem lineThicknessSelectorItem )
    {
      // A null item, as GetClosestThicknessItem returns when nothing matches, leaves the current
      // selection alone.
      if (lineThicknessSelectorItem is null || comboBox is null)
      {
        return;
      }

      comboBox.SelectedItem = lineThicknessSelectorItem;
    }

    private void UpdateSelectorValueSource( SelectorValueSource selectorValueSource )
    {
      switch (selectorValueSource)
      {
        case SelectorValueSource.ByLayer:
          UpdateSelectedItem( byLayerItem );
          break;
        case SelectorValueSource.ByCode:
          UpdateSelectedItem( byCodeItem );
          break;
        case SelectorValueSource.Custom:
          UpdateSelectedItem( GetClosestThicknessItem( Thickness ) );
          break;
        // Any other value leaves the selection unchanged.
        default:
          break;
      }
    }
  }
}
