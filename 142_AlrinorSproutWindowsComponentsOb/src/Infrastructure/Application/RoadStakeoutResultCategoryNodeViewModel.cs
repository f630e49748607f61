/*
 * Tree node for a category of road stake-out results whose Any… properties report whether any
 * child result row carries a non-zero value in a given column. Each one filters Children to
 * NodeViewModel<RoadStakeoutResultGridViewModel>, skipping every other child type, and tests the
 * chosen field with a tolerance comparison against zero.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    using System.Linq;
    using Math;
    using Alrinor.Sprout.Windows.ViewModels;

    internal sealed partial class RoadStakeoutResultCategoryNodeViewModel : NodeViewModel<RoadStakeoutResultCategoryViewModel>
    {
        /// <summary>
        /// Evaluated on every read with no caching, so it always reflects the current children;
        /// with no matching children Any returns false.
        /// </summary>
        public bool AnyCLStakeOffsetNotEqualsZero
        {
            // AlmostEqual means a value within MathPrecision's tolerance of zero, such as a tiny
            // rounding residue, counts as zero and does not make this true.
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.CLStakeOffset, 0)); }
        }

        public bool AnyHgtOffsetNotEqualsZero
        {
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.HgtOffset, 0)); }
        }

        public bool AnyHzShiftNotEqualsZero
        {
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.HzShift, 0)); }
        }

        public bool AnyOffsetNotEqualsZero
        {
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.Offset, 0)); }
        }

        public bool AnyUserHingeOffsetNotEqualsZero
        {
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.UserHingeOffset, 0)); }
        }

        public bool AnyVShiftNotEqualsZero
        {
            get { return this.Children.OfType<NodeViewModel<RoadStakeoutResultGridViewModel>>().Any(vm => !MathPrecision.AlmostEqual(vm.Value.VShift, 0)); }
        }

        public bool IsAnySlopeMethod { get; }

        public bool IsLine { get; }

        public bool IsLineOrLocalLine { get; }

        /// <summary>
        /// Built from the node Id, so Id 7 gives "StakeoutResult_7"; nodes that share an Id share
        /// the stored grid settings.
        /// </summary>
        public string StoreGridConfigurationKey => "StakeoutResult_" + this.Id;
    }
}
