/*
 * Computes cut and fill volumes between a selected surface and a level plane at the orthometric
 * height of a chosen technical point, and reports the first result. Calculate gets the plane
 * height from the point, looks up the surface again inside a catalog read, and passes both to the
 * volume calculation. The project's cut/fill definition kind decides the signs and slots of cut
 * and fill. Command availability is prepared on a task that checks the query cache for at least
 * one surface and one technical point. Model changes refresh the chosen point, and activating a
 * project clears it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Meshing.Reports;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using Strings = Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources;
    public sealed class SurfaceToPointVolumeViewModel : VolumeMethodViewModelBase<SurfaceToPointVolumeResultViewModel>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceToPointVolumeViewModel"/> class for the volume window that lists it.
        /// </summary>
        public SurfaceToPointVolumeViewModel(VolumeWindowViewModel volumeWindowViewModel)
            : base(volumeWindowViewModel)
        {
        }

        /// <summary>
        /// Backing field for ToPoint; its setter raises no property change, so bindings are not
        /// told when the point is replaced.
        /// </summary>
        private ITechnicalPoint kp;

        public ITechnicalPoint ToPoint
        {
            get => kp;
            set
            {
                kp = value;
            }
        }

        public override void Report(object selectedReportDefinition)
        {
            SurfaceToPointVolumeResultViewModel? model = null;

            // Nothing is reported when the perspective is missing or disposed or there are no
            // results; only the first result is shown.
            if (Perspective is not null && !Perspective.IsDisposed)
            {
                model = Results.FirstOrDefault();

                if (model is not null)
                {
                    VolumeReportsFactory.ShowReport(Perspective, model);
                    return;
                }
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            var tps = message.ChangedEntitiesOfType<TechnicalPoint>();
            // With a point chosen, a changed TechnicalPoint of the same identity replaces it; if
            // none matches, the method returns before CanCalculate is re-raised.
            if (ToPoint is not null)
            {
                var tp = tps.FirstOrDefault(FilterPredicate);

                if (tp is null)
                    return;

                ToPoint = tp;
            }

            NotifyOfPropertyChange(nameof(CanCalculate));
        }

        protected override SurfaceToPointVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation)
        {
            // These NaN defaults stay when the perspective is missing or disposed, so the final
            // result then carries NaN height, difference, cut and fill.
            double referenceSurfaceHeight = double.NaN;
            double cutVolume = double.NaN;
            double fillVolume = double.NaN;

            if (Perspective is not null && !Perspective.IsDisposed)
            {
                // The point's own Z is used only when it is already orthometric; otherwise
                // ExtendedPosition derives the orthometric height through the perspective.
                if (ToPoint.HasZ() && ToPoint.Position.IsHeightOrthometric())
                    referenceSurfaceHeight = ToPoint.GetZ();
                else
                    referenceSurfaceHeight = new ExtendedPosition(ToPoint, Perspective).OrthometricHeight;

                // A point without a usable height returns an all-NaN result and skips the volume
                // calculation.
                if (double.IsNaN(referenceSurfaceHeight))
                {
                    return new SurfaceToPointVolumeResultViewModel
                    {
                        ReferenceSurface = ReferenceSurface,
                        ToPoint = ToPoint,
                        Height = double.NaN,
                        Difference = double.NaN,
                        Cut = double.NaN,
                        Fill = double.NaN,
                    };
                }

                // The surface is looked up again by its object reference inside the read unit, so
                // the calculation uses the instance the catalog resolves now.
                using (var catalogOperationUnit = Perspective.Catalog.BeginRead())
                {
                    ReferenceSurface = DocumentContext.Resolver
                        .Find<Dom.Features.ISurface>(ObjectReference.Create((Identifyable)(ReferenceSurface as IEntity)));

                    // Lazy defers reading the perspective's transformation set provider until the
                    // calculation asks for it.
                    Lazy<ITransformationSetProvider> transformationSetProvider =
                        new Lazy<ITransformationSetProvider>(TransformationSetProviderPerspectiveFactories);

                    volumeCalculation.CalculateSurfaceToHeightVolume(catalogOperationUnit,
                        transformationSetProvider, ReferenceSurface, referenceSurfaceHeight, out cutVolume,
                        out fillVolume);
                }
            }

            var settings = Perspective?.ProjectSettings.Current ?? ProjectSettings.Default;
            // Example: cut 120 and fill 30 give Difference 90; with SpecificationCtmGsm Cut is 120
            // and Fill is -30, otherwise Cut is -30 and Fill is 120.
            bool isSpecificationCtmGsm =
                settings.CutFillDefinitionKind == CutFillDefinitionKind.SpecificationCtmGsm;

            return new SurfaceToPointVolumeResultViewModel
            {
                ReferenceSurface = ReferenceSurface,
                ToPoint = ToPoint,
                Height = referenceSurfaceHeight,
                Difference = cutVolume - fillVolume,
                Cut = isSpecificationCtmGsm
                    ? cutVolume
                    : -fillVolume,
                Fill = isSpecificationCtmGsm
                    ? -fillVolume
                    : cutVolume,
            };
        }

        // We can only run the calculation if the following conditions are met:
        // - the user selected a Surface and a TechnicalPoint
        protected override bool CanRunCalculation()
        {
            // Checks run in order so Perspective is known to be non-null before IsDisposed is
            // read.
            if (Perspective is null) return false;
            if (Perspective.IsDisposed) return false;
            if (ReferenceSurface is null) return false;
            return ToPoint is not null;
        }

        protected override bool CanRunCommand(object o)
        {
            // Mirrors PrepareDataForCanExecuteInternal but without catching
            // ObjectDisposedException.
            if (DocumentContext == null) return false;

            if (!DocumentContext.QueryCache.Surfaces.Any()) return false;

            return DocumentContext.QueryCache.TechnicalPoints.Any();
        }

        protected override Task<bool> PrepareCanExecuteData(object parameter, CancellationToken cancellationToken)
        {
            // The task is created unstarted, so the caller must start it; the token only stops it
            // if cancelled before it starts.
            return new Task<bool>(() => PrepareDataForCanExecuteInternal(), cancellationToken);
        }

        protected override bool IsCanExecuteDataPrepared(object parameter)
        {
            // Data counts as prepared once both query cache collections exist, whether or not they
            // hold items.
            return DocumentContext != null
                   && DocumentContext.QueryCache.Surfaces.IsCreated
                   && DocumentContext.QueryCache.TechnicalPoints.IsCreated;
        }

        protected override void OnProjectActivated()
        {
            // Clearing the point makes CanRunCalculation false until a point is picked for the new
            // project.
            ToPoint = null;
            DisplayName = Strings.SurfaceAgainstAPointVolumeTitle;
        }

        protected override void SetToObjectFromFlyout(ItemSelectionFlyoutViewModelBase flyout)
        {
            // Only a technical point flyout is accepted; any other flyout type throws
            // InvalidOperationException.
            var f = flyout as SelectTechnicalPointFlyoutViewModel;

            if (f is not null)
            {
                ToPoint = f.SelectedTechnicalPoint;
                return;
            }

            throw new InvalidOperationException();
        }

        private bool IsMatching(ITechnicalPoint tp)
        {
            // A point qualifies only when its abstract point is an Entity, it lies outside an MVS
            // trajectory, and it has an orthometric height in the current perspective.
            if (tp is null)
                return false;

            switch (tp.AbstractPoint)
            {
                case Entity _:
                    if (tp.IsInsideMvsTrajectory())
                        return false;
                    return ExtendedTechnicalPoint.HasOrthometricHeight(tp, Perspective);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Dereferences ToPoint, so it must only run while a point is chosen, as in Handle.
        /// </summary>
        private bool FilterPredicate(TechnicalPoint p) => p.IsIdentical(ToPoint.Id());

        private ITransformationSetProvider TransformationSetProviderPerspectiveFactories()
        {
            // Factory for the Lazy in Calculate; reads the provider at the moment the value is
            // first requested.
            return Perspective.TransformationSetProvider;
        }

        private bool PrepareDataForCanExecuteInternal()
        {
            try
            {
                if (DocumentContext is null)
                    return false;

                if (!DocumentContext.QueryCache.Surfaces.Any())
                    return false;

                return DocumentContext.QueryCache.TechnicalPoints.Any();
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
