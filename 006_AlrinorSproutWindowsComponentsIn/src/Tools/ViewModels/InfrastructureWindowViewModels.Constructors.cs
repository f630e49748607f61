/*
 * Wires up the infrastructure window view models. Static constructors give each window type a
 * lazily built view-settings cache keyed by its type name. The horizontal alignment constructor
 * seeds its collections, runs Initialize and assembles the node tree shown for the window. Each
 * view-mode handler hands its window's InfrastructureManagerContext and the graphics-host factory
 * to its base and keeps a back reference to the window, which is how it reaches that window's
 * state. CrossSectionProducer only stores its collaborators and the default template name.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    // The constructors of the infrastructure windows and of their view-mode handlers, which their callers name.

    public sealed partial class HorizontalAlignmentWindowViewModel
    {
        static HorizontalAlignmentWindowViewModel()
        {
            // Lazy<T> built from a factory is thread-safe by default, so the cache is created
            // once, on the first read of Value, even with concurrent first readers.
            InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache(nameof(HorizontalAlignmentWindowViewModel), true));
        }

        /// <summary>
        /// The tree holds the geometry (by segments, by points of interest) and the station equations of the edited alignment.
        /// </summary>
        internal HorizontalAlignmentWindowViewModel(InfrastructureManagerContext infrastructureManagerContext) : base(infrastructureManagerContext)
        {
            // Created before Initialize runs, so both collections exist while it does;
            // NodeViewModel, by contrast, is still unset then.
            this.currentChainageShapes = new List<LayeredStyledShape>();
            this.modifiedHorizontalAlignmentSegments = new IdentitySet<IHorizontalAlignmentSegment>();

            this.Initialize();

            // Each node pairs a BaseViewModel holding a localized caption with a fixed string key;
            // captions come from resources, while the keys do not change with language.
            this.geometryBySegmentsNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.HorizontalAlignemnt_GeometryBySegments), "GeometryBySegments");
            this.geometryByPointOfInterestNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.HorizontalAlignemnt_GeometryByPointsOfInterest), "GeometryByPointOfInterest");
            this.geometryNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.HorizontalAlignment_Geometry), "Geometry");
            this.stationEquationsNodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.HorizontalAlignment_StationEquations), "StationEquations");
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.Horizontal_Alignment), "HorizontalAlignment");

            // Resulting tree: HorizontalAlignment holds Geometry then StationEquations, and
            // Geometry holds GeometryBySegments then GeometryByPointOfInterest, in the order added
            // here.
            this.geometryNodeViewModel.Children.Add(this.geometryBySegmentsNodeViewModel);
            this.geometryNodeViewModel.Children.Add(this.geometryByPointOfInterestNodeViewModel);
            this.NodeViewModel.Children.Add(this.geometryNodeViewModel);
            this.NodeViewModel.Children.Add(this.stationEquationsNodeViewModel);
        }

        private sealed partial class HorizontalAlignmentViewModeHandler
        {
            /// <summary>
            /// The graphics host is passed on as a factory and not invoked here; pickLineShapes
            /// starts empty.
            /// </summary>
            public HorizontalAlignmentViewModeHandler(HorizontalAlignmentWindowViewModel horizontalAlignmentViewModel, Func<IGraphicsControlHost> graphicsHost)
                : base(horizontalAlignmentViewModel.InfrastructureManagerContext, graphicsHost)
            {
                this.horizontalAlignmentViewModel = horizontalAlignmentViewModel;
                this.pickLineShapes = new List<LayeredStyledShape>();
            }
        }
    }

    public sealed partial class CrossSectionWindowViewModel
    {
        static CrossSectionWindowViewModel()
        {
            // Same lazy, type-named cache pattern as the horizontal alignment window.
            InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache(nameof(CrossSectionWindowViewModel), true));
        }

        private sealed partial class CrossSectionViewModeHandler
        {
            /// <summary>
            /// Both cross-section handlers share one window view model and, through it, its manager
            /// context.
            /// </summary>
            public CrossSectionViewModeHandler(CrossSectionWindowViewModel crossSectionViewModel, Func<IGraphicsControlHost> graphicsHost)
                : base(crossSectionViewModel.InfrastructureManagerContext, graphicsHost)
            {
                this.crossSectionViewModel = crossSectionViewModel;
            }
        }

        private sealed partial class CrossSectionConnectionViewModeHandler
        {
            public CrossSectionConnectionViewModeHandler(CrossSectionWindowViewModel crossSectionViewModel, Func<IGraphicsControlHost> graphicsHost)
                : base(crossSectionViewModel.InfrastructureManagerContext, graphicsHost)
            {
                this.crossSectionViewModel = crossSectionViewModel;
            }
        }
    }

    public sealed partial class CrossSectionTemplateWindowViewModel
    {
        /// <summary>
        /// Unlike the Lazy fields above, every call builds a new cache object.
        /// </summary>
        private static ViewSettingsCache GetCrossSectionTemplateViewSettings()
        {
            return new ViewSettingsCache(nameof(CrossSectionTemplateWindowViewModel), true);
        }

        private sealed partial class CrossSectionTemplateViewModeHandler
        {
            public CrossSectionTemplateViewModeHandler(CrossSectionTemplateWindowViewModel crossSectionTemplateWindowViewModel, Func<IGraphicsControlHost> graphicsHost)
                : base(crossSectionTemplateWindowViewModel.InfrastructureManagerContext, graphicsHost)
            {
                this.crossSectionTemplateWindowViewModel = crossSectionTemplateWindowViewModel;
            }
        }
    }
    internal sealed partial class CrossSectionProducer
    {
        /// <summary>
        /// New cross-section templates are named after the default template name, numbered past the project's templates.
        /// </summary>
        internal CrossSectionProducer(InfrastructureManagerContext infrastructureManagerContext, CrossSectionMediator crossSectionMediator)
        {
            this.infrastructureManagerContext = infrastructureManagerContext;
            this.crossSectionMediator = crossSectionMediator;
            // The resource string is read once here, so this producer keeps the name of the
            // culture in effect at construction.
            this.defaultCrossSectionTemplateName = Properties.Resources.Default_NewCrossCrossSectionTemplate;
        }
    }
}
