/*
 * Builds context menu entries for TPS measurement edits, flight, GNSS, image, line, area, level
 * and adjustment reports, level line actions, image linking, image group merging and camera moves,
 * returning one view model per entry or a list for TPS measurements. Two patterns are used: edit
 * entries wrap a DelegateCommand whose lambda calls MultiEditProvider.Instance directly with the
 * captured selection, while the others name an ApplicationCommand created with false as second
 * argument and pair it with a parameter object. Report entries share one shape: label from
 * MenuItemName, identifier from Name, icon "Menu16", tooltip from ToolTip, and parameters from
 * CommandParametersFactory. No state is kept between calls; each call builds new view models,
 * commands and parameter objects.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    #endregion using directives

    public abstract partial class ContextMenuItemFactory
    {
        #region Methods

        /// <summary>
        /// Returns the full set of edit entries for a TPS selection in a fixed order: target
        /// height, reflector type, offsets, target point code, then accuracy if any instrument
        /// measurements are present, then instrument setup, geometrical PPM and atmospheric PPM.
        /// For example, three measurements of which one is a TPSInstrumentMeasurement yield eight
        /// entries; a selection with no instrument measurements yields seven. Every command
        /// captures the same filtered list, so all entries act on the same snapshot of the
        /// selection.
        /// </summary>
        public static IList<Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel> NewEditTPSMeasurementMenuItem(IDocumentContext documentContext,
            IEnumerable<ITPSMeasurement> measurements)
        {
            // OfType keeps only concrete TPSMeasurement objects, so other ITPSMeasurement
            // implementations are dropped without error; ToList enumerates the input once here,
            // and the commands later see this list rather than the caller's sequence.
            List<TPSMeasurement> tpsMeasurements = measurements.OfType<TPSMeasurement>().ToList();
            var newMenuItems = new List<Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel>
                                {
                                    new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_Target_Height, "EditTPSMeasurementTargetHeight", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeHeightOfMeasurementTargetPoints(documentContext, tpsMeasurements))),
                                    new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_Reflector_Type, "EditTPSMeasurementReflectorType", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeReflectorTypeOfMeasurements(documentContext, tpsMeasurements))),
                                    new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_Offsets, "EditTPSMeasurementOffsets", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeOffsetOfMeasurements(documentContext, tpsMeasurements))),
                                    new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Edit_Target_Point_Code, "EditTPSMeasurementTargetPointCode", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.EditTargetAbstractPointCode(documentContext, tpsMeasurements))),
                                };


            // The accuracy edit needs the narrower instrument type, so it gets its own filtered
            // list drawn from the already filtered TPS list.
            var tpsInstrumentMeasurements = tpsMeasurements.OfType<TPSInstrumentMeasurement>().ToList();
            // When no instrument measurement is selected the accuracy entry is left out entirely
            // instead of being shown with an empty target list.
            if (tpsInstrumentMeasurements.Count > 0)
            {
                newMenuItems.Add(new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Edit_Accuracy, "EditTPSMeasurementAccuracy", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.EditTpsMeasurementQuality(documentContext, tpsInstrumentMeasurements))));
            }

            // These three entries are appended after the optional accuracy entry, so their
            // position shifts by one depending on the selection; the two PPM entries use the
            // "Sprout_PPM_32" icon instead of "Edit".
            newMenuItems.Add(new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ChangeTpsInstrumentSetup_DisplayName, "EditTPSInstrumentSetup", "Edit", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeTpsInstrumentSetup(documentContext, tpsMeasurements))));
            newMenuItems.Add(new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_geometrical_PPM, "EditTPSMeasurementGeometricalPPM", "Sprout_PPM_32", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeGeometricalPpmOfMeasurements(documentContext, tpsMeasurements))));
            newMenuItems.Add(new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.TPSInstrumentSetupViewModel_ContextMenu_Edit_Atmospheric_PPM, "EditTPSMeasurementAtmosphericPPM", "Sprout_PPM_32", new DelegateCommand(x => MultiEdits.MultiEditProvider.Instance.ChangeAtmosphericPpmOfMeasurements(documentContext, tpsMeasurements))));

            return newMenuItems;
        }

        /// <summary>
        /// Builds the flight report entry for one image group; reportDescription is dereferenced
        /// without a check, so a null description throws NullReferenceException while the entry is
        /// being built.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewFlightReportMenuItem(IDocumentContext documentContext, ReportDescription reportDescription, IImageGroup imageGroup)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenFlightReport", false),
                                              CommandParametersFactory.NewFlightReportCommandParameter(documentContext,
                                                                                                       reportDescription.Name,
                                                                                                       imageGroup)){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Opens the georeferencing wizard for one image; the explicit cast to Image throws
        /// InvalidCastException at build time if the IImage is some other implementation, while a
        /// null image passes through the cast as null.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGeoreferencingWizardMenuItem(IDocumentContext documentContext, IImage image)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Georef_SRCtrl_CRCtrl_Wizard,
                                              "ContextMenu_Georef_SRCtrl_CRCtrl_Wizard",
                                              "GeoreferencingWizard16",
                                              ApplicationCommand.Create("OpenGeoreferencingWizard", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ImageParameters(documentContext, (Image)image));
        }

        /// <summary>
        /// Report entry for GNSS baselines; the measurements sequence goes to the parameter factory
        /// as received, together with the report name so the command can pick the report.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSBaselinesReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IGNSSMeasurement> measurements)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenGNSSBaselineReport", false),
                                              CommandParametersFactory.NewMeasurementsReportCommandParameter(documentContext, reportDescription.Name, measurements)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Report entry for GNSS intervals, built in the same shape as the other report entries but
        /// with the "OpenGNSSIntervalReport" command and interval parameters.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSIntervalsReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IGNSSInterval> gnssIntervals)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenGNSSIntervalReport", false),
                                              CommandParametersFactory.NewGNSSIntervalsReportCommandParameter(documentContext, reportDescription.Name, gnssIntervals)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Report entry for GNSS plannings; only the command name and the parameter factory call
        /// differ from the neighbouring report builders.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSPlanningsReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IGNSSPlanning> gnssPlannings)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenGNSSPlanningReport", false),
                                              CommandParametersFactory.NewGNSSPlanningsReportCommandParameter(documentContext, reportDescription.Name, gnssPlannings)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// This overload and the next share the "GNSS_GNSSProcessingReport" command and differ only
        /// in where the reported items come from: here from domain item view models, there from
        /// GNSS positions, each routed to the matching factory overload.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSProcessingReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IDomainItemViewModel> domainItemViewModels)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("GNSS_GNSSProcessingReport", false),
                                              CommandParametersFactory.NewGNSSProcessingReportCommandParameters(documentContext, reportDescription.Name, gnssProcessingResult, domainItemViewModels)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Overload for a selection made of GNSS positions; overload resolution on the fourth
        /// argument's type decides which parameter builder is used.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSProcessingReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IGNSSPosition> gnssPositions)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("GNSS_GNSSProcessingReport", false),
                                              CommandParametersFactory.NewGNSSProcessingReportCommandParameters(documentContext, reportDescription.Name, gnssProcessingResult, gnssPositions)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Baselines variant of the processing report, using its own
        /// "GNSS_GNSSProcessingBaselinesReport" command and a separate parameter builder fed the
        /// same inputs as the view model overload above.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewGNSSProcessingBaselinesReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IGNSSProcessingResult gnssProcessingResult,
            IEnumerable<IDomainItemViewModel> domainItemViewModels)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("GNSS_GNSSProcessingBaselinesReport", false),
                                              CommandParametersFactory.NewGNSSProcessingBaselinesReportCommandParameters(documentContext, reportDescription.Name, gnssProcessingResult, domainItemViewModels)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Report entry for image points, fed with technical points and bound to "OpenImageReport".
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewImagePointsReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<ITechnicalPoint> technicalPoints)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenImageReport", false),
                                              CommandParametersFactory.NewImagePointsReportCommandParameter(documentContext, reportDescription.Name, technicalPoints)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Wraps a single level application into a one-element list so it can reuse the same
        /// quality-change action as the multi-selection builder below.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLevelApplicationQualityMenuItem(IDocumentContext documentContext,
            ILevelLineApplication levelApplication)
        {
            // The `as` cast yields null when the application is not a LevelLineApplication, so in
            // that case the list holds one null element rather than being empty.
            var detectMoutedStdRangesCommand = new DelegateCommand(CreateChangeLevelApplicationQualityAction(new List<LevelLineApplication>(1) { levelApplication as LevelLineApplication }, documentContext));

            // Shares the "EditStdRanges" identifier with the multi-selection entry but shows the
            // detect-ranges label instead of the edit-standard-deviation one.
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_DetectMountedStandardDeviationRanges, "EditStdRanges", "Edit", detectMoutedStdRangesCommand);
        }

        /// <summary>
        /// Report entry for level applications; the applications sequence is handed to the
        /// parameter factory unchanged along with the report name.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLevelApplicationReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IApplication> applications)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                                                                reportDescription.Name,
                                                                                "Menu16",
                                                                                ApplicationCommand.Create("OpenLevelApplicationsReport", false),
                                                                                CommandParametersFactory.NewApplicationsReportCommandParameter(documentContext, reportDescription.Name, applications))
                   {
                       ToolTip = reportDescription.ToolTip
                   };
        }

        /// <summary>
        /// Opens the level line wizard for one application; the same text "MarkLevelLines" serves
        /// as entry identifier and command name, and the application goes in through
        /// ObjectProvider.TryCreate inside a one-element array.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLevelLineProcessingWizardMenuItem(IDocumentContext documentContext, ILevelLineApplication levelLineApplication)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_Level_Line_Wizard,
                                              "MarkLevelLines",
                                              "Edit",
                                              ApplicationCommand.Create("MarkLevelLines", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.LevelLineApplicationParameters(documentContext,
                                                  new ObjectProvider<LevelLineApplication>[]{ObjectProvider<LevelLineApplication>.TryCreate(levelLineApplication)}));
        }

        /// <summary>
        /// Single-application overload of the reverse entry; it builds a one-element provider array
        /// so the parameters type matches the multi-selection overload.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLevelLineReverseMenuItem(IDocumentContext documentContext, ILevelLineApplication levelLineApplication)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_ReverseLevelLine,
                                              "ReverseLevelLine",
                                              "RightArrow",
                                              ApplicationCommand.Create("ReverseLevelLine", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.LevelLineApplicationParameters(documentContext,
                                                  new ObjectProvider<LevelLineApplication>[]{ObjectProvider<LevelLineApplication>.TryCreate(levelLineApplication)}));
        }

        /// <summary>
        /// Multi-selection overload; Select is lazy, so TryCreate runs on each application only
        /// when the parameters object enumerates the sequence, not while the entry is built.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLevelLineReverseMenuItem(IDocumentContext documentContext, IEnumerable<ILevelLineApplication> levelLineApplications)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_ReverseLevelLine,
                                              "ReverseLevelLine",
                                              "RightArrow",
                                              ApplicationCommand.Create("ReverseLevelLine", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.LevelLineApplicationParameters(documentContext,
                                                  levelLineApplications.Select(ObjectProvider<LevelLineApplication>.TryCreate)));
        }

        /// <summary>
        /// Report entry for lines and areas, fed with the selected features and bound to
        /// "OpenLineAreaReport".
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLineAreaReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IEnumerable<IFeature> features)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("OpenLineAreaReport", false),
                                              CommandParametersFactory.NewFeaturesReportCommandParameter(documentContext, reportDescription.Name, features)
                                              ){ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// This builder and the next produce the same identifier, icon, command and parameters and
        /// differ only in the label resource, so the dialog cannot tell which of the two entries
        /// opened it.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLinkToLinesAndAreasImageMenuItem(IDocumentContext documentContext, IImage image)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_LinksToRecorderImages,
                                              "ShowLinkToImageDialog",
                                              "Camera16",
                                              ApplicationCommand.Create("ShowLinkToImageDialog", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ImageParameters(documentContext, (Image)image));
        }

        /// <summary>
        /// Point variant of the link-to-image entry; the same Image cast applies, so a non-Image
        /// implementation throws while the entry is built.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLinkToPointImageMenuItem(IDocumentContext documentContext, IImage image)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_LinkToRecorderImages,
                                              "ShowLinkToImageDialog",
                                              "Camera16",
                                              ApplicationCommand.Create("ShowLinkToImageDialog", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.ImageParameters(documentContext, (Image)image));
        }

        /// <summary>
        /// Report entry for a single adjustment result; documentContext and adjustmentResult are
        /// checked first and throw ArgumentNullException, while reportDescription is used without a
        /// check.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewLoopsAdjustmentReportMenuItem(IDocumentContext documentContext,
            ReportDescription reportDescription,
            IAdjustmentResult adjustmentResult)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            if (adjustmentResult == null)
                throw new ArgumentNullException("adjustmentResult");

            var adjustmentResults = new List<IAdjustmentResult> { adjustmentResult };
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(reportDescription.MenuItemName,
                                              reportDescription.Name,
                                              "Menu16",
                                              ApplicationCommand.Create("ShowAdjustmentReport", false),
                                              CommandParametersFactory.NewAdjustmentReportCommandParameter(documentContext, reportDescription.Name, adjustmentResult))
                   {ToolTip = reportDescription.ToolTip};
        }

        /// <summary>
        /// Builds one merge entry labelled after the target image group; the target and the other
        /// groups are each wrapped by ObjectProvider.TryCreate, with the group list projected
        /// lazily.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewMergeImageGroupsMenuItem(IDocumentContext documentContext,
            IImageGroup targetImageGroup,
            IEnumerable<IImageGroup> imageGroups)
        {
            // The representation is taken once under the document's current perspective and reused
            // for both label and identifier, so both always carry the same text; a label "Set A"
            // gives the identifier "Merge - Set A".
            EntityRepresentation targetRepresentation = targetImageGroup.Representation(documentContext.Perspective);

            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(targetRepresentation.Label,
                                              "Merge - " + targetRepresentation.Label,
                                              "Merge image sets",
                                              ApplicationCommand.Create("MergeImageGroups", false),
                                              new Alrinor.Sprout.Windows.Components.Contracts.CommandParameters.MergeImageGroupsParameters(
                                                      documentContext,
                                                      ObjectProvider<IImageGroup>.TryCreate(targetImageGroup),
                                                      imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate)));
        }

        /// <summary>
        /// Needs no document context: the entity itself is the command parameter, so the handler
        /// gets whatever entity object the caller passed in.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewMoveCameraHereMenuItem(IEntity entity)
        {
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_MoveCameraHere,
                "MoveCameraHere",
                "Sprout_Edit2_32",
                ApplicationCommand.Create("MoveCameraHere", false),
                entity);
        }


        /// <summary>
        /// Multi-selection counterpart of the quality entry; the caller's collection goes to the
        /// action builder as received, without the single-item wrapping or `as` cast used above.
        /// </summary>
        public static Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel NewMultiLevelApplicationQualityMenuItem(IDocumentContext documentContext,
            ICollection<LevelLineApplication> levelApplications)
        {
            var detectMoutedStdRangesCommand = new DelegateCommand(CreateChangeLevelApplicationQualityAction(levelApplications, documentContext));

            // Same "EditStdRanges" identifier and "Edit" icon as the single-item entry, but with
            // the edit-standard-deviation label.
            return new Alrinor.Sprout.Windows.ViewModels.ContextMenuItemViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenuItem_EditStandardDeviation, "EditStdRanges", "Edit", detectMoutedStdRangesCommand);
        }
        #endregion Methods
    }
}
