namespace Alrinor.Sprout.Windows.Controls.Contracts
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Contracts namespace contains the implementation
  /// of the Alrinor.Sprout application's contracts of the unit aware controls.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
