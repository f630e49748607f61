/*
 * Adds a ToolBar dependency property to the Telerik tab item. TabControl in this namespace shows
 * that toolbar in its tray while the item is selected and removes it when the item is deselected.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  public class TabItem : RadTabItem, global::Telerik.Windows.Controls.TabControl.IRadTabItem
  {
    public static readonly DependencyProperty ToolBarProperty =
      DependencyProperty.Register( nameof( ToolBar ), typeof( ToolBar ), typeof( TabItem ), new PropertyMetadata( null ) );

    static TabItem()
    {
      // Points the theme at a style keyed by this type rather than by RadTabItem.
      DefaultStyleKeyProperty.OverrideMetadata( typeof( TabItem ), new FrameworkPropertyMetadata( typeof( TabItem ) ) );
    }

    public ToolBar ToolBar
    {
      get => (ToolBar)GetValue( ToolBarProperty );
      set => SetValue( ToolBarProperty, value );
    }
  }
}
