/*
 * Computes the volume between the selected reference surface and one chosen target point. The
 * point arrives through SetToObjectFromFlayout from either of two point-selection flyouts and is
 * kept in toPoint. CanRunCalculation requires both a reference surface and that point. Calculate
 * then passes the point to the calculation's SurfaceToPoint and copies the surface, the point and
 * the three volumes into a new result object.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Pcl.Contracts.SQL.Repositories;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Contracts.Persistence.Repositories;
using Alrinor.Sprout.Reporting.DataUnits;
using Alrinor.Sprout.Utility.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Pcl.ModuleImplementations;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    public sealed class SurfaceToPointVolumeViewModel : VolumeMethodViewModelBase<SurfaceToPointVolumeResultViewModel>
    {
        #region Properties

        private ITechnicalPoint toPoint;

        public override string Header { get { return Alrinor.Sprout.Windows.Pcl.Languages.LString.STR_SURFACETOPOINT_VOLUME_CALCULATION_LABEL; } }

        #endregion

        #region Overrides of VolumeMethodViewModelBase

        /// <summary>
        /// The two type checks are independent; a flyout of any other type leaves ToPoint
        /// unchanged, and selecting again replaces the earlier point.
        /// </summary>
        protected override void SetToObjectFromFlayout(ItemSelectionFlyoutViewModelBase flayout)
        {
            if (flayout is CalculatePointItemSelectionFlyoutViewModel)
            {
                this.ToPoint = (flayout as CalculatePointItemSelectionFlyoutViewModel).SelectedItem;
            }

            if (flayout is PointItemSelectionFlyoutViewModel)
            {
                this.ToPoint = (flayout as PointItemSelectionFlyoutViewModel).SelectedItem;
            }
        }

        public ITechnicalPoint ToPoint
        {
            get
            {
                return this.toPoint;
            }
            // The setter raises no property-change notification.
            set
            {
                this.toPoint = value;
            }
        }
        #endregion

        #region Implementation of VolumeMethodViewModelBase

        protected override SurfaceToPointVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation)
        {
            // CanRunCalculation already requires a point, so this null return is only reached if
            // Calculate runs without that check.
            if (this.ToPoint == null) return null;

            var result = volumeCalculation.SurfaceToPoint(this.ToPoint);

            var vm = new SurfaceToPointVolumeResultViewModel()
            {
                ReferenceSurface = volumeCalculation.ReferenceSurface,
                ToPoint = this.ToPoint,
                Volume = result.Volume,
                VolumeAbove = result.VolumeAbove,
                VolumeBelow = result.VolumeBelow
            };

            return vm;
        }

        /// <summary>
        /// Both conditions must hold, so a surface alone does not enable the calculation until a
        /// point has been picked from a flyout.
        /// </summary>
        protected override bool CanRunCalculation()
        {
            return IsReferenceSurfaceSelected &&
                   (this.ToPoint != null);
        }

        /// <summary>
        /// The command parameter o is ignored; only result selection decides, not the current point
        /// or surface.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            return IsAnyResultSelected;
        }

        protected override void OnProjectActivated()
        {
            base.OnProjectActivated();
        }

        public override void Report()
        {
        }

        #endregion
    }
}
