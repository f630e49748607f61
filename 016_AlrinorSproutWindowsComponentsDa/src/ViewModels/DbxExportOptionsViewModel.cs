using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// View model class to configure DBX export options
    /// </summary>
    public sealed class DbxExportOptionsViewModel : GeneralExportOptionsViewModel
    {
        #region Fields
        private const string KDbAccessDataExporter = "DbxExportOptions";
        private readonly string dbxExportOptionsSettingsKey;

        private readonly BindableCollection<CheckStateItem<PointRoleCategory>> pointRoleCategories;

        private bool georeferencedImages;
        private bool includeAlignments;
        private bool includeInfrastructures;
        private bool includeLinesAreas;
        private bool includeMaterialLayers;
        private bool includePoints;
        private PointRoleSelectionKind pointRoleSelection;
        private EnumViewModel pointRoleSelectionViewModel;
        private bool surfacesAsDtm;
        private bool writeGemFile;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DbxExportOptionsViewModel"/> class.
        /// </summary>
        /// <param name="exporterName">The exporter name.</param>
        public DbxExportOptionsViewModel(string exporterName)
        {
            pointRoleCategories = new BindableCollection<CheckStateItem<PointRoleCategory>>();
            ExporterName = exporterName;

            // Runs before any options are loaded, when every include flag is still false, so the
            // panel starts with the "select at least one" message until loading sets a flag.
            CheckErrors();

            // Settings are stored per exporter. The exporter whose name matches the licence name,
            // compared without case, uses the bare key. Any other exporter gets the key with its
            // upper-cased name appended, so a name that differs only in case maps to the same key.
#if OTHER_DOMAIN_VERSION
            dbxExportOptionsSettingsKey = StringComparer.OrdinalIgnoreCase.Equals(exporterName, LicenseId.Sprout.Name)
                                              ? KDbAccessDataExporter
                                              : KDbAccessDataExporter + exporterName.ToUpperInvariant();
#else
            dbxExportOptionsSettingsKey = KDbAccessDataExporter + exporterName.ToUpperInvariant();
#endif

            // Loading runs on a worker task, so the constructor returns before the saved options
            // are applied. Until LoadOptions finishes, JobKindSelectionViewModel and
            // PointRoleSelectionViewModel are null and PointRolesCategories is empty. Refresh
            // afterwards re-raises change notifications so bindings pick up the loaded values.
            Task.Factory.StartNew(() =>
          {
              LoadOptions(dbxExportOptionsSettingsKey);
              Refresh();
          });
        }
        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether this instance can be exported as zip archive.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can create an archive; otherwise, <c>false</c>.
        /// </value>
        public override bool CanCreateArchive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the georeferenced images can be exported.
        /// </summary>
        /// <value>
        /// The georeferenced images.
        /// </value>
        public bool CanExportGeoreferencedImages
        {
            get
            {
                if (includePoints || includeLinesAreas)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the gem file can be written during points or lines and areas export.
        /// </summary>
        /// <value>
        /// The write gem file.
        /// </value>
        public bool CanWriteGemFile
        {
            get
            {
                if (includePoints || includeLinesAreas)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets the name of the exporter.
        /// </summary>
        /// <value>
        /// The name of the exporter.
        /// </value>
        public string ExporterName { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the georeferenced images will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the georeferenced images will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool GeoreferencedImages
        {
            get { return false; }
            set
            {
                if (Equals(georeferencedImages, value))
                    return;

                georeferencedImages = value;

                NotifyOfPropertyChange(() => GeoreferencedImages);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether alignments will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if alignments will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeAlignments
        {
            get => includeAlignments;
            set
            {
                if (Equals(includeAlignments, value))
                    return;

                includeAlignments = value;

                SetFileNameEnabled();

                NotifyOfPropertyChange(() => IncludeAlignments);

                CheckErrors();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether infrastructures will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if infrastructures will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeInfrastructures
        {
            get => includeInfrastructures;
            set
            {
                if (Equals(includeInfrastructures, value))
                    return;

                includeInfrastructures = value;

                SetFileNameEnabled();

                NotifyOfPropertyChange(() => IncludeInfrastructures);

                CheckErrors();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether lines and areas will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if lines and areas will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeLinesAreas
        {
            get => includeLinesAreas;
            set
            {
                if (Equals(includeLinesAreas, value))
                    return;

                includeLinesAreas = value;

                NotifyOfPropertyChange(() => IncludeLinesAreas);
                NotifyOfPropertyChange(() => CanWriteGemFile);
                NotifyOfPropertyChange(() => CanExportGeoreferencedImages);

                // This must run after the notifications above, because CanWriteGemFile reads the
                // flag that was just changed. When neither points nor lines and areas remain,
                // dependent options are forced off.
                if (!CanWriteGemFile)
                    WriteGemFile = false;

                if (!CanExportGeoreferencedImages)
                    GeoreferencedImages = false;

                SetFileNameEnabled();
                CheckErrors();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether material layers will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if material layers will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeMaterialLayers
        {
            get => includeMaterialLayers;
            set
            {
                if (Equals(includeMaterialLayers, value))
                    return;

                includeMaterialLayers = value;

                NotifyOfPropertyChange(() => IncludeMaterialLayers);

                CheckErrors();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether points will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if points will be exported; otherwise, <c>false</c>.
        /// </value>
        public bool IncludePoints
        {
            get => includePoints;
            set
            {
                if (Equals(includePoints, value))
                    return;

                includePoints = value;

                NotifyOfPropertyChange(() => IncludePoints);
                NotifyOfPropertyChange(() => CanWriteGemFile);
                NotifyOfPropertyChange(() => CanExportGeoreferencedImages);

                // Same dependency rule as in IncludeLinesAreas. The gem file and georeferenced
                // images need points or lines and areas.
                if (!CanWriteGemFile)
                    WriteGemFile = false;

                if (!CanExportGeoreferencedImages)
                    GeoreferencedImages = false;

                SetFileNameEnabled();
                CheckErrors();
            }
        }

        /// <summary>
        /// Gets the job kind selection view model.
        /// </summary>
        public EnumViewModel JobKindSelectionViewModel { get; private set; }

        /// <summary>
        /// Gets the point roles categories.
        /// </summary>
        /// <value>
        /// The point roles.
        /// </value>
        public BindableCollection<CheckStateItem<PointRoleCategory>> PointRolesCategories
        {
            get { return pointRoleCategories; }
        }

        /// <summary>
        /// Gets or sets the point roles selection.
        /// </summary>
        /// <value>
        /// The point roles selection.
        /// </value>
        public PointRoleSelectionKind PointRoleSelection
        {
            get { return pointRoleSelection; }
            set
            {
                // There is no equality guard, so assigning the same kind again still reapplies it
                // to the category check boxes.
                pointRoleSelection = value;

                OnPointRoleSelectionChanged();

                NotifyOfPropertyChange(() => PointRoleSelection);
            }
        }

        /// <summary>
        /// Gets the point role selection view model.
        /// </summary>
        /// <value>
        /// The point role selection view model.
        /// </value>
        public EnumViewModel PointRoleSelectionViewModel
        {
            get { return pointRoleSelectionViewModel; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether surfaces as DTM will be exported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if surfaces will be exported as DTM; otherwise, <c>false</c>.
        /// </value>
        public bool SurfacesAsDtm
        {
            get { return surfacesAsDtm; }
            set
            {
                if (Equals(surfacesAsDtm, value))
                    return;

                surfacesAsDtm = value;

                NotifyOfPropertyChange(() => SurfacesAsDtm);

                SetFileNameEnabled();
                CheckErrors();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the gem file will be written during points export.
        /// </summary>
        /// <value>
        /// The write gem file.
        /// </value>
        public bool WriteGemFile
        {
            get { return writeGemFile; }
            set
            {
                if (Equals(writeGemFile, value))
                    return;

                writeGemFile = value;

                NotifyOfPropertyChange(() => WriteGemFile);
            }
        }

        /// <summary>
        /// Checks the errors.
        /// </summary>
        public void CheckErrors()
        {
            // Material layers are deliberately absent from this check. Choosing only material
            // layers still counts as nothing selected.
            if (!IncludeLinesAreas && !IncludePoints && !SurfacesAsDtm && !IncludeAlignments && !IncludeInfrastructures)
            {
                ErrorMessage = Properties.Resources.DbxExportOptionsView_ErrorMessage_Please_select_at_least_one_export_option;
                return;
            }

            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <returns>The options</returns>
        public override IDataOptions CreateOptions()
        {
            var options = new DbxExportOptions
            {
                IncludeLinesAreas = includeLinesAreas,
                IncludePoints = includePoints,
                SurfacesAsDtm = surfacesAsDtm,
                IncludeAlignments = IncludeAlignments,
                IncludeInfrastructures = IncludeInfrastructures,
                IncludeMaterialSurfaces = IncludeMaterialLayers,
                JobKind = (DbxJobKind)JobKindSelectionViewModel.SelectedItem.Value,
                WriteGemFile = writeGemFile,
                GeoreferencedImages = false,
                CreateArchive = CreateArchive
            };
            // Only checked categories are exported. When every box is unchecked, the list is
            // empty.
            options.PointRoleCategories.AddRange(pointRoleCategories
                                                .Where(v => v.IsChecked)
                                                .Select(v => v.Value));

            // Every call also persists the options under this exporter's key. The next panel for
            // the same exporter restores them.
            SaveSetting(options, dbxExportOptionsSettingsKey);

            return options;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Derives the aggregate kind from the check states. With mixed states, for example three
        /// of five checked, the result is Selected. An empty list satisfies the first All test and
        /// therefore yields All.
        /// </summary>
        private static PointRoleSelectionKind GetPointRoleSelection(IList<CheckStateItem<PointRoleCategory>> checkStateItems)
        {
            if (checkStateItems.All(item => item.IsChecked))
                return PointRoleSelectionKind.All;
            if (checkStateItems.All(item => !item.IsChecked))
                return PointRoleSelectionKind.None;

            return PointRoleSelectionKind.Selected;
        }

        private void LoadOptions(string settingsKey)
        {
            // If nothing was saved or the settings cannot be read, default options are used.
            var options = LoadSettings<DbxExportOptions>(settingsKey) ?? new DbxExportOptions();

            IncludeLinesAreas = options.IncludeLinesAreas;
            IncludePoints = options.IncludePoints;
            SurfacesAsDtm = options.SurfacesAsDtm;
            IncludeAlignments = options.IncludeAlignments;
            IncludeInfrastructures = options.IncludeInfrastructures;
            IncludeMaterialLayers = options.IncludeMaterialSurfaces;
            // The None job kind is filtered out of the offered choices.
            JobKindSelectionViewModel = new EnumViewModel(typeof(DbxJobKind), options.JobKind,
                                                          o => (DbxJobKind)o != DbxJobKind.None);
            WriteGemFile = options.WriteGemFile;
            // The GeoreferencedImages getter always returns false, so the value restored here is
            // never exposed and CreateOptions always writes false.
            GeoreferencedImages = options.GeoreferencedImages;
            CreateArchive = options.CreateArchive;

            using (BindableCollectionAppender<CheckStateItem<PointRoleCategory>> appender =
                new BindableCollectionAppender<CheckStateItem<PointRoleCategory>>(pointRoleCategories))
            {
                // Lists every category except Any, in descending enum order. Each item is checked
                // when the saved options contain it, so a category missing from the saved list
                // starts unchecked.
                foreach (var pointRoleCategory in
                    ((PointRoleCategory[])Enum.GetValues(typeof(PointRoleCategory))).Where(v => v != 
                                                                                                                                    PointRoleCategory.Any).OrderByDescending(v => v))
                {
                    var item = new CheckStateItem<PointRoleCategory>(pointRoleCategory)
                    {
                        IsChecked = options.PointRoleCategories.Contains(pointRoleCategory)
                    };

                    // Toggling any single category recomputes the aggregate PointRoleSelection.
                    item.PropertyChanged += OnPointRoleCategoryPropertyChanged;
                    appender.Add(item);
                }
            }

            // Assigns the field rather than the property, because the property setter would push
            // the kind back onto the categories that were just loaded from settings.
            pointRoleSelection = GetPointRoleSelection(pointRoleCategories);

            // Subscribed only after the items are appended, so filling the list does not recompute
            // the selection once per item.
            pointRoleCategories.CollectionChanged += OnPointRoleCategoriesCollectionChanged;

            pointRoleSelectionViewModel = new EnumViewModel(typeof(PointRoleSelectionKind),
                                                            PointRoleSelection);
        }

        private void OnPointRoleCategoriesCollectionChanged(object sender,
                                                            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            pointRoleSelection = GetPointRoleSelection(pointRoleCategories);

            NotifyOfPropertyChange(() => PointRoleSelection);
        }

        private void OnPointRoleCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            pointRoleSelection = GetPointRoleSelection(pointRoleCategories);

            NotifyOfPropertyChange(() => PointRoleSelection);
        }

        /// <summary>
        /// Pushes the chosen aggregate kind onto the individual categories.
        /// </summary>
        private void OnPointRoleSelectionChanged()
        {
            void SelectPointRoles() {
                using (IEnumerator<CheckStateItem<PointRoleCategory>> e = pointRoleCategories.GetEnumerator()) {
                    while (e.MoveNext()) {
                        CheckStateItem<PointRoleCategory> checkStateItem = e.Current;

                        // Per-item notifications are switched off while items are set in bulk.
                        // Otherwise each change would re-enter OnPointRoleCategoryPropertyChanged
                        // and recompute the selection partway through.
                        checkStateItem.IsNotifying = false;
                        checkStateItem.IsChecked = true;
                    }
                }
            }

            void DeselectPointRoles() {
                using (IEnumerator<CheckStateItem<PointRoleCategory>> e = pointRoleCategories.GetEnumerator()) {
                    while (e.MoveNext()) {
                        CheckStateItem<PointRoleCategory> checkStateItem = e.Current;
                        checkStateItem.IsNotifying = false;
                        checkStateItem.IsChecked = false;
                    }
                }
            }

            void SelectPointRole() {
                CheckStateItem<PointRoleCategory> item = pointRoleCategories.FirstOrDefault(cat => cat.Value == PointRoleCategory.Others);
                if (item is null)
                    return;

                // This assignment runs with notifications still on, so it recomputes
                // pointRoleSelection from the new check states before the setter raises its own
                // notification.
                item.IsChecked = true;
            }

            void EnablePointRoleNotifications() {
                using (IEnumerator<CheckStateItem<PointRoleCategory>> e = pointRoleCategories.GetEnumerator()) {
                    while (e.MoveNext()) {
                        e.Current.IsNotifying = true;
                    }
                }
            }

            switch (pointRoleSelection)
            {
                case PointRoleSelectionKind.None:
                    DeselectPointRoles();
                    break;
                case PointRoleSelectionKind.All:
                    SelectPointRoles();
                    break;
                case PointRoleSelectionKind.Selected:
                    // Switching to Selected keeps the existing checks. Only when nothing is
                    // checked is the Others category checked, so that Selected does not end up
                    // describing an empty set. If Others is absent from the list, nothing changes.
                    if (pointRoleCategories.Any(cat => cat.IsChecked))
                        break;

                    SelectPointRole();
                    break;
                default:
                    // Any value outside the three handled kinds throws from the PointRoleSelection
                    // setter.
                    throw new ArgumentOutOfRangeException();
            }

            // Notifications must be re-enabled after every branch, including Selected, or later
            // user clicks would stop updating PointRoleSelection.
            EnablePointRoleNotifications();

            // One collection refresh replaces the per-item notifications that were suppressed
            // above.
            pointRoleCategories.Refresh();
        }

        private void SetFileNameEnabled()
        {
            // Enabled by the same five flags that CheckErrors tests, so the file name field is
            // disabled exactly when the error message is shown.
            IsFileNameEnabled = IncludeLinesAreas || IncludePoints || SurfacesAsDtm || IncludeAlignments || IncludeInfrastructures;
        }
        #endregion
    }
}
