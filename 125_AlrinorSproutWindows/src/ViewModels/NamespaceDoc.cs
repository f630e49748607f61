/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Alrinor.Sprout.Windows.ViewModels
{
  internal class NamespaceDoc
  {
  }
}
