/*
 * Declares an empty internal class inside the adjustment namespace.
 */
namespace Alrinor.Sprout.Dom.Adjustment
{
  /// <summary>
  /// Internal access keeps this class out of view outside its assembly.
  /// </summary>
  internal class NamespaceDoc { }
}
