/*
 * Computes a stockpile volume for a single reference surface and exposes that surface's elevation
 * range. Calculate re-resolves the surface from the document, then gives it, a read operation unit
 * and a lazily fetched transformation provider to the supplied volume calculation. Report shows
 * the first entry of Results. Model change messages re-resolve the held surface when it is edited
 * and signal the height properties, so that views read them again.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Meshing.Reports;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Workspace.Project;
    using System;
    using System.Linq;

    public sealed class StockpileVolumeViewModel : VolumeMethodViewModelBase<StockpileVolumeResultViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StockpileVolumeViewModel"/> class for the volume window that lists it.
        /// </summary>
        public StockpileVolumeViewModel(VolumeWindowViewModel volumeWindowViewModel)
            : base(volumeWindowViewModel)
        {
        }

        /// <summary>
        /// Gets the max height result.
        /// </summary>
        /// <value>
        /// The max height.
        /// </value>
        public double MaxHeight
        {
            get
            {
                // With no extended surface, the result is NaN rather than zero, so a missing value
                // cannot be mistaken for a real elevation.
                if (this.ExtendedSurface != null)
                {
                    return this.ExtendedSurface.MaxElev;
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Gets the min height result. 
        /// </summary>
        /// <value>
        /// The min height.
        /// </value>
        public double MinHeight
        {
            get
            {
                if (this.ExtendedSurface != null)
                {
                    return this.ExtendedSurface.MinElev;
                }

                return double.NaN;
            }
        }

        public override void Report(object selectedReportDefinition)
        {
            if (this.Perspective != null
                && !this.Perspective.IsDisposed)
            {
                // Only the first result is reported. With no results, or with a missing or
                // disposed perspective, nothing is shown.
                StockpileVolumeResultViewModel volumeResult = this.Results.FirstOrDefault();
                if (volumeResult != null)
                {
                    // The "as" cast passes null when the selection is not a ReportDescription.
                    VolumeReportsFactory.ShowReport(this.Perspective, volumeResult, selectedReportDefinition as ReportDescription);
                }
            }
        }

        protected override StockpileVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation)
        {
            // Stays NaN when the perspective is missing or disposed. A result object is still
            // returned in that case, holding the current surface.
            double volume = double.NaN;

            if (this.Perspective != null
                && !this.Perspective.IsDisposed)
            {
                using (var operationUnit = this.Perspective.Catalog.BeginRead())
                {
                    // Swaps the held surface for the instance the resolver returns for the same
                    // object reference, so the calculation uses what the document currently holds.
                    this.ReferenceSurface = this.DocumentContext.Resolver.Find<ISurface>(ObjectReference.Create((Identifyable)(this.ReferenceSurface as IEntity)));

                    // The Lazy defers reading the perspective's provider until the calculation
                    // asks for it. That happens while the read unit is still open.
                    volume = volumeCalculation.CalculateVolume(operationUnit, new Lazy<ITransformationSetProvider>(this.GetTransformationSetProvider), this.ReferenceSurface);
                }
            }

            StockpileVolumeResultViewModel viewModel = new StockpileVolumeResultViewModel();
            viewModel.Surface = this.ReferenceSurface;
            viewModel.Volume = volume;

            return viewModel;
        }

        /// <summary>
        /// Calculating needs a live perspective and a chosen reference surface.
        /// </summary>
        protected override bool CanRunCalculation()
        {
            if (this.Perspective != null
                && !this.Perspective.IsDisposed
                && this.ReferenceSurface != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The command is enabled only when the document's query cache holds at least one surface.
        /// It is disabled with no document context.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            if (this.DocumentContext != null)
            {
                return this.DocumentContext.QueryCache.Surfaces.Any();
            }

            return false;
        }

        protected override void OnModelChanged(ModelChangedEventArgs message)
        {
            var modifiedSurfaces = message.ModifiedEntitiesOfType<Alrinor.Sprout.Dom.Features.Surface>().ToList();

            // Only edits to the currently selected surface matter. Other modified surfaces are
            // ignored.
            if (this.ReferenceSurface != null
                && modifiedSurfaces.Contains<ISurface>(this.ReferenceSurface))
            {
                // Replaces the held instance with the one now in the document, then raises the
                // height notifications so bound views refresh them.
                this.ReferenceSurface = this.DocumentContext.Resolver.Find<ISurface>(ObjectReference.Create((Identifyable)(this.ReferenceSurface as IEntity)));

                this.NotifyOfPropertyChange("MinHeight");
                this.NotifyOfPropertyChange("MaxHeight");
            }

            // Base handling runs after the surface has been refreshed.
            base.OnModelChanged(message);
        }

        /// <summary>
        /// Activating a project triggers nothing extra here.
        /// </summary>
        protected override void OnProjectActivated()
        {
        }

        /// <summary>
        /// Flyout selections are not applied to this view model.
        /// </summary>
        protected override void SetToObjectFromFlyout(ItemSelectionFlyoutViewModelBase flyout)
        {
        }

        /// <summary>
        /// Reads the perspective when the Lazy is first evaluated, not when the Lazy is created.
        /// </summary>
        private ITransformationSetProvider GetTransformationSetProvider()
        {
            return this.Perspective.TransformationSetProvider;
        }
    }
}
