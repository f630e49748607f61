/*
 * Declares an empty internal class in the Alrinor.Sprout.Interactivity namespace.
 */
namespace Alrinor.Sprout.Interactivity
{
    internal class NamespaceDoc
    {
    }
}
