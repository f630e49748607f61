/*
 * Exposes the view model's Parameter, Result, TraverseSetups and AdjustedResult under the
 * traverse-specific names, so reads and writes through either name reach the same storage. Setups
 * returns the TraverseSetups list itself, not a new list. The offset, geometry and
 * minimum-difference options are plain auto-properties that start false or zero.
 */
namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Tps.Applications;

    public partial class TPSTraverseApplicationViewModel
    {
        // The names under which ITPSTraverseApplication and its metadata read the same values (as the domain
        // TPSTraverseApplication has them).
        public ITPSTraverseParameter TraverseParameter => this.Parameter;

        public ITPSTraverseResult TraverseResult
        {
            get { return this.Result; }
            set { this.Result = value; }
        }

        public List<ITPSTraverseSetup> Setups => this.TraverseSetups;

        public IAdjustedTPSTraverseResult AdjustedTraverseResult
        {
            get { return this.AdjustedResult; }
            set { this.AdjustedResult = value; }
        }

        public bool IncludeCalculatedOffsetsForOrientation { get; set; }

        public bool IncludeCalculatedOffsetsForSetups { get; set; }

        public bool IncludeGeometryInformation { get; set; }

        /// <summary>
        /// No range is checked on the minimum values; any double, including a negative one or NaN,
        /// is stored as given.
        /// </summary>
        public double MinimumHorizontalAngleDifference { get; set; }

        public double MinimumVerticalAngleDifference { get; set; }

        public double MinimumDirectDistance { get; set; }
    }
}
