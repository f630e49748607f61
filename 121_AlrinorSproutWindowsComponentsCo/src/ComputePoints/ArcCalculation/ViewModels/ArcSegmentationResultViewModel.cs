using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Cogo;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ArcCalculation.ViewModels
{
    using System;

    /// <summary>
    /// ArcCalculationResult view model
    /// This ViewModel is used for results of arc calculations and segments
    /// </summary>
    public class ArcSegmentationResultViewModel : ArcCalculationResultViewModel
    {
        private readonly bool isSegmentLength;
        private readonly double lastSegmentLength;
        private readonly int numberOfPoints;
        private readonly int numberOfSegments;
        private readonly double segmentLength;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArcSegmentationResultViewModel"/> class.
        /// </summary>
        public ArcSegmentationResultViewModel(
            IDocumentContext documentContext,
            ICogoPointResult pointResult,
            ShapeManager shapeManager,
            ICogoParameter parameter,
            ICogoShapeProvider<ICogoPointResult> shapeProvider)
            : base(documentContext, pointResult, shapeManager, parameter, shapeProvider)
        {
            var theCurveCalcultion = (ICogoArcCalculationParameter)parameter;

            // A flag for the view that says whether the last segment length applies.
            this.isSegmentLength = theCurveCalcultion.CurveSegmentationKind == CogoCurveSegmentationKind.SegmentLength;

            switch (theCurveCalcultion.CurveSegmentationKind)
            {
                case CogoCurveSegmentationKind.NumberOfSegments:
                    this.numberOfSegments = theCurveCalcultion.NumberOfSegments;
                    // For example, an arc of 100 split into 4 segments gives a length of 25. A
                    // count of zero gives an infinite length.
                    this.segmentLength = this.ArcLength / theCurveCalcultion.NumberOfSegments;
                    break;
                case CogoCurveSegmentationKind.SegmentLength:
                    // The count rounds up so that a shorter final segment is included. For
                    // example, 100 / 30 gives 4 segments.
                    this.numberOfSegments = (int)Math.Ceiling(this.ArcLength / theCurveCalcultion.SegmentLength);
                    // The remainder is the final segment's length, 10 in the example above. It is
                    // 0 when the length divides the arc evenly, not a full segment.
                    this.lastSegmentLength = this.ArcLength % theCurveCalcultion.SegmentLength;
                    this.segmentLength = theCurveCalcultion.SegmentLength;
                    break;
            }

            // This counts interior points only, excluding both ends. For example, 4 segments give
            // 3 points. With no segments the result is -1.
            this.numberOfPoints = this.NumberOfSegments - 1;
        }

        /// <summary>
        /// Gets the is length of the segment.
        /// </summary>
        /// <value>
        /// <c>true</c> if the CurveSegmentationKind = SegmentLength
        /// </value>
        public bool IsSegmenthLength
        {
            get
            {
                return this.isSegmentLength;
            }
        }

        /// <summary>
        /// Gets the last length of the segment.
        /// </summary>
        /// <value>
        /// The last length of the segment.
        /// </value>
        public double LastSegmentLength
        {
            get
            {
                return this.lastSegmentLength;
            }
        }

        /// <summary>
        /// Gets the number of points.
        /// </summary>
        /// <value>
        /// The number of points.
        /// </value>
        public int NumberOfPoints
        {
            get
            {
                return this.numberOfPoints;
            }
        }

        /// <summary>
        /// Gets the number of segments.
        /// </summary>
        /// <value>
        /// The number of segments.
        /// </value>
        public int NumberOfSegments
        {
            get
            {
                return this.numberOfSegments;
            }
        }

        /// <summary>
        /// Gets the length of the segment.
        /// </summary>
        /// <value>
        /// The length of the segment.
        /// </value>
        public double SegmentLength
        {
            get
            {
                return this.segmentLength;
            }
        }
    }
}
