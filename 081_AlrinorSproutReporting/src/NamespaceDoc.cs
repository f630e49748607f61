namespace Alrinor.Sprout.Reporting
{
  /// <summary>
  /// Namespace documentation
  /// </summary>
  class NamespaceDoc
  {
  }
}
