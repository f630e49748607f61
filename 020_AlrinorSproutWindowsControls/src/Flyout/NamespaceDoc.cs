namespace Alrinor.Sprout.Windows.Controls.Flyout
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Flyout namespace contains the implementation
  /// of the Alrinor.Sprout application's flyout.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
