/*
 * Immutable, serializable pair of octree limits: a maximum item count and a maximum depth. The
 * constructor sets both once, and getters read them back. The constructor stores the values
 * without checking them.
 */
namespace Alrinor.Sprout.Geometry
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public sealed class OctTreeParameter
    {
        private readonly int maxItems;
        private readonly int maxDepth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OctTreeParameter(int maxItems, int maxDepth)
        {
            this.maxItems = maxItems;
            this.maxDepth = maxDepth;
        }

        public int MaxItems
        {
            [MethodImpl]
            get { return this.maxItems; }
        }

        public int MaxDepth
        {
            [MethodImpl]
            get { return this.maxDepth; }
        }
    }
}
