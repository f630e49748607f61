/*
 * Carries the result of shifting a measurement target: the affected setups and a list of
 * PositionDifferenceValuePair entries over groups of technical points. Only internal code can set
 * either list, and each is null until set.
 */
namespace Alrinor.Sprout.Operations
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geometry;

    public sealed class ShiftMeasurementTargetFeedback : Feedback
    {
        private IList<ISetup> affectedSetups;

        /// <summary>
        /// Each entry wraps a sequence of technical points, so a single entry can cover several
        /// points.
        /// </summary>
        private IList<PositionDifferenceValuePair<IEnumerable<ITechnicalPoint>>> affectedTechnicalPoints;

        internal ShiftMeasurementTargetFeedback(OperationContext operationContext)
            : base(operationContext)
        {
        }

        public IList<ISetup> AffectedSetups
        {
            get
            {
                return this.affectedSetups;
            }

            internal set
            {
                this.affectedSetups = value;
            }
        }

        public IList<PositionDifferenceValuePair<IEnumerable<ITechnicalPoint>>> AffectedTechnicalPoints
        {
            get
            {
                return this.affectedTechnicalPoints;
            }

            internal set
            {
                this.affectedTechnicalPoints = value;
            }
        }
    }
}
