using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  public sealed partial class EntityContextMenuFactory
  {
    /// <summary>
    /// Builds the entry for creating virtual reference station data. Returns null when there is
    /// nothing to offer, so callers must check before adding it. With exactly one candidate, the
    /// menu shows a single flat entry that reuses that candidate's command and parameter. With more
    /// than one, the candidates become children under a header entry that has no command of its
    /// own.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSDownloadVirtualRinexNodeViewModel(IDocumentContext documentContext)
    {
      var gnssDownloadVirtualRinexItems = NewGNSSDownloadVirtualRinexMenuItems(documentContext);

      // An empty list means no entry at all, rather than a header with no children.
      if (gnssDownloadVirtualRinexItems.Count == 0)
      {
        return null;
      }

      NodeViewModel<ContextMenuItemViewModel> gnssDownloadVirtualRinexItemNode;

      if (gnssDownloadVirtualRinexItems.Count == 1)
      {
        // The single candidate's own node is not reused. Only its command and parameter are
        // carried over, so the label and icon stay the generic ones for this action.
        gnssDownloadVirtualRinexItemNode = new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Properties.Resources.ContextMenuItem_CreateGNSSVRS,
            @"Ribbon_GNSS_VirtualReferenceStation",
            @"ContextMenu_CreateGNSSVRS",
            gnssDownloadVirtualRinexItems[0].Value.Command,
            gnssDownloadVirtualRinexItems[0].Value.CommandParameter,
            null));
      }
      else // .. if (gnssDownloadVirtualRinexItems.Count > 1)
      {
        // The header uses a different icon key from the single-entry case. The icon key is the
        // second argument, in the same position as in the flat case above.
        gnssDownloadVirtualRinexItemNode = new NodeViewModel<ContextMenuItemViewModel>(
          new ContextMenuItemViewModel(
            Properties.Resources.ContextMenuItem_CreateGNSSVRS,
            @"Ribbon_GNSS_VirtualReferenceStation_Header",
            @"ContextMenu_CreateGNSSVRS"));

        gnssDownloadVirtualRinexItemNode.Children.AddRange(gnssDownloadVirtualRinexItems);
      }

      return gnssDownloadVirtualRinexItemNode;
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSIntervalsReportMenuItem(IDocumentContext documentContext, IEnumerable<IGNSSInterval> gnssIntervals)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

      // The intervals sequence is captured by the lambda, not copied. The report description is
      // built from it only when the lambda runs, so later changes to the sequence are seen.
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSIntervals", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_GNSSIntervals, @"ContextMenu_TreeElement_Report_GNSSIntervals", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.GNSSIntervals(gnssIntervals)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSIntervals", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("OpenGNSSIntervalReport"), CommandParametersFactory.NewGNSSIntervalsReportCommandParameter(context, report.Name, gnssIntervals)));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSPlanningsReportMenuItem(IDocumentContext documentContext, IEnumerable<IGNSSPlanning> gnssPlannings)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSPlannings", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_GNSSPlannings, @"ContextMenu_TreeElement_Report_GNSSPlannings", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.GNSSPlannings(gnssPlannings)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSPlannings", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("OpenGNSSPlanningReport"), CommandParametersFactory.NewGNSSPlanningsReportCommandParameter(context, report.Name, gnssPlannings)));
#endif
    }

    /// <summary>
    /// The standard processing entry is always present and always first. Any caller that counts on
    /// at least one item relies on that.
    /// </summary>
    public static IEnumerable<NodeViewModel<ContextMenuItemViewModel>> NewGNSSProcessingMenuItems(IDocumentContext documentContext)
    {
      var gnssProcessingItems = new List<NodeViewModel<ContextMenuItemViewModel>>
      {
        NewGNSSProcessStandardMenuItem(documentContext)
      };
      
      // Both the settings object and its current value may be missing. In that case only the
      // standard entry is returned.
      var gnssSettings = documentContext.GNSSSettings?.Current;
      
      if (gnssSettings?.ProcessingParameters != null)
      {
        // The process-and-analyse entry is offered only when residuals or static-as-kinematic
        // processing is switched on. Otherwise it would run the same as the standard entry.
        if (gnssSettings.ProcessingParameters.CalculateResiduals ||
            gnssSettings.ProcessingParameters.CalculateStaticAsKinematic)
        {
          gnssProcessingItems.Add(NewGNSSProcessAndAnalyseMenuItem(documentContext));
        }
      }

      return gnssProcessingItems;
    }

    /// <summary>
    /// Returns a submenu only when there is a real choice, that is more than one processing entry.
    /// Otherwise it returns a plain standard processing entry.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessingSubMenuItem(IDocumentContext documentContext)
    {
      var gnssProcessingItems = NewGNSSProcessingMenuItems(documentContext).ToArray();
      
      // The array holds at most two entries, so this test is effectively "the analyse entry was
      // added".
      if (gnssProcessingItems.Count() > 1)
      {
        var gnssProcessingItemNode = new NodeViewModel<ContextMenuItemViewModel>(
          CreateContextMenuItemId(Properties.Resources.Process, @"ContextMenu_GNSSProcessing"),
          new ContextMenuItemViewModel(
          Properties.Resources.Process,
          @"ContextMenu_GNSSProcessing",
          @"ContextMenu_GNSSProcessing"));

        gnssProcessingItemNode.Children.AddRange(gnssProcessingItems);

        return gnssProcessingItemNode;
      }

      // A fresh standard entry is built here instead of taking the array's first element. Both
      // come from the same factory call, so the result is the same.
      return NewGNSSProcessStandardMenuItem(documentContext);
    }

    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessingReportMenuItem(IDocumentContext documentContext, GNSSProcessingResult gnssProcessingResult, IEnumerable<IDomainItemViewModel> domainItemViewModels)
    {
      // The first lambda argument is the one whose report catalog is used. The command parameter
      // carries the processing result and the selected items along with the report description.
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", (adc, context) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_GNSSBaselinesResult, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", AdcCommands.RunReport, new ReportResultCommandData(adc.ReportCatalog.GNSSBaselinesResult(), gnssProcessingResult, domainItemViewModels), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", (adc, context) => new ContextMenuItemViewModel(context.MenuItemName, context.Name, ImageKeys.GenericReport, ApplicationCommand.Create("GNSS_GNSSProcessingReport"), CommandParametersFactory.NewGNSSProcessingReportCommandParameters(adc, context.Name, gnssProcessingResult, domainItemViewModels)));
#endif
    }
    
    /// <summary>
    /// This overload takes the result through its interface and a list of satellite positions
    /// instead of view models. It produces an entry with the same identifier and label.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessingReportMenuItem(IDocumentContext documentContext, IGNSSProcessingResult gnssProcessingResult, IEnumerable<IGNSSPosition> gnssPositions)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", (adc, context) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_GNSSBaselinesResult, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", AdcCommands.RunReport, new ReportResultCommandData(adc.ReportCatalog.GNSSBaselinesResult(), gnssProcessingResult, gnssPositions), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSBaselinesResult", (adc, context) => new ContextMenuItemViewModel(context.MenuItemName, context.Name, ImageKeys.GenericReport, ApplicationCommand.Create("GNSS_GNSSProcessingReport"), CommandParametersFactory.NewGNSSProcessingReportCommandParameters(adc, context.Name, gnssProcessingResult, gnssPositions)));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewGNSSProcessingBaselinesReportMenuItem(IDocumentContext documentContext, GNSSProcessingResult gnssProcessingResult, IEnumerable<IDomainItemViewModel> domainItemViewModels)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSResultsPerBaseline", (adc, context) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_GNSSResultsPerBaseline, @"ContextMenu_TreeElement_Report_GNSSResultsPerBaseline", AdcCommands.RunReport, new ReportResultCommandData(adc.ReportCatalog.GNSSBaselinesResult(), gnssProcessingResult, domainItemViewModels), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_GNSSResultsPerBaseline", (adc, context) => new ContextMenuItemViewModel(context.MenuItemName, context.Name, ImageKeys.GenericReport, ApplicationCommand.Create("GNSS_GNSSProcessingBaselinesReport"), CommandParametersFactory.NewGNSSProcessingBaselinesReportCommandParameters(adc, context.Name, gnssProcessingResult, domainItemViewModels)));
#endif
    }

    public static NodeViewModel<ContextMenuItemViewModel> NewImagePointsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_ImagePoints", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_ImagePoints, @"ContextMenu_TreeElement_Report_ImagePoints", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.ImagePoints(technicalPoints)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_ImagePoints", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("OpenImageReport"), CommandParametersFactory.NewImagePointsReportCommandParameter(context, report.Name, technicalPoints)));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewLevelApplicationReportMenuItem(IDocumentContext documentContext, IEnumerable<IApplication> applications)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_LevelResult", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_LevelResults, @"ContextMenu_TreeElement_Report_LevelResult", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.LevelResult(applications)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_LevelResult", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("OpenLevelApplicationsReport"), CommandParametersFactory.NewApplicationsReportCommandParameter(context, report.Name, applications)));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewLineAreaReportMenuItem(IDocumentContext documentContext, IEnumerable<IFeature> features)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_LinesAndAreas", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_LinesAndAreas, @"ContextMenu_TreeElement_Report_LinesAndAreas", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.LinesAndAreas(features)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_LinesAndAreas", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("OpenLineAreaReport"), CommandParametersFactory.NewFeaturesReportCommandParameter(context, report.Name, features)));
#endif
    }
    
    /// <summary>
    /// Builds a "Link" parent with two children: one for linking the image to points, and one for
    /// linking it to lines and areas. The parent itself has no command.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewLinkImageMenuItem(IDocumentContext documentContext, IImage image)
    {
      var linkImageMenuItemNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.EntityContextMenuFactory_GetContextMenu_Image_Link, @"ContextMenu_Image_Link", @"ContextMenu_Image_Link"));

      // The point entry is added first, so it appears above the lines-and-areas entry.
      var linkPointImageMenuItemNode = new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewLinkToPointImageMenuItem(documentContext, image));

      linkImageMenuItemNode.Children.Add(linkPointImageMenuItemNode);

      var linkLinesAndAreasImageMenuItemNode = new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewLinkToLinesAndAreasImageMenuItem(documentContext, image));

      linkImageMenuItemNode.Children.Add(linkLinesAndAreasImageMenuItemNode);

      return linkImageMenuItemNode;
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewLinkImageMenuItem(IDocumentContext documentContext, IEnumerable<IImage> images)
    {
      // Only the first image is linked. A null or empty sequence passes a null image on to the
      // single-image overload.
      return NewLinkImageMenuItem(documentContext, images?.FirstOrDefault());
    }
    
    /// <summary>
    /// The adjustment result is checked up front because the lambda reads it only later, when the
    /// report description is created. A null there would otherwise surface away from this call.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewLoopsAdjustmentReportMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

      if (adjustmentResult == null)
      {
        throw new ArgumentNullException(@"adjustmentResult");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityLoop", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_AdjustmentPointQualityLoop, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityLoop", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.AdjustmentPointQualityLoop(adjustmentResult)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityLoop", (context, report) => new ContextMenuItemViewModel(report.MenuItemName, report.Name, ImageKeys.GenericReport, ApplicationCommand.Create("ShowAdjustmentReport"), CommandParametersFactory.NewAdjustmentReportCommandParameter(context, report.Name, adjustmentResult)));
#endif
    }
    
    /// <summary>
    /// Splits the selection into total-station and satellite measurements. It returns null when
    /// neither kind is present. When only one kind is present, it returns that kind's report entry
    /// directly. When both are present, it returns a "Reports" header with one child per kind. A
    /// null measurements sequence throws from OfType, before any report is built.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewMeasurementsReportMenuItem(IDocumentContext documentContext, IEnumerable<IMeasurement> measurements)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }
      
      // Both lists are materialised so the sequence is enumerated only twice, and the counts below
      // are cheap.
      var tpsMeasurements = measurements.OfType<ITPSMeasurement>().ToList();
      var gnssMeasurements = measurements.OfType<IGNSSMeasurement>().ToList();

      if (tpsMeasurements.Count == 0 && gnssMeasurements.Count == 0)
      {
        return null;
      }

      NodeViewModel<ContextMenuItemViewModel> tpsMeasurementsReportNode = null;
      
      if (tpsMeasurements.Count > 0)
      {
        tpsMeasurementsReportNode = NewTPSMeasurementsReportMenuItem(documentContext, tpsMeasurements);

        // Returning early here keeps a lone report from being wrapped in a header with a single
        // child.
        if (gnssMeasurements.Count == 0)
        {
          return tpsMeasurementsReportNode;
        }
      }
     
      NodeViewModel<ContextMenuItemViewModel> gnssMeasurementsReportNode = null;
      
      if (gnssMeasurements.Count > 0)
      {
        gnssMeasurementsReportNode = NewGNSSBaselinesReportMenuItem(documentContext, gnssMeasurements);

        // Reached only when there are satellite measurements. If total-station measurements also
        // existed, the earlier branch has already built their node, and control falls through to
        // the header.
        if (tpsMeasurements.Count == 0)
        {
          return gnssMeasurementsReportNode;
        }
      }

      // Reached only when both kinds are present, so the header always has a reason to exist.
      NodeViewModel<ContextMenuItemViewModel> measurementReportNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_Reports, @"ContextMenu_TreeElement_Report_Header"));
     
      // Guards against either helper returning null, so no empty slot ends up in the submenu.
      measurementReportNode.Children.AddIfNotNull(tpsMeasurementsReportNode);
      measurementReportNode.Children.AddIfNotNull(gnssMeasurementsReportNode);

      return measurementReportNode;
    }

    public static NodeViewModel<ContextMenuItemViewModel> NewMvsProcessingReportMenuItem(IDocumentContext documentContext, IEnumerable<IMvsProcessingResult> mvsProcessingResults)
    {
      // The format's placeholder is filled with an empty string, so the label shows the format
      // text without any inserted name.
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_MvsProcessing", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, string.Format(Properties.Resources.ContextMenuItem_MvsProcessingDataReportFormat, ""), @"ContextMenu_TreeElement_Report_MvsProcessing", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.MvsProcessingData(mvsProcessingResults)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_MvsProcessing", (context, report) => ContextMenuItemFactory.NewMvsProcessingReportMenuItem(context, report, mvsProcessingResults));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewMvsProcessingReportMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
    {
      // This overload differs from the previous one only in building the report description from
      // image groups instead of processing results.
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_MvsProcessing", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, string.Format(Properties.Resources.ContextMenuItem_MvsProcessingDataReportFormat, ""), @"ContextMenu_TreeElement_Report_MvsProcessing", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.MvsProcessingData(imageGroups)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_MvsProcessing", (context, report) => ContextMenuItemFactory.NewMvsProcessingReportMenuItem(context, report, imageGroups));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewNetworkAdjustmentReportMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

      if (adjustmentResult == null)
      {
        throw new ArgumentNullException(@"adjustmentResult");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityNet", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_AdjustmentPointQualityNet, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityNet", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.AdjustmentPointQualityNet(adjustmentResult)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityNet", (context, report) => ContextMenuItemFactory.NewNetworkAdjustmentReportMenuItem(context, report, adjustmentResult));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewPointsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_Points", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_Points, @"ContextMenu_TreeElement_Report_Points", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.Points(technicalPoints)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_Points", (context, report) => ContextMenuItemFactory.NewPointsReportMenuItem(context, report, technicalPoints));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewPreAnalysisAdjustmentReportMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

      if (adjustmentResult == null)
      {
        throw new ArgumentNullException(@"adjustmentResult");
      }

#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityAdjustment", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_AdjustmentPointQualityPre, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityAdjustment", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.AdjustmentPointQualityAdjustment(adjustmentResult)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_AdjustmentPointQualityAdjustment", (context, report) => ContextMenuItemFactory.NewPreAnalysisAdjustmentReportMenuItem(context, report, adjustmentResult));
#endif
    }

    /// <summary>
    /// The document context is checked here because it is passed straight to the item factory.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewRemoveVerticesMenuItem(IDocumentContext documentContext)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException(@"documentContext");
      }

      return new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemFactory.NewRemoveVerticesMenuItem(documentContext));
    }

    public static NodeViewModel<ContextMenuItemViewModel> NewRoadSurveyPointsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_RoadSurveyPoints", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_RoadSurveyPoints, @"ContextMenu_TreeElement_Report_RoadSurveyPoints", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.RoadSurveyPoints(technicalPoints)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_RoadSurveyPoints", (context, report) => ContextMenuItemFactory.NewRoadSurveyPointsReportMenuItem(context, report, technicalPoints));
#endif
    }
    
    /// <summary>
    /// The command parameter bundles the document context with the images, so the viewer receives
    /// both together. The images are passed on as given, without checking for null or empty.
    /// </summary>
    public static NodeViewModel<ContextMenuItemViewModel> NewShowImageViewerNodeViewModel(IDocumentContext documentContext, IEnumerable<IImage> images)
    {
      return new NodeViewModel<ContextMenuItemViewModel>(
        new ContextMenuItemViewModel(
          Properties.Resources.ContextMenuItem_ShowImageViewer,
          @"ShowImageViewer",
          @"ContextMenu_ShowImageViewer",
          ApplicationCommand.Create(@"ShowImageViewer", false),
          new ImagesParameters(documentContext, images),
          null));
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewStakedPointsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_StakedPoints", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_StakedPoints, @"ContextMenu_TreeElement_Report_StakedPoints", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.StakedPoints(technicalPoints)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_StakedPoints", (context, report) => ContextMenuItemFactory.NewStakedPointsReportMenuItem(context, report, technicalPoints));
#endif
    }
    
    public static NodeViewModel<ContextMenuItemViewModel> NewStakedRoadPointsReportMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints)
    {
#if OTHER_DOMAIN_VERSION
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_StakedRoadPoints", (context, report) => new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_Reports, Properties.Resources.ContextMenuItem_StakedRoadPoints, @"ContextMenu_TreeElement_Report_StakedRoadPoints", AdcCommands.RunReport, new Tuple<IDocumentContext, ReportDescription>(context, context.ReportCatalog.StakedRoadPoints(technicalPoints)), ReportCatalogCommandClient.Instance));
#else
      return CreateReportMenuItem(documentContext, @"ContextMenu_TreeElement_Report_StakedRoadPoints", (context, report) => ContextMenuItemFactory.NewStakedRoadPointsReportMenuItem(context, report, technicalPoints));
#endif
    }
  }
}
