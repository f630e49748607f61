/*
 * Carries the result of a shift operation: the affected setups, the affected technical points and
 * the position difference. Only code inside this assembly can set them, after construction, and
 * each one stays null until it is set.
 */
using System.Collections.Generic;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Operations
{
    public sealed class ShiftFeedback : Feedback
    {
        private IList<ISetup> _affectedSetups;
        private IList<ITechnicalPoint> _affectedTechnicalPoints;
        private IPositionDifference _positionDifference;

        internal ShiftFeedback(OperationContext operationContext) : base(operationContext)
        {
        }
        
        public IList<ISetup> AffectedSetups
        {
            get { return _affectedSetups; }
            internal set { _affectedSetups = value; }
        }

        public IList<ITechnicalPoint> AffectedTechnicalPoints
        {
            get { return _affectedTechnicalPoints; }
            internal set { _affectedTechnicalPoints = value; }
        }

        /// <summary>
        /// ShiftTechnicalPointActor leaves this null when it has no ShiftAndRotateSetup to take the
        /// shift from.
        /// </summary>
        public IPositionDifference PositionDifference
        {
            get { return _positionDifference; }
            internal set { _positionDifference = value; }
        }
    }
}
