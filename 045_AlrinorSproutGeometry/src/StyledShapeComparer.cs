/*
 * Treats two styled shapes as equal only when they wrap the very same shape object, whatever their
 * style, and hashes by that object's identity so equal items always share a hash.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geometry
{
    [ExcludeFromCodeCoverage]
    public sealed class StyledShapeComparer : IEqualityComparer<StyledShape>
    {
        private static readonly Lazy<StyledShapeComparer> InstanceFactory = new Lazy<StyledShapeComparer>(() => new StyledShapeComparer());

        public static StyledShapeComparer Instance => InstanceFactory.Value;

        public bool Equals(StyledShape x, StyledShape y)
            => ReferenceEquals(x.Shape, y.Shape);

        public int GetHashCode(StyledShape obj)
            => RuntimeHelpers.GetHashCode(obj.Shape);
    }
}
