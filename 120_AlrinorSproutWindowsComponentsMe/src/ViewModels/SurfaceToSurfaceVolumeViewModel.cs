using System;
using System.Linq;
using System.Threading.Tasks;

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Meshing.Reports;
using Alrinor.Sprout.Windows.Controls;

using Telerik.Windows.Controls;
#if !PERFORMANCE_LOGGING
using NLog;
#else
#endif

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Components.Meshing.Properties;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels {
    /// <summary>
    /// Calcualtes the volume betwenn two surfaces.
    /// </summary>
    public sealed class SurfaceToSurfaceVolumeViewModel : VolumeMethodViewModelBase<SurfaceToSurfaceVolumeResultViewModel> {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceToSurfaceVolumeViewModel"/> class for the volume window that lists it.
        /// </summary>
        public SurfaceToSurfaceVolumeViewModel(VolumeWindowViewModel volumeWindowViewModel)
            : base(volumeWindowViewModel)
        {
        }

        bool isExecutingCanRunCommand;
        ISurface toSurface;

        public ISurface ToSurface {
            get { return this.toSurface; }
            set { this.toSurface = value; }
        }

        /// <summary>
        /// Shows the report of the first result for the current <see cref="ProjectPerspective"/>.
        /// </summary>
        /// <param name="selectedReportDefinition"></param>
        public override void Report(object selectedReportDefinition) {
            if (this.Perspective == null || this.Perspective.IsDisposed) return;

            var item = this.Results.FirstOrDefault();
            if (item == null) return;
            VolumeReportsFactory.ShowReport(this.Perspective, item);
        }

        protected override SurfaceToSurfaceVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation) {
            double cut, diff;
            bool isCoherent;

            var ps = (this.Perspective != null ? this.Perspective.ProjectSettings.Current : null) ?? ProjectSettings.Default;
            isCoherent = ps.CutFillDefinitionKind == CutFillDefinitionKind.Coherent;

            diff = double.NaN;
            cut = double.NaN;
            if (this.Perspective != null && this.Perspective.IsDisposed == false) {
                using (var opUnit = this.Perspective.Catalog.BeginRead()) {
                    this.ReferenceSurface = this.DocumentContext.QueryCache.Surfaces.Find(this.ReferenceSurface.Id());
                    this.ToSurface = this.DocumentContext.QueryCache.Surfaces.Find(this.ToSurface.Id());
                    volumeCalculation.CalculateSurfaceToSurfaceVolume(opUnit,
                        new Lazy<ITransformationSetProvider>(this.GetTransformationSetProvider), this.ReferenceSurface, this.ToSurface,
                        out diff, out cut);
                }
            }

            return new SurfaceToSurfaceVolumeResultViewModel
                { ReferenceSurface = this.ReferenceSurface, ToSurface = this.ToSurface, Difference = diff - cut, Cut = isCoherent ? diff : -cut, Fill = isCoherent ? -cut : diff, };
        }

        protected override bool CanRunCalculation() {
            return this.Perspective != null && this.Perspective.IsDisposed == false
                && this.ReferenceSurface != null && this.ToSurface != null
                && this.ReferenceSurface.FeatureId != this.ToSurface.FeatureId;
        }

        protected override bool CanRunCommand(object o) {
            if (this.DocumentContext == null) return false;
            var surfaces = this.DocumentContext.QueryCache.Surfaces;
            if (surfaces.IsCreated && surfaces.Any()) return true;
            if (this.isExecutingCanRunCommand == false) {
                this.isExecutingCanRunCommand = true;
                Task.Run(new Action(this.UpdateSurfacesAvailability));
            }
            return false;
        }

        /// <summary>
        /// Reset the view models properties, etc.
        /// </summary>
        /// <param name="message"></param>
        protected override void OnModelChanged(ModelChangedEventArgs message) {
            base.OnModelChanged(message);
            if (message.RemovedEntitiesOfType<Alrinor.Sprout.Dom.Features.Surface>().Any(this.IsToSurface) == false && message.Reload == false) return;

            this.ToSurface = null;
            this.NotifyOfPropertyChange("Surfaces");
            this.NotifyOfPropertyChange("ToSurface");
        }

        protected override void OnProjectActivated() {
            this.ToSurface = null;
            this.NotifyOfPropertyChange("Surfaces");
        }

        protected override void SetToObjectFromFlyout(ItemSelectionFlyoutViewModelBase flayout) {
            var flayoutVM = flayout as SelectSurfaceFlyoutViewModel;
            if (flayoutVM == null) throw new InvalidOperationException();

            this.ToSurface = flayoutVM.SelectedSurface;
        }

        ITransformationSetProvider GetTransformationSetProvider() {
            return this.Perspective.TransformationSetProvider;
        }

        void UpdateSurfacesAvailability() {
            bool? any = null;
            var context = this.DocumentContext;
            if (context != null) {
                var cache = context.QueryCache;
                if (cache != null)
                    any = cache.Surfaces.Any();
            }
            if (any == true)
                this.RaiseCommandCanExecuteChanged();
            this.isExecutingCanRunCommand = false;
        }

        bool IsToSurface(Alrinor.Sprout.Dom.Features.Surface s) {
            return s.IsIdentical(this.ToSurface);
        }
    }
}
