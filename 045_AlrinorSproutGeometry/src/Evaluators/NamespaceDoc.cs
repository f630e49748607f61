/*
 * Declares only an empty internal class with no members or behaviour.
 */
namespace Alrinor.Sprout.Geometry.Evaluators
{
    internal class NamespaceDoc
    {
    }
}
