/*
 * Computes the volume between a chosen reference surface and a fixed height, and wraps the figures
 * in a SurfaceToHeightVolumeResultViewModel. CanRunCommand makes the tool available only when the
 * document has surfaces. CanRunCalculation allows a run only with an open perspective, a surface
 * and a numeric Height. Calculate does its work inside a catalog read unit, and Report shows the
 * first stored result.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.Meshing.Reports;
    using Alrinor.Sprout.Workspace.Project;

    public sealed class SurfaceToHeightVolumeViewModel : VolumeMethodViewModelBase<SurfaceToHeightVolumeResultViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceToHeightVolumeViewModel"/> class for the volume window that lists it.
        /// </summary>
        public SurfaceToHeightVolumeViewModel(VolumeWindowViewModel volumeWindowViewModel)
            : base(volumeWindowViewModel)
        {
        }

        private double height;

        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
                // Re-raises CanCalculate on the UI thread so bindings pick up the new Height; a
                // NaN height disables calculation.
                Execute.OnUIThread(
                    () => this.NotifyOfPropertyChange(() => this.CanCalculate));
            }
        }

        public override void Report(object selectedReportDefinition)
        {
            // With no open perspective, or no stored result, there is nothing to report; only the
            // first result is ever shown.
            if (this.Perspective == null || this.Perspective.IsDisposed)
            {
                return;
            }

            var results = this.Results.FirstOrDefault();
            if (results == null)
            {
                return;
            }

            var projectPerspective = (ProjectPerspective)this.Perspective;
            VolumeReportsFactory.ShowReport(projectPerspective, results);
        }

        protected override SurfaceToHeightVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation)
        {
            // These NaN defaults make a missing or disposed perspective produce a result whose
            // Cut, Fill and Difference are all NaN rather than zero.
            var diff = double.NaN;
            var cutFill = double.NaN;

            if (this.Perspective != null && !this.Perspective.IsDisposed)
            {
                using (var unit = (ICatalogOperationUnit)this.Perspective.Catalog.BeginRead())
                {
                    // Looks the surface up again by its object reference inside the read unit, and
                    // replaces ReferenceSurface with the instance the resolver returns.
                    this.ReferenceSurface = this.DocumentContext.Resolver.Find<ISurface>(ObjectReference.Create((Identifyable)(this.ReferenceSurface as IEntity)));

                    // Wrapping the provider in a Lazy means Perspective.TransformationSetProvider
                    // is read only if the calculation asks for it.
                    Func<ITransformationSetProvider> provider = () => this.Perspective.TransformationSetProvider;
                    volumeCalculation.CalculateSurfaceToHeightVolume(unit, new Lazy<ITransformationSetProvider>(provider), this.ReferenceSurface, this.Height, out cutFill, out diff);
                }
            }

            // Falls back to ProjectSettings.Default when there is no perspective or no current
            // settings.
            var projectSettings = (this.Perspective != null ? ((ProjectPerspective)this.Perspective).ProjectSettings.Current : null) ?? ProjectSettings.Default;

            var cut = projectSettings.CutFillDefinitionKind == CutFillDefinitionKind.Geometry;

            // Example: cutFill 12 and diff 5 give a Difference of 7. With the Geometry definition,
            // Cut is 12 and Fill is -5; otherwise Cut is -5 and Fill is 12.
            return new SurfaceToHeightVolumeResultViewModel
                        {
                            ReferenceSurface = this.ReferenceSurface,
                            Height = this.Height,
                            Difference = cutFill - diff,
                            Cut = cut ? cutFill : -diff,
                            Fill = cut ? -diff : cutFill
                        };
        }

        protected override bool CanRunCalculation()
        {
            if (this.Perspective == null || this.Perspective.IsDisposed)
            {
                return false;
            }

            if (this.ReferenceSurface == null)
            {
                return false;
            }

            return !double.IsNaN(this.Height);
        }

        /// <summary>
        /// The tool is available only when a document context exists and its query cache holds at
        /// least one surface.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            var context = this.DocumentContext;

            return context != null && context.QueryCache.Surfaces.Any();
        }

        protected override void OnProjectActivated()
        {
        }

        protected override void SetToObjectFromFlyout(ItemSelectionFlyoutViewModelBase flayout)
        {
        }
    }
}
