/*
 * Declares an empty internal class, with no members, in this namespace.
 */
namespace Alrinor.Sprout.Dom.Windows
{
    internal class NamespaceDoc
    {
    }
}
