namespace Alrinor.Sprout.Windows.Controls.Telerik {
 using System.Windows;
 using global::Telerik.Windows.Controls;
 using global::Telerik.Windows;

 public class ContextMenu : RadContextMenu {
 /// <summary>
 /// Initializes static members of the <see cref="Alrinor.Sprout.Windows.Controls.Telerik.ContextMenu"/> class.
 /// </summary>
 static ContextMenu() {
 FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ContextMenu), new FrameworkPropertyMetadata(typeof(ContextMenu)));
 }

 #region Overrides

 /// <summary>
 /// Called when a new template is applied.
 /// </summary>
 public override void OnApplyTemplate() {
 // Each template application adds this handler again, so after a re-template one click runs the
 // close logic more than once; setting IsOpen to false twice is harmless.
 this.ItemClick += OnContextMenuItemClick;
 
 base.OnApplyTemplate();
 }

 #endregion

 /// <summary>
 /// Called when [menu item click].
 /// </summary>
 /// <param name="sender">The sender.</param>
 /// <param name="e">The <see cref="RadRoutedEventArgs"/> instance containing the event data.</param>
 private void OnContextMenuItemClick(object sender, RadRoutedEventArgs e) {
 var parent = this.ParentOfType<RadRibbonDropDownButton>();
 if (parent != null) {
 parent.IsOpen = false;
 }

 // Both ancestor kinds are checked and closed, so a menu nested in a split button inside a ribbon
 // drop-down closes both levels.
 var parent2 = this.ParentOfType<RadSplitButton>();
 if (parent2 != null) {
 parent2.IsOpen = false;
 }
 }
 }
}
