using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

using Telerik.Windows.Controls;

using Resources = Alrinor.Sprout.Windows.Components.Properties.Resources;


namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        public static NodeViewModel<ContextMenuItemViewModel> NewSurfaceReportMenuItem(IDocumentContext documentContext, IEnumerable<IFeature> features)
        {
            // This is checked when the menu item is built, not when the report runs later inside
            // the callback, so a missing context fails at menu construction.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.Surfaces", (dc, description) =>
#if OTHER_DOMAIN_VERSION
               {
                   // Technical points take precedence. If the selection holds even one
                   // ITechnicalPoint, only the points are reported and any material surfaces in
                   // the same selection are ignored.
                   var selectedPointsCount = features.OfType<ITechnicalPoint>().Count();

                   if (selectedPointsCount == 0)
                   {
                       // These sequences are lazy, so the features are filtered again each time
                       // the report service enumerates them. The three sequences stay
                       // index-aligned: the nth geometric surface and the nth properties object
                       // both belong to the nth material surface.
                       IEnumerable<object> materialSurfaces = features.OfType<IMaterialSurface>();
                       IEnumerable<object> geometricSurfaces = materialSurfaces.Cast<IMaterialSurface>()
                                                                               .Select(item => item.GeometricSurface);
                       IEnumerable<object> properties = materialSurfaces.Cast<IMaterialSurface>()
                                                                         .Select(item => item.Properties);

                       service.GenerateReport(dc, description, materialSurfaces, geometricSurfaces, properties);
                   }
                   else
                   {
                       // Non-point features in a mixed selection are dropped here.
                       IEnumerable<object> points = features.OfType<ITechnicalPoint>();
                       service.GenerateReport(dc, description, points);
                   }
               });
#else
                   ContextMenuItemFactory.NewSurfaceReportMenuItem(dc, description, features));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTimeSeriesPointChartNodeViewModel(IDocumentContext documentContext, IEnumerable<TimeSeriesPointChartParameters> timeSeriesPointChartParameters)
        {
            // The command is created disabled, and the chart parameters travel as the command
            // parameter.
            var contextMenuItemViewModel = new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ShowChart,
                                                                        "Commands.OpenChart",
                                                                        "Icons.TimeSeriesPointChart",
                                                                        ApplicationCommand.Create("Commands.OpenChart", false),
                                                                        timeSeriesPointChartParameters);

            return new NodeViewModel<ContextMenuItemViewModel>(contextMenuItemViewModel);
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTimeSeriesPointMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> references, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // The document context is not checked here, so a null reaches ContextMenuItemFactory
            // unchanged.
            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewTimeSeriesPointMenuItem(documentContext, references, technicalPoints));
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTimeSeriesPointReportMenuItem(IDocumentContext documentContext, IEnumerable<ITimeSeriesPointResult> timeSeriesPointResults)
        {
            // There is no null check on the document context in this method, unlike the other
            // report items.
            return CreateReportMenuItem(documentContext, "Reports.TimeSeriesPoints", (dc, description) =>
#if OTHER_DOMAIN_VERSION
                {
                    service.GenerateReport(dc, description, timeSeriesPointResults);
                });
#else
                    ContextMenuItemFactory.NewTimeSeriesPointReportMenuItem(dc, description, timeSeriesPointResults));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTPSInstrumentSetupReportMenuItem(IDocumentContext documentContext, IEnumerable<ITPSInstrumentSetup> setups)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TPSInstrumentSetup", (dc, description) =>
#if OTHER_DOMAIN_VERSION
                {
                    service.GenerateReport(dc, description, setups);
                });
#else
                    ContextMenuItemFactory.NewTPSInstrumentSetupReportMenuItem(dc, description, setups));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTPSMeasureForesightApplicationReportMenuItem(IDocumentContext documentContext, IEnumerable<ITPSMeasureForesightApplication> applications)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TPSMeasureForesightApplicaton", (dc, description) =>
#if OTHER_DOMAIN_VERSION
            {
                service.GenerateReport(dc, description, applications);

                // The part projections keep one entry per application, in the same order as the
                // application report above.
                IEnumerable<ITPSAccuracyPart> accuracyParts = applications.Select(foresightApplication => foresightApplication.AccuracyPart);
                service.GenerateReport(dc, description, accuracyParts);

                IEnumerable<ITPSGeometricPart> geometricParts = applications.Select(foresightApplication => foresightApplication.GeometricPart);
                service.GenerateReport(dc, description, geometricParts);

                IEnumerable<ITPSQualityControlPart> qualityControlParts = applications.Select(foresightApplication => foresightApplication.QualityControlPart);
                // The parts sequence goes to the report as it is, so null parts reach the service.
                // Only the Properties projection on the next line filters nulls, because it
                // dereferences each part.
                service.GenerateReport(dc, description, qualityControlParts);
                // Nulls are removed before reading Properties. Without the filter, an application
                // with no quality-control part would throw a NullReferenceException.
                service.GenerateReport(dc, description, qualityControlParts.Where(p => p != null).Select(p => p.Properties));

                IEnumerable<ITPSTargetOffsetPart> targetOffsetParts = applications.Select(foresightApplication => foresightApplication.TargetOffsetPart);
                service.GenerateReport(dc, description, targetOffsetParts);
            });
#else
                ContextMenuItemFactory.NewTPSMeasureForesightApplicationReportMenuItem(dc, description, applications));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTPSMeasurementsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITPSMeasurement> tpsMeasurements)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TPSMeasurement", (dc, description) =>
#if OTHER_DOMAIN_VERSION
            {
                // The input is materialised once so that the type filters below and the main
                // report all see the same snapshot of the measurements.
                IList<ITPSMeasurement> measurements = tpsMeasurements.ToList();

                service.GenerateReport(dc, description, measurements);

                // Only angular measurements have face measurements. Each one gets its own report
                // call, so n angular measurements lead to n extra calls.
                IEnumerable<ITPSAngularMeasurement> angularMeasurements = measurements.Where(m => m is ITPSAngularMeasurement).Cast<ITPSAngularMeasurement>().ToList();

                foreach (ITPSAngularMeasurement angularMeasurement in angularMeasurements)
                {
                    service.GenerateReport(dc, description, angularMeasurement.FaceMeasurements);
                }

                IEnumerable<ITPSSingleDistanceMeasurement> singleDistanceMeasurements = measurements.Where(m => m is ITPSSingleDistanceMeasurement).Cast<ITPSSingleDistanceMeasurement>().ToList();

                // Each single-distance measurement adds its EffectiveMeasurement to one combined
                // report, not one report per measurement.
                service.GenerateReport(dc, description, singleDistanceMeasurements.Select(sdm => sdm.EffectiveMeasurement));
            });
#else
                ContextMenuItemFactory.NewTPSMeasurementsReportMenuItem(dc, description, tpsMeasurements));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTPSSetsOfAnglesApplicationReportMenuItem(IDocumentContext documentContext, IEnumerable<ITPSSetsOfAnglesApplication> applications)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TPSSetsOfAngles", (dc, description) =>
#if OTHER_DOMAIN_VERSION
            {
                service.GenerateReport(dc, description, applications);
                        
                // The part projections keep one entry per application, in the same order as the
                // application report above.
                IEnumerable<ITPSAccuracyPart> accuracyParts = applications.Select(angularApplication => angularApplication.AccuracyPart);
                service.GenerateReport(dc, description, accuracyParts);
                
                IEnumerable<ITPSGeometricPart> geometricParts = applications.Select(angularApplication => angularApplication.GeometricPart);
                service.GenerateReport(dc, description, geometricParts);
                
                IEnumerable<ITPSQualityControlPart> qualityControlParts = applications.Select(angularApplication => angularApplication.QualityControlPart);
                service.GenerateReport(dc, description, qualityControlParts);
                // Nulls are removed before reading Properties, as in the other application
                // reports.
                service.GenerateReport(dc, description, qualityControlParts.Where(p => p != null).Select(p => p.Properties));
                
                // Back sights and target points are reported per application, in application
                // order, and each application's back sights come before its target points.
                foreach (ITPSSetsOfAnglesApplication application in applications)
                {
                    service.GenerateReport(dc, description, application.BackSights);
                    service.GenerateReport(dc, description, application.TargetPoints);
                }
            });
#else
                ContextMenuItemFactory.NewTPSSetsOfAnglesApplicationReportMenuItem(dc, description, applications));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTPSTraverseApplicationReportMenuItem(IDocumentContext documentContext, IEnumerable<ITPSTraverseApplication> applications)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TPSTraverseApplication", (dc, description) =>
#if OTHER_DOMAIN_VERSION
            {
                service.GenerateReport(dc, description, applications);
    
                // The part projections keep one entry per application, in the same order as the
                // application report above.
                IEnumerable<ITPSAccuracyPart> accuracyParts = applications.Select(traverseApplication => traverseApplication.AccuracyPart);
                service.GenerateReport(dc, description, accuracyParts);
    
                IEnumerable<ITPSGeometricPart> geometricParts = applications.Select(traverseApplication => traverseApplication.GeometricPart);
                service.GenerateReport(dc, description, geometricParts);
    
                IEnumerable<ITPSQualityControlPart> qualityControlParts = applications.Select(traverseApplication => traverseApplication.QualityControlPart);
                service.GenerateReport(dc, description, qualityControlParts);
                // Nulls are removed before reading Properties, as in the other application
                // reports.
                service.GenerateReport(dc, description, qualityControlParts.Where(p => p != null).Select(p => p.Properties));
            });
#else
                ContextMenuItemFactory.NewTPSTraverseApplicationReportMenuItem(dc, description, applications));
#endif
        }


        public static NodeViewModel<ContextMenuItemViewModel> NewTransformationSetReportMenuItem(IDocumentContext documentContext, IEnumerable<ITransformationSet> transformationSets)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return CreateReportMenuItem(documentContext, "Reports.TransformationSets", (dc, description) =>
#if OTHER_DOMAIN_VERSION
               {
                   service.GenerateReport(dc, description, transformationSets);

                   // All pairings of all selected sets are flattened into a single report, so the
                   // result does not show which set each pairing came from.
                   IEnumerable<object> pairings = transformationSets.SelectMany(tSet => tSet.CoordinateSystemPairings);
                   service.GenerateReport(dc, description, pairings);
               });
#else
                   ContextMenuItemFactory.NewTransformationSetReportMenuItem(dc, description, transformationSets));
#endif
        }
        #region TinFilter

        public static NodeViewModel<ContextMenuItemViewModel> NewTrimTrianglesMenuItem(IDocumentContext documentContext)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewTrimTrianglesMenuItem(documentContext));
        }

        #endregion

        #region Store AdjustmentResult
        
        public static NodeViewModel<ContextMenuItemViewModel> NewStoreAdjustmentResultMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Both the store and remove entries need a concrete adjustment result, and a null one
            // fails when the menu is built.
            if (adjustmentResult == null)
            {
                throw new ArgumentNullException(nameof(adjustmentResult));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewStoreAdjustmentResultMenuItem(documentContext, adjustmentResult));
        }

        #endregion

        #region OperationsScanReduceViewModel
        
        public static IEnumerable<NodeViewModel<ContextMenuItemViewModel>> NewReduceScansMenuItems(IDocumentContext documentContext)
        {
            // The order is fixed: by percentage, then by count, then by distance. The document
            // context is passed on without a null check.
            return new List<NodeViewModel<ContextMenuItemViewModel>>
            {
                new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewReduceScansByPercentageMenuItem(documentContext)),
                new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewReduceScansByCountMenuItem(documentContext)),
                new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewReduceScansByDistanceMenuItem(documentContext))
            };
        }

        #endregion

        #region OperationsAdjustmentResultViewModel

        public static NodeViewModel<ContextMenuItemViewModel> NewRemoveAdjustmentResultMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Both the store and remove entries need a concrete adjustment result, and a null one
            // fails when the menu is built.
            if (adjustmentResult == null)
            {
                throw new ArgumentNullException(nameof(adjustmentResult));
            }

            return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveAdjustmentResultMenuItem(documentContext, adjustmentResult));
        }

        #endregion

        /// <summary>
        /// A separator is appended unless the last entry already is one, which keeps the menu from
        /// showing two separators in a row. An empty list still receives a separator. The argument
        /// must be a NodeViewModelList, or the cast throws InvalidCastException.
        /// </summary>
        private static void AddSeparator(object childList)
        {
            if (((NodeViewModelList)childList).Count != 0)
            {
                // If the last node cannot be cast to ContextMenuItemViewModel, lastItem is null
                // and a separator is added.
                ContextMenuItemViewModel lastItem = ((IEnumerable<NodeViewModel>)childList).Last().ValueViewModel as ContextMenuItemViewModel;
                if (lastItem != null && lastItem.IsSeparator)
                {
                    return;
                }
            }

            ((NodeViewModelList)childList).Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
        }

        /// <summary>
        /// The parameters are typed object and cast inside. Passing a non-string name or image key,
        /// or the wrong context, road or road element type, throws InvalidCastException.
        /// </summary>
        private static NodeViewModel<ContextMenuItemViewModel> GetAddToMaterialSurfaceContextMenu(object documentContext, object name, object imageKey, IEnumerable<IFeature> features, object road, object roadElement)
        {
            // The menu item id is built from the display name. For a name "Base", the id is
            // "Commands.AddToMaterialSurface.MenuItem.Base", so two entries with the same name get
            // the same id.
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel((string)name, "Commands.AddToMaterialSurface.MenuItem."+(string)name, (string)imageKey, ApplicationCommand.Create("AddToMaterialLayer", false), new AddToMaterialSurfaceParameters((IDocumentContext)documentContext, features.Select(ObjectProvider<IFeature>.TryCreate), ObjectProvider<IRoadElement>.TryCreate((IRoadElement)roadElement), ObjectProvider<IRoad>.TryCreate((IRoad)road))), Array.Empty<string>());
        }

        /// <summary>
        /// Each provider entry appears only when external queries to that service are allowed. The
        /// result is empty when neither is allowed, and it holds SmartNet before the on-premise
        /// variant when both are.
        /// </summary>
        private static IList<NodeViewModel<ContextMenuItemViewModel>> NewGNSSDownloadVirtualRinexMenuItems(object documentContext)
        {
            List<NodeViewModel<ContextMenuItemViewModel>> list = new List<NodeViewModel<ContextMenuItemViewModel>>();
#if OTHER_DOMAIN_VERSION
            if (IsExternalQueryAllowed("SmartNetServices"))
            {
                // The service key passed here must match the key checked just above, so the item
                // and its permission refer to the same service.
                list.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateAndDownloadGNSSVirtualRinexDataMenuItem((IDocumentContext)documentContext, "SmartNetServices", Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNet, "Commands.GNSSDownloadVirtualRinexDataForSmartNetService")));
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (IsExternalQueryAllowed("SmartNetServicesOnPremise"))
            {
                list.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewCreateAndDownloadGNSSVirtualRinexDataMenuItem((IDocumentContext)documentContext, "SmartNetServicesOnPremise", Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNetOnPremise, "Commands.GNSSDownloadVirtualRinexDataForSmartNetOnPremiseService")));
            }
#endif

            return list;
        }

        private static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessStandardMenuItem(object documentContext)
        {
            // Both GNSS process entries use "Commands.GNSSProcess" as the image key and in their
            // ids. Their ids stay distinct only because the resource names differ.
            return new NodeViewModel<ContextMenuItemViewModel>(CreateContextMenuItemId(Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Standard, "Commands.GNSSProcess"), new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Standard, "Commands.GNSSProcessStandard", "Commands.GNSSProcess", ApplicationCommand.Create("Commands.ContextMenu.GNSSProcessStandard", false), documentContext)
            {
                ToolTip = Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Standard_ToolTip
            });
        }

        private static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessAndAnalyseMenuItem(object documentContext)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(CreateContextMenuItemId(Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Advanced, "Commands.GNSSProcess"), new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Advanced, "Commands.GNSSProcessAndAnalyse", "Commands.GNSSProcess", ApplicationCommand.Create("Commands.ContextMenu.GNSSProcessAndAnalyse", false), documentContext)
            {
                ToolTip = Alrinor.Sprout.Windows.Components.Properties.Resources.GNSSProcess_Advanced_ToolTip
            });
        }

        /// <summary>
        /// The parent entry has no command; only its four children execute. Every child command
        /// starts disabled and receives the same document context as its parameter.
        /// </summary>
        private static NodeViewModel<ContextMenuItemViewModel> NewComputeVolumeMenuItem(object documentContext)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_CalculateVolumes, "Commands.ContextMenu.ComputeVolume", "Icons.ComputeVolume"))
            {
                Children = 
                {
                    new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Volume_Stockpile, "Commands.ContextMenu.ComputeVolume.Stock", "Icons.ComputeVolume", ApplicationCommand.Create("Commands.ContextMenu.ComputeVolume.Stock", false), documentContext)),
                    new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Volume_ToPoint, "Commands.ContextMenu.ComputeVolume.ToPoint", "Commands.ContextMenu.ComputeVolume", ApplicationCommand.Create("Commands.ContextMenu.ComputeVolume.ToPoint", false), documentContext)),
                    new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Volume_ToHeight, "Commands.ContextMenu.ComputeVolume.ToElevation", "Commands.ContextMenu.ComputeVolume", ApplicationCommand.Create("Commands.ContextMenu.ComputeVolume.ToElevation", false), documentContext)),
                    new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Volume_ToSurface, "Commands.ContextMenu.ComputeVolume.ToSurface", "Commands.ContextMenu.ComputeVolume", ApplicationCommand.Create("Commands.ContextMenu.ComputeVolume.ToSurface", false), documentContext))
                }
            };
        }

        /// <summary>
        /// This instance method reads the instance field documentContext, not a parameter. It
        /// therefore throws InvalidOperationException rather than ArgumentNullException when that
        /// field is null.
        /// </summary>
        private void AddSelectItemContextMenu(NodeViewModel<ContextMenuItemViewModel> menuRoot, object item)
        {
            if (documentContext == null)
                throw new InvalidOperationException(Properties.Resources.DocumentContextIsNull);

            // A separator is placed before the select entry unless the menu already ends with one.
            AddSeparator(menuRoot.Children);
            menuRoot.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewSelectItemMenuItem(documentContext, item)));
        }
    }
}
