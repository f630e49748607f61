/*
 * Builds the WPF and Telerik context-menu entries that the entity context menu offers for GNSS
 * antennas, images and data tables, level data, line features, surface geometry and document
 * history. Most builders return a new list of MenuItem whose commands are RelayCommand lambdas.
 * These lambdas capture the arguments and selection as they were when the menu was built, and act
 * only when clicked. Clicks go to document commands built on documentContext.Document.Adapt(), to
 * the shared MultiEditProvider editors, to the command executor, or to the numeric system API.
 * Builders return an empty list, or a disabled parent item, when their input yields no entries.
 */
namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Core;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.MultiEdits;
    using System.Data;

    using Image = Alrinor.Sprout.Dom.Imaging.Image;
    using RadMenuItem = Telerik.Windows.Controls.RadMenuItem;

    public sealed partial class EntityContextMenuFactory
    {
        #region Gnss

        /// <summary>
        /// Command guard: true only when the project process context of the current document
        /// resolves a coordinate system; the command parameter is ignored.
        /// </summary>
        private bool CanCreateGnssResultsHeightlistCommand(object param)
        {
            return this.documentContext.Document.ProjectProcessContext.GetCoordinateSystem() != null;
        }

        /// <summary>
        /// Confirmed antennas that are not shared get a fixed block of items. They always get
        /// confirm, edit and share, and then one creation submenu for each correction kind that any
        /// of them carries. Shared antennas get one item per agency or agency-and-kind label.
        /// Antennas that fall into neither filter produce no entries, and an empty input yields an
        /// empty list.
        /// </summary>
        public List<MenuItem> CreateGnssAntennaMenu(IEnumerable<GNSSAntenna> antennas)
        {
            var menuItems = new List<MenuItem>();

            // The input is enumerated twice here, once per filter. Shared antennas are taken
            // whatever their state, while the second group needs both Confirmed and not shared.
            var shareAntennas = antennas.Where(o => o.IsShare == true).ToArray();
            var confirmedAntennas = antennas.Where(o => o.State == EntityState.Confirmed && o.IsShare == false).ToArray();

            if (shareAntennas.Length > 0)
            {
                var agencyMenus = new Dictionary<string, HashSet<string>>();
                var correctionMenus = new List<string>();
                // Correction kinds come only from the first shared antenna's calibrations.
                // Agencies for each of those kinds are then gathered from all shared antennas, so
                // a kind that only a later antenna carries gets no entry.
                var antenna = shareAntennas.First();
                // Calibrations with an empty source agency, or with a kind whose localized name is
                // empty, are dropped before the kinds are collected.
                var gnssAntennaCalibrationItems = antenna.Calibrations.Where(o => !string.IsNullOrEmpty(o.SourceAgency) && !string.IsNullOrEmpty(o.CorrectionKind.GetLocalizedName())).Select(o => new { CorrectionKind = o.CorrectionKind, SourceAgency = o.SourceAgency }).ToList();
                // This fills agencyMenus with one entry per agency, mapping it to the localized
                // names of the kinds it supplies. Example: agencies X and Y both list PCV, and
                // only X lists PCB, giving X → {PCV, PCB} and Y → {PCV}.
                foreach (var selectedCorrectionKind in gnssAntennaCalibrationItems.Select(t => t.CorrectionKind).Distinct())
                {
                    var sourceAgencies = shareAntennas.SelectMany(a => a.Calibrations.Where(c => !string.IsNullOrEmpty(c.SourceAgency) && c.CorrectionKind == selectedCorrectionKind)).Select(t => t.SourceAgency).Distinct();
                    foreach (var sourceAgency in sourceAgencies)
                    {
                        if (!agencyMenus.ContainsKey(sourceAgency))
                        {
                            agencyMenus.Add(sourceAgency, new HashSet<string>());
                        }

                        agencyMenus[sourceAgency].Add(selectedCorrectionKind.GetLocalizedName());
                    }
                }

                foreach (var agency in agencyMenus.Keys)
                {
                    var correctionMenusForAgency = agencyMenus[agency];
                    // Every other agency strips its kinds from this one, so an agency keeps only
                    // kinds that no other agency also lists. The set is changed in place, so
                    // agencies handled later compare against what is left. Example: A has
                    // {PCV, PCB} and B has {PCV}; A is left with {PCB} and B, compared against the
                    // already reduced A, keeps {PCV}.
                    foreach (var ag in agencyMenus.Where(g => g.Key != agency))
                    {
                        correctionMenusForAgency.ExceptWith(ag.Value);
                    }

                    // An agency with kinds left gets one label per kind, such as "X (PCB)". An
                    // agency left with no kinds gets a bare label with just its name.
                    if (correctionMenusForAgency.Count > 0)
                    {
                        correctionMenus.AddRange(correctionMenusForAgency.Select(t => $"{agency} ({t})"));
                    }
                    else
                    {
                        correctionMenus.Add(agency);
                    }
                }

                foreach (var correctionMenu in correctionMenus)
                {
                    // The visible header is the localized share-antenna text followed by the
                    // label. The second string, a class-qualified form of the label, goes to
                    // GnssAntennaEntityContextMenuItem alongside it.
                    var menuItem = $"{CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_ShareAntenna_2")} {correctionMenu}";
                    // Every label's item receives the full list of shared antennas, not only those
                    // of its agency.
                    var gnssAntennaEntityContextMenuItem = new GnssAntennaEntityContextMenuItem(this.documentContext, true, menuItem, $"{nameof(EntityContextMenuFactory)}.{correctionMenu}", this)
                    {
                        Antennas = shareAntennas.ToList()
                    };

                    menuItems.Add(gnssAntennaEntityContextMenuItem);
                }
            }

            if (confirmedAntennas.Length > 0)
            {
                // confirmedAntennas is the array captured at build time, so the confirm, edit and
                // share commands act on the antennas selected when the menu opened.
                var confirmCommand = new RelayCommand(() =>
                {
                    this.ConfirmGnssAntennaCommand(confirmedAntennas);
                });

                menuItems.Add(new MenuItem
                {
                    Header = CalibrationStringLocalizer.Instance.GetString("DocumentCommands__ConfirmGnssAntennaCommandName"),
                    Command = confirmCommand,
                    CommandParameter = null,
                    ToolTip = CalibrationStringLocalizer.Instance.GetString("DocumentCommands__ConfirmGnssAntennaCommandDescription")
                });

                menuItems.Add(new MenuItem
                {
                    Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_edit_1"),
                    Command = new RelayCommand(() =>
                    {
                        this.EditGnssAntenna(confirmedAntennas);
                    }),
                    CommandParameter = null,
                    ToolTip = CalibrationStringLocalizer.Instance.GetString("DocumentCommands__EditGnssAntennaCommandDescription")
                });

                var shareCommand = new RelayCommand(() =>
                {
                    this.ShareGnssAntennaCommand(confirmedAntennas);
                });

                menuItems.Add(new MenuItem
                {
                    Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory_Menu_ShareAntenna_1"),
                    Command = shareCommand,
                    CommandParameter = null,
                    ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory_Menu_ShareAntenna_1_Tooltip")
                });

                // The creation submenus below are added per kind present on any confirmed antenna.
                // Their commands are given only the adapted document, not the selected antennas,
                // together with an AntennaCreationCalculation that picks the source.
                if (confirmedAntennas.Any(o => o.Calibrations.Any(p => p.CorrectionKind == AntennaCorrectionKind.PhaseCenterBalance)))
                {
                    menuItems.Add(new MenuItem
                    {
                        Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_PhaseCenterBalance_1"),
                        ItemsSource = new List<MenuItem>() {
                            new MenuItem
                            {
                                // Each submenu offers two sources: a direct calculation, and
                                // derivation from GNSS calibration models. Each click builds a
                                // fresh command and runs it with Execute.
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__PCB_estimation"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterBalanceCommand(AntennaCreationCalculation.FromPCBEstimation, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__PCB_estimation_tooltip")
                            },
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__PCB_fromGNSS"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterBalanceCommand(AntennaCreationCalculation.FromGNSSCalibrationModels, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__PCB_fromGNSS_tooltip")
                            }
                        }
                    });
                }

                if (confirmedAntennas.Any(o => o.Calibrations.Any(p => p.CorrectionKind == AntennaCorrectionKind.LayerCorrection)))
                {
                    menuItems.Add(new MenuItem
                    {
                        Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_CreateLayerCorrections_1"),
                        ItemsSource = new List<MenuItem>() {
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_layer_corrections"),
                                Command = new RelayCommand(()=> new CreateLayerCorrectionCommand(AntennaCreationCalculation.FromLayerCorrectionCalculation, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_layer_corrections_tooltip")
                            },
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_GNSS_calibration_models"),
                                Command = new RelayCommand(()=> new CreateLayerCorrectionCommand(AntennaCreationCalculation.FromGNSSCalibrationModels, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_GNSS_calibration_model_tooltip")
                            }
                        }
                    });
                }

                if (confirmedAntennas.Any(o => o.Calibrations.Any(p => p.CorrectionKind == AntennaCorrectionKind.PhaseCenterVariation)))
                {
                    menuItems.Add(new MenuItem
                    {
                        Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_CreatePhaseCenterVariation_1"),
                        ItemsSource = new List<MenuItem>() {
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_phase_center_variation"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterVariationCommand(AntennaCreationCalculation.FromPhaseCenterVariationCalculation, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_phase_center_variation_tooltip")
                            },
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_GNSS_calibration_models"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterVariationCommand(AntennaCreationCalculation.FromGNSSCalibrationModels, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_GNSS_calibration_model_tooltip")
                            }
                        }
                    });
                }

                // Unlike its siblings, the phase center fit entry is a single item with no submenu
                // and no tooltip. It builds a CreatePhaseCenterVariationCommand with the
                // fit-to-spheroid calculation.
                if (confirmedAntennas.Any(o => o.Calibrations.Any(p => p.CorrectionKind == AntennaCorrectionKind.PhaseCenterFit)))
                {
                    menuItems.Add(new MenuItem
                    {
                        Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_CreatePhaseCenterFit_1"),
                        Command = new RelayCommand(() => new CreatePhaseCenterVariationCommand(AntennaCreationCalculation.FromFitToSpheroidInARadius, this.documentContext.Document.Adapt()).Execute())
                    });
                }

                if (confirmedAntennas.Any(o => o.Calibrations.Any(p => p.CorrectionKind == AntennaCorrectionKind.PhaseCenterCorrection)))
                {
                    menuItems.Add(new MenuItem
                    {
                        Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Menu_CreatePhaseCenterCorrection_1"),
                        ItemsSource = new List<MenuItem>() {
                            new MenuItem
                            {
                                // The calculation entry of this submenu reuses the phase center
                                // variation header and tooltip keys. Its second entry derives the
                                // correction from PCB and PCV.
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_phase_center_variation"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterCorrectionCommand(AntennaCreationCalculation.FromPhaseCenterCorrectionCalculation, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__Calculate_phase_center_variation_tooltip")
                            },
                            new MenuItem
                            {
                                Header = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_PCB_and_PCV"),
                                Command = new RelayCommand(()=> new CreatePhaseCenterCorrectionCommand(AntennaCreationCalculation.FromPCBAndPCV, documentContext.Document.Adapt()).Execute()),
                                ToolTip = CalibrationStringLocalizer.Instance.GetString("EntityContextMenuFactory__From_PCB_and_PCV_tooltip")
                            }
                        }
                    });
                }
            }

            return menuItems;
        }

        /// <summary>
        /// Each of these three helpers builds a new document command over the given antennas and
        /// the adapted document and runs it synchronously with Execute.
        /// </summary>
        private void ConfirmGnssAntennaCommand(IEnumerable<GNSSAntenna> antennas)
        {
            new ConfirmGnssAntennaCommand(antennas, this.documentContext.Document.Adapt()).Execute();
        }

        private void EditGnssAntenna(IEnumerable<GNSSAntenna> antennas)
        {
            new EditGnssAntennaCommand(antennas, this.documentContext.Document.Adapt()).Execute();
        }

        private void ShareGnssAntennaCommand(IEnumerable<GNSSAntenna> antennas)
        {
            new ShareGnssAntennaCommand(antennas, this.documentContext.Document.Adapt()).Execute();
        }

        #endregion Gnss

        #region Images

        /// <summary>
        /// Command guard: true only when the parameter is a sequence of Image; null gives false.
        /// </summary>
        private bool CanLoadImageCommand(object parameter)
        {
            return parameter is IEnumerable<Image>;
        }

        /// <summary>
        /// Command guard: true only for an IImage array; other image sequences such as lists give
        /// false.
        /// </summary>
        private bool CanOpenImages(object param)
        {
            return param is IImage[];
        }

        /// <summary>
        /// True only for exactly one element that is a DemlResultPosition. SelectNextDemlResult
        /// casts the first element without checking, so it relies on this guard. Count() enumerates
        /// the whole sequence.
        /// </summary>
        private bool CanSelectNextDemlResultCommand(IEnumerable<object> demlResultPosition)
        {
            return demlResultPosition.Count() == 1 && demlResultPosition.First() is DemlResultPosition;
        }

        private bool CanSelectPreviousDemlResultCommand(IEnumerable<object> demlResultPosition)
        {
            return demlResultPosition.Count() == 1 && demlResultPosition.First() is DemlResultPosition;
        }

        /// <summary>
        /// Opens the multi-edit interior orientation editor for the given images within the current
        /// document context.
        /// </summary>
        public void EditEditableInteriorOrientations(List<Image> editableInteriorOrientationImages)
        {
            MultiEditProvider.Instance.EditInteriorOrientation(this.documentContext, editableInteriorOrientationImages);
        }

        /// <summary>
        /// An image counts as having a reference target when its Target is set.
        /// </summary>
        public bool HasReferenceTarget(Image image)
        {
            return image.Target != null;
        }

        /// <summary>
        /// An image's interior orientation is editable only if it has no job item, is Confirmed,
        /// and is not the 8-bit-depth version. All three must hold.
        /// </summary>
        public bool IsEditableInteriorOrientation(Image image)
        {
            System.Diagnostics.Contracts.Contract.Requires(image != null, "image can't be null");

            return image.JobItem == null &&
                image.State == EntityState.Confirmed &&
                !image.Tag.Depth8BitVersion;
        }

        /// <summary>
        /// A table is a reference table when its tag matches any one of the four purpose, task type
        /// and role combinations tested below.
        /// </summary>
        public bool IsReferenceTable(DataTable dataTable)
        {
            return IsSelfAdjustmentReferenceTable(dataTable) ||
                IsAccuracyAnalysisSelfAdjustmentReferenceTable(dataTable) ||
                IsPlanarAdjustment2ModelPointsReferenceTable(dataTable) ||
                IsPlanarAdjustment2ControlPointsReferenceTable(dataTable);
        }

        /// <summary>
        /// Each of these tests needs all three tag fields to match. The planar adjustment pair
        /// differ only in result role: test model points versus test control points.
        /// </summary>
        public bool IsSelfAdjustmentReferenceTable(DataTable dataTable)
        {
            return dataTable.Tag.Purpose == DataTablePurpose.AdjustmentOutput &&
                dataTable.Tag.TaskType == DataTableTaskType.SelfAdjustment &&
                dataTable.Tag.ResultRole == DataTableRole.Solution;
        }

        public bool IsAccuracyAnalysisSelfAdjustmentReferenceTable(DataTable dataTable)
        {
            return dataTable.Tag.Purpose == DataTablePurpose.AnalysisOutput &&
            dataTable.Tag.TaskType == DataTableTaskType.SelfAdjustmentAccuracyAnalysis &&
            dataTable.Tag.ResultRole == DataTableRole.Solution;
        }

        public bool IsPlanarAdjustment2ModelPointsReferenceTable(DataTable dataTable)
        {
            return dataTable.Tag.Purpose == DataTablePurpose.AdjustmentOutput &&
                dataTable.Tag.TaskType == DataTableTaskType.PlanarAdjustment2 &&
                dataTable.Tag.ResultRole == DataTableRole.TestModelPoints;
        }

        public bool IsPlanarAdjustment2ControlPointsReferenceTable(DataTable dataTable)
        {
            return dataTable.Tag.Purpose == DataTablePurpose.AdjustmentOutput &&
                dataTable.Tag.TaskType == DataTableTaskType.PlanarAdjustment2 &&
                dataTable.Tag.ResultRole == DataTableRole.TestControlPoints;
        }

        /// <summary>
        /// Hands the images to the shared command executor with ThrowsOnAllErrors, together with a
        /// fresh OpenImageCommand and the adapted document. The executor's return value is
        /// discarded.
        /// </summary>
        public void OpenImages(IImage[] images)
        {
            commandExecutor.ExecuteAsync(new OpenImageCommand(), this.documentContext.Document.Adapt(), images, DocumentCommandExecutionOptions.ThrowsOnAllErrors);
        }

        /// <summary>
        /// Delegates to the static numericSystemApi with the current document context.
        /// </summary>
        public void OpenReference(DataTable dataTable)
        {
            EntityContextMenuFactory.numericSystemApi.OpenReference(dataTable, this.documentContext);
        }

        [Obsolete("Please use LoadImages instad. It provides additional constraints on the selected images.")]
        public void LoadImage(IEnumerable<Image> images)
        {
        }

        /// <summary>
        /// An empty sequence starts no command. Otherwise a fresh LoadImageCommand is passed to the
        /// executor with ThrowsOnAllErrors. The sequence is enumerated once by Any and again by the
        /// command.
        /// </summary>
        public void LoadImages(IEnumerable<Image> loadableImages)
        {
            if (loadableImages.Any())
            {
                commandExecutor.ExecuteAsync(new LoadImageCommand(), this.documentContext.Document.Adapt(), loadableImages, DocumentCommandExecutionOptions.ThrowsOnAllErrors);
            }
        }

        /// <summary>
        /// Takes the first element as a DemlResultPosition; the cast throws for any other type.
        /// Callers must first pass CanSelectNextDemlResultCommand, and likewise the previous-result
        /// guard for the method below.
        /// </summary>
        public void SelectNextDemlResult(IEnumerable<object> parameter)
        {
            DemlResultPosition demlResultPosition = (DemlResultPosition)parameter.First();
            EntityContextMenuFactory.numericSystemApi.SelectNextDemlResult(demlResultPosition, this.documentContext);
        }

        public void SelectPreviousDemlResult(IEnumerable<object> parameter)
        {
            DemlResultPosition demlResultPosition = (DemlResultPosition)parameter.First();
            EntityContextMenuFactory.numericSystemApi.SelectPreviousDemlResult(demlResultPosition, this.documentContext);
        }

        [Obsolete("No longer used")]
        public void RemoveInteriorOrientation(IEnumerable<DomainObject> domainObjects)
        {
        }
        #endregion Images

        #region Level

        /// <summary>
        /// Collects the distinct non-null staff capabilities of one station's staff observations,
        /// with no usability filter. The setup menu then turns them into a single Staff edit menu,
        /// or nothing when none are found.
        /// </summary>
        public List<MenuItem> CreateStaffObservationsByStationMenu(LevelStation levelStation)
        {
            var menuItems = new List<MenuItem>();
            var uniqueStaffCapabilities = levelStation.LevelStaffObservations.Where(lso => lso.LevelStaffCapability != null)
                .Select(o => o.LevelStaffCapability)
                .Distinct()
                .ToList();

            menuItems.AddRange(this.CreateSetupCapabilityMenu(uniqueStaffCapabilities, LevelObservationType.Staff));
            return menuItems;
        }

        /// <summary>
        /// Returns two items. The first edits only the clicked application. The second edits the
        /// other selected applications that can join it, matched by entity id. That list is fixed
        /// at build time and leaves out the clicked one.
        /// </summary>
        public List<MenuItem> CreateLevelLineApplications(ILevelLineApplication levelLineApplication)
        {
            var menuItems = new List<MenuItem>();
            // The clicked application is cast to LevelLineApplication for the comparison.
            // Duplicates in the selection are removed by entity id.
            var selectedLevelLineApplications = CurrentSelection.Current.SelectedMany.OfType<LevelLineApplication>().Where(l => !EntityIdComparer.Instance.Equals(l, (LevelLineApplication)levelLineApplication)).Where(l => l.CanJoin(levelLineApplication)).Distinct(EntityIdComparer.Instance).ToList();

            menuItems.Add(new MenuItem
            {
                Header = LevelStringLocalizer.Instance.GetString("Layout__Menu_item_Edit_level_code_header"),
                ToolTip = LevelStringLocalizer.Instance.GetString("Layout__Menu_item_Edit_level_code_description"),
                Command = new RelayCommand(o => MultiEditProvider.Instance.EditLevelStaffCorrection(this.documentContext, new[] { levelLineApplication as LevelLineApplication })),
                CommandParameter = this.documentContext
            });
            menuItems.Add(new MenuItem
            {
                Header = LevelStringLocalizer.Instance.GetString("Layout__Menu_item_Edit_observation_code_list_header"),
                ToolTip = LevelStringLocalizer.Instance.GetString("Layout__Menu_item_Edit_observation_code_list_header_description"),
                Command = new RelayCommand(o => MultiEditProvider.Instance.EditLevelStaffCorrection(this.documentContext, selectedLevelLineApplications)),
                CommandParameter = this.documentContext
            });

            return menuItems;
        }

        /// <summary>
        /// Dataset-wide variant. It uses only usable stations that have at least one used staff
        /// observation. Within those it takes observations that are both usable and used, then
        /// keeps their distinct non-null capabilities.
        /// </summary>
        public List<MenuItem> CreateLevelStaffCapabilityMenu(LevelDataSet levelDataSet)
        {
            var menuItems = new List<MenuItem>();
            var uniqueStaffCapabilities = levelDataSet.DataSelections.SelectMany(s => s.Stations)
                .Where(s => s.IsUsable == true && s.LevelStaffObservations.Any(lso => lso.LevelStaffObservationUsage.IsUsed))
                .SelectMany(s => s.LevelStaffObservations).Where(lso => lso.IsUsable == true && lso.LevelStaffObservationUsage.IsUsed)
                .Select(o => o.LevelStaffCapability)
                .Where(o => o != null)
                .Distinct()
                .ToList();

            menuItems.AddRange(this.CreateSetupCapabilityMenu(uniqueStaffCapabilities, LevelObservationType.Staff));
            return menuItems;
        }

        /// <summary>
        /// Returns a single parent item holding one child per capability, or an empty list when
        /// there are none. Each child edits its capability with the given observation type.
        /// </summary>
        private List<MenuItem> CreateSetupCapabilityMenu(List<LevelStaffCapability> capabilities, LevelObservationType type)
        {
            var menuItems = new List<MenuItem>();
            if (capabilities.Any())
            {
                var codes = new ObservableCollection<string>();
                // codes is filled in the same order as capabilities, so a child's position in
                // ItemsSource is also its index into capabilities.
                for (int i = 0; i < capabilities.Count; i++)
                {
                    var levelStaffCapability = capabilities[i];
                    var text = string.Format(new ObservationMinimumInformation().GetStationText(levelStaffCapability.CreateHash()));
                    codes.Add(text);
                }

                var menuItem = new MenuItem()
                {
                    Header = LevelStringLocalizer.Instance.GetString(LevelLocalizationResources.ID_LAYOUT_MENU_EDIT_STAFF_CAPABILITIES),
                    ItemsSource = codes.Select((c, index) => new MenuItem
                    {
                        Header = c,
                        Command = new RelayCommand(o =>
                        {
                            // Each child looks up its capability by index when clicked. Example:
                            // with [A, B], the second child has index 1 and edits B.
                            var convert = capabilities[index];
                            this.EditStaffCapability(convert, type);
                        }),
                        CommandParameter = this.documentContext
                    }).ToList()
                };
                menuItems.Add(menuItem);
            }

            return menuItems;
        }

        /// <summary>
        /// Usable setups contribute their usable instrument observations, and those give their
        /// distinct non-null capabilities. The query is deferred, so Any and the ItemsSource each
        /// enumerate it again.
        /// </summary>
        public List<MenuItem> CreateLevelInstrumentCapabilityMenu(LevelDataSet levelDataSet)
        {
            var menuItems = new List<MenuItem>();
            var uniqueInstrumentCapabilities = levelDataSet.DataSelections.SelectMany(s => s.Setups)
                .Where(s => s.IsUsable == true)
                .SelectMany(s => s.LevelInstrumentObservations).Where(s => s.IsUsable == true)
                .Select(o => o.LevelInstrumentCapability)
                .Where(o => o != null)
                .Distinct();

            if (uniqueInstrumentCapabilities.Any())
            {
                menuItems.Add(new MenuItem()
                {
                    Header = LevelStringLocalizer.Instance.GetString(LevelLocalizationResources.ID_LAYOUT_MENU_EDIT_INSTRUMENT_CAPABILITIES),
                    ItemsSource = uniqueInstrumentCapabilities.Select(c => new MenuItem
                    {
                        Header = c.CreateHash(),
                        Command = new RelayCommand(o =>
                        {
                            var convert = c;
                            this.EditInstrumentCapability(convert);
                        }),
                        CommandParameter = this.documentContext
                    })
                });
            }

            return menuItems;
        }

        /// <summary>
        /// Both capability editors go through MultiEditProvider with the adapted document.
        /// Instrument edits always use the Instrument observation type.
        /// </summary>
        private void EditStaffCapability(LevelStaffCapability levelStaffCapability, LevelObservationType levelObservationType)
        {
            MultiEditProvider.Instance.EditStaffCapability(levelStaffCapability, this.documentContext.Document.Adapt(), levelObservationType);
        }

        private void EditInstrumentCapability(LevelInstrumentCapability levelInstrumentCapability)
        {
            MultiEditProvider.Instance.EditInstrumentCapability(levelInstrumentCapability, this.documentContext.Document.Adapt(), LevelObservationType.Instrument);
        }
        #endregion Level

        /// <summary>
        /// Only Block elements are reported as having a Telerik menu.
        /// </summary>
        private bool HasTelerikMenu(IDocumentElement element)
        {
            return element is Block;
        }

        #region Features

        /// <summary>
        /// Builds the accuracy parent item. It gets one child per reference kind present: line
        /// creation results open the standard deviation editor, and level line applications open
        /// the level staff correction editor. Both receive the full reference list, not only their
        /// own kind.
        /// </summary>
        public MenuItem CreateMenuLocalizedStandardDeviation(IEnumerable<IObjectReference> objectReferences)
        {
            var subMenu = new List<MenuItem>();

            if (objectReferences.Any(ob => ob is LineCreationResult))
            {
                subMenu.Add(new MenuItem
                {
                    Header = FeaturesStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                    Command = new RelayCommand(o =>
                    {
                        MultiEditProvider.Instance.EditStandardDeviation(new Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(objectReferences, this.documentContext));
                    })
                });
            }

            if (objectReferences.Any(ob => ob is LevelLineApplication))
            {
                subMenu.Add(new MenuItem
                {
                    Header = LevelStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                    Command = new RelayCommand(o =>
                    {
                        MultiEditProvider.Instance.EditLevelStaffCorrection(new Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(objectReferences, this.documentContext));
                    })
                });
            }

            // The aggregate command is disabled when neither kind was found. Example: only line
            // creation results gives one child and an enabled parent.
            return new MenuItem()
            {
                Header = Alrinor.Sprout.Extensions.EnumExtensions.GetLocalizedName(PointCodeProperty.Accuracy),
                Command = new AggregateCommand(subMenu)
                {
                    IsEnabled = subMenu.Count > 0
                }
            };
        }

        /// <summary>
        /// Same as above, but both children are always added without checking kinds, so the parent
        /// always holds two entries.
        /// </summary>
        public MenuItem CreateMenuLocalizedStandardDeviationFromLevelLines(IEnumerable<IObjectReference> objectReferencesByLevelLineApplication)
        {
            var subMenu = new List<MenuItem>();

            subMenu.Add(new MenuItem
            {
                Header = FeaturesStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                Command = new RelayCommand(o =>
                {
                    MultiEditProvider.Instance.EditStandardDeviation(new Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(objectReferencesByLevelLineApplication, this.documentContext));
                })
            });

            subMenu.Add(new MenuItem
            {
                Header = LevelStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                Command = new RelayCommand(o =>
                {
                    MultiEditProvider.Instance.EditLevelStaffCorrection(new Utility.Pair<IEnumerable<IObjectReference>, IDocumentContext>(objectReferencesByLevelLineApplication, this.documentContext));
                })
            });

            return new MenuItem()
            {
                Header = EnumExtensions.GetLocalizedName(PointCodeProperty.Accuracy),
                Command = new AggregateCommand(subMenu)
                {
                    IsEnabled = subMenu.Count > 0
                }
            };
        }

        /// <summary>
        /// One child per line code from the shared CodeViewModelProvider, which must be that
        /// concrete type for the cast to succeed. Each child sets the given line to its code.
        /// </summary>
        public MenuItem CreateCreateLineMenu(Line line)
        {
            var subMenuCreateByDeriveFromDemlCode = new List<MenuItem>();

            var lineCodes = ((CodeViewModelProvider)CodeViewModelProvider.Instance).LineCodes;
            foreach (var lineCode in lineCodes)
            {
                // Each child's lambda captures its own code.
                var code = lineCode;
                subMenuCreateByDeriveFromDemlCode.Add(new MenuItem
                {
                    Header = code.LocalizedCode,
                    Command = new RelayCommand(p =>
                    {
                        MultiEditProvider.Instance.EditCode(this.documentContext, new Line[] { line }, new[] { code });
                    })
                });
            }

            return new MenuItem()
            {
                Header = FeaturesStringLocalizer.Instance.GetString("Line_Menu_Create"),
                ItemsSource = subMenuCreateByDeriveFromDemlCode
            };
        }

        /// <summary>
        /// Returns the edit-code and code-library entries in that order. Both read the lines list
        /// when clicked, so changes made to the list after building are seen.
        /// </summary>
        public List<MenuItem> CreateCodingSubMenu(List<Line> lines)
        {
            var result = new List<MenuItem>();
            var editCode = new MenuItem
            {
                Header = FeaturesStringLocalizer.Instance.GetString("Line_Menu_EditCode"),
                Command = new RelayCommand(o =>
                {
                    MultiEditProvider.Instance.EditCode(this.documentContext, lines.ToArray(), ((CodeViewModelProvider)CodeViewModelProvider.Instance).LineCodes);
                })
            };

            var updateWithCodeLibrary = new MenuItem
            {
                Header = FeaturesStringLocalizer.Instance.GetString("Features_Menu_Update_with_code_library"),
                Command = new RelayCommand(o =>
                {
                    // The customer line codes for the document are fetched when the item is
                    // clicked, not when the menu is built.
                    MultiEditProvider.Instance.EditCodeWithCodeLibrary(this.documentContext, lines.ToArray(), customerCodeProvider.GetLineCodes(this.documentContext.Document));
                })
            };

            result.Add(editCode);
            result.Add(updateWithCodeLibrary);

            return result;
        }
        #endregion Features

        #region Geometry

        /// <summary>
        /// Deleting removes the boundary from its surface. If exactly one boundary is left, that
        /// one is removed too. Example: two boundaries, delete one, and the surface ends with none.
        /// </summary>
        public List<MenuItem> CreateBoundaryMenu(IBoundary boundary)
        {
            var boundaryMenuItems = new List<MenuItem>();
            var menuItem = new MenuItem
            {
                Header = FeaturesStringLocalizer.Instance.GetString("Boundary_Menu_DeleteLine"),
                Command = new RelayCommand(ob =>
                {
                    boundary.OwnerSurface.RemoveBoundary(boundary);

                    if (boundary.OwnerSurface.Boundaries.Count == 1)
                    {
                        boundary.OwnerSurface.RemoveBoundary(boundary.OwnerSurface.Boundaries[0]);
                    }
                }),
                IsEnabled = boundary is BoundaryLine
            };
            boundaryMenuItems.Add(menuItem);

            return boundaryMenuItems;
        }

        /// <summary>
        /// A null surface yields an empty list. Otherwise create-line comes first and delete
        /// second.
        /// </summary>
        public List<MenuItem> CreateSurfaceMenu(Surface surface)
        {
            var surfaceMenuItems = new List<MenuItem>();

            if (surface != null)
            {
                var deleteLine = new MenuItem
                {
                    Header = FeaturesStringLocalizer.Instance.GetString("Surface_Menu_DeleteLool"),
                    Command = new RelayCommand(ob =>
                    {
                        // Deleting removes the surface from its owning project. If exactly one
                        // surface is left, that one is removed as well.
                        surface.ownerProject.RemoveSurface(surface);

                        if (surface.ownerProject.Surfaces.Count == 1)
                        {
                            surface.ownerProject.RemoveSurface(surface.ownerProject.Surfaces[0]);
                        }
                    }),
                    IsEnabled = !surface.Boundaries.Any(b => b is BoundaryLine)
                };

                var createLine = new MenuItem
                {
                    Header = FeaturesStringLocalizer.Instance.GetString("Surface_Menu_CreateLine"),
                    ToolTip = FeaturesStringLocalizer.Instance.GetString("Surface_Menu_CreateLine_Tooltip"),
                    Command = new CreateLinesFromSurfaceCommand(this.documentContext.Adapt(), new LineSplitService())
                    {
                        IsEnabled = surface.Boundaries.Any(b => b != null && b is BoundaryPolyline)
                    }
                };

                surfaceMenuItems.Add(createLine);
                surfaceMenuItems.Add(deleteLine);
            }

            return surfaceMenuItems;
        }
        #endregion Geometry

        #region Common

        /// <summary>
        /// A single-item list whose entry opens the DML log dialog for the current document. The
        /// dialog's result callback does nothing.
        /// </summary>
        public List<MenuItem> CreateInformation()
        {
            var informationSubMenu = new List<MenuItem>
            {
                new MenuItem
                {
                    Header = CommonStringLocalizer.Instance.GetString("EntityContextMenuFactory__DMLHistory"),
                    Command = new RelayCommand(p =>
                    {
                        // The dialog manager is read from the current Caliburn UI shell manager at
                        // click time.
                        var dialogManager = Alrinor.Sprout.Caliburn.Caliburn.CurrentUIShellManager.DialogManager;
                        dialogManager.ShowDialogs(new DMLLogInformationViewModel(this.documentContext.Document), true, _ => {}, null);
                    }),
                }
            };

            return informationSubMenu;
        }

        #endregion Common


        /// <summary>
        /// Localizes the standard deviation.
        /// </summary>
        /// <param name="objectReferences">The object references.</param>
        /// <returns>A new MenuItem in a RadMenuItem.</returns>
        public RadMenuItem CreateMenuLocalizedStandardDeviationForTelerik(IEnumerable<IObjectReference> objectReferences)
        {
            // Children carry only the application MenuItem style and a header; unlike the WPF
            // variant they are given no command.
            var subMenu = new List<MenuItem>();

            if (objectReferences.Any(ob => ob is LineCreationResult))
            {
                subMenu.Add(new MenuItem
                {
                    Style = ApplicationGlobals.Default().ApplicationStyle.GetControlStyle(typeof(MenuItem)),
                    Header = FeaturesStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                });
            }

            if (objectReferences.Any(ob => ob is LevelLineApplication))
            {
                subMenu.Add(new MenuItem
                {
                    Style = ApplicationGlobals.Default().ApplicationStyle.GetControlStyle(typeof(MenuItem)),
                    Header = LevelStringLocalizer.Instance.GetString("StandardDeviation__Menu_StandardDeviation_1"),
                });
            }

            // The Telerik parent uses MenuItemStyleSelector for its containers and is disabled
            // when no child was added.
            return new RadMenuItem()
            {
                Style = ApplicationGlobals.Default().ApplicationStyle.GetControlStyle(typeof(RadMenuItem)),
                ItemContainerStyleSelector = new MenuItemStyleSelector(),
                Header = EnumExtensions.GetLocalizedName(PointCodeProperty.Accuracy),
                ItemsSource = subMenu,
                IsEnabled = subMenu.Count > 0,
            };
        }
    }
}
