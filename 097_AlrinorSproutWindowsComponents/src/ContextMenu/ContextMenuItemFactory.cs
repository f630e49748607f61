/*
 * Builds ready-made ContextMenuItemViewModel instances for context menus. Static properties yield
 * fixed items such as new-feature, projection, camera and column-sort entries, and static methods
 * build items bound to a caller's document context, groups, surfaces, reports or selected objects.
 * Each item pairs a localized or given label with a string key, an image key, a command and,
 * often, a command parameter. Most commands are resolved by string name through
 * ApplicationCommand.Create, so a misspelled name is not caught by the compiler; a few are
 * DelegateCommand lambdas built here. Two lookup methods turn a ComputePointsMethodKind into an
 * image resource key and a tooltip, and none of these members reads or writes shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ContextMenu;

public abstract partial class ContextMenuItemFactory
{
    /// <summary>
    /// Each access to one of these expression-bodied properties constructs a fresh view model, so
    /// two menus built from the same property do not share an item instance. The Arc, Area, Line
    /// and Spline creators pass BeginCreateFeatureParameters.New to the BeginCreateFeature command.
    /// </summary>
    public static ContextMenuItemViewModel NewArcMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_New_Arc, "{x:Type ed:ArcFeatureCollection}", "Arc", ApplicationCommand.Create("BeginCreateFeature"), BeginCreateFeatureParameters.New);

    public static ContextMenuItemViewModel NewAreaMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_New_Area, "AreaFeatureCollection", Properties.Resources.ContextMenuItem_New_Area, ApplicationCommand.Create("BeginCreateFeature"), BeginCreateFeatureParameters.New);

    public static ContextMenuItemViewModel NewLineMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_New_Line, "LineFeatureCollection", "Line", ApplicationCommand.Create("BeginCreateFeature"), BeginCreateFeatureParameters.New);

    /// <summary>
    /// The projection and camera items bind a command object taken directly from Controls.Commands
    /// instead of resolving one by name.
    /// </summary>
    public static ContextMenuItemViewModel NewOrthometricProjectionMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.GraphicalView_Orthometric_Projection, "{x:Type ci:IOrthometric}", "OrthometricProjection", Alrinor.Sprout.Windows.Controls.Commands.OrthometricProjection);

    public static ContextMenuItemViewModel NewPerspectiveProjectionMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.GraphicalView_Perspective_Projection, "{x:Type ci:IPerspective}", "PerspectiveProjection", Alrinor.Sprout.Windows.Controls.Commands.PerspectiveProjection);

    public static ContextMenuItemViewModel NewPointMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_New_Point, "{x:Type ed:PointFeatureCollection}", "Point", ApplicationCommand.Create("BeginCreateFeature"));

    public static ContextMenuItemViewModel NewResetCameraMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.GraphicalView_ResetCamera, "{x:Type ci:IResetCamera}", "ResetCamera", Alrinor.Sprout.Windows.Controls.Commands.ResetCamera);

    /// <summary>
    /// Only a label, key and image key are passed, so no command is attached to this item here.
    /// </summary>
    public static ContextMenuItemViewModel NewSelectColumnMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SelectColumns, "SelectColumns", "SortMenu");
    /// <summary>
    /// Returns whatever ContextMenuItemViewModel.Separator yields instead of constructing an item
    /// in this class.
    /// </summary>
    public static ContextMenuItemViewModel NewSeparatorMenuItem => ContextMenuItemViewModel.Separator;

    /// <summary>
    /// All four sort entries run the same lambda. If the command argument is a GridViewColumn, the
    /// GroupDescriptors of its DataControl are cleared. Any other argument, including null, makes
    /// the call do nothing because of the as-cast and the null-conditional.
    /// </summary>
    public static ContextMenuItemViewModel NewSortDateTimeMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SortNew2Old, "SortDateTimeMenuItem", "New2Old", new DelegateCommand<object>(sender => (sender as GridViewColumn)?.DataControl.GroupDescriptors.Clear()));

    public static ContextMenuItemViewModel NewSortDateTimeReverseMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SortOld2New, "SortDateTimeReverseMenuItem", "Old2New", new DelegateCommand<object>(sender => (sender as GridViewColumn)?.DataControl.GroupDescriptors.Clear()));

    public static ContextMenuItemViewModel NewSortNameMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SortAZ, "SortNameMenuItem", "A_Z", new DelegateCommand<object>(sender => (sender as GridViewColumn)?.DataControl.GroupDescriptors.Clear()));

    public static ContextMenuItemViewModel NewSortNameReverseMenuItem =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_SortZA, "SortNameReverseMenuItem", "Z_A", new DelegateCommand<object>(sender => (sender as GridViewColumn)?.DataControl.GroupDescriptors.Clear()));

    public static ContextMenuItemViewModel NewSplineMenuItem =>
        new ContextMenuItemViewModel(
            Properties.Resources.ContextMenuItem_New_Spline,
            "{x:Type ed:SplineFeatureCollection}",
            "Spline",
            ApplicationCommand.Create("BeginCreateFeature"),
            BeginCreateFeatureParameters.New);

    /// <summary>
    /// Maps each COGO method kind to a resource key made of the kind's name plus the suffix
    /// ImageSource; for example, MinMax gives "MinMaxImageSource". Any kind outside the twelve
    /// listed cases, including a value not defined by the enum, falls back to
    /// "ExpandersImageSource".
    /// </summary>
    public static string GetCogoImageKey(ComputePointsMethodKind method)
    {
        switch (method)
        {
            case ComputePointsMethodKind.DistanceDistance:
                return "DistanceDistanceImageSource";

            case ComputePointsMethodKind.DistanceHeadingTransit:
                return "DistanceHeadingTransitImageSource";

            case ComputePointsMethodKind.DistanceAngle:
                return "DistanceAngleImageSource";

            case ComputePointsMethodKind.ArbitraryAnglePoint:
                return "ArbitraryAnglePointImageSource";

            case ComputePointsMethodKind.Intersect:
                return "IntersectImageSource";

            case ComputePointsMethodKind.Line:
                return "LineImageSource";

            case ComputePointsMethodKind.Observations:
                return "ObservationsImageSource";

            case ComputePointsMethodKind.RightAngle:
                return "RightAngleImageSource";

            case ComputePointsMethodKind.Transit:
                return "TransitImageSource";

            case ComputePointsMethodKind.MinMax:
                return "MinMaxImageSource";

            case ComputePointsMethodKind.Parabola:
                return "ParabolaImageSource";

            case ComputePointsMethodKind.ParallelCurve:
                return "ParallelCurveImageSource";

            default:
                return "ExpandersImageSource";
        }
    }

    /// <summary>
    /// Twin of GetCogoImageKey with the same twelve cases. A kind added to only one switch gets an
    /// image but an empty tooltip, or a tooltip with the fallback image.
    /// </summary>
    public static string GetCogoToolTip(ComputePointsMethodKind method)
    {
        switch (method)
        {
            case ComputePointsMethodKind.DistanceDistance:
                return Properties.Resources.Cogo_ComputePoint_DistanceDistance_ToolTip;

            case ComputePointsMethodKind.DistanceHeadingTransit:
                return Properties.Resources.Cogo_ComputePoint_DistanceHeadingTransit_ToolTip;

            case ComputePointsMethodKind.DistanceAngle:
                return Properties.Resources.Cogo_ComputePoint_DistanceAngle_ToolTip;

            case ComputePointsMethodKind.ArbitraryAnglePoint:
                return Properties.Resources.Cogo_ComputePoint_ArbitraryAngle_ToolTip;

            case ComputePointsMethodKind.Intersect:
                return Properties.Resources.Cogo_ComputePoint_Intersect_ToolTip;

            case ComputePointsMethodKind.Line:
                return Properties.Resources.Cogo_ComputePoint_Line_ToolTip;

            case ComputePointsMethodKind.Observations:
                return Properties.Resources.Cogo_ComputePoint_Observations_ToolTip;

            case ComputePointsMethodKind.RightAngle:
                return Properties.Resources.Cogo_ComputePoint_RightAngle_ToolTip;

            case ComputePointsMethodKind.Transit:
                return Properties.Resources.Cogo_ComputePoint_Transit_ToolTip;

            case ComputePointsMethodKind.MinMax:
                return Properties.Resources.Cogo_ComputePointsMinMax_ToolTip;

            case ComputePointsMethodKind.Parabola:
                return Properties.Resources.Cogo_Compute_Points_Parabola_ToolTips;

            case ComputePointsMethodKind.ParallelCurve:
                return Properties.Resources.Cogo_Compute_Points_ParallelCurve_ToolTips;

            // An unlisted kind yields an empty string, not null.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The single-item overloads wrap their item in a one-element array and delegate to the
    /// sequence overloads. This one takes the instrument setup before the image group, the reverse
    /// of its sibling's argument order.
    /// </summary>
    public static ContextMenuItemViewModel NewAddToImageGroupMenuItem(IDocumentContext documentContext, ITPSInstrumentSetup tpsInstrumentSetup, IImageGroup imageGroup) => NewAddToImageGroupMenuItem(documentContext, imageGroup, new[] { tpsInstrumentSetup });

    public static ContextMenuItemViewModel NewAddToImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IImage image) => NewAddToImageGroupMenuItem(documentContext, imageGroup, new[] { image });

    public static ContextMenuItemViewModel NewAddToImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IEnumerable<ITPSInstrumentSetup> tpsInstrumentSetups)
    {
        // The group's representation supplies the label, which is used for both the header and the
        // key arguments, and also supplies the image key.
        var representation = imageGroup.Representation();

        // Images and instrument setups share one parameter type: this overload fills the setups
        // slot and leaves images null. Select is deferred, so each setup goes through
        // ObjectProvider<TPSInstrumentSetup>.TryCreate only when the sequence is enumerated. A
        // null sequence passes null through the null-conditional instead of throwing.
        return new ContextMenuItemViewModel(
            representation.Label,
            representation.Label,
            representation.ImageKey,
            ApplicationCommand.Create("Add_Items_To_ImageGroup"),
            new ImageGroupParameters(ObjectProvider<ImageGroup>.TryCreate(imageGroup), null, tpsInstrumentSetups?.Select(ObjectProvider<TPSInstrumentSetup>.TryCreate), documentContext)
        );
    }

    public static ContextMenuItemViewModel NewAddToImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IEnumerable<IImage> images)
    {
        var representation = imageGroup.Representation();
        // Mirror of the setup overload: images fill the second slot, setups stay null, and each
        // image is converted with ObjectProvider<Image>.TryCreate on enumeration.
        return new ContextMenuItemViewModel(
            representation.Label,
            representation.Label,
            representation.ImageKey,
            ApplicationCommand.Create("Add_Items_To_ImageGroup"),
            new ImageGroupParameters(ObjectProvider<ImageGroup>.TryCreate(imageGroup), images?.Select(ObjectProvider<Image>.TryCreate), null, documentContext)
        );
    }

    /// <summary>
    /// Wraps the single scan in a one-element array for the sequence overload.
    /// </summary>
    public static ContextMenuItemViewModel NewAddToScanGroupMenuItem(IDocumentContext context, IScanGroup scanGroup, Scan scan) => NewAddToScanGroupMenuItem(context, scanGroup, new[] { scan });

    public static ContextMenuItemViewModel NewAddToScanGroupMenuItem(IDocumentContext context, IScanGroup scanGroup, IEnumerable<Scan> scans)
    {
        var representation = scanGroup.Representation();

        // Unlike the image-group items, the scans are handed to AddItemsToScanGroupParameters as
        // given, without per-item conversion, together with the group and the context.
        return new ContextMenuItemViewModel(
            representation.Label,
            representation.Label,
            representation.ImageKey,
            ApplicationCommand.Create("Add_Items_To_ScanGroup"),
            new AddItemsToScanGroupParameters(context, scans, scanGroup));
    }

    public static ContextMenuItemViewModel NewAddToSurfaceMenuItem(IDocumentContext context, Surface surface)
    {
        var representation = surface.Representation();

        // The surface is passed to the parameters as an ObjectReference created from it, not as
        // the surface object itself.
        return new ContextMenuItemViewModel(
            representation.Label,
            representation.Label,
            representation.ImageKey,
            ApplicationCommand.Create("Add_to_Surface"),
            new AddToSurfaceParameters(context, Alrinor.Sprout.Model.ObjectReference.Create(surface)));
    }

    /// <summary>
    /// Select is applied to gnssIntervals without a null check, so a null sequence throws
    /// ArgumentNullException from LINQ. Each interval is converted with TryCreate and the result is
    /// filtered by WhereNotNull, a step the image-group overloads do not take.
    /// </summary>
    public static ContextMenuItemViewModel NewAssignControlPointToGNSSInstrumentSetupMenuItem(IDocumentContext documentContext, IEnumerable<GNSSInterval> gnssIntervals) =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_AssignControlPoint, "AssignControlPointToGNSSInstrumentSetup", "InstrumentSetup16", ApplicationCommand.Create("ExecuteAssignControlPointToGNSSInstrumentSetup"),
            new GNSSIntervalParameters(documentContext, gnssIntervals.Select(ObjectProvider<IGNSSInterval>.TryCreate).WhereNotNull()));

    /// <summary>
    /// The header shows the report's DisplayName, while Name serves as the key and as the argument
    /// to openAuditLogAction. The command ignores its own parameter, and the action runs on each
    /// execution, not when the item is created.
    /// </summary>
    public static ContextMenuItemViewModel NewAuditLogReportMenuItem(ReportDescription reportDescription, Action<string> openAuditLogAction) =>
        new ContextMenuItemViewModel(reportDescription.DisplayName, reportDescription.Name, "Paper", new DelegateCommand(_ => openAuditLogAction(reportDescription.Name)));

    /// <summary>
    /// The ApplicationCommands.CenterTo constant serves as key, image key and command name.
    /// commandParameter is forwarded unchanged, so its meaning is set by whatever handles CenterTo.
    /// </summary>
    public static ContextMenuItemViewModel NewCenterToMenuItem(object commandParameter) =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_CenterTo, ApplicationCommands.CenterTo, ApplicationCommands.CenterTo, ApplicationCommand.Create(ApplicationCommands.CenterTo), commandParameter);

    /// <summary>
    /// This item and the next share a key and the ClearAllGnssSatelliteSelections command, with the
    /// document context as parameter. They differ only in label and image, so both entries trigger
    /// the same command.
    /// </summary>
    public static ContextMenuItemViewModel NewClearAllGNSSSelectionMenuItem(IDocumentContext documentContext) =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ClearSelection, "{x:Type gl:GnssSatelliteSelectionOverview}", "ClearSelection", ApplicationCommand.Create("ClearAllGnssSatelliteSelections"), documentContext);

    public static ContextMenuItemViewModel NewClearAllGNSSWindowsMenuItem(IDocumentContext documentContext) =>
        new ContextMenuItemViewModel(Properties.Resources.ContextMenuItem_ClearAllWindows, "{x:Type gl:GnssSatelliteSelectionOverview}", "RemoveAll", ApplicationCommand.Create("ClearAllGnssSatelliteSelections"), documentContext);

    public static ContextMenuItemViewModel NewClearMvsProcessingResultMenuItem(IDocumentContext documentContext, IEnumerable<IMvsProcessingResult> mvsProcessingResults)
    {
        // This factory validates its arguments eagerly and throws before any item is built; no
        // other factory in this class checks its arguments.
        if (documentContext == null)
        {
            throw new ArgumentNullException(nameof(documentContext));
        }

        if (mvsProcessingResults == null)
        {
            throw new ArgumentNullException(nameof(mvsProcessingResults));
        }

        // The key comes from ApplicationCommandKeys, while the command is created from a literal
        // name. CommandParametersFactory assembles the parameter from the context and the results.
        return new ContextMenuItemViewModel(
            Properties.Resources.ContextMenu_MvsProcessingResult_Clear,
            ApplicationCommandKeys.ClearMvsProcessingResult,
            "ClearSelection",
            ApplicationCommand.Create("ClearMvsProcessingResult"),
            CommandParametersFactory.NewMvsProcessingResultCommandParameter(documentContext, mvsProcessingResults));
    }

    /// <summary>
    /// Uses MenuItemName for the header, unlike the audit-log item's DisplayName. ToolTip is set by
    /// the object initializer after the constructor runs. The report Name is both the key and part
    /// of the command parameter built with the code tables.
    /// </summary>
    public static ContextMenuItemViewModel NewCodeReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ICodeTable> codeTables) =>
        new ContextMenuItemViewModel(
            reportDescription.MenuItemName,
            reportDescription.Name,
            "Paper",
            command : ApplicationCommand.Create(
                "OpenCodeReport"),
            commandParameter: CommandParametersFactory.NewCodeTablesReportCommandParameter(documentContext, reportDescription.Name, codeTables))
        { ToolTip = reportDescription.ToolTip };
}
