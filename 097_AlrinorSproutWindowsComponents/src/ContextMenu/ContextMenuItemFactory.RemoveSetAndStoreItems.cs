namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom;
    using Dom.Adjustment;
    using Dom.Analysis;
    using Dom.Features;
    using Dom.Gnss;
    using Dom.Imaging.Applications;
    using Dom.Scanning;
    using Dom.Tps;
    using Dom.Tps.Applications;
    using Alrinor.Sprout.Utility;
    using Model;
    using Reporting;
    using Workspace;
    using Components.Contracts.CommandParameters;
    using Contracts;
    using Components.Properties;
    using global::System.Windows;
    using global::System.Windows.Input;
    using ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// The <see cref="ContextMenuItemFactory"/> assists in creating consistent <see cref="ContextMenuItemViewModel"/> instances.
    /// </summary>
    public abstract partial class ContextMenuItemFactory
    {
        /// <summary>
        /// Creates a context menu item, which can be used to remove scans from their scan group.
        /// </summary>
        /// <param name="context">A project context.</param>
        /// <param name="scanGroup">The scan group of the passed <paramref name="scans"/>.</param>
        /// <param name="scans">The scans, which should be removed from the passed <paramref name="scanGroup"/>.</param>
        /// <returns>An instance of a <see cref="ContextMenuItemViewModel"/>.</returns>
        public static ContextMenuItemViewModel NewRemoveFromScanGroupMenuItem(IDocumentContext context, IScanGroup scanGroup, IEnumerable<IScan> scans)
        {
            // The scan group's label serves as both the menu text and the automation id, so the
            // automation id changes whenever the group's label changes.
            var representation = scanGroup.Representation();

            // The command id and the parameter type must match what the RemoveFromScanGroup
            // command handler expects. The group and the scans travel together so the handler
            // knows which group to remove them from.
            return new ContextMenuItemViewModel(
                representation.Label,
                representation.Label,
                representation.ImageKey,
                ApplicationCommand.Create(SproutIds.ContextMenu.RemoveFromScanGroup),
                new RemoveItemsFromScanGroupParameters(context, scans, scanGroup));
        }

        /// <summary>
        /// Creates a context menu item, which can be used to remove a filter from its surface.
        /// </summary>
        /// <param name="context">A project context.</param>
        /// <param name="surface">The surface that holds the filter.</param>
        /// <returns>An instance of a <see cref="ContextMenuItemViewModel"/>.</returns>
        public static ContextMenuItemViewModel NewRemoveFromSurfaceMenuItem(IDocumentContext context, Surface surface)
        {
            // As with scan groups, the surface's label is used for both the text and the
            // automation id, so UI automation that finds this item depends on the surface name.
            var representation = surface.Representation();

            // The surface is passed as an object reference created here, not as the surface
            // instance itself.
            return new ContextMenuItemViewModel(
                representation.Label,
                representation.Label,
                representation.ImageKey,
                ApplicationCommand.Create(SproutIds.ContextMenu.RemoveFromSurface),
                new RemoveFromSurfaceParameters(context, ObjectReference.Create(surface)));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in removing an object from its domain.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="entity">The entity to remove.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewRemoveMenuItem(IDocumentContext documentContext, IEntity entity)
        {
            // This single-entity overload wraps the entity in a one-element array, so the delete
            // command gets the same parameter shape as the multi-entity overload.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_Remove,
                SproutIds.ContextMenu.Remove,
                ImageKeys.Remove,
                ApplicationCommand.Create(ApplicationCommandIds.Delete),
                new DeleteParameters(
                    documentContext,
                    new[] { ObjectProvider<Entity>.TryCreate(entity) }));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in removing objects from their domains.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="entities">The entities to remove.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewRemoveMenuItem(IDocumentContext documentContext, IEnumerable<IEntity> entities)
        {
            // Select is deferred, so TryCreate does not run for any entity while the menu item is
            // being built. The multi-entity overload shares its text, automation id, image and
            // Delete command with the single-entity overload, so both appear the same to the user
            // and to UI automation.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_Remove,
                SproutIds.ContextMenu.Remove,
                ImageKeys.Remove,
                ApplicationCommand.Create(ApplicationCommandIds.Delete),
                new DeleteParameters(
                    documentContext,
                    entities.Select(ObjectProvider<Entity>.TryCreate)));
        }

        /// <summary>
        /// Creates a context menu item, which can be easily used to remove selected vertices.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <returns>An instance of a <see cref="ContextMenuItemViewModel"/>.</returns>
        public static ContextMenuItemViewModel NewRemoveVerticesMenuItem(IDocumentContext documentContext)
        {
            // The context is checked up front because it is dereferenced right away to reach the
            // delete component. Without this check, a null context would fail with a less specific
            // exception.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // The vertices to remove come from the delete component's current vertex selection,
            // not from a parameter.
#if OTHER_DOMAIN_VERSION
            var deleteComponent = documentContext.Components().DeleteComponent;
#endif

            // Unlike the generic Remove item, this one uses its own command id,
            // SproutIds.ContextMenu.RemoveVertices, instead of ApplicationCommandIds.Delete, even
            // though it also passes DeleteParameters.
            return new ContextMenuItemViewModel(
                Resources.ContextMenu_RemoveVertices,
                SproutIds.ContextMenu.RemoveVertices,
                ImageKeys.AddRemove,
                ApplicationCommand.Create(SproutIds.ContextMenu.RemoveVertices),
#if OTHER_DOMAIN_VERSION
                new DeleteParameters(
                    documentContext,
                    deleteComponent.VertexSelection.Select(ObjectProvider<Vertex>.TryCreate)));
#else
                CommandParametersFactory.NewRemoveVerticesCommandParameter(documentContext));
#endif
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point back to the automatically
        /// determined GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS
        /// mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewResetGNSSModeMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // In a WPF menu header, a leading underscore marks the next character as the access
            // key, so the first letter of the resource text becomes the keyboard shortcut. Passing
            // a null GNSS mode is how a reset is expressed. It is a different value from
            // ProcessingTool.Auto, which the Auto item sets explicitly.
            return new ContextMenuItemViewModel(
                "_" + Resources.ContextMenuItem_GnssProcessingTool_ResetAuto,
                SproutIds.ContextMenu.ResetAutoGNSSMode,
                ImageKeys.GNSSModeReset,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    mode: null,
                    objectReferences: objectReference));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting all points back to the automatically determined GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewResetAllGNSSModeMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // This item does not use SetGNSSMode. It invokes ResetAllProcessingToolReferences and
            // passes the document context itself as the command parameter, so the passed object
            // references are not part of the parameter.
            return new ContextMenuItemViewModel(
                "_" + Resources.ContextMenuItem_GnssProcessingTool_ResetAllAuto,
                SproutIds.ContextMenu.ResetAllAutoGNSSMode,
                ImageKeys.GNSSAutoMode,
                ApplicationCommand.Create(ApplicationCommandIds.ResetAllProcessingToolReferences),
                documentContext);
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new Road Survey
        /// Report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="technicalPoints">The entities to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewRoadSurveyPointsReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // The report's Name serves both as the automation id and as the report name given to
            // the command parameter, so the two stay in step. The tooltip is set after
            // construction through the object initializer.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.RoadSurveyPointsReport),
                CommandParametersFactory.NewRoadSurveyPointsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    technicalPoints))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in selecting the entity in the document.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="entity">The entity to remove.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewSelectItemMenuItem(IDocumentContext documentContext, object entity)
        {
            // The parameter is a pair with the entity first and the context second. The
            // SelectObject command handler must read it in that order. The entity is typed as
            // object, so any object can be passed here, not only an entity.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_SelectObject,
                ApplicationCommandIds.SelectObject,
                ImageKeys.SelectObject,
                ApplicationCommand.Create(ApplicationCommandIds.SelectObject),
                new Pair<object, IDocumentContext>(entity, documentContext));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point to the [Auto] GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS
        /// mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSetGNSSModeAutoProcessingMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // This item sets ProcessingTool.Auto explicitly. The Reset item passes null instead.
            // This item also has no underscore prefix, so no access key is declared here for its
            // text.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_GnssProcessingTool_Auto,
                SproutIds.ContextMenu.AutoGNSSMode,
                ImageKeys.GNSSAutoMode,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    mode: ProcessingTool.Auto,
                    objectReferences: objectReference));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point to a GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="text">The text of the menu item.</param>
        /// <param name="automationId">The automation id of the menu item.</param>
        /// <param name="imageKey">The image key of the menu item.</param>
        /// <param name="objectReferences">A dictionary containing object references (keys) occurring in the object browser which should be associated with a GNSS mode (values).</param>
        /// <param name="deselectUnusedReferences">true, to deselect references, which are not contained in the dictionary <paramref name="objectReferences" />, otherwise, false.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSetGNSSModeMenuItem(IDocumentContext documentContext, string text, string automationId, string imageKey, Dictionary<IObjectReference, ProcessingTool?> objectReferences, bool deselectUnusedReferences)
        {
            // This overload takes a per-reference mode, including null, instead of one mode for
            // all references. It lets the caller choose the text, automation id and image. The
            // deselect flag controls what happens to references missing from the dictionary.
            return new ContextMenuItemViewModel(
                text,
                automationId,
                imageKey,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    objectReferences,
                    deselectUnusedReferences));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point to a reference GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS
        /// mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSetGNSSModeReferenceMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // Reference, Rover and SPP items share the SetGNSSMode command and differ only in the
            // mode value, text, automation id and image.
            return new ContextMenuItemViewModel(
                "_" + Resources.ContextMenuItem_GnssProcessingTool_Reference,
                SproutIds.ContextMenu.ReferenceGNSSMode,
                ImageKeys.GNSSReferenceMode,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    mode: ProcessingTool.Reference,
                    objectReferences: objectReference));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point to a rover GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSetGNSSModeRoverMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // The underscore prefix gives this item an access key from the first character of its
            // resource text.
            return new ContextMenuItemViewModel(
                "_" + Resources.ContextMenuItem_GnssProcessingTool_Rover,
                SproutIds.ContextMenu.RoverGNSSMode,
                ImageKeys.GNSSRoverMode,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    mode: ProcessingTool.Rover,
                    objectReferences: objectReference));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in setting a point to a SPP GNSS mode.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="objectReference">A collection of object references occurring in the object browser to associate the GNSS
        /// mode with.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSetGNSSModeSPPMenuItem(IDocumentContext documentContext, params IObjectReference[] objectReference)
        {
            // The mode value is the only thing that sets this item's effect apart from the other
            // SetGNSSMode items using the same command.
            return new ContextMenuItemViewModel(
                "_" + Resources.ContextMenuItem_GnssProcessingTool_SPP,
                SproutIds.ContextMenu.SPPGNSSMode,
                ImageKeys.GNSSSPPMode,
                ApplicationCommand.Create(SproutIds.ContextMenu.SetGNSSMode),
                new SetGNSSModeCommandParameter(
                    documentContext,
                    mode: ProcessingTool.SPP,
                    objectReferences: objectReference));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in moving sets of angles in a GRP01.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="entity">The <see cref="TPSInstrumentSetup">TPS instrument setup</see>.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewSetsOfAnglesWizardMenuItem(IDocumentContext documentContext, ITPSInstrumentSetup entity)
        {
            // The setup is wrapped in a one-element array so that it has the same parameter shape
            // as the other setup wizard.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_SetsOfAnglesWizard,
                SproutIds.ContextMenu.SetsOfAnglesWizard,
                ImageKeys.SetsOfAngles,
                ApplicationCommand.Create(ApplicationCommandIds.SetsOfAnglesWizard),
                new TPSInstrumentSetupParameters(
                    documentContext,
                    new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(entity) }));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in running a wizard on a setup.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="tpsInstrumentSetup">The setup instrument to run the wizard on.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewSetupWizardMenuItem(IDocumentContext documentContext, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            // This item shares TPSInstrumentSetupParameters with the sets-of-angles wizard and
            // differs only in the command id, text and image.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_StationWizard,
                SproutIds.ContextMenu.SetupWizard,
                ImageKeys.Wizard,
                ApplicationCommand.Create(ApplicationCommandIds.StationWizard),
                new TPSInstrumentSetupParameters(
                    documentContext,
                    new[] { ObjectProvider<TPSInstrumentSetup>.TryCreate(tpsInstrumentSetup) }));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new Staked Points
        /// Report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="technicalPoints">The entities to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewStakedPointsReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // Like the other report items, Name serves as both the automation id and the report
            // name, and the tooltip comes from the description.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.StakedPointsReport),
                CommandParametersFactory.NewStakedPointsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    technicalPoints))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new Staked Road Points
        /// Report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="technicalPoints">The entities to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewStakedRoadPointsReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // The staked road points report uses its own command id and parameter factory method,
            // but its text, id and tooltip come from the description in the same way.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.StakedRoadPointsReport),
                CommandParametersFactory.NewStakedRoadPointsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    technicalPoints))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a <see cref="ContextMenuItemViewModel"/> to store an AdjustmentResult.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="adjustmentResult">The AdjustmentResult to store.</param>
        /// <returns>A <see cref="ContextMenuItemViewModel"/> instance.</returns>
        public static ContextMenuItemViewModel NewStoreAdjustmentResultMenuItem(IDocumentContext documentContext, IAdjustmentResult adjustmentResult)
        {
            // Only the context is checked here. The adjustment result is passed on as given.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // The command id (AdjustmentProcessingResultStore) is different from the automation id
            // (AdjustmentResultStore).
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_AdjustmentResult_Store,
                SproutIds.ContextMenu.AdjustmentResultStore,
                ImageKeys.AdjustmentResultStore,
                ApplicationCommand.Create(SproutIds.ContextMenu.AdjustmentProcessingResultStore),
                CommandParametersFactory.NewAdjustmentProcessingResultParameters(documentContext, adjustmentResult));
        }

        /// <summary>
        /// Creates a context menu item, which can be used to store <paramref name="mvsProcessingResults"/>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="mvsProcessingResults">The <see cref="IMvsProcessingResult">mvs processing results</see> to store.</param>
        /// <returns>An instance of a <see cref="ContextMenuItemViewModel"/>.</returns>
        public static ContextMenuItemViewModel NewStoreMvsProcessingResultMenuItem(IDocumentContext documentContext, IEnumerable<IMvsProcessingResult> mvsProcessingResults)
        {
            // Both arguments are checked before any part of the menu item is built, so a null
            // fails here and not later when the command runs.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (mvsProcessingResults == null)
            {
                throw new ArgumentNullException(nameof(mvsProcessingResults));
            }

            // The results sequence is passed on as given. It is not enumerated or copied here.
            return new ContextMenuItemViewModel(
                Resources.ContextMenu_MvsProcessingResult_Store,
                SproutIds.ContextMenu.MvsProcessingResultStore,
                ImageKeys.MvsProcessingStore,
                ApplicationCommand.Create(ApplicationCommandIds.MvsProcessingResultStore),
                CommandParametersFactory.NewMvsProcessingResultCommandParameter(documentContext, mvsProcessingResults));
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new Surface
        /// Report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="features">The features to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewSurfaceReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<IFeature> features)
        {
            // Surface reports are built from features rather than technical points, through the
            // features report parameter factory.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.SurfaceReport),
                CommandParametersFactory.NewFeaturesReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    features))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new time
        /// series point based on the supplied <paramref name="documentContext"/>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="references">The references to map with the report.</param>
        /// <param name="technicalPoints">The entities to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewTimeSeriesPointMenuItem(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> references, IEnumerable<ITechnicalPoint> technicalPoints)
        {
            // This is not a report item. Its text, id and tooltip come from fixed resources, not
            // from a ReportDescription. The references and the technical points are passed as
            // separate sequences.
            return new ContextMenuItemViewModel(
                Resources.ContextMenuItem_TimeSeriesPoint,
                SproutIds.TimeSeriesPointId,
                ImageKeys.TimeSeriesPoint,
                ApplicationCommand.Create(ApplicationCommandIds.TimeSeriesPoint),
                CommandParametersFactory.NewTimeSeriesPointParameters(documentContext, references, technicalPoints))
            {
                ToolTip = Resources.ContextMenuItem_TimeSeriesPoint_ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new Time Series
        /// Point Report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="timeSeriesPointResults">The time series point results to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewTimeSeriesPointReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITimeSeriesPointResult> timeSeriesPointResults)
        {
            // Time series point reports take results rather than points. The Name and tooltip are
            // handled the same way as in the other report items.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.TimeSeriesPointReport),
                CommandParametersFactory.NewTimeSeriesPointReportCommandParameters(
                    documentContext,
                    reportDescription.Name,
                    timeSeriesPointResults))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new TPS instrument
        /// setup report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="setups">The instrument setups to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewTPSInstrumentSetupReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITPSInstrumentSetup> setups)
        {
            // Setup reports use the setups report parameter factory with the report Name.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.TPSInstrumentSetupReport),
                CommandParametersFactory.NewSetupsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    setups))
            {
                ToolTip = reportDescription.ToolTip
            };
        }

        /// <summary>
        /// Creates a new <see cref="ContextMenuItemViewModel"/> instance to assist in creating a new TPS measure foresight application report based on the supplied <see cref="ReportDescription">report description</see>.
        /// </summary>
        /// <param name="documentContext">A project context.</param>
        /// <param name="reportDescription">The description of the report to create.</param>
        /// <param name="aplications">The applications to map with the report.</param>
        /// <returns>A context menu item view model.</returns>
        public static ContextMenuItemViewModel NewTPSMeasureForesightApplicationReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IEnumerable<ITPSMeasureForesightApplication> aplications)
        {
            // Foresight application reports pass the applications through the applications report
            // parameter factory.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ImageKeys.GenericReport,
                ApplicationCommand.Create(SproutIds.ContextMenu.TPSMeasureForesightApplicationReport),
                CommandParametersFactory.NewApplicationsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    aplications))
            {
                ToolTip = reportDescription.ToolTip
            };
        }
    }
}
