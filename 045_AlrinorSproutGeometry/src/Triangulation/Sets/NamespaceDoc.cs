/*
 * Declares an empty internal class within the triangulation sets namespace.
 */
namespace Alrinor.Sprout.Geometry.Triangulation.Sets
{
    internal class NamespaceDoc
    {
    }
}
