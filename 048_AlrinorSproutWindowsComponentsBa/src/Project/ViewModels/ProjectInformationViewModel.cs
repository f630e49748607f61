/*
 * Backs a project information form that works in three modes: create, editable, and read-only when
 * it is neither. Its text properties mirror one project metadata record. UpdateProjectMetaData
 * copies the record into the fields, and Commit builds a new ProjectMetadata from them. Outside
 * read-only mode it registers a single ProjectName rule with its validation context, and errors
 * are reported only while IsValidating is on. The code table list is loaded lazily from the
 * session's global catalog, kept in step with catalog changes by UpdateCodeTables, and adjusted to
 * the active project in OnActivate. New names are suggested against a cached set of names that are
 * already in use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed class ProjectInformationViewModel :
        SettingGroupBase,
        IDataValidator,
        INotifyDataErrorInfoEx,
        INotifyDataErrorInfo,
        IValidationAggregator,
        IValidationRuleProvider
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Captured once in the constructor; code table loading, the occupied-name lookup and
        /// OnActivate all read projects and catalogs from it.
        /// </summary>
        private readonly Session activeSession;
        /// <summary>
        /// Lazily built list; nothing reads the catalog until CodeTables or OnActivate touches
        /// Value.
        /// </summary>
        private readonly Lazy<BindableCollection<CodeTableViewModel>> codeTables;
        private readonly bool isEditable;
        /// <summary>
        /// Set when the CodeTables getter returns null, so that the next non-null read raises
        /// change notifications for CodeTables and SelectedCodeTable.
        /// </summary>
        private bool codeTableResultSuppressed;
        private string comments;
        private string customerContactNumber;
        private string customerContactPerson;
        private string customerEmail;
        private string customerId;
        private string customerSkype;
        private string customerWebsite;
        private bool isCreateFolderStructureActive;
        private bool isValidating;
        private IProjectMetadata metadata;
        /// <summary>
        /// Cache of names counted as taken; null means GetOccupiedProjectNames must rebuild it on
        /// its next call.
        /// </summary>
        private HashSet<string> occupiedProjectNames;
        private string projectLocation;
        private string projectName;
        private string projectOwner;
        private CodeTableViewModel selectedCodeTable;
        private string surveyorEmail;
        private string surveyorName;
        private string surveyorNumber;
        private string tags;
        /// <summary>
        /// Backing delegate for ErrorsChanged, updated by the lock-free accessors below.
        /// </summary>
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged;
        private readonly bool isCreateMode;
        private readonly bool isReadOnly;
        private readonly ValidationContext validationContext;

        public ProjectInformationViewModel(bool isCreateMode,
            bool isEditable = false)
        {
            // Subscribing an empty handler means errorsChanged is never null, which lets
            // NotifyOfErrorChange invoke the field without a null check.
            this.ErrorsChanged += delegate { };
            this.validationContext = new ValidationContext();

            // Throws ActiveSessionRequiredException when no session is active, because later work
            // depends on that session.
            this.activeSession = SessionManager.Instance.ActiveSession;
            if (this.activeSession == null)
                throw new ActiveSessionRequiredException();

            this.isCreateMode = isCreateMode;
            this.isEditable = isEditable;
            // Read-only only when both flags are false: (false, false) is read-only, while (true,
            // any value) or (false, true) is not.
            this.isReadOnly = !isCreateMode && !isEditable;

            // The name rule is registered only when the form can be edited, so a read-only form
            // never validates the project name.
            if (this.IsReadOnly == false)
                this.ValidationContext.TryAddValidationRule(this);

            this.DisplayName = Resources.Backstage_ProjectInformation_Header;
            // Deferred so LoadCodeTables runs on first access to Value rather than during
            // construction.
            this.codeTables = new Lazy<BindableCollection<CodeTableViewModel>>(this.LoadCodeTables);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            // The compare-exchange loop retries when another thread changed the delegate between
            // the read and the swap, so concurrent subscriptions are not lost.
            add
            {
                EventHandler<DataErrorsChangedEventArgs> handler = this.errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    EventHandler<DataErrorsChangedEventArgs> value2 = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine((Delegate) comparand, (Delegate) value);
                    handler = Interlocked.CompareExchange<EventHandler<DataErrorsChangedEventArgs>>(ref this.errorsChanged, value2, comparand);
                }
                while (handler != comparand);
            }
            // Same retry loop as add, removing the handler from whatever delegate list is current.
            remove
            {
                EventHandler<DataErrorsChangedEventArgs> handler = this.errorsChanged;
                EventHandler<DataErrorsChangedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    EventHandler<DataErrorsChangedEventArgs> value2 = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Remove((Delegate) comparand, (Delegate) value);
                    handler = Interlocked.CompareExchange<EventHandler<DataErrorsChangedEventArgs>>(ref this.errorsChanged, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        public BindableCollection<CodeTableViewModel> CodeTables
        {
            get
            {
                // Marks the result as suppressed so that a later read can tell bindings to fetch
                // the list again.
                if (this.codeTables == null)
                {
                    this.codeTableResultSuppressed = true;
                    return null;
                }
                if (this.codeTableResultSuppressed)
                {
                    this.codeTableResultSuppressed = false;
                    this.NotifyOfPropertyChange("CodeTables");
                    this.NotifyOfPropertyChange("SelectedCodeTable");
                }
                // The first read of Value runs LoadCodeTables, which also sets the selection field
                // without raising a notification.
                return this.codeTables.Value;
            }
        }

        public string Comments
        {
            get => this.comments;
            set
            {
                // string.Equals is an ordinal comparison, so an identical value raises no
                // PropertyChanged; the other string setters follow the same pattern.
                if (string.Equals(this.comments, value))
                    return;
                this.comments = value;
                this.NotifyOfPropertyChange(() => this.Comments);
            }
        }

        public string CustomerContactNumber
        {
            get => this.customerContactNumber;
            set
            {
                if (string.Equals(this.customerContactNumber, value))
                    return;
                this.customerContactNumber = value;
                this.NotifyOfPropertyChange(() => this.CustomerContactNumber);
            }
        }

        public string CustomerContactPerson
        {
            get => this.customerContactPerson;
            set
            {
                if (string.Equals(this.customerContactPerson, value)) return;
                this.customerContactPerson = value;
                this.NotifyOfPropertyChange(() => this.CustomerContactPerson);
            }
        }

        public string CustomerEmail
        {
            get => this.customerEmail;
            set
            {
                if (string.Equals(this.customerEmail, value))
                    return;
                this.customerEmail = value;
                this.NotifyOfPropertyChange(() => this.CustomerEmail);
            }
        }

        public string CustomerId
        {
            get => this.customerId;
            set
            {
                if (string.Equals(this.customerId, value))
                    return;
                this.customerId = value;
                this.NotifyOfPropertyChange("CustomerId");
            }
        }

        public string CustomerSkype
        {
            get => this.customerSkype;
            set
            {
                if (string.Equals(this.customerSkype, value))
                    return;
                this.customerSkype = value;
                this.NotifyOfPropertyChange(() => this.CustomerSkype);
            }
        }

        public string CustomerWebsite
        {
            get => this.customerWebsite;
            set
            {
                if (string.Equals(this.customerWebsite, value))
                    return;
                this.customerWebsite = value;
                this.NotifyOfPropertyChange(() => this.CustomerWebsite);
            }
        }

        public string FileSystemLocation
        {
            get => this.ProjectLocation;
            set
            {
                if (string.Equals(this.ProjectLocation, value))
                    return;
                // Assigning through ProjectLocation also drops the occupied-name cache. That has
                // to happen before the suggestion below, so the new folder is scanned rather than
                // the old one.
                this.ProjectLocation = value;
                this.SuggestNewProjectName(true);
                this.NotifyOfPropertyChange("FileSystemLocation");
                this.NotifyOfPropertyChange("IsCreateFolderStructureActive");
            }
        }

        public bool IsCreateFolderStructureActive
        {
            get => this.isCreateFolderStructureActive;
            set
            {
                if (value.Equals(this.isCreateFolderStructureActive))
                    return;
                this.isCreateFolderStructureActive = value;
                // In create mode, toggling this changes whether subfolder names count as taken in
                // GetOccupiedProjectNames, so the suggestion is recomputed with a fresh cache.
                if (this.IsCreateMode)
                    this.SuggestNewProjectName(true);
                this.NotifyOfPropertyChange(() => this.IsCreateFolderStructureActive);
            }
        }

        public bool IsCreateMode
        {
            get => this.isCreateMode;
        }

        public bool IsEmptyCodeTableSelected
        {
            get
            {
                CodeTableViewModel selectedCodeTable = this.selectedCodeTable;
                // True both when nothing is selected and when the placeholder empty table is
                // selected.
                return selectedCodeTable == null || selectedCodeTable.IsEmptyCodeTable;
            }
        }

        public bool IsReadOnly
        {
            get => this.isReadOnly;
        }

        public string ProjectName
        {
            get => this.projectName;
            set
            {
                // The comparison uses the raw value, but the stored value has its leading spaces
                // removed, so " Site" is stored as "Site". Trailing spaces remain until Commit
                // trims them. A null value throws at TrimStart.
                if (string.Equals(this.projectName, value))
                    return;
                this.projectName = value.TrimStart();
                this.NotifyOfPropertyChange(() => this.ProjectName);
            }
        }

        public string ProjectOwner
        {
            get => this.projectOwner;
            set
            {
                if (string.Equals(this.projectOwner, value))
                    return;
                this.projectOwner = value;
                this.NotifyOfPropertyChange("ProjectOwner");
            }
        }

        public CodeTableViewModel SelectedCodeTable
        {
            get => this.selectedCodeTable;
            set
            {
                // object.Equals defers to the type's Equals after null checks, so setting an equal
                // instance raises no notification.
                if (object.Equals((object)value, (object)this.selectedCodeTable))
                    return;
                this.selectedCodeTable = value;
                this.NotifyOfPropertyChange(() => this.SelectedCodeTable);
            }
        }

        public string SurveyorEmail
        {
            get => this.surveyorEmail;
            set
            {
                if (string.Equals(this.surveyorEmail, value))
                    return;
                this.surveyorEmail = value;
                this.NotifyOfPropertyChange(() => this.SurveyorEmail);
            }
        }

        public string SurveyorName
        {
            get => this.surveyorName;
            set
            {
                if (string.Equals(this.surveyorName, value))
                    return;
                this.surveyorName = value;
                this.NotifyOfPropertyChange(() => this.SurveyorName);
            }
        }

        public string SurveyorNumber
        {
            get => this.surveyorNumber;
            set
            {
                if (string.Equals(this.surveyorNumber, value))
                    return;
                this.surveyorNumber = value;
                this.NotifyOfPropertyChange(() => this.SurveyorNumber);
            }
        }

        public string Tags
        {
            get => this.tags;
            set
            {
                if (string.Equals(this.tags, value))
                    return;
                this.tags = value;
                this.NotifyOfPropertyChange(() => this.Tags);
            }
        }

        public ValidationContext ValidationContext
        {
            get => this.validationContext;
        }

        bool IDataValidator.IsValidating
        {
            get => this.isValidating;
            set
            {
                if (this.isValidating == value)
                    return;
                // After toggling, ErrorsChanged is raised for every validated property so bindings
                // query GetErrors again, which returns nothing while validation is off.
                this.isValidating = value;
                using (IEnumerator<string> enumerator = this.ValidationContext.GetValidatedProperties((IDataValidator)this)
                    .GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        string current = enumerator.Current;
                        this.NotifyOfErrorChange(current);
                    }
                }
            }
        }

        bool INotifyDataErrorInfo.HasErrors
        {
            // Reports false while validation is off, even if the context holds errors.
            get => this.isValidating && this.ValidationContext.HasValidationErrors((IDataValidator)this);
        }

        internal string ProjectLocation
        {
            get => this.projectLocation;
            set
            {
                if (string.Equals(this.projectLocation, value))
                    return;
                this.projectLocation = value;
                // The names that count as taken depend on the folder's contents, so changing the
                // location invalidates the cache.
                this.occupiedProjectNames = (HashSet<string>)null;
                this.NotifyOfPropertyChange(() => this.ProjectLocation);
            }
        }

        /// <summary>
        /// The id of the global catalog whose code tables this view model lists (the one UpdateCodeTables follows).
        /// </summary>
        internal string GlobalCatalogId => global::Alrinor.Sprout.Workspace.GlobalCatalogId.CodeTables;

        internal IProjectMetadata ProjectMetaData
        {
            get => this.metadata;
            set
            {
                // Every assignment reloads all the fields, even when the same record is assigned
                // again; null clears them.
                this.metadata = value;
                this.UpdateProjectMetaData();
            }
        }

        /// <summary>
        /// A snapshot of the entered details that project creation works on while the form stays editable.
        /// </summary>
        public ProjectInformation Clone()
        {
            // Only the project name is copied; the owner, surveyor and customer fields are not
            // part of the returned object.
            return new ProjectInformation { ProjectName = this.ProjectName };
        }

        public void NotifyOfErrorChange(string propertyName)
        {
            // Invokes the field directly, which depends on the empty handler attached in the
            // constructor.
            this.errorsChanged((object)this, new DataErrorsChangedEventArgs(propertyName));
        }

        IEnumerable INotifyDataErrorInfo.GetErrors(
            string propertyName)
        {
            // When validation is off, the result is empty for every property name.
            return this.isValidating ? this.ValidationContext.GetValidationErrors((IDataValidator)this, propertyName) : Enumerable.Empty<string>();
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // The single rule checks ProjectName with ValidateName, which returns string.Empty
            // when the name is acceptable.
            yield return ValidationRuleContainer.Simple<string>((object)this, () => this.ProjectName, this.ValidateName);
        }

        internal void ClearForm()
        {
            // Goes through the setter, so every text field becomes string.Empty and one Refresh
            // follows.
            this.ProjectMetaData = (IProjectMetadata)null;
        }

        internal void Commit()
        {
            // When the trimmed name differs from the stored one, the cache is dropped so the next
            // lookup rebuilds it from the folder and the session's projects. ProjectName must not
            // be null here.
            if (this.metadata != null
                && !string.Equals(this.metadata.Name, this.ProjectName.Trim()))
                this.occupiedProjectNames = (HashSet<string>)null;
            // Writes the field directly rather than using ProjectMetaData, so the form is not
            // reloaded or refreshed. The product's versioned name is stamped on the record.
            this.metadata = (IProjectMetadata)new ProjectMetadata()
            {
                Name = this.ProjectName.Trim(),
                ProjectOwner = this.ProjectOwner,
                SurveyorName = this.SurveyorName,
                SurveyorNumber = this.SurveyorNumber,
                SurveyorEmail = this.SurveyorEmail,
                Comments = this.Comments,
                Tags = this.Tags,
                CustomerId = this.CustomerId,
                CustomerContactPerson = this.CustomerContactPerson,
                CustomerContactNumber = this.CustomerContactNumber,
                CustomerEmail = this.CustomerEmail,
                CustomerSkype = this.CustomerSkype,
                CustomerWebsite = this.CustomerWebsite,
                ApplicationVersion = Branding.Product.FullVersionedName,
            };
        }

        internal void SuggestNewProjectName(bool clearCache)
        {
            if (clearCache)
                this.occupiedProjectNames = null;
            // The name is replaced only when it is empty or still begins with the default name,
            // compared ordinally. A name the user typed, such as "Survey A", is left as it is.
            if (!string.IsNullOrEmpty(this.projectName)
                && !this.projectName.StartsWith(Resources.NewProjectViewModel_DefaultProjectName,
                StringComparison.Ordinal))
                return;
            try
            {
                // Setting through the property applies TrimStart and raises PropertyChanged for
                // the suggested name.
                this.ProjectName = NumberedNameBuilder.AppendNumberIfNameExits(
                    Resources.NewProjectViewModel_DefaultProjectName,
                    (ISet<string>)this.GetOccupiedProjectNames());
            }
            catch (IOException ex)
            {
                // On an IOException the error is logged and the name is blanked instead of keeping
                // a name that may be stale.
                Logger.Error((Exception)ex);
                this.ProjectName = string.Empty;
            }
        }

        internal void UpdateCodeTables(GlobalCatalogChangedEventArgs message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            // Only changes to the code table catalog, and only changes involving CodeTable
            // entities, pass the checks up to here.
            if (!string.Equals(message.GlobalCatalogId, global::Alrinor.Sprout.Workspace.GlobalCatalogId.CodeTables))
                return;

            if (!message.AnyChangesOfType<CodeTable>())
                return;

            // A list that has not been created yet is skipped, because LoadCodeTables will read
            // the current catalog whenever the list is first created.
            if (this.codeTables == null || !this.codeTables.IsValueCreated)
                return;

            // Additions, modifications and removals are each posted separately to the UI thread,
            // because the bound collection is changed there.
            if (message.AnyNewEntityOfType<CodeTable>())
                Execute.BeginOnUIThread(() =>
                {
                    foreach (CodeTable codeTable in
                        message.NewEntitiesOfType<CodeTable>())
                        this.codeTables.Value.Add(
                            CodeTableViewModel.FromInventory(
                                codeTable));
                });

            if (message.AnyModifiedEntityOfType<CodeTable>())
                Execute.BeginOnUIThread(() =>
                {
                    foreach (CodeTable codeTable in
                        message.ModifiedEntitiesOfType<CodeTable>())
                    {
                        string modifiedId = codeTable.Id;
                        // Matches by id, and every view model with that id receives the updated
                        // table.
                        foreach (CodeTableViewModel vm in
                            this.codeTables.Value.Where<CodeTableViewModel>((Func<CodeTableViewModel, bool>)
                                (ctvm => ctvm.CodeTable != null && ctvm.CodeTable.Id() == modifiedId)))
                            vm.UpdateCodeTable(codeTable);
                    }
                });

            if (!message.AnyRemovedEntityOfType<CodeTable>())
                return;

            Execute.BeginOnUIThread(() =>
            {
                foreach (CodeTable removedCodeTable in
                    message.RemovedEntitiesOfType<CodeTable>())
                {
                    // Only the first view model whose id matches is removed.
                    CodeTableViewModel vm =
                        this.codeTables.Value.FirstOrDefault(ctvm => ctvm.CodeTable != null
                                                                    && ctvm.CodeTable.Id() == removedCodeTable.Id);

                    if (vm != null)
                        this.codeTables.Value.Remove(vm);

                    // If the selected entry was removed, the selection moves to the first
                    // remaining entry. This comparison is also true when no match was found and
                    // nothing was selected.
                    if (this.selectedCodeTable == vm)
                        this.SelectedCodeTable =
                            this.codeTables.Value.First();
                }
            });
        }

        internal void UpdateProjectMetaData()
        {
            // Writes the backing fields directly, bypassing the setters, so no TrimStart is
            // applied and no per-property events fire. The single Refresh at the end notifies
            // bindings once. A null record yields string.Empty for every field.
            this.projectName = this.metadata == null ? string.Empty : this.metadata.Name;
            this.projectOwner = this.metadata == null ? string.Empty : this.metadata.ProjectOwner;
            this.surveyorName = this.metadata == null ? string.Empty : this.metadata.SurveyorName;
            this.surveyorNumber = this.metadata == null ? string.Empty : this.metadata.SurveyorNumber;
            this.surveyorEmail = this.metadata == null ? string.Empty : this.metadata.SurveyorEmail;
            this.comments = this.metadata == null ? string.Empty : this.metadata.Comments;
            this.customerId = this.metadata == null ? string.Empty : this.metadata.CustomerId;
            this.customerContactPerson = this.metadata == null ? string.Empty : this.metadata.CustomerContactPerson;
            this.customerContactNumber = this.metadata == null ? string.Empty : this.metadata.CustomerContactNumber;
            this.customerEmail = this.metadata == null ? string.Empty : this.metadata.CustomerEmail;
            this.customerSkype = this.metadata == null ? string.Empty : this.metadata.CustomerSkype;
            this.customerWebsite = this.metadata == null ? string.Empty : this.metadata.CustomerWebsite;
            this.tags = this.metadata == null ? string.Empty : this.metadata.Tags;
            this.Refresh();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Create mode keeps the list exactly as LoadCodeTables built it.
            if (this.IsCreateMode)
                return;
            CodeTable codeTable = null;
            if (this.activeSession.ProjectManager.HasActiveProject)
            {
                // Takes the first code table of the active project's lookup table, if there is
                // one.
                CodeLookupTable codeLookupTable = (CodeLookupTable)this.activeSession.ProjectManager.ActiveProject.CodeLookupTable;
                if (codeLookupTable != null)
                    codeTable =
                        codeLookupTable.CodeTables.OfType<CodeTable>().FirstOrDefault<CodeTable>();
            }
            // Reading Value here forces the lazy load. Removing the earlier project entry stops
            // repeated activations from stacking copies of it.
            CodeTableViewModel projectCodeTable =
                this.codeTables.Value.FirstOrDefault<CodeTableViewModel>((Func<CodeTableViewModel, bool>)(ctvm => ctvm.IsFromProject));
            if (projectCodeTable != null)
                this.codeTables.Value.Remove(projectCodeTable);
            if (codeTable != null)
            {
                CodeTableViewModel codeTableViewModel = CodeTableViewModel.FromProject(codeTable);
                // The placeholder is removed while a project table is shown. After that, a later
                // activation with no project table finds no placeholder and sets the selection to
                // null, which IsEmptyCodeTableSelected still treats as empty.
                this.codeTables.Value.RemoveWhere<CodeTableViewModel>((Func<CodeTableViewModel, bool>)(ctvm => ctvm.IsEmptyCodeTable));
                this.codeTables.Value.Insert(0, codeTableViewModel);
                this.SelectedCodeTable = codeTableViewModel;
            }
            else
            {
                this.SelectedCodeTable =
                    this.codeTables.Value.FirstOrDefault<CodeTableViewModel>((Func<CodeTableViewModel, bool>)(ctvm => ctvm.IsEmptyCodeTable));
            }
            this.Refresh();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Validation is switched on only after the base initialization has run.
            this.ValidationContext.EnableValidation();
        }

        private HashSet<string> GetOccupiedProjectNames()
        {
            if (this.occupiedProjectNames != null)
                return this.occupiedProjectNames;
            // The empty set is cached before the folder is scanned, so a failed scan leaves a
            // partial set in place until the cache is cleared.
            this.occupiedProjectNames = new HashSet<string>();
            if (!string.IsNullOrEmpty(this.projectLocation) && Directory.Exists(this.projectLocation))
                try
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(this.projectLocation);
                    FileInfo[] files = directoryInfo.GetFiles();
                    // Files count by their names without extensions: "Site.prj" and "notes.txt"
                    // add "Site" and "notes".
                    this.occupiedProjectNames.AddRange(
                        files.Select(file => Path.GetFileNameWithoutExtension(file.FullName)));
                    // Subfolder names count only in create mode with the folder structure option
                    // on.
                    if (this.IsCreateMode && this.IsCreateFolderStructureActive)
                        this.occupiedProjectNames.AddRange(
                            directoryInfo.GetDirectories().Select(directory => directory.Name));
                }
                catch (Exception ex)
                {
                    // A folder that cannot be read is logged as a warning, and the set keeps
                    // whatever was added before the failure.
                    ProjectInformationViewModel.Logger.Warn(ex, "Project folder is not accessible");
                }
            // The names of all projects known to the session's project manager are always added,
            // skipping null or empty names.
            this.occupiedProjectNames.AddRange(
                this.activeSession.ProjectManager.GetProjects()
                    .Select(p => p.Project.ProjectMetadata.Name).WhereNotNullOrEmpty());
            return this.occupiedProjectNames;
        }

        private BindableCollection<CodeTableViewModel> LoadCodeTables()
        {
            BindableCollection<CodeTableViewModel> codeTableViewModels = new BindableCollection<CodeTableViewModel>();
            using (BindableCollectionAppender<CodeTableViewModel> collectionAppender = new BindableCollectionAppender<CodeTableViewModel>(codeTableViewModels))
            {
                // The empty placeholder goes first, followed by one entry for each code table in
                // the catalog's query cache.
                collectionAppender.Add(CodeTableViewModel.Empty);
                collectionAppender.AddRange(
                    Enumerable.Select<CodeTable, CodeTableViewModel>((IEnumerable<CodeTable>)((Perspective<IGlobalCatalog>)this.activeSession[global::Alrinor.Sprout.Workspace.GlobalCatalogId.CodeTables])
                            .QueryCache.CodeTables,
                        (Func<CodeTable, CodeTableViewModel>)(ctm => CodeTableViewModel.FromInventory(ctm))));
            }
            // Selects the placeholder through the field, which raises no notification, because
            // this runs inside the CodeTables getter.
            this.selectedCodeTable = codeTableViewModels.FirstOrDefault<CodeTableViewModel>();
            return codeTableViewModels;
        }

        private string ValidateName()
        {
            // The checks run in order: empty name, more than 64 characters (a 65-character name
            // fails with the limit 64 formatted in), then a clash with a name already in use.
            if (string.IsNullOrEmpty(this.projectName))
                return Resources.NewProject_ErrorMessage_ProjectNameIsEmpty;
            if (this.projectName.Length > 64)
                return string.Format((IFormatProvider)CultureInfo.InvariantCulture,
                    Resources.NewProject_ErrorMessage_MaxNameLength, (object)64);
            HashSet<string> occupiedNames = this.GetOccupiedProjectNames();
            IEnumerable<string> strings;
            // In editable mode, the project's own stored name and the file name of its location
            // are exempt, so keeping the current name is not reported as a clash. ProjectMetaData
            // must be set in this mode.
            if (this.isEditable)
                strings = (IEnumerable<string>)Enumerable.Except<string>((IEnumerable<string>)occupiedNames,
                    new string[2]
                    {
                        this.ProjectMetaData.Name,
                        Path.GetFileNameWithoutExtension(this.projectLocation)
                    });
            else
                strings = (IEnumerable<string>)occupiedNames;
            // The clash test uses ContainsTrimmed with current-culture, case-insensitive
            // comparison. It returns string.Empty when no name matches, otherwise the "name
            // exists" message.
            return !strings.ContainsTrimmed(this.projectName, StringComparison.CurrentCultureIgnoreCase) ? string.Empty : Resources.NewProject_ErrorMessage_ProjectNameExists;
        }
    }
}
