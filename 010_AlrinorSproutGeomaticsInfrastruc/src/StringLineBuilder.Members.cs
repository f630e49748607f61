using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class StringLineBuilder
    {
        /// <summary>
        /// The position of a cross section along its alignment, by which sections are ordered.
        /// </summary>
        private static double GetMeasure(ICrossSection crossSection)
        {
            return crossSection.DistanceAlong;
        }

        private sealed partial class PointInfo
        {
            /// <summary>
            /// The state fields that the enumerator's MoveNext, Current and GetEnumerator read.
            /// </summary>
            internal sealed partial class PointEnumerator
            {
                private static readonly PointEnumerator Instance = new PointEnumerator(-2);

                private readonly int initialThreadId;

                private int state;

                private IPoint3 current;

                private List<IPoint3>.Enumerator pointEnumerator;

                public PointInfo Owner;

                public PointEnumerator(int state)
                {
                    this.state = state;
                    initialThreadId = Environment.CurrentManagedThreadId;
                }
            }
        }
    }
}
