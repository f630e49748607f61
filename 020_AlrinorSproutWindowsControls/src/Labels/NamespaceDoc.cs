namespace Alrinor.Sprout.Windows.Controls.Labels
{
  /// <summary>
  /// The Alrinor.Sprout.Windows.Controls.Labels namespace contains the implementation
  /// of the Alrinor.Sprout application's labels.
  /// </summary>
  internal class NamespaceDoc
  {
  }
}
