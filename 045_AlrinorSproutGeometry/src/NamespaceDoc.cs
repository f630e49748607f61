/*
 * Lets the unit test assembly reach this assembly's internal members, and declares an empty
 * internal class.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UnitTests.Alrinor.Sprout.Geometry")]

namespace Alrinor.Sprout.Geometry
{
    internal class NamespaceDoc
    {
    }
}
