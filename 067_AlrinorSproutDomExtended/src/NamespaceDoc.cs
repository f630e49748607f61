/*
 * Declares an empty internal class, with no members, in this namespace.
 */
namespace Alrinor.Sprout.Dom.Extended
{
    internal class NamespaceDoc
    {
    }
}
