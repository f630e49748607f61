namespace Alrinor.Sprout.Windows.Controls.Flyout.Placement
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Flyout.Placement namespace contains the implementation
  /// of the Alrinor.Sprout application's flyout placing, responsible to position the flyout and
  /// its anchor.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
