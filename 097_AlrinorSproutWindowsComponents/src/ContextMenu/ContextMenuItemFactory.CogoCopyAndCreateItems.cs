namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Bim;
  using Alrinor.Sprout.Dom.Coding;
  using Alrinor.Sprout.Dom.Cogo.Applications;
  using Alrinor.Sprout.Dom.Features;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Reporting;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.Components.Properties;
  using Alrinor.Sprout.Windows.ViewModels;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Contains various Factory methods to create context menu items on demand.
  /// </summary>
  public abstract partial class ContextMenuItemFactory
  {
    /// <summary>
    /// Creates a new menu item to run a standard code table report in the ribbon.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportDescription">The report description.</param>
    /// <param name="codeTables">The code tables to run the report on.</param>
    /// <returns>
    /// The menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCodeTableReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ICodeTable> codeTables)
    {
      // There is no null check here. The description is read for its menu name, name and tooltip
      // before anything else runs, so reportDescription must not be null.
      return new ContextMenuItemViewModel(
               reportDescription.MenuItemName,
               reportDescription.Name,
               "Report_Small_16x16.png",
               ApplicationCommand.Create("OpenCodeTableReport"),
               CommandParametersFactory.NewCodeTablesReportCommandParameter(documentContext, reportDescription.Name, codeTables))
               {
                 ToolTip = reportDescription.ToolTip
               };
    }
    
    /// <summary>
    /// Creates a context menu item to compute forward intersection of observations.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="technicalPoint">The technical point.</param>
    /// <returns>The menu item.</returns>
    /// <exception cref="ArgumentNullException">
    /// documentContext
    /// or 
    /// technicalPoint
    /// </exception>
    public static ContextMenuItemViewModel NewCogoComputeForwardIntersectionMenuItem(IDocumentContext documentContext, ITechnicalPoint technicalPoint)
    {
      // Both arguments are checked before the item is built, so a bad call fails here rather than
      // later, when the command runs.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      if (technicalPoint == null)
      {
        throw new ArgumentNullException("technicalPoint");
      }

      // The parameters come from this class's own helper for a single technical point. The
      // overload that takes measurements gets its parameters from CommandParametersFactory
      // instead, while the label, key, image and command stay the same.
      return new ContextMenuItemViewModel(
        Properties.Resources.ContextMenu_Compute_From_Observations,
        "Compute_Forward_Intersection",
        "Compute_Forward_Intersection.png",
        ApplicationCommand.Create("ComputeCogoForwardIntersection"),
        CommandParametersFactory.NewCogoComputeForwardIntersectionParameters(documentContext, technicalPoint));
    }

    /// <summary>
    /// Creates a new context menu item to compute forward intersection from the specified observations.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="measurements">The measurements.</param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">
    /// documentContext
    /// or
    /// measurements.
    /// </exception>
    public static ContextMenuItemViewModel NewCogoComputeForwardIntersectionMenuItem(IDocumentContext documentContext, IEnumerable<IMeasurement> measurements)
    {
      // An empty measurements sequence passes this check; only null is rejected.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      if (measurements == null)
      {
        throw new ArgumentNullException("measurements");
      }

      return new ContextMenuItemViewModel(
        Properties.Resources.ContextMenu_Compute_From_Observations,
        "Compute_Forward_Intersection",
        "Compute_Forward_Intersection.png",
        ApplicationCommand.Create("ComputeCogoForwardIntersection"),
        CommandParametersFactory.NewCogoComputeForwardIntersectionParameters(documentContext, measurements));
    }

    /// <summary>
    /// Creates a context menu item to compute new coodinates from different methods which requires a control coordinate measurements.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="method">The method kind.</param>
    /// <returns>a context menu item view model.</returns>
    /// <exception cref="ArgumentNullException">documentContext.</exception>
    public static ContextMenuItemViewModel NewCogoComputePointMenuItem(IDocumentContext documentContext, ComputePointsMethodKind method)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      string imageKeyCommand;

      // Each supported method kind picks its own image. Any other value, including a new enum
      // member with no case here, throws NotSupportedException, so a new method kind needs a case
      // added here before its menu item can be built.
      switch (method)
      {
        case ComputePointsMethodKind.FreeStation:
          imageKeyCommand = ImageRepository.ImageKeys.ComputeFromFreeStation;
          break;

        case ComputePointsMethodKind.ForwardIntersection:
          imageKeyCommand = ImageRepository.ImageKeys.ComputeFromForwardIntersection;
          break;

        case ComputePointsMethodKind.Radial:
          imageKeyCommand = ImageRepository.ImageKeys.ComputeFromRadial;
          break;

        default:
          throw new NotSupportedException("Unknown compute method kind");
      }

      // The translated enum text is the label and the enum name is the description. This entry
      // shares the "ExecuteCalculation" command with the point-to-point measurement entry, and the
      // parameter object decides which calculation runs.
      var menuItemViewModel = new ContextMenuItemViewModel(
        EnumTranslationProvider.GetTranslation(method),
        method.ToString(),
        imageKeyCommand,
        ApplicationCommand.Create("ExecuteCalculation"),
        CommandParametersFactory.NewCogoComputePointParameter(documentContext, method));

      // IsAggregate is not a constructor argument, so it is set once the item exists. The value
      // depends only on the method kind.
#if OTHER_DOMAIN_VERSION
      menuItemViewModel.IsAggregate = IsAggregate(method);
#endif

      return menuItemViewModel;
    }

    /// <summary>
    /// Creates a context menu item to get the measurement between two nodes.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="startPoint">The start point.</param>
    /// <param name="endPoint">The end point.</param>
    /// <returns>The context menu item view model.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// documentContext.
    /// </exception>
    public static ContextMenuItemViewModel NewCogoMeasurePointToPointMenuItem(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 endPoint)
    {
      // Only documentContext is checked. startPoint and endPoint go into the parameters exactly as
      // they were given, including null.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      return new ContextMenuItemViewModel(
        Properties.Resources.ContextMenuItem_MeasurePointToPoint,
        "ContextMenu_CogoPointToPointMeasurement",
        "ContextMenu_CogoPointToPointMeasurement.png",
        ApplicationCommand.Create("ExecuteCalculation"),
        new CogoMeasureParameters(documentContext, startPoint, endPoint));
    }

    /// <summary>
    /// Creates a new context menu item to a cogo results report.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reportDescription">The report description.</param>
    /// <param name="cogoApplications">The cogo applications.</param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCogoResultsReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ICogoApplication> cogoApplications)
    {
      // The same rule applies to reportDescription here. The report name goes into both the item
      // and the command parameter, so the command can find the report to run.
      return new ContextMenuItemViewModel(
               reportDescription.MenuItemName,
               reportDescription.Name,
               "Report_Small_16x16.png",
               ApplicationCommand.Create("OpenCogoResultReport"),
               CommandParametersFactory.NewCogoResultsReportCommandParameter(
                 documentContext, reportDescription.Name, cogoApplications))
               {
                 ToolTip = reportDescription.ToolTip
               };
    }

    /// <summary>
    /// Creates a new context menu item to a cogo shift-rotate-scale wizard.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="entities">The entities.</param>
    /// <returns>The context menu item.</returns>
    /// <exception cref="ArgumentNullException">documentContext.</exception>
    public static ContextMenuItemViewModel NewCogoShiftRotateScaleMenuItem(IDocumentContext documentContext, IEnumerable<IEntity> entities)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      // The description "ShiftRotateScale" is the key used for this entry and has no
      // language-specific text.
      return new ContextMenuItemViewModel(
        Properties.Resources.ContextMenuItem_ShiftRotateScale,
        "ShiftRotateScale",
        "Cogo_ShiftRotateScale_16x16.png",
        ApplicationCommand.Create("OpenShiftRotateScaleWizard"),
        new CogoShiftRotateScaleWizardParameters(documentContext, entities != null ? entities.WhereNotNull().Select(ObjectProvider<IEntity>.TryCreate).WhereNotNull().ToList() : null));
    }

    /// <summary>
    /// Creates a new context menu item to create contours.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="objectReference">The object reference.</param>
    /// <returns>The context menu item.</returns>
    public static ContextMenuItemViewModel NewContourMenuItem(IDocumentContext documentContext, IObjectReference objectReference)
    {
      // This item is built with an object initializer instead of the constructor other entries
      // use. Nothing is checked for null, and objectReference is passed straight to the parameter
      // helper.
#if OTHER_DOMAIN_VERSION
      return new ContextMenuItemViewModel()
      {
        DisplayName = Resources.Create_Contour,
        Description = "Contour",
        ImageKey = "Contour_16x16.png",
        ExecuteCommand = ApplicationCommand.Create("Contour"),
        ExecuteCommandParameter = Create3DGraphicsContoursCommandParameter(documentContext, objectReference),
      };
#else
      return new ContextMenuItemViewModel(Resources.Create_Contour, "Contour", "Contour_16x16.png", ApplicationCommand.Create("Contour"), objectReference);
#endif
    }
    
    /// <summary>
    /// Creates a new context menu item to copies all objects of the selection
    /// from the layer to the objects of the project's library.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <param name="ifcObjectObjectProviders">The ifc object object providers.</param>
    /// <param name="technicalPointObjectProviders">The technical point object providers.</param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCopyAllFromLayerToLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders, ICollection<ObjectProvider<IIfcObject>> ifcObjectObjectProviders, ICollection<ObjectProvider<ITechnicalPoint>> technicalPointObjectProviders)
    {
      // The three provider collections are passed on unchanged, and any of them may be null or
      // empty as far as this method is concerned.
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyAllFromLayerToLibrary, "CopyTechnicalObjectToLibrary", "CopyTechnicalObjectToLibrary_16x16.png", ApplicationCommand.Create("CopyAllFromLayerToLibrary"), new CopyAllFromLayerToLibraryParameters(documentContext, featureObjectProviders, ifcObjectObjectProviders, technicalPointObjectProviders));
    }

    /// <summary>
    /// Creates a new context menu item to copies the points of all objects of the selection
    /// from the layer to the objects of the project's library.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <param name="ifcObjectObjectProviders">The ifc object object providers.</param>
    /// <param name="technicalPointObjectProviders">The technical point object providers.</param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCopyAllPointsFromLayerToLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders, ICollection<ObjectProvider<IIfcObject>> ifcObjectObjectProviders, ICollection<ObjectProvider<ITechnicalPoint>> technicalPointObjectProviders)
    {
      // This entry works like the copy-all entry above, but its parameter type copies only the
      // points of the selected objects.
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyAllPointsFromLayerToLibrary, "CopyAllPointsFeatureToLibrary", "CopyAllPointsFeatureToLibrary_16x16.png", ApplicationCommand.Create("CopyAllPointsFromLayerToLibrary"), new CopyAllPointsFromLayerToLibraryParameters(documentContext, featureObjectProviders, ifcObjectObjectProviders, technicalPointObjectProviders));
    }

    /// <summary>
    /// Creates a new context menu item to copy the currently selected <see cref="IFeature"/> objects to the standard library, <see cref="IDocumentContext.Document"/>.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <param name="ifcObjectObjectProviders">The ifc object object providers.</param>
    /// <param name="technicalPointObjectProviders">The technical point object providers.</param>
    /// <returns>The menu item.</returns>
    public static ContextMenuItemViewModel NewCopyFeatureToLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders, ICollection<ObjectProvider<IIfcObject>> ifcObjectObjectProviders, ICollection<ObjectProvider<ITechnicalPoint>> technicalPointObjectProviders)
    {
      // This is the standard-library copy. The road and alignment variants below accept feature
      // providers only.
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyToLibrary, "CopyFeatureToLibrary", "CopyFeatureToLibrary_16x16.png", ApplicationCommand.Create("CopyFeatureToLibrary"), new CopyFeatureToLibraryParameters(documentContext, featureObjectProviders, ifcObjectObjectProviders, technicalPointObjectProviders));
    }

    /// <summary>
    /// Creates a new context menu item to copy the currently selected <see cref="IFeature"/> objects to the road library.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <returns>The menu item.</returns>
    public static ContextMenuItemViewModel NewCopyFeatureToRoadLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders)
    {
      // Only features are accepted for the road library. IFC objects and technical points cannot
      // be passed in.
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyToRoadLibrary, "CopyFeatureToRoadLibrary", "CopyFeatureToRoadLibrary_16x16.png", ApplicationCommand.Create("CopyFeatureToRoadLibrary"), new CopyFeatureToRoadLibraryParameters(documentContext, featureObjectProviders));
    }
    
    /// <summary>
    /// Creates a new context menu item to copy the currently selected <see cref="IFeature"/> objects' points to the standard library, <see cref="IDocumentContext.Document"/>.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <param name="ifcObjectObjectProviders">The ifc object object providers.</param>
    /// <param name="technicalPointObjectProviders">The technical point object providers.</param>
    /// <returns>The menu item.</returns>
    public static ContextMenuItemViewModel NewCopyPointsToLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders, ICollection<ObjectProvider<IIfcObject>> ifcObjectObjectProviders, ICollection<ObjectProvider<ITechnicalPoint>> technicalPointObjectProviders)
    {
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyPointsToLibrary, "CopyPointsFeatureToLibrary", "CopyPointsFeatureToLibrary_16x16.png", ApplicationCommand.Create("CopyFeaturePointsToLibrary"), new CopyFeaturePointsToLibraryParameters(documentContext, featureObjectProviders, ifcObjectObjectProviders, technicalPointObjectProviders));
    }

    /// <summary>
    /// Creates a new context menu item to copy the currently selected <see cref="IFeature"/> objects to the alignment library.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="featureObjectProviders">The feature object providers.</param>
    /// <returns>The menu item.</returns>
    public static ContextMenuItemViewModel NewCopyToAlignmentLibraryMenuItem(IDocumentContext documentContext, ICollection<ObjectProvider<IFeature>> featureObjectProviders)
    {
      // As with the road library, only feature providers are accepted.
      return new ContextMenuItemViewModel(Resources.ContextMenuItem_CopyToAlignmentLibrary, "CopyFeatureToAlignmentLibrary", "CopyFeatureToAlignmentLibrary_16x16.png", ApplicationCommand.Create("CopyFeatureToAlignmentLibrary"), new CopyFeatureToAlignmentLibraryParameters(documentContext, featureObjectProviders));
    }
    
    /// <summary>
    /// Creates a new context menu item to create and download Gnss virtual rinex data.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="gnssDataProvider">The gnss data provider.</param>
    /// <param name="text">The text used for context menu item</param>
    /// <param name="imageKey">The image key used for context menu item</param>
    /// <returns>The context menu item.</returns>
    public static ContextMenuItemViewModel NewCreateAndDownloadGNSSVirtualRinexDataMenuItem(IDocumentContext documentContext, string gnssDataProvider, string text, string imageKey)
    {
      // The provider name is appended to the description so that entries built for different GNSS
      // data providers get different keys. The command name stays the same for all of them, and
      // only the parameters tell the providers apart.
      return new ContextMenuItemViewModel(
        text,
        "CreateGnssVrsTextCommand" + gnssDataProvider,
        imageKey,
        ApplicationCommand.Create("CreateGnssVrsToTextCommand"),
        new CreateGNSSVRSCommandParameters(documentContext, gnssDataProvider));
    }

    /// <summary>
    /// Creates a new context menu item to create cut fill map contours.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="cutFillMap">The cut fill map. </param>
    /// <returns>The context menu item.</returns>
    public static ContextMenuItemViewModel NewCreateCutFillMapContoursMenuItem(IDocumentContext documentContext, ICutFillMap cutFillMap)
    {
      // Only documentContext is checked, so cutFillMap reaches the parameter helper even when it
      // is null.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      return new ContextMenuItemViewModel(
        Resources.ContextMenu_CreateCutFillMapContours,
        "CreateCutFillMapContours",
        "CreateCutFillMapContours_16x16.png",
        ApplicationCommand.Create("CreateCutFillMapContours"),
        CommandParametersFactory.NewCreateCutFillMapContoursCommandParameter(documentContext, cutFillMap));
    }

    /// <summary>
    /// Creates a new context menu item to create a cut fill map.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="referenceSurface">The reference surface. </param>
    /// <param name="targetSurface">The target surface.</param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCreateCutFillMapMenuItem(IDocumentContext documentContext, ISurface referenceSurface, ISurface targetSurface)
    {
      // Both surfaces are passed on unchecked, in reference-then-target order. Swapping them
      // changes which surface the map is measured against.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      return new ContextMenuItemViewModel(
        Resources.ContextMenu_New_CutFillMap,
        "CreateCutFillMap",
        "CreateCutFillMap_16x16.png",
        ApplicationCommand.Create("CreateCutFillMap"),
        CommandParametersFactory.NewCreateCutFillMapCommandParameter(documentContext, referenceSurface, targetSurface));
    }

    /// <summary>
    /// Creates a new context menu item to create a new comparison map.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="reference">The reference.</param>
    /// <param name="target">The target. </param>
    /// <returns>
    /// The context menu item.
    /// </returns>
    public static ContextMenuItemViewModel NewCreateComparisonMapMenuItem(IDocumentContext documentContext, IComparisonMapReference reference, IComparisonMapReference target)
    {
      // The reference and target are passed in that order, and neither is checked here.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      return new ContextMenuItemViewModel(
        Resources.ContextMenu_New_ComparisonMap,
        "CreateComparisonMap",
        "CreateComparisonMap_16x16.png",
        ApplicationCommand.Create("CreateComparisonMap"),
        CommandParametersFactory.NewCreateComparisonMapCommandParameter(documentContext, reference, target));
    }

    /// <summary>
    /// This overload takes sequences of references and targets instead of single ones. It shares
    /// its label, key, image and command with the single-object overload, so both show up as the
    /// same entry.
    /// </summary>
    public static ContextMenuItemViewModel NewCreateComparisonMapMenuItem(IDocumentContext documentContext, IEnumerable<IComparisonMapReference> references, IEnumerable<IComparisonMapReference> targets)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      // The two sequences are passed on as given, without being turned into lists.
      return new ContextMenuItemViewModel(
        Resources.ContextMenu_New_ComparisonMap,
        "CreateComparisonMap",
        "CreateComparisonMap_16x16.png",
        ApplicationCommand.Create("CreateComparisonMap"),
        CommandParametersFactory.NewCreateComparisonMapCommandParameter(documentContext, references, targets));
    }

    /// <summary>
    /// Creates a new context menu item to create a gnss obstruction window.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    /// <param name="site">The site.</param>
    /// <returns>The context menu item.</returns>
    public static ContextMenuItemViewModel NewCreateGNSSObstructionMenuItem(IDocumentContext documentContext, ISite site)
    {
      // Only documentContext is checked, and site is passed to the parameter helper as given.
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      return new ContextMenuItemViewModel(
        Resources.ContextMenu_CreateGNSSObstructionWindow,
        "CreateGNSSObstructionWindow",
        "CreateGNSSObstructionWindow_16x16.png",
        ApplicationCommand.Create("CreateGNSSObstructionWindow"),
        CommandParametersFactory.NewCreateGNSSObstructionCommandParameter(documentContext, site));
    }
  }
}
