/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Data.Ascii
{
    internal class NamespaceDoc
    {
    }
}
