/*
 * Tree node for a road survey result category. It reports whether any of its grid child nodes
 * holds a non-zero offset or shift, and exposes two fixed method flags plus a per-node storage
 * key. The Any properties rescan Children on every read.
 */
using System.Linq;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure.Application
{
    internal partial class RoadSurveyResultCategoryNodeViewModel : NodeViewModel<RoadSurveyResultCategoryViewModel>
    {
        /// <summary>
        /// Readonly, so both flags are fixed once the node is constructed, and their getters only
        /// return them.
        /// </summary>
        private readonly bool _isAnySlopeMethod;
        private readonly bool _isLineOrLocalLine;

        /// <summary>
        /// Only children of type NodeViewModel&lt;RoadSurveyResultGridViewModel&gt; are checked,
        /// and any other children are skipped. With no such children the result is false.
        /// AlmostEqual treats values within its tolerance of 0.0 as zero.
        /// </summary>
        public bool AnyCLStakeOffsetNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.CLStakeOffset, 0.0)); }
        }

        public bool AnyHgtOffsetNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.HgtOffset, 0.0)); }
        }

        public bool AnyHzShiftNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.HzShift, 0.0)); }
        }

        public bool AnyOffsetNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.Offset, 0.0)); }
        }

        public bool AnyUserHingeOffsetNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.UserHingeOffset, 0.0)); }
        }

        public bool AnyVShiftNotEqualsZero
        {
            get { return Enumerable.OfType<NodeViewModel<RoadSurveyResultGridViewModel>>(Children).Any(vm => !MathPrecision.AlmostEqual(vm.Value.VShift, 0.0)); }
        }

        public bool IsAnySlopeMethod
        {
            get { return _isAnySlopeMethod; }
        }

        public bool IsLineOrLocalLine
        {
            get { return _isLineOrLocalLine; }
        }

        /// <summary>
        /// Constant prefix plus Id, so nodes with different Ids get separate keys, while nodes
        /// sharing an Id share one key.
        /// </summary>
        public string StoreGridConfigurationKey
        {
            get { return ObjectInspectorConstants.GridStoreKey + Id; }
        }
    }
}
