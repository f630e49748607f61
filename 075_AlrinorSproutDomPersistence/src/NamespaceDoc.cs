/*
 * Declares an empty internal class inside the persistence namespace.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    internal class NamespaceDoc
    {
    }
}
