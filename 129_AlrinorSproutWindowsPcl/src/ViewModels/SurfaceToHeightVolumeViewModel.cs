using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Flyouts.ViewModels;

using Alrinor.Sprout.Utility.Extensions;
using Alrinor.Sprout.Utility;

using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Windows.Pcl.ModuleImplementations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Reporting.DataUnits;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    public sealed class SurfaceToHeightVolumeViewModel : VolumeMethodViewModelBase<SurfaceToHeightVolumeResultViewModel>
    {
        private double height;

        #region Properties

        public override string Header
        {
            get
            {
                return Languages.LString.STR_SURFACETOPOINT_VOLUME_CALCULATION_LABEL;
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                if (height != value)
                {
                    height = value;
                    NotifyOfPropertyChange(() => Height);
                }
            }
        }
        #endregion
        #region Method

        protected override SurfaceToHeightVolumeResultViewModel Calculate(Alrinor.Sprout.Pcl.Contracts.IVolumeCalculation volumeCalculation)
        {
            ITechnicalPoint toPoint = null;
            Operations.SurfacePointOperations.ForEachPoint(volumeCalculation.ReferenceSurfacePoints, delegate(Dom.Point p)
            {
                toPoint = p.TranslatedPoint(0, 0, Height);
                return false;
            });

            var result = volumeCalculation.SurfaceToPoint(toPoint);

            var vm = new SurfaceToHeightVolumeResultViewModel()
            {
                ReferenceSurface = volumeCalculation.ReferenceSurface,
                Height = Height,
                Volume = result.Volume,
                VolumeAbove = result.VolumeAbove,
                VolumeBelow = result.VolumeBelow
            };

            return vm;
        }

        protected override bool CanRunCalculation()
        {
            return IsReferenceSurfaceSelected;
        }

        protected override bool CanRunCommand(object o)
        {
            return IsAnyResultSelected;
        }

        protected override void SetToObjectFromFlayout(ItemSelectionFlyoutViewModelBase flayout)
        {
        }

        public override void Report()
        {
        }

        #endregion

        private void LoadAll()
        {
#if !DEFAULT_VM_FOR_TESTING
            TransformationSetProvider tprovider = new TransformationSetProvider();
            if (this.ActiveProject != null)
                tprovider.LoadSystemTransformationSet(AppService.Instance().GetCurrentProjectDirectory());                
#endif
        }
    }
}
