using System;
using Alrinor.Sprout.Dom.Infrastructure; 
using Alrinor.Sprout.Workspace;


namespace Alrinor.Sprout.Dom.Extended.Infrastructure
{
    /// <summary>
    /// Extended vertical alignment segment .
    /// </summary>
    public sealed class ExtendedVerticalAlignmentSegment : ExtendedDomainObject
    {
        private readonly IVerticalAlignmentSegment verticalAlignmentSegment;
        /// <summary>
        /// Both modified chainages stay NaN when no alignment or vertical alignment is supplied, so
        /// callers must test for NaN.
        /// </summary>
        private double modifiedEndChainage = Double.NaN;
        private double modifiedStartChainage = Double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedVerticalAlignmentSegment"/> class.
        /// </summary>
        /// <param name="verticalAlignmentSegment">Vertical alignment segment to extend.</param>
        /// <param name="perspective">Perspective.</param>
        public ExtendedVerticalAlignmentSegment(IVerticalAlignmentSegment verticalAlignmentSegment, IPerspective perspective) : this(verticalAlignmentSegment, null, perspective) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedVerticalAlignmentSegment"/> class.
        /// </summary>
        /// <param name="verticalAlignmentSegment">Vertical alignment segment to extend.</param>
        /// <param name="alignment">Corresponding alignment.</param>
        /// <param name="perspective">Perspective.</param>
        public ExtendedVerticalAlignmentSegment(IVerticalAlignmentSegment verticalAlignmentSegment, IAlignment alignment,
                                                IPerspective perspective) : base(perspective)
        {
            if (verticalAlignmentSegment == null)
            {
                throw new ArgumentNullException("verticalAlignmentSegment");
            }

            this.verticalAlignmentSegment = verticalAlignmentSegment;
            UpdateChainage(alignment);
        }

        /// <summary>
        /// Gets the modified end chainage of the vertical alignment segment.
        /// </summary>
        public double ModifiedEndChainage
        {
            get { return modifiedEndChainage; }
            private set { modifiedEndChainage = value;}
        }

        /// <summary>
        /// Gets the modified start chainage of the vertical alignment segment.
        /// </summary>
        public double ModifiedStartChainage
        {
            get { return modifiedStartChainage; }
            private set { modifiedStartChainage = value; }
        }

        private void UpdateChainage(IAlignment alignment)
        {
            // Without an alignment there is nothing to adjust against; views are still refreshed
            // so they show the NaN values.
            if (alignment == null || alignment.Vertical == null)
            {
                Refresh();
                return;
            }

            // A NaN start distance is treated as 0, so the segment is measured from the alignment
            // origin.
            double startDistanceAlongReference = (!double.IsNaN(verticalAlignmentSegment.Geometry.StartDistanceAlong)) ? verticalAlignmentSegment.Geometry.StartDistanceAlong : 0.0;
            // End position is start plus horizontal length, e.g. start 100 and length 50 give 150;
            // a NaN length counts as 0, making start and end equal.
            double startChainage = startDistanceAlongReference + ((!double.IsNaN(verticalAlignmentSegment.Geometry.HorizontalLength)) ? verticalAlignmentSegment.Geometry.HorizontalLength : 0.0);

            ModifiedStartChainage = alignment.AdjustedDistanceAlong(startDistanceAlongReference);

            // Despite its local name, startChainage holds the segment's end position here.
            ModifiedEndChainage = alignment.AdjustedDistanceAlong(startChainage);

            // Refresh runs after both properties are set so bound views read a consistent pair.
            Refresh();
        }
    }
}
