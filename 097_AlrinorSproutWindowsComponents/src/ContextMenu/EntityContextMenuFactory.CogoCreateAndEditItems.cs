/*
 * Builds context-menu nodes for coordinate geometry, surface and scan comparison, GNSS, library
 * copy, editing and reporting commands on selected entities. Most methods check the document
 * context for null, ask ContextMenuItemFactory for a ContextMenuItemViewModel and wrap it in a
 * NodeViewModel. Report entries instead go through CreateReportMenuItem, passing the ReportKind
 * name and a lambda that receives a context and a report and builds the item from arguments the
 * lambda captures. The copy-to-library method is the one that assembles a small tree: a root node
 * whose children depend on a license check. The methods shown read and write no fields, so they
 * can be called in any order.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Scanning;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Workspace;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Bim;
    using System.Linq;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public sealed partial class EntityContextMenuFactory
    {
        #region Methods

        /// <summary>
        /// Both the context and the code table collection are required here, so a missing
        /// collection fails at menu build time rather than when the report item is later created.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCodeTableReportMenuItem(IDocumentContext documentContext, IEnumerable<ICodeTable> codeTables)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (null == codeTables)
            {
                throw new ArgumentNullException(nameof(codeTables));
            }

            // The enum is passed by its name, so ReportKind.CodeTable becomes the string
            // "CodeTable"; the lambda captures codeTables, leaving the helper to supply only the
            // context and report it resolves.
            return CreateReportMenuItem(documentContext, ReportKind.CodeTable.ToString(), (context, report) => ContextMenuItemFactory.NewCodeTableReportMenuItem(context, report, codeTables));
        }

        /// <summary>
        /// Overload for a single technical point; unlike most methods in this class, it rejects a
        /// null entity as well as a null context.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoComputeForwardIntersectionMenuItem(IDocumentContext documentContext, ITechnicalPoint technicalPoint)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (null == technicalPoint)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCogoComputeForwardIntersectionMenuItem(documentContext, technicalPoint));
        }

        /// <summary>
        /// A null measurement collection is rejected, but an empty one is passed through unchanged
        /// to ContextMenuItemFactory.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoComputeForwardIntersectionMenuItem(IDocumentContext documentContext, IEnumerable<IMeasurement> measurements)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (null == measurements)
            {
                throw new ArgumentNullException(nameof(measurements));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCogoComputeForwardIntersectionMenuItem(documentContext, measurements));
        }

        /// <summary>
        /// The compute method is an enum value, so only the context needs a null check.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoComputePointMenuItem(IDocumentContext documentContext, ComputePointsMethodKind method)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCogoComputePointMenuItem(documentContext, method));
        }

        /// <summary>
        /// Start and end points are not validated here and reach ContextMenuItemFactory as given,
        /// null included.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoMeasurePointToPointMenuItem(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 endPoint)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCogoMeasurePointToPointMenuItem(documentContext, startPoint, endPoint));
        }

        /// <summary>
        /// The cogoApplications sequence is not checked; the lambda captures it exactly as passed,
        /// null or not.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoResultsReportMenuItem(IDocumentContext documentContext, IEnumerable<ICogoApplication> cogoApplications)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, ReportKind.CogoResults.ToString(), (context, report) => ContextMenuItemFactory.NewCogoResultsReportMenuItem(context, report, cogoApplications));
        }

        /// <summary>
        /// Only the context is checked; the entity sequence is forwarded as is.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCogoShiftRotateScaleMenuItem(IDocumentContext documentContext, IEnumerable<IEntity> entities)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCogoShiftRotateScaleMenuItem(documentContext, entities));
        }

        /// <summary>
        /// Either surface may be null; each one is turned into a ComparisonMapReference whose kind
        /// records whether a surface was supplied, so the factory receives references rather than
        /// surfaces.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateComparisonMapMenuItem(IDocumentContext documentContext, Surface referenceSurface, Surface targetSurface)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Example: with no reference surface and a target surface, the first reference gets a
            // null EntityKey and kind None, and the second gets the target's Id and kind Surface.
            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateComparisonMapMenuItem(documentContext
                , new ComparisonMapReference
                    {
                        EntityKey = referenceSurface?.Id
                        , ReferenceKind = referenceSurface == null ? ComparisonMapReferenceKind.None : ComparisonMapReferenceKind.Surface
                    }
                , new ComparisonMapReference
                    {
                        EntityKey = targetSurface?.Id
                        , ReferenceKind = targetSurface == null ? ComparisonMapReferenceKind.None : ComparisonMapReferenceKind.Surface
                    }));
        }

        /// <summary>
        /// The reference side is null and each scan becomes a Scan-kind target reference. Select is
        /// deferred, so those references are built when the receiver enumerates them, not here; a
        /// null targetScans makes Select throw ArgumentNullException at this call.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateComparisonMapMenuItem(IDocumentContext documentContext, IEnumerable<Scan> targetScans)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateComparisonMapMenuItem(documentContext, null, targetScans.Select(s => new ComparisonMapReference { EntityKey = s.IdNoThrow(), ReferenceKind = ComparisonMapReferenceKind.Scan })));
        }

        /// <summary>
        /// Same shape as the scan overload, with each group recorded as a ScanGroup-kind target
        /// reference.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateComparisonMapMenuItem(IDocumentContext documentContext, IEnumerable<ScanGroup> targetScanGroups)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateComparisonMapMenuItem(documentContext, null, targetScanGroups.Select(g => new ComparisonMapReference { EntityKey = g.IdNoThrow(), ReferenceKind = ComparisonMapReferenceKind.ScanGroup })));
        }

        /// <summary>
        /// Builds a parent node holding every copy-to-library action. Only features and technical
        /// points are converted to providers here; the IFC provider collection goes to each child
        /// as received.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCopyToLibraryMenuItem(IDocumentContext documentContext, IEnumerable<IFeature> features, ICollection<ObjectProvider<IIfcObject>> ifcObjectObjectProviders, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // With a null input, the ?. operator leaves the list null. Otherwise each item goes
            // through TryCreate, WhereNotNull drops items it could not wrap, and ToList fixes the
            // result so every child item gets the same list. For example, three features with one
            // failing TryCreate give a list of two providers.
            var objectProvidersFeatures = features?.Select(ObjectProvider<IFeature>.TryCreate).WhereNotNull().ToList();
            var technicalPointsObjectProviders = technicalPoints?.Select(ObjectProvider<ITechnicalPoint>.TryCreate).WhereNotNull().ToList();

            // The root gets a resource label, the key "Library" and an image. No command is given
            // to it in this call; its entries are the children added below.
            var rootMenuItem = new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_CopyFromCad, "Library", "LibraryImage.png"));

            // The first four children receive all three provider sets, and they appear in the menu
            // in the order they are added.
            rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewCopyFeatureToLibraryMenuItem(documentContext, objectProvidersFeatures, ifcObjectObjectProviders, technicalPointsObjectProviders)));

            rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewCopyPointsToLibraryMenuItem(documentContext, objectProvidersFeatures, ifcObjectObjectProviders, technicalPointsObjectProviders)));

            rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewCopyAllFromLayerToLibraryMenuItem(documentContext, objectProvidersFeatures, ifcObjectObjectProviders, technicalPointsObjectProviders)));

            rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewCopyAllPointsFromLayerToLibraryMenuItem(documentContext, objectProvidersFeatures, ifcObjectObjectProviders, technicalPointsObjectProviders)));

            // The alignment library child gets only the feature providers.
            rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                ContextMenuItemFactory.NewCopyToAlignmentLibraryMenuItem(documentContext, objectProvidersFeatures)));

            // TryCheckOut is called on every build of this menu. The road library child is added
            // only when it returns true, so the root has six children with the infrastructure
            // license and five without it.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                rootMenuItem.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(
                    ContextMenuItemFactory.NewCopyFeatureToRoadLibraryMenuItem(documentContext, objectProvidersFeatures)));
            }

            return rootMenuItem;
        }

        /// <summary>
        /// Unlike the comparison-map overload, the surfaces are passed straight through as
        /// ISurface, unchecked and unwrapped.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateCutFillMapMenuItem(IDocumentContext documentContext, ISurface referenceSurface, ISurface targetSurface)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateCutFillMapMenuItem(documentContext, referenceSurface, targetSurface));
        }

        /// <summary>
        /// Only the context is validated; the features are captured by the report lambda as given.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewComparisonMapReportMenuItem(IDocumentContext documentContext, IEnumerable<IFeature> features)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // The report kind name here is "ComparisonMap".
            return CreateReportMenuItem(documentContext, ReportKind.ComparisonMap.ToString(), (context, report) => ContextMenuItemFactory.NewComparisonMapReportMenuItem(context, report, features));
        }

        /// <summary>
        /// The site is not checked here, unlike the GNSS planning overloads below.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateGNSSObstructionMenuItem(IDocumentContext documentContext, ISite site)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateGNSSObstructionMenuItem(documentContext, site));
        }

        /// <summary>
        /// Both the context and the site are required.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateGNSSPlanningMenuItem(IDocumentContext documentContext, ISite site)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (null == site)
            {
                throw new ArgumentNullException(nameof(site));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateGNSSPlanningMenuItem(documentContext, site));
        }

        /// <summary>
        /// The primary site is required, but the secondary sites are forwarded unchecked.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCreateGNSSPlanningMenuItem(IDocumentContext documentContext, ISite site, IEnumerable<ISite> secondarySites)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (null == site)
            {
                throw new ArgumentNullException(nameof(site));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateGNSSPlanningMenuItem(documentContext, site, secondarySites));
        }

        /// <summary>
        /// Delegates to ContextMenuItemFactory.NewCreateCutFillMapContoursMenuItem; the cut/fill
        /// map itself is not checked.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCutFillMapContoursMenuItem(IDocumentContext documentContext, ICutFillMap cutFillMap)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateCutFillMapContoursMenuItem(documentContext, cutFillMap));
        }

        /// <summary>
        /// Same report pattern, using the "CutFillMap" report kind name.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewCutFillMapReportMenuItem(IDocumentContext documentContext, IEnumerable<IFeature> features)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, ReportKind.CutFillMap.ToString(), (context, report) => ContextMenuItemFactory.NewCutFillMapReportMenuItem(context, report, features));
        }

        /// <summary>
        /// Data sources are reported under the ImportReport kind, so the name passed to
        /// CreateReportMenuItem is "ImportReport".
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewDataSourceReportMenuItem(IDocumentContext documentContext, IEnumerable<IDataSource> dataSources)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, ReportKind.ImportReport.ToString(), (context, report) => ContextMenuItemFactory.NewDataSourceReportMenuItem(context, report, dataSources));
        }

        /// <summary>
        /// No argument is validated; the caller supplies the label and image key along with the
        /// alignment.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewEditAlignmentMenuItem(IDocumentContext documentContext, string name, string imageKey, IAlignment alignment)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditAlignmentMenuItem(documentContext, name, imageKey, alignment));
        }

        /// <summary>
        /// Unlike the alignment and road edit items, the label comes from the ContextMenu_Edit
        /// resource and the icon is fixed as "editsmall.png".
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewEditCrossSectionTemplateMenuItem(IDocumentContext documentContext, ICrossSectionTemplate crossSectionTemplate)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditCrossSectionTemplateMenuItem(documentContext, Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Edit, "editsmall.png", crossSectionTemplate));
        }

        /// <summary>
        /// Forwards caller-chosen label and image key to
        /// ContextMenuItemFactory.NewEditRoadContextMenuItem without checks.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewEditRoadMenuItem(IDocumentContext documentContext, string name, string imageKey, IRoad road)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewEditRoadContextMenuItem(documentContext, name, imageKey, road));
        }

        /// <summary>
        /// The context is not checked here before it is handed to CreateReportMenuItem; the image
        /// group is captured by the lambda.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewFlightReportMenuItem(IDocumentContext documentContext, IImageGroup imageGroup)
        {
            return CreateReportMenuItem(documentContext, ReportKind.Flight.ToString(), (context, report) => ContextMenuItemFactory.NewFlightReportMenuItem(context, report, imageGroup));
        }

        /// <summary>
        /// Context is validated; the GNSS measurements are captured unchecked under the
        /// "GNSSBaselines" report kind name.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewGNSSBaselinesReportMenuItem(IDocumentContext documentContext, IEnumerable<IGNSSMeasurement> gnssMeasurements)
        {
            if (null == documentContext)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, ReportKind.GNSSBaselines.ToString(), (context, report) => ContextMenuItemFactory.NewGNSSBaselinesReportMenuItem(context, report, gnssMeasurements));
        }

        /// <summary>
        /// Builds the item directly, without ContextMenuItemFactory. The "ShowChart" command comes
        /// from ApplicationCommand.Create with false, and the chart parameter sequence is handed to
        /// the view model along with it; the last argument is null.
        /// </summary>
        public static NodeViewModel<ContextMenuItemViewModel> NewGnssChartNodeViewModel(IDocumentContext documentContext, IEnumerable<GNSSChartParameters> gnssChartParameters)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel(
                    Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_ShowChart,
                    "ShowChart",
                    "chart.png",
                    ApplicationCommand.Create("ShowChart", false),
                    gnssChartParameters,
                    null));
        }

        #endregion
    }
}
