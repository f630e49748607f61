namespace Alrinor.Sprout.Windows.Controls.Enums
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Enums namespace contains the implementation
  /// of the Alrinor.Sprout application's enums of the unit aware controls.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
