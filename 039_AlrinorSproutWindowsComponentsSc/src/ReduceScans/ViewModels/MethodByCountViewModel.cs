/*
 * Sets up scan reduction by a fixed point count. It holds a count, which starts at 10000, and
 * passes it into the reduce operations that the base class asks it to build, either for a whole
 * scan group or for one scan. MinSupportedPointsToKeep gives 100 as a floor value for callers to
 * read.
 */
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels {
    public class MethodByCountViewModel : MethodBaseViewModel{
        #region Private fields

        private int pointsToKeep;

        #endregion // Private fields

        public MethodByCountViewModel(IDocumentContextManager documentContextManager, ValidationContext validationContext = null)
            : base(documentContextManager, validationContext)
        {
            // This goes through the property, so a new instance hands 10000 to any operation it
            // creates until the count is changed.
            this.PointsToKeep = 10000;
        }

        public int MinSupportedPointsToKeep => 100;

        public int PointsToKeep {
            get { return this.pointsToKeep; }
            set
            {
                this.pointsToKeep = value;
            }
        }

        /// <summary>
        /// The count is read when the group operation is built, so a later change to PointsToKeep
        /// doesn't alter an operation that already exists.
        /// </summary>
        protected override ReduceScanGroupOperation CreateReduceScanGroupOperation(IScanGroup scanGroup)
        {
            return new ReduceScanGroupOperation(scanGroup, this.PointsToKeep);
        }

        protected override ReduceScanOperation CreateReduceScanOperation(IScan scan)
        {
            return new ReduceScanOperation(scan, this.PointsToKeep);
        }
    }
}
