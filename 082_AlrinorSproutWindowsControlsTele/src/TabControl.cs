/*
 * Adds a toolbar tray, taken from the template's PART_ToolBarTray, to the Telerik tab control. The
 * control's own ToolBar goes into the tray once, when the template is applied. On each selection
 * change, deselected tabs' toolbars are taken out and the newly selected tab's toolbar is inserted
 * at the front. Only items of this namespace's TabItem type supply toolbars. UI automation uses
 * AlrinorTabControlAutomationPeer.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
  public class TabControl : RadTabControl
  {
    public static readonly DependencyProperty NextToHeaderElementProperty =
      DependencyProperty.Register( nameof( NextToHeaderElement ), typeof( UIElement ), typeof( TabControl ), new PropertyMetadata( null ) );

    public static readonly DependencyProperty ToolBarProperty =
      DependencyProperty.Register( nameof( ToolBar ), typeof( ToolBar ), typeof( TabControl ), new PropertyMetadata( null ) );

    private ToolBarTray partToolBarTray;

    static TabControl()
    {
      DefaultStyleKeyProperty.OverrideMetadata( typeof( TabControl ), new FrameworkPropertyMetadata( typeof( TabControl ) ) );
    }

    public UIElement NextToHeaderElement
    {
      get => (UIElement)GetValue( NextToHeaderElementProperty );
      set => SetValue( NextToHeaderElementProperty, value );
    }

    public ToolBar ToolBar
    {
      get => (ToolBar)GetValue( ToolBarProperty );
      set => SetValue( ToolBarProperty, value );
    }

    public override void OnApplyTemplate()
    {
      // Looked up before base.OnApplyTemplate runs; a missing part throws rather than leaving the
      // tray null.
      partToolBarTray = Template.FindName( "PART_ToolBarTray", this ) as ToolBarTray;

      if (partToolBarTray is null)
      {
        throw new System.NotImplementedException( "PART_ToolBarTray" );
      }

      var toolBar = ToolBar;
      if (!(toolBar is null))
      {
        // This toolbar stays in the tray, and tab toolbars are placed in front of it.
        partToolBarTray.ToolBars.Add( toolBar );
      }

      // Attached on each template application; selections made before this point add no toolbars.
      SelectionChanged += OnSelectionChanged;
      base.OnApplyTemplate();
    }
    protected override AutomationPeer OnCreateAutomationPeer()
    {
      return new AlrinorTabControlAutomationPeer( this );
    }

    private void OnSelectionChanged( object sender, RadSelectionChangedEventArgs e )
    {
      if (partToolBarTray is null)
      {
        return;
      }

      foreach (object obj in e.RemovedItems)
      {
        // TabItem here resolves to this namespace's class, not System.Windows.Controls.TabItem.
        // The Contains check skips toolbars that are already out of the tray.
        if (obj is TabItem removedItem && removedItem.ToolBar != null && partToolBarTray.ToolBars.Contains( removedItem.ToolBar ))
        {
          partToolBarTray.ToolBars.Remove( removedItem.ToolBar );
        }
      }

      foreach (object obj in e.AddedItems)
      {
        if (obj is TabItem newActiveTabItem && !(newActiveTabItem.ToolBar is null))
        {
          // Index 0 puts the active tab's toolbar before the control's own toolbar.
          partToolBarTray.ToolBars.Insert( 0, newActiveTabItem.ToolBar );
        }
      }
    }
  }
}
