/*
 * Carries the result of a shift-and-rotate setup operation: the setup itself plus the setups and
 * technical points it affected. Outside the assembly the three values are read-only. Internal code
 * creates the feedback and sets them, and each value is null until it has been set.
 */
namespace Alrinor.Sprout.Operations
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;

    public sealed class ShiftAndRotateSetupFeedback : Feedback
    {
        /// <summary>
        /// The setter keeps the caller's list reference, so later changes to that list show up
        /// through AffectedSetups.
        /// </summary>
        private IList<ISetup> affectedSetups;

        /// <summary>
        /// Also stored by reference, as given by internal code.
        /// </summary>
        private IList<ITechnicalPoint> affectedTechnicalPoints;

        private IShiftAndRotateSetup shiftAndRotateSetup;

        internal ShiftAndRotateSetupFeedback(OperationContext operationContext)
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

        public IList<ITechnicalPoint> AffectedTechnicalPoints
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

        public IShiftAndRotateSetup ShiftAndRotateSetup
        {
            get
            {
                return this.shiftAndRotateSetup;
            }

            internal set
            {
                this.shiftAndRotateSetup = value;
            }
        }
    }
}
