/*
 * Registers the adjustment commands and turns each command into an action on the shared window
 * manager. Initialize pairs every DelegateCommand with a private handler and registers it through
 * a CommandRegistryBuilder. It then registers two older-style views that read commands back from
 * CommandRegistry.Instance by ID, so the NTD lookup depends on the registration made earlier in
 * the same method. Each handler reads the window manager's state: which fragment is active, the
 * active project and point, and the project dimension. From that it picks a line type, a point
 * role or flag options, and hands the work back to the window manager. The menu-update helpers
 * enable or disable tool and weighting-strategy menu items from the referencing case and the
 * license check.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Persistence.Settings;
using System.Linq;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Resources;
using System.Windows;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.License;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Reporting;
using Alrinor.Sprout.Windows.Dom;
using Alrinor.Sprout.Windows.Adjustment;
using Alrinor.Sprout.Windows.Common;
using Alrinor.Sprout.Windows.Interactivity.Behaviors.InCanvasToolbox;
using Alrinor.Sprout.Extensions.Commanding;
using Alrinor.Sprout.Extensions.Commanding.Registration.Builder;
using Alrinor.Sprout.Windows.Common.ViewModels;
using Caliburn.Micro;
using System.Globalization;

#endregion

namespace Alrinor.Sprout.Windows.Adjustment
{
    /// <summary>
    ///     Represents the adjustment module of Sprout.
    /// </summary>
    [SproutModule("Alrinor.Sprout.Windows.Adjustment")]
    [ModuleCompositionLayer(CompositionLayer.ApplicationElements)]
    public sealed class Module : ISproutModule
    {
        #region Commands

        /// <summary>
        /// Backing field of the dispatch call command.
        /// </summary>
        private DelegateCommand dispatchCallCommand;

        /// <summary>
        /// Backing field of the add point command.
        /// </summary>
        private DelegateCommand addPointCommand;

        /// <summary>
        /// Backing field of the add terrestrial distance command.
        /// </summary>
        private DelegateCommand addTerrestrialDistanceCommand;

        /// <summary>
        /// Backing field of the add ADA command.
        /// </summary>
        private DelegateCommand addAdaCommand;

        /// <summary>
        /// Backing field of the add ADDS command.
        /// </summary>
        private DelegateCommand addAddsCommand;

        /// <summary>
        /// Backing field of the add fixed azimuth command.
        /// </summary>
        private DelegateCommand addFixedAzimuthCommand;

        /// <summary>
        /// Backing field of the add ADVS command.
        /// </summary>
        private DelegateCommand addAdvsCommand;

        /// <summary>
        /// Backing field of the add INA command.
        /// </summary>
        private DelegateCommand addInaCommand;

        /// <summary>
        /// Backing field of the edit INA ANA command.
        /// </summary>
        private DelegateCommand editInaAnaCommand;

        /// <summary>
        /// Backing field of the edit ADA ANA command.
        /// </summary>
        private DelegateCommand editAdaAnaCommand;


        /// <summary>
        /// Window manager that every handler and menu helper goes through for fragment state, the
        /// active project and point, and the Handle* calls.
        /// </summary>
        private ISproutWindowManager SproutWindowManager
        {
            get
            {
                // Nothing is cached here, so each access returns whatever window manager
                // UIFrameworkServices.Instance holds at that moment.
                return UIFrameworkServices.Instance.WindowManager;
            }
        }
        #endregion Commands

        #region ISproutModule members

        /// <summary>
        ///     Performs initialization work.
        /// </summary>
        public void Initialize()
        {
            #region Inject CommandRegistry

            // One builder wraps the command registry singleton and the UI framework services, and
            // every RegisterCommandForViewA call below goes through it.
            CommandRegistryBuilder builder = new CommandRegistryBuilder(CommandRegistry.Instance, UIFrameworkServices.Instance);

            // Dispatcher dialog
            this.dispatchCallCommand = new DelegateCommand("CmdCommandsDispCall", this.HandleDispatchCall, DelegateCommand.RegCommandsKeyGesCommandsDispCall);
            // This is the only registration here that uses MenuId.Commands,
            // UIComposition.GroupCommands and a trailing true; the others use MenuId.Main and 0.
            builder.RegisterCommandForViewA(this.dispatchCallCommand, MenuId.Commands, CommandRegistryID.COMMANDS_DISP_CALL,
                ControlType.RibbonButton, RawIcons.Adjustment.ScreenSlack, "/Images/RawIconCodes/LargeIcons/24/ProjectAttributes.Backdrop.png", UIComposition.GroupCommands, true);

            // Add Point
            this.addPointCommand = new DelegateCommand("CmdEditAddPointX", this.HandleAddPoint, DelegateCommand.RegCommandsKeyGesEditAddPoint);
            // Each registration pairs a command field with its registry ID, the small RawIcons
            // entry and a large icon resource path.
            builder.RegisterCommandForViewA(this.addPointCommand, MenuId.Main, CommandRegistryID.EDIT_ADD_POINT, ControlType.RibbonButton,
                RawIcons.Application.ScreenSlack_PointCommonAdd, "/Images/RawIconCodes/LargeIcons/24/ScreenSlack.PointCommon.Add.png", 0);

            // New terrestrial distance
            this.addTerrestrialDistanceCommand = new DelegateCommand("CmdEditAddNTDLine", this.HandleAddTerrestrialDistance, DelegateCommand.RegCommandsKeyGesEditAddNTDLine);
            // This registers EDIT_ADD_NTD_LINE, which the old-style NTD registration further down
            // fetches from CommandRegistry.Instance, so it must come before that lookup.
            builder.RegisterCommandForViewA(this.addTerrestrialDistanceCommand, MenuId.Main, CommandRegistryID.EDIT_ADD_NTD_LINE, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack, "/Images/RawIconCodes/LargeIcons/24/ScreenSlack.PointAdjustment.NTD.png", 0);

            // CmdToolAddADA
            this.addAdaCommand = new DelegateCommand("CmdToolAddADA", this.HandleAddAda, DelegateCommand.RegCommandsKeyGesToolAddADA);
            // ADA, INA, edit INA ANA and edit ADA ANA all register the same small icon and the
            // same large ADA line icon path.
            builder.RegisterCommandForViewA(this.addAdaCommand, MenuId.Main, CommandRegistryID.TOOL_ADA, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack_TerrestrialLine, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADALine24x.png", 0);

            // CmdToolAddADDS
            this.addAddsCommand = new DelegateCommand("CmdToolAddADDS", this.HandleAddAdds, DelegateCommand.RegCommandsKeyGesToolAddADDS);
            // ADDS, like ADVS, has a handler that acts only in the connect lines fragment.
            builder.RegisterCommandForViewA(this.addAddsCommand, MenuId.Main, CommandRegistryID.TOOL_ADD_ADDS, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADDSLine24x.png", 0);

            // Fixed azimuth
            this.addFixedAzimuthCommand = new DelegateCommand("CmdEditAddFixedAzimuth", this.HandleAddFixedAzimuth, DelegateCommand.RegCommandsKeyGesEditAddFixedAzimuth);
            // The fixed azimuth handler acts in every fragment, unlike the ADA-family commands.
            builder.RegisterCommandForViewA(this.addFixedAzimuthCommand, MenuId.Main, CommandRegistryID.EDIT_ADD_FIXED_AZIMUTH, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack_PointFixedAzimuth, "/Images/RawIconCodes/LargeIcons/24/ScreenSlack.PointAdjustment.FixAzimut.png", 0);

            // CmdToolAddADVS
            this.addAdvsCommand = new DelegateCommand("CmdToolAddADVS", this.HandleAddAdvs, DelegateCommand.RegCommandsKeyGesToolAddADVS);
            // ADVS goes through the connect lines fragment only, as ADDS does.
            builder.RegisterCommandForViewA(this.addAdvsCommand, MenuId.Main, CommandRegistryID.TOOL_ADD_ADD_VS, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADVSLine24x.png", 0);

            // CmdToolAddINA
            this.addInaCommand = new DelegateCommand("CmdToolAddINA", this.HandleAddIna, DelegateCommand.RegCommandsKeyGesToolAddINA);
            // INA is wired to HandleAddIna, which passes LineType2d.EditIna and acts only in the
            // standard lines fragment.
            builder.RegisterCommandForViewA(this.addInaCommand, MenuId.Main, CommandRegistryID.TOOL_INA, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack_TerrestrialLine, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADALine24x.png", 0);

            // CmdToolEditINAANA
            this.editInaAnaCommand = new DelegateCommand("CmdToolEditINAANA", this.HandleEditInaAna, DelegateCommand.RegCommandsKeyGesToolEditINA);
            // The edit commands act only when the standard lines fragment is active.
            builder.RegisterCommandForViewA(this.editInaAnaCommand, MenuId.Main, CommandRegistryID.TOOL_EDIT_INA_ANA, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack_TerrestrialLine, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADALine24x.png", 0);

            // CmdToolEditADAANA
            this.editAdaAnaCommand = new DelegateCommand("CmdToolEditADAANA", this.HandleEditAdaAna, DelegateCommand.RegCommandsKeyGesToolEditADA);
            // Same icons as ADA and INA, but the line type passed is EditAdaAna.
            builder.RegisterCommandForViewA(this.editAdaAnaCommand, MenuId.Main, CommandRegistryID.TOOL_EDIT_ADA_ANA, ControlType.RibbonButton,
                RawIcons.Adjustment.ScreenSlack_TerrestrialLine, "/Assemblies/Alrinor.Sprout.Adjustment/Graphics/ADA/Large.ADALine24x.png", 0);
            #endregion

            #region Register old commands
            // Register terrestrial distance command
            CommandManager.RegisterCommandViewA(AdjustmentApplicationPart.CMD_NTD_ENTRANCE, 
                                                    AdjustmentApplicationPart.COMMAND_DESCRIPTION_NTD_ENTRANCE, 
                                                    CommandRegistry.Instance.GetCommand(CommandRegistryID.EDIT_ADD_NTD_LINE), 
                                                    Command.RegCommandsKeyGesEditAddNTDLine, 
                                                    RawIcons.Adjustment.ScreenSlack, 
                                                    "/Images/RawIconCodes/LargeIcons/24/ScreenSlack.PointAdjustment.NTD.png", 
                                                    UIFrameworkServices.Instance, 
                                                    MenuId.Main);

            // Register point timing command
            CommandManager.RegisterCommandView(   CommandRegistryID.EDIT_ADD_POINT_TIMING, Resources.Command_EditAddPointTiming_Text, CommandRegistry.Instance.GetCommand(CommandRegistryID.EDIT_ADD_POINT_TIMING), null, RawIcons.Application.ScreenSlack_PointTimingLevelAdd, "/Images/RawIconCodes/LargeIcons/24/ScreenSlack.PointTiming.LevelAdd.png", UIFrameworkServices.Instance, MenuId.Main);

            #endregion
        }

        #endregion ISproutModule members

        /// <summary>
        /// Handle the CmdCommandsDispCall Command.
        /// </summary>
        /// <param name="o">The currently selected object</param>
        private void HandleDispatchCall(object o)
        {
            // Takes the project from Host, not from the window manager's ActiveProject that the
            // other handlers use.
            Project currentProject = Host.ActiveProject;

            // Passes that project to the window manager's AdjustmentContinueWithResults.
            this.SproutWindowManager.AdjustmentContinueWithResults(currentProject);
        }

        #region Command registration

        /// <summary>
        /// Handler for the command registration 'Add Point'.
        /// </summary>
        /// <param name="parameter">The currently selected object if any</param>
        private void HandleAddPoint(object parameter)
        {
            // In the adjustment fragment, a check runs first and can cancel the command before any
            // id or point state changes.
            if (this.SproutWindowManager.IsActiveApplicationDocumentAdjustmentFragment)
            {
                if (this.SproutWindowManager.CheckPointLinesFragmentControlActiveScreenAndDataGrid() == false)
                {
                    // On a failed check nothing below runs, so AdaPointId and the active point's
                    // LiveBounds are left as they were.
                    return;
                }
            }

            // don't reset - point will be selected in adjustment fragment
            PointRole newPointRole = PointRole.Default;
            // only reset role - to 'control point'
            if (this.SproutWindowManager.IsActiveFragmentConnectLines ||
                this.SproutWindowManager.IsActiveFragmentPoints)
            {
                // In the connect lines or points fragments the new point gets the Control role.
                // Everywhere else it keeps PointRole.Default.
                newPointRole = PointRole.Control;
            }
            // The id candidate is the localized PointCommonAddIdCandidate text followed by the
            // default project's point count plus one, in the current culture; with 4 points the
            // suffix is "5". The count comes from DefaultProject, while the point is added to
            // ActiveProject or ActiveProject2d below.
            this.SproutWindowManager.AdaPointId = LocalizationManager.GetString("PointCommonAddIdCandidate") +
                (this.SproutWindowManager.DefaultProject.Points.Count + 1).ToString(CultureInfo.CurrentCulture); ;
            // The original id is set to the same candidate, so both start out equal.
            this.SproutWindowManager.AdaOriginalId = this.SproutWindowManager.AdaPointId;

            // The null test comes first so that LiveBounds is read only from an existing point.
            if (this.SproutWindowManager.ActivePoint != null &&
                this.SproutWindowManager.ActivePoint.LiveBounds == AreaRelevance.Duplicate)
            {
                // A Duplicate active point is promoted to Strong before it is handed to
                // HandleAdaPoint. The fixed azimuth handler does the same.
                this.SproutWindowManager.ActivePoint.LiveBounds = AreaRelevance.Strong;
            }

            // Starts from no flags. Both branches below replace this value, and then the
            // adjustment-fragment flag may be OR'd in.
            AdaOptions options = 0;
            if (this.SproutWindowManager.IsActiveFragmentConnectLines)
            {
                // The connect lines fragment uses only the Default option set.
                options = AdaOptions.Default;
            }
            else
            {
                // In any other fragment, the 2D and 3D coordinates, point class and point role are
                // all editable.
                options = AdaOptions.EditCoordinate2d | AdaOptions.EditCoordinate3d | AdaOptions.EditPointClass | AdaOptions.EditPointRole;
            }
            if (this.SproutWindowManager.IsActiveApplicationDocumentAdjustmentFragment)
            {
                // Added on top of either branch. For example, the connect lines fragment inside
                // the adjustment fragment gives Default | FinalAddPointNoChanges.
                options |= AdaOptions.FinalAddPointNoChanges;
            }

            // Leveling projects go through ActiveProject with a 3D user-defined type. All other
            // dimensions use ActiveProject2d with a 2D user-defined type.
            if (this.SproutWindowManager.ActiveProject.Dimension == ProjectDimension.Leveling)
            {
                // The true argument and the options are the same in both branches; only the
                // project and the point type differ.
                this.SproutWindowManager.HandleAdaPoint(this.SproutWindowManager.ActivePoint, newPointRole, true, options, 
                    this.SproutWindowManager.ActiveProject, PointType3d.UserDefined);
            }
            else
            {
                // Add new point for adjustment within Fragment View
                this.SproutWindowManager.HandleAdaPoint(this.SproutWindowManager.ActivePoint, newPointRole, true, options, 
                    this.SproutWindowManager.ActiveProject2d, PointType2d.UserDefined);
            }

            if (this.SproutWindowManager.IsActiveApplicationDocumentAdjustmentFragment)
            {
                // Counterpart of the check at the top. It runs only in the adjustment fragment,
                // after the point has been handled.
                this.SproutWindowManager.SetPointLinesFragmentControlActiveScreenAndDataGrid();
            }
        }

        /// <summary>
        /// Handler for the menu item Add Terrestrial Distance
        /// </summary>
        /// <param name="parameter">A menu item object.</param>
        private void HandleAddTerrestrialDistance(object parameter)
        {
            // The four measurement masks that count as terrestrial distance observations for this
            // command.
            List<MeasurementTypeMask> filters = new List<MeasurementTypeMask> { MeasurementTypeMask.IsSlopeDistance,
                                                                                MeasurementTypeMask.IsHorizontalDistance,
                                                                                MeasurementTypeMask.IsVerticalDistance,
                                                                                MeasurementTypeMask.IsRaySegment };

            // Collects the active project's measurement elements that match any of the masks.
            var measurementElements = DataContainerHelpers.GetMeasurementElementsByTypeAndInstrument(this.SproutWindowManager.ActiveProject, filters);

            // The command does nothing when the project has no matching elements, or when the
            // connect lines fragment isn't active.
            if (measurementElements.Count() > 0)
            {
                if (this.SproutWindowManager.IsActiveFragmentConnectLines)
                {
                        // The as cast gives null when the active project is not a Project2d, and
                        // that null is passed on as is.
                        this.SproutWindowManager.HandleConnectLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.TerrestrialDistance);
                }
            }
        }

        /// <summary>
        /// Handler for the addAda command.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleAddAda(object p)
        {
            // Connect lines is checked first, so if both fragment flags were true the standard
            // lines branch would not run.
            if (SproutWindowManager.IsActiveFragmentConnectLines)
            {
                this.SproutWindowManager.HandleConnectLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.Ada);
            }
            else if (SproutWindowManager.IsActiveFragmentStandardLines)
            {
                // If neither fragment is active, the command does nothing.
                this.SproutWindowManager.HandleStandardLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.Ada);
            }
        }

        /// <summary>
        /// Handler for the addAdds command.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleAddAdds(object p)
        {
            // ADDS acts only in the connect lines fragment; anywhere else the command does
            // nothing.
            if (SproutWindowManager.IsActiveFragmentConnectLines)
            {
                this.SproutWindowManager.HandleConnectLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.Adds);
            }
        }

        /// <summary>
        /// Handler for the command registration 'Add Fixed Azimuth'.
        /// </summary>
        /// <param name="parameter">The currently selected object if any</param>
        private void HandleAddFixedAzimuth(object parameter)
        {
            // The TRR angle is reset to 0 each time before a fixed azimuth is added.
            this.SproutWindowManager.TrrAngle = 0;

            // Same Duplicate-to-Strong promotion as in HandleAddPoint, done before the line is
            // created.
            if (this.SproutWindowManager.ActivePoint != null &&
                this.SproutWindowManager.ActivePoint.LiveBounds == AreaRelevance.Duplicate)
            {
                this.SproutWindowManager.ActivePoint.LiveBounds = AreaRelevance.Strong;
            }

            if (this.SproutWindowManager.IsActiveFragmentConnectLines)
            {
                this.SproutWindowManager.HandleConnectLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.FixedAzimuth);
            }
            else
            {
                // Outside the connect lines fragment, a FixedAzimuth2d is built directly from the
                // active project, the command name constant and the class's initial azimuth value,
                // and handed to HandleLine.
                this.SproutWindowManager.HandleLine(new FixedAzimuth2d(this.SproutWindowManager.ActiveProject, AdjustmentApplicationPart.CMD_ADD_FIXED_AZIMUTH_NAME, FixedAzimuth2d.initialFixedAzimuthValue));
            }
        }

        /// <summary>
        /// Handler for the addAdVs command.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleAddAdvs(object p)
        {
            if (SproutWindowManager.IsActiveFragmentConnectLines)
            {
                // ADVS acts only in the connect lines fragment.
                this.SproutWindowManager.HandleConnectLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.AdVs);
            }
        }

        /// <summary>
        /// Handler for the command registration 'INA'.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleAddIna(object p)
        {
            if (this.SproutWindowManager.IsActiveFragmentStandardLines)
            {
                // The add INA command passes the EditIna line type to the standard lines fragment.
                this.SproutWindowManager.HandleStandardLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.EditIna);
            }
        }

        /// <summary>
        /// Handler for the addInaAna command.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleEditInaAna(object p)
        {
            if (SproutWindowManager.IsActiveFragmentStandardLines)
            {
                // Does nothing outside the standard lines fragment.
                this.SproutWindowManager.HandleStandardLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.EditInaAna);
            }
        }

        /// <summary>
        /// Handler for the addAdaAna command.
        /// </summary>
        /// <param name="p">Parameter.</param>
        private void HandleEditAdaAna(object p)
        {
            if (this.SproutWindowManager.IsActiveFragmentStandardLines)
            {
                // Same pattern as the edit INA ANA handler, with the EditAdaAna line type.
                this.SproutWindowManager.HandleStandardLinesFragmentLine(this.SproutWindowManager.ActiveProject as Project2d, LineType2d.EditAdaAna);
            }
        }

        #endregion Command registration

        /// <summary>
        /// Performs shutdown / cleanup work.
        /// </summary>
        public void Uninitialize()
        {
        }

        #region menu event handlers

        /// <summary>
        /// Sets the ADA-family menu items and the referencing case combo box from the station
        /// adjustment's referencing case. The whole body runs only when the guard below holds.
        /// </summary>
        private void UpdateToolMenuItems()
        {
            // The && chain short-circuits, so UIEnvironment.Instance is null-checked before its
            // menu items are read. HasObservations is reached only after every other condition
            // holds.
            if (this.SproutWindowManager.ActiveProject != null &&
                UIEnvironment.Instance != null &&
                UIEnvironment.Instance.MenuItemAddADA != null &&
                UIEnvironment.Instance.MenuItemAddADDS != null &&
                UIEnvironment.Instance.MenuItemAddADVS != null &&
                UIEnvironment.Instance.MenuItemAddINA != null &&
                SproutWindowManager.IsActiveApplicationMode &&
                Host.AdjustmentProcessor.HasObservations(this.SproutWindowManager.ActiveProject))
            {
                // The active exchange path is filled in only when it is empty, so an existing path
                // is kept.
                if (Exchange.Instance.ActivePath == string.Empty)
                {
                    // Uses the project's BasePath, and falls back to the document's file path when
                    // BasePath is null.
                    Exchange.Instance.ActivePath =
                        this.SproutWindowManager.ActiveProject.BasePath ??
                        this.SproutWindowManager.ActiveProject.Document.FilePath;
                }

                // Copies the active project's license id to the window manager's default license
                // id.
                this.SproutWindowManager.DefaultLicenseId = this.SproutWindowManager.ActiveProject.LicenseId;

                // Idle and Polar referencing cases disable the seven controls; every other case
                // enables them.
                if (this.SproutWindowManager.StationAdjustmentParameters.ReferencingCase == ReferencingCase.Idle ||
                    this.SproutWindowManager.StationAdjustmentParameters.ReferencingCase == ReferencingCase.Polar)
                {
                    UIEnvironment.Instance.MenuItemAddADA.IsEnabled = false;
                    UIEnvironment.Instance.MenuItemAddADDS.IsEnabled = false;
                    UIEnvironment.Instance.MenuItemAddADVS.IsEnabled = false;
                    UIEnvironment.Instance.MenuItemAddINA.IsEnabled = false;
                    UIEnvironment.Instance.MenuItemEditINAANA.IsEnabled = false;
                    UIEnvironment.Instance.MenuItemEditADAANA.IsEnabled = false;
                    // The referencing case combo box is disabled along with the menu items in
                    // these two cases.
                    UIEnvironment.Instance.EditReferencingCaseComboBox.IsEnabled = false;
                }
                else
                {
                    // Each control the other branch disables is re-enabled here.
                    UIEnvironment.Instance.MenuItemAddADA.IsEnabled = true;
                    UIEnvironment.Instance.MenuItemAddADDS.IsEnabled = true;
                    UIEnvironment.Instance.MenuItemAddADVS.IsEnabled = true;
                    UIEnvironment.Instance.MenuItemAddINA.IsEnabled = true;
                    UIEnvironment.Instance.MenuItemEditINAANA.IsEnabled = true;
                    UIEnvironment.Instance.MenuItemEditADAANA.IsEnabled = true;
                    UIEnvironment.Instance.EditReferencingCaseComboBox.IsEnabled = true;
                }

                // When Wallis rigorous is on, both the menu check mark and the setting are
                // cleared, so after this step it is off in both places.
                if (this.SproutWindowManager.StationAdjustmentParameters.WallisRigorous == true)
                {
                    UIEnvironment.Instance.MenuItemWallisRigorous.IsChecked = false;
                    this.SproutWindowManager.StationAdjustmentParameters.WallisRigorous = false;
                }

            }
        }
        /// <summary>
        /// Enables or disables the weighting-strategy menu from one license check, and picks a
        /// default strategy when none is checked.
        /// </summary>
        private void UpdateWeightingStrategyMenuItems()
        {
            // The body runs only when an active project exists and all four strategy menu items
            // exist.
            if (this.SproutWindowManager.ActiveProject != null &&
                UIEnvironment.Instance != null &&
                UIEnvironment.Instance.MenuItemWallisRigorous != null &&
                UIEnvironment.Instance.MenuItemHelmertRobust != null &&
                UIEnvironment.Instance.MenuItemHuberRobust != null &&
                UIEnvironment.Instance.MenuItemHampelRobust != null)
            {
                // The bool result of this check decides the checked and enabled states set below.
                bool hasLicense = UIFrameworkServices.Instance.StatusViewModel.CheckLicenseAndShowLimitationMessage(RawResources.Command_AddWeightingStrategy_Text, RawResources.Command_AddWeightingStrategy_Text);

                // The default applies only when none of the four strategies is checked, so an
                // existing choice is never overwritten.
                if (UIEnvironment.Instance.MenuItemWallisRigorous.IsChecked == false &&
                    UIEnvironment.Instance.MenuItemHelmertRobust.IsChecked == false &&
                    UIEnvironment.Instance.MenuItemHuberRobust.IsChecked == false &&
                    UIEnvironment.Instance.MenuItemHampelRobust.IsChecked == false)
                {
                    // With a license, Helmert robust becomes the checked strategy. Without one,
                    // all four stay unchecked.
                    UIEnvironment.Instance.MenuItemHelmertRobust.IsChecked = hasLicense;
                }

                // All four items and the selection menu follow the license result, whether or not
                // a default was just set.
                UIEnvironment.Instance.MenuItemWallisRigorous.IsEnabled = hasLicense;
                UIEnvironment.Instance.MenuItemHelmertRobust.IsEnabled = hasLicense;
                UIEnvironment.Instance.MenuItemHuberRobust.IsEnabled = hasLicense;
                UIEnvironment.Instance.MenuItemHampelRobust.IsEnabled = hasLicense;
                // The parent selection menu is switched along with the four items.
                UIEnvironment.Instance.MenuSelectWeigthingStrategy.IsEnabled = hasLicense;
            }
        }

        private void UpdateViewMenuItems()
        {
        }


        private void UpdateEditMenuItems()
        {
        }

        /// <summary>
        /// Handle the CmdViewSelObsLines Command.
        /// </summary>
        private void HandleViewSelectedObservationLines()
        {
        }

        /// <summary>
        /// Handle the CmdViewDrawPointsToBeAdjusted Command.
        /// </summary>
        private void HandleViewDrawPointsToBeAdjusted()
        {
        }

        /// <summary>
        /// Handle the CmdViewDrawPointsAdjusted Command.
        /// </summary>
        private void HandleViewDrawPointsAdjusted()
        {
        }

        /// <summary>
        /// Handle the CmdViewColorizeSelectedLines Command.
        /// </summary>
        private void HandleViewColorizeSelectedLines()
        {
        }

        /// <summary>
        /// Handle the CmdViewColorizeSelectedObsLines Command.
        /// </summary>
        private void HandleViewColorizeSelectedObservationLines()
        {
        }

        /// <summary>
        /// Handle the CmdViewColorizeSelectedObsLinesOrigPos Command.
        /// </summary>
        /// <param name="parameter">The currently selected object</param>
        /// <param name="firstIndex">The first index.</param>
        /// <param name="secondIndex">The second index.</param>
        private void HandleViewColorizeSelectedObservationLinesOriginalPosition(object parameter, int firstIndex, int secondIndex)
        {
        }

        /// <summary>
        /// Handle the CmdViewClearColorizingsOfObsLines Command.
        /// </summary>
        /// <param name="parameter">The currently selected object</param>
        private void HandleViewClearColorizingsOfObservationLines(object parameter)
        {
        }

        /// <summary>
        /// Handle the CmdViewOriginalObservationPositions Command.
        /// </summary>
        private void HandleViewOriginalObservationPositions()
        {
        }

        #endregion menu event handlers

        #region INIT
        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        public Module()
        {
        }

        #endregion INIT
    }
}
