/*
 * Declares an internal class whose only member is an empty constructor that is never inlined.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.Resources
{
    class NamespaceDoc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NamespaceDoc()
        {
        }
    }
}
