/*
 * Declares an empty internal class in the reporting namespace, with no members.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Reporting
{
    internal class NamespaceDoc
    {
    }
}
