namespace Alrinor.Sprout.Windows.Controls.Events
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Events namespace contains the implementation
  /// of the Alrinor.Sprout application's events raised by the unit aware controls.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
