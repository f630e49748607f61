/*
 * Declares an empty internal class in the applications namespace, holding no members.
 */
namespace Alrinor.Sprout.Dom.Level.Applications
{
    internal class NamespaceDoc
    {
    }
}
