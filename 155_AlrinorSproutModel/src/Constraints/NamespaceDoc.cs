/*
 * Declares an empty class with no members in this namespace.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Model.Constraints
{
    [CompilerGenerated]
    class NamespaceDoc
    {
    }
}
