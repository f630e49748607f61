/*
 * An empty internal class whose constructor is marked never to be inlined.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Adjustment.Operations
{
    class NamespaceDoc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NamespaceDoc()
        {
        }
    }
}
