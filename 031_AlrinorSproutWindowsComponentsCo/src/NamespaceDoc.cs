/*
 * Declares an empty internal class with no members in this namespace.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    internal class NamespaceDoc
    {}
}
