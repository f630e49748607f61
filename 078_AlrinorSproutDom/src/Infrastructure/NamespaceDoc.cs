/*
 * Declares an empty internal class with no members, fields or behaviour.
 */
namespace Alrinor.Sprout.Dom.Infrastructure
{
    internal class NamespaceDoc
    {
    }
}
