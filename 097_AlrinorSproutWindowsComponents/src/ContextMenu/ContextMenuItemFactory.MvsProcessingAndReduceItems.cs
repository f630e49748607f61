using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Contains methods for creation of context menu items.
    /// </summary>
    public abstract partial class ContextMenuItemFactory
    {
        #region Public Methods

        /// <summary>
        /// Creates bundle adjustment context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingBundleAdjustmentMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // All StartMvsProcessing entries share one command, and only the MvsProcessingTask in
            // the parameter tells the handler which step to run. Passing the wrong task here
            // starts a different processing step under this label.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_BundleAdjustment,
                ApplicationCommand.Names.StartMvsProcessing,
                ApplicationCommand.Tooltips.StartMvsProcessing_BundleAdjustment,
                ApplicationCommand.Create(ApplicationCommand.Names.StartMvsProcessing),
                CommandParametersFactory.NewMvsProcessingCommandParameter(documentContext, imageGroups, MvsProcessingTask.BundleAdjustment));
        }

        /// <summary>
        /// Creates create orthophoto context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingCreateOrthophotoMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // Runs the orthophoto task, while its label refers to both the DSM and the orthophoto.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_DSMAndOrthophoto,
                ApplicationCommand.Names.StartMvsProcessing,
                ApplicationCommand.Tooltips.StartMvsProcessing_CreateOrthophoto,
                ApplicationCommand.Create(ApplicationCommand.Names.StartMvsProcessing),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups,
                    MvsProcessingTask.CreateOrthophoto));
        }
        
        /// <summary>
        /// Creates dense reconstruction context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingDenseReconstructionMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // The dense point cloud creation entry maps to the DenseReconstruction task.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_DensePointCloud,
                ApplicationCommand.Names.StartMvsProcessing,
                ApplicationCommand.Tooltips.StartMvsProcessing_DensePointCloudCreation,
                ApplicationCommand.Create(ApplicationCommand.Names.StartMvsProcessing),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups,
                    MvsProcessingTask.DenseReconstruction));
        }
        
        /// <summary>
        /// Creates dense reconstruction filtering context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingFilterDensePointCloudMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // The filtering entry maps to the DenseReconstructionFiltering task, not to
            // DenseReconstruction.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_FilterDensePointCloud,
                ApplicationCommand.Names.StartMvsProcessing,
                ApplicationCommand.Tooltips.StartMvsProcessing_DensePointCloudFiltering,
                ApplicationCommand.Create(ApplicationCommand.Names.StartMvsProcessing),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups,
                    MvsProcessingTask.FilterDensePointCloud));
        }
        
        /// <summary>
        /// Creates marking ground control points context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingMarkGroundControlPointsMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // Carries no MvsProcessingTask because this entry runs its own command rather than
            // StartMvsProcessing.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_MarkGroundControlPoints,
                ApplicationCommand.Names.HandleMarkedGroundControlPoints,
                ApplicationCommand.Tooltips.HandleMarkedGroundControlPoints,
                ApplicationCommand.Create(ApplicationCommand.Names.HandleMarkedGroundControlPoints),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups));
        }
        
        /// <summary>
        /// Creates remove orientation context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingRemoveOrientationMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // Unlike the processing entries, this passes a Strings value in the tooltip slot
            // rather than a Tooltips value. It carries no processing task.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_RemoveOrientation,
                ApplicationCommand.Names.RemoveRelativeOrientation,
                ApplicationCommand.Strings.RemoveRelativeOrientation,
                ApplicationCommand.Create(ApplicationCommand.Names.RemoveRelativeOrientation),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups));
        }
        
        /// <summary>
        /// Creates a report context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="reportDescription">A report description.</param>
        /// <param name="mvsProcessingResults">List of MVS processing results.</param>
        public static ContextMenuItemViewModel NewMvsProcessingReportMenuItem(
            IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IMvsProcessingResult> mvsProcessingResults)
        {
            // Unlike the other processing entries, this one does not check its arguments, so a
            // null reportDescription throws NullReferenceException rather than
            // ArgumentNullException. The report name serves both as the command name and as the
            // report key inside the parameters, and both must stay equal so the report that opens
            // matches the entry that was clicked. The tooltip is set after construction, so it
            // replaces whatever the constructor put in place from the shared processing result
            // string.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ApplicationCommand.Strings.ShowProcessingResult,
                ApplicationCommand.Create("OpenMvsProcessingReport"),
                CommandParametersFactory.NewMvsProcessingReportCommandParameters(
                    documentContext,
                    reportDescription.Name,
                    mvsProcessingResults))
            {
                ToolTip = reportDescription.ToolTip
            };
        }
        
        /// <summary>
        /// Creates image orientation context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingSfMMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // The orientation entry maps to the OrientateImages task.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_Orientate,
                ApplicationCommand.Names.StartMvsProcessing,
                ApplicationCommand.Tooltips.StartMvsProcessing_OrientateImages,
                ApplicationCommand.Create(ApplicationCommand.Names.StartMvsProcessing),
                CommandParametersFactory.NewMvsProcessingCommandParameter(
                    documentContext,
                    imageGroups,
                    MvsProcessingTask.Orientation));
        }

        /// <summary>
        /// Creates summary report context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="imageGroups">A list of image groups.</param>
        public static ContextMenuItemViewModel NewMvsProcessingSummaryReportMenuItem(IDocumentContext documentContext, IEnumerable<IImageGroup> imageGroups)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (imageGroups == null)
                throw new ArgumentNullException("imageGroups");

            // The summary report name is fixed instead of taken from a report description, and the
            // image groups are handed to the report rather than processing results. The same
            // constant names the command and picks the report, so both must change together.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessing_SummaryReport,
                ReportCategories.MvsProcessingSummaryReport,
                ApplicationCommand.Strings.ShowProcessingResult,
                ApplicationCommand.Create("OpenMvsProcessingReport"),
                CommandParametersFactory.NewMvsProcessingReportCommandParameters(
                    documentContext,
                    ReportCategories.MvsProcessingSummaryReport,
                    imageGroups));
        }

        /// <summary>
        /// Creates a report context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="reportDescription">A report description.</param>
        /// <param name="adjustmentResult">A adjustment result.</param>
        public static ContextMenuItemViewModel NewNetworkAdjustmentReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IAdjustmentResult adjustmentResult)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (adjustmentResult == null)
                throw new ArgumentNullException("adjustmentResult");

            // reportDescription is not null-checked, even though documentContext and
            // adjustmentResult are, so a null description fails on MenuItemName instead. The
            // tooltip is applied through SetContextMenuToolTip rather than an object initializer.
            ContextMenuItemViewModel contextMenuItemViewModel =  new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ApplicationCommand.Strings.ShowNetworkAdjustmentResult,
                ApplicationCommand.Create("OpenNetworkAdjustmentReport"),
                CommandParametersFactory.NewAdjustmentReportCommandParameter(documentContext, reportDescription.Name, adjustmentResult));
            // The tooltip from the report description is applied after the entry is built,
            // replacing the one the constructor set.
            SetContextMenuToolTip(contextMenuItemViewModel, reportDescription.ToolTip);

            return contextMenuItemViewModel;
        }

        /// <summary>
		/// Creates open audit log entry context menu item.
		/// </summary>
		/// <param name="auditLogEntry">Audit log entry which containing the document to open.</param>
		public static ContextMenuItemViewModel NewOpenAuditLogEntryMenuItem(IArchiveAuditLogEntry auditLogEntry)
        {
            // The audit log entry itself is the command parameter and is not null-checked here, so
            // whatever is passed in goes to the OpenDocument handler unchanged.
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_OpenDocument, ApplicationCommand.Names.OpenDocument, ApplicationCommand.Strings.OpenDocument, ApplicationCommand.Create(ApplicationCommand.Names.OpenDocument), auditLogEntry);
        }

        /// <summary>
		/// Creates save report as context menu item.
		/// </summary>
		/// <param name="auditLogEntries">Selected audit log entries.</param>
		/// <param name="documentContext">A document context.</param>
		public static ContextMenuItemViewModel NewSaveReportAsMenuItem(
            IEnumerable<IArchiveAuditLogEntry> auditLogEntries,
            IDocumentContext documentContext)
        {
            // Reuses the grid configuration Save As label. The constructor for the parameters
            // takes the document context first, which is the reverse of this method's own argument
            // order.
            return new ContextMenuItemViewModel(
                                   Properties.Resources.GridConfigurationComponent_SaveAs,
                                   ApplicationCommand.Names.SaveReportAs,
                                   ApplicationCommand.Strings.SaveReportAs,
                                   ApplicationCommand.Create(ApplicationCommand.Names.SaveReportAs),
                                   new SaveReportAsCommandParameters(documentContext, auditLogEntries));
        }

        /// <summary>
        /// Creates open containing folder context menu item.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public static ContextMenuItemViewModel NewOpenContainingFolderMenuItem(IDataSource dataSource)
        {
            // Both open folder overloads share the OpenFolder command and differ only in the type
            // of object passed as its parameter.
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_OpenFolder, ApplicationCommand.Names.OpenFolder, ApplicationCommand.Strings.OpenFolder, ApplicationCommand.Create(ApplicationCommand.Names.OpenFolder), dataSource);
        }

        /// <summary>
        /// Creates open containing folder context menu item.
        /// </summary>
        /// <param name="archiveAuditLogEntry">The archive audit log entry.</param>
        public static ContextMenuItemViewModel NewOpenContainingFolderMenuItem(IArchiveAuditLogEntry archiveAuditLogEntry)
        {
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_OpenFolder, ApplicationCommand.Names.OpenFolder, ApplicationCommand.Strings.OpenFolder, ApplicationCommand.Create(ApplicationCommand.Names.OpenFolder), archiveAuditLogEntry);
        }

        /// <summary>
        /// Creates open containing folder context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="mvsProcessingResult">The mvs processing result to open containing folder for.</param>
        public static ContextMenuItemViewModel NewOpenMvsProcessingResultContainingFolder(IDocumentContext documentContext, IMvsProcessingResult mvsProcessingResult)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (mvsProcessingResult == null)
                throw new ArgumentNullException("mvsProcessingResult");

            // Rather than passing the result object itself, this builds a file object source from
            // the context and the result, which is what the OpenFolder command receives.
            return new ContextMenuItemViewModel(
                Properties.Resources.ContextMenu_MvsProcessingResult_OpenContainingFolder,
                ApplicationCommand.Names.OpenFolder,
                ApplicationCommand.Strings.OpenFolder,
                ApplicationCommand.Create(ApplicationCommand.Names.OpenFolder),
                CommandParametersFactory.NewMvsProcessingResultCommandParameter(documentContext, new[] { mvsProcessingResult }));
        }
        
        /// <summary>
        /// Creates report context menu item for a list of technical points.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="reportDescription">A report description.</param>
        /// <param name="technicalPoints">A list of technical points.</param>
        public static ContextMenuItemViewModel NewPointsReportMenuItem(
            IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable <ITechnicalPoint> technicalPoints)
        {
            // Same pattern as the processing report entry, with technical points as the subject.
            // No argument is checked, and the report name is passed twice so the entry and the
            // report that opens stay matched.
            return new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ApplicationCommand.Strings.ShowProcessingResult,
                ApplicationCommand.Create("OpenPointsReport"),
                CommandParametersFactory.NewPointsReportCommandParameter(
                    documentContext,
                    reportDescription.Name,
                    technicalPoints))
            {
                ToolTip = reportDescription.ToolTip
            };
        }
        
        /// <summary>
        /// Creates a preanalysis report context menu item.
        /// </summary>
        /// <param name="documentContext">A document context.</param>
        /// <param name="reportDescription">A report description.</param>
        /// <param name="adjustmentResult">A adjustment result.</param>
        public static ContextMenuItemViewModel NewPreAnalysisAdjustmentReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IAdjustmentResult adjustmentResult)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (adjustmentResult == null)
                throw new ArgumentNullException("adjustmentResult");

            // Same shape as the network adjustment report entry, but the command parameters come
            // from the preanalysis factory and the tooltip string is the preanalysis one. Both
            // entries open through the adjustment report command registered for their kind of result.
            var result = new ContextMenuItemViewModel(
                reportDescription.MenuItemName,
                reportDescription.Name,
                ApplicationCommand.Strings.ShowPreAnalysisResult,
                ApplicationCommand.Create("OpenPreAnalysisAdjustmentReport"),
                CommandParametersFactory.NewAdjustmentReportCommandParameter(documentContext, reportDescription.Name, adjustmentResult));
            SetContextMenuToolTip(result, reportDescription.ToolTip);

            return result;
        }

        /// <summary>
		/// Creates reduce cloud with ReduceByCount filter kind context menu item.
		/// </summary>
		/// <param name="documentContext">Current document context.</param>
		public static ContextMenuItemViewModel NewReduceScansByCountMenuItem(IDocumentContext documentContext)
        {
            // All three reduce entries share the ReduceClouds command, and the
            // ReduceScanMethodKind in the parameter selects how points are dropped. Each one sets
            // its own tooltip after construction.
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Reduce, ApplicationCommand.Names.ReduceClouds, ApplicationCommand.Strings.ReduceClouds, ApplicationCommand.Create(ApplicationCommand.Names.ReduceClouds), new ReduceCloudsCommandParameter(documentContext, ReduceScanMethodKind.ByCount))
            {
                ToolTip = Properties.Resources.ReduceClouds_ByCount_Tooltip
            };
        }

        /// <summary>
        /// Creates reduce cloud with ReduceByDistance filter kind context menu item.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        public static ContextMenuItemViewModel NewReduceScansByDistanceMenuItem(IDocumentContext documentContext)
        {
            // Uses the distance method, and its label comes from a factory-named resource instead
            // of a ContextMenu one.
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenuItemFactory_NewReduceScansByDistanceMenuItem, ApplicationCommand.Names.ReduceClouds, ApplicationCommand.Strings.ReduceClouds, ApplicationCommand.Create(ApplicationCommand.Names.ReduceClouds), new ReduceCloudsCommandParameter(documentContext, ReduceScanMethodKind.ByDistance))
            {
                ToolTip = Properties.Resources.ReduceClouds_ByDistance_Tooltip
            };
        }

        /// <summary>
        /// Creates reduce cloud with ReduceByPercentage filter kind context menu item.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        public static ContextMenuItemViewModel NewReduceScansByPercentageMenuItem(IDocumentContext documentContext)
        {
            // The percentage entry maps to the ByPercent kind.
            return new ContextMenuItemViewModel(Properties.Resources.ContextMenu_Reduce_Percentage, ApplicationCommand.Names.ReduceClouds, ApplicationCommand.Strings.ReduceClouds, ApplicationCommand.Create(ApplicationCommand.Names.ReduceClouds), new ReduceCloudsCommandParameter(documentContext, ReduceScanMethodKind.ByPercentage))
            {
                ToolTip = Properties.Resources.ReduceClouds_ByPercentage_Tooltip
            };
        }

        /// <summary>
        /// Creates remove from image group context menu item for an image.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        /// <param name="imageGroup">An image group.</param>
        /// <param name="image">An image.</param>
        public static ContextMenuItemViewModel NewRemoveFromImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IImage image)
        {
            // Wraps the single image in a one-element array so the list overload builds the entry.
            // A null image becomes an array holding one null item, not a null list.
            return NewRemoveFromImageGroupMenuItem(
                documentContext,
                imageGroup,
                new [] { image });
        }
        
        /// <summary>
        /// Creates remove from image group context menu item for a tps instrument setup.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        /// <param name="imageGroup">An image group.</param>
        /// <param name="tpsInstrumentSetup">A tps instrument setup.</param>
        public static ContextMenuItemViewModel NewRemoveFromImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            // Wraps the single setup in a one-element array so the list overload does the work.
            // Keep the array typed as setups, otherwise overload resolution could pick the image
            // list overload instead.
            return NewRemoveFromImageGroupMenuItem(
                documentContext,
                imageGroup,
                new [] { tpsInstrumentSetup });
        }
        
        /// <summary>
        /// Creates remove from image group context menu item for a list of tps instrument setups.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        /// <param name="imageGroup">An image group.</param>
        /// <param name="tpsInstrumentSetups">A list of tpsInstrumentSetups.</param>
        public static ContextMenuItemViewModel NewRemoveFromImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IEnumerable<ITPSInstrumentSetup> tpsInstrumentSetups)
        {
            // Builds one menu entry for the whole group, titled and iconed with the group's own
            // representation label and image key rather than a resource string. The group goes in
            // as the image group and the setups as the instrument setup list, with the image slot
            // left null, so the command removes only instrument setups. A null setup list passes
            // through as null rather than as an empty sequence. The setups are converted lazily by
            // Select, so each provider is created only when the command enumerates the parameter.
            // imageGroup is not checked for null here and is dereferenced at once.
            EntityRepresentation representation = imageGroup.Representation();

            return new ContextMenuItemViewModel(
                representation.Label,
                representation.Label,
                representation.ImageKey,
                ApplicationCommand.Create(ApplicationCommand.Names.RemoveFromImageGroup),
                new ImageGroupParameters(
                    ObjectProvider<ImageGroup>.TryCreate(imageGroup),
                    null,
                    tpsInstrumentSetups != null ? tpsInstrumentSetups.Select(ObjectProvider<TPSInstrumentSetup>.TryCreate) : null,
                    documentContext));
        }

        /// <summary>
        /// Creates remove from image group context menu item for a list of images.
        /// </summary>
        /// <param name="documentContext">Current document context.</param>
        /// <param name="imageGroup">An image group.</param>
        /// <param name="images">A list of images.</param>
        public static ContextMenuItemViewModel NewRemoveFromImageGroupMenuItem(IDocumentContext documentContext, IImageGroup imageGroup, IEnumerable<IImage> images)
        {
            // Mirror of the instrument setup overload: the images fill the second slot and the
            // setup slot is null, so the command removes only images. A null image list stays
            // null, and the images are wrapped lazily through Select when the command parameter is
            // enumerated. The label doubles as the command name and the image key stands where
            // other entries pass a tooltip string, so this entry has no separate tooltip.
            EntityRepresentation representation = imageGroup.Representation();

            return new ContextMenuItemViewModel(
                representation.Label,
                representation.Label,
                representation.ImageKey,
                ApplicationCommand.Create(ApplicationCommand.Names.RemoveFromImageGroup),
                new ImageGroupParameters(
                    ObjectProvider<ImageGroup>.TryCreate(imageGroup),
                    images != null ? images.Select(ObjectProvider<Image>.TryCreate) : null,
                    null,
                    documentContext));
        }
        #endregion
    }
}
