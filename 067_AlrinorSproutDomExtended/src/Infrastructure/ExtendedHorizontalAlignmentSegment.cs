using System;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Extended.Infrastructure
{
    /// <summary>
    /// Extended horizontal alignment segment .
    /// </summary>
    public sealed class ExtendedHorizontalAlignmentSegment : ExtendedDomainObject
    {
        private readonly IHorizontalAlignmentSegment horizontalAlignmentSegment;
        /// <summary>
        /// All four chainages stay NaN when no alignment or horizontal alignment is supplied.
        /// </summary>
        private double endChainage = Double.NaN;
        private double modifiedEndChainage = Double.NaN;
        private double modifiedStartChainage = Double.NaN;
        private double startChainage = Double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedHorizontalAlignmentSegment"/> class.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">Horizontal alignment segment to extend.</param>
        /// <param name="perspective">Perspective.</param>
        public ExtendedHorizontalAlignmentSegment(IHorizontalAlignmentSegment horizontalAlignmentSegment, IPerspective perspective)
            : this(horizontalAlignmentSegment, null, perspective) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedHorizontalAlignmentSegment"/> class.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">Horizontal alignment segment to extend.</param>
        /// <param name="alignment">Corresponding alignment.</param>
        /// <param name="perspective">Perspective.</param>
        public ExtendedHorizontalAlignmentSegment(IHorizontalAlignmentSegment horizontalAlignmentSegment,
                                                   IAlignment alignment, IPerspective perspective) : base(perspective)
        {
            if (horizontalAlignmentSegment == null)
            {
                throw new ArgumentNullException("horizontalAlignmentSegment");
            }

            this.horizontalAlignmentSegment = horizontalAlignmentSegment;

            UpdateChainage(alignment);
        }

        /// <summary>
        /// Gets the real end chainage of the horizontal alignment segment.
        /// </summary>
        public double EndChainage
        {
            get { return endChainage; }
            private set { endChainage = value;}
        }

        /// <summary>
        /// Gets the modified end chainage of the horizontal alignment segment.
        /// </summary>
        public double ModifiedEndChainage
        {
            get { return modifiedEndChainage; }
            private set { modifiedEndChainage = value;}
        }

        /// <summary>
        /// Gets the modified start chainage of the horizontal alignment segment.
        /// </summary>
        public double ModifiedStartChainage
        {
            get { return modifiedStartChainage; }
            private set { modifiedStartChainage = value; }
        }

        /// <summary>
        /// Gets the real start chainage of the horizontal alignment segment.
        /// </summary>
        public double StartChainage
        {
            get { return startChainage; }
            private set { startChainage = value;}
        }

        private void UpdateChainage(IAlignment alignment)
        {
            // Views are refreshed even when nothing is computed, so they show the NaN values.
            if (alignment == null || alignment.Horizontal == null)
            {
                Refresh();
                return;
            }

            // A NaN alignment start counts as 0.
            double startChainage = (!double.IsNaN(alignment.StartDistanceAlong)) ? alignment.StartDistanceAlong : 0d;

            StartChainage = startChainage;
            EndChainage = startChainage;

            double deltaStartDistanceAlongReference = 0d;
            // Walks segments in order, accumulating lengths until this segment is reached; if it
            // is never found, the values describe the end of the last segment.
            for (int i = 0; i < alignment.Horizontal.Segments.Count; i++)
            {
                IHorizontalAlignmentSegment segment = alignment.Horizontal.Segments[i];

                // A change in DeltaStartDistanceAlong from the previous segment restarts chainage
                // at the alignment start plus that delta, e.g. start 1000 and delta 200 give 1200,
                // instead of continuing from the previous end.
                if (!MathPrecision.AlmostEqual(deltaStartDistanceAlongReference, segment.DeltaStartDistanceAlong))
                {
                    StartChainage = startChainage + segment.DeltaStartDistanceAlong;
                    EndChainage = StartChainage;
                }
                else if (i > 0)
                {
                    StartChainage = EndChainage;
                }

                // Assumes every segment shape is an ICurve; the cast throws otherwise.
                EndChainage += ((ICurve)segment.Geometry.Shape).GetLength();

                // The break comes after adding the length, so EndChainage includes this segment.
                if (Equals(segment, horizontalAlignmentSegment))
                {
                    break;
                }

                // Updated only for segments before the match, so each comparison is against the
                // preceding segment's delta.
                deltaStartDistanceAlongReference = segment.DeltaStartDistanceAlong;
            }

            // Adjusted values are derived from the real chainages and must be computed after the
            // loop.
            ModifiedStartChainage = alignment.AdjustedDistanceAlong(StartChainage);
            ModifiedEndChainage = alignment.AdjustedDistanceAlong(EndChainage);
            Refresh();
        }
    }
}
