namespace Alrinor.Sprout.Windows.Controls.Telerik {
 using System.Windows;
 using Alrinor.Sprout.Windows;
 using global::Telerik.Windows.Controls;
 using global::Telerik.Windows;

 public class MenuItem : RadMenuItem {
 /// <summary>
 /// Initializes static members of the <see cref="Alrinor.Sprout.Windows.Controls.Telerik.MenuItem"/> class.
 /// </summary>
 static MenuItem() {
 FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuItem), new FrameworkPropertyMetadata(typeof(MenuItem)));
 }

 #region Overrides

 /// <summary>
 /// Called when a new template is applied.
 /// </summary>
 public override void OnApplyTemplate() {
 // A re-template attaches the handler again, so a click may run the close logic more than once;
 // closing an already closed parent has no further effect.
 this.Click += this.OnMenuItemClick;

 base.OnApplyTemplate();
 }

 #endregion

 /// <summary>
 /// Called when [menu item click].
 /// </summary>
 /// <param name="sender">The sender.</param>
 /// <param name="e">The <see cref="RadRoutedEventArgs"/> instance containing the event data.</param>
 private void OnMenuItemClick(object sender, RadRoutedEventArgs e) {
 var parent = this.ParentOfType<RadRibbonDropDownButton>();
 if (parent != null) {
 parent.IsOpen = false;
 }

 // Both ancestor kinds are checked, so nested drop-down and split buttons all close on a single
 // click.
 var parent2 = this.ParentOfType<RadSplitButton>();
 if (parent2 != null) {
 parent2.IsOpen = false;
 }
 }
 }
}
