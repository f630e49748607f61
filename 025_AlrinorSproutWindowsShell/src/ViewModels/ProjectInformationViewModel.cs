using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// Project info view model responsible for page of project properties
    /// that lists the properties of the during project creation as per 
    /// the app.alpha specification document.
    /// <para/>
    /// It guarantees non-null values to bound by data binding and exposes them
    /// as pure CLR properties.
    /// </summary>
    public sealed class ProjectInformationViewModel 
        : SettingGroupBase, IDataErrorInfo
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly List<CodeTableViewModel> _allCodeTables;
        private readonly bool _enableEditProperties;
        private IList<CodeTableViewModel> _codeTables;
        private string _customerContactNumber;
        private string _tags;
        private string _surveyorName;
        private string _surveyorNumber;
        private string _surveyorEmail;
        private string _customerEmail;
        private string _customerWebsite;
        private bool _isReloading; // Suppresses commits while the form is being reloaded.
        private IProjectMetadata _projectMetadata;
        private HashSet<string> _existingProjectNames; // List of existing names.
        private string _customerId;
        private string _projectLocation;
        private string _customerContactPerson;
        private CodeTableViewModel _selectedCodeTable;
        private string _projectName;
        private string _projectOwner;
        private string _comments;
        private string _customerSkype;

        public ProjectInformationViewModel(bool enableEditProperties)
        {
            _enableEditProperties = enableEditProperties;
            _allCodeTables = new List<CodeTableViewModel>();
            // CodeTables starts as the same list instance as _allCodeTables, so entries added to
            // _allCodeTables also show up in CodeTables.
            CodeTables = _allCodeTables;
        }

        /// <summary>
        /// Gets or sets the selected code table instance.
        /// </summary>
        public CodeTableViewModel SelectedCodeTable
        {
            get => _selectedCodeTable;
            set
            {
                if (_selectedCodeTable == value) return;
                _selectedCodeTable = value;
                NotifyOfPropertyChange(nameof(SelectedCodeTable));
                // ShowCodeTableGrid and IsEmptyCodeTableSelected are computed from the selection,
                // so they are raised here too; otherwise their bindings would go stale.
                NotifyOfPropertyChange(nameof(ShowCodeTableGrid));
                NotifyOfPropertyChange(nameof(IsEmptyCodeTableSelected));
            }
        }

        /// <summary>
        /// Gets or sets the project name - spec: 
        /// A valid string containing only alphabetical characters 
        /// [A-Z], [a-z], numerical characters [0-9], underscore [_] 
        /// and dash [-]. The length should not exceed 250.
        /// <para/>
        /// This property is also used to find out if the view model has errors and will be
        /// used to update TVC IsValid that controls the availablity of the next button.
        /// </summary>
        public string ProjectName
        {
            get => _projectName; set
            {
                if (_projectName == value) return;
                _projectName = value;
                NotifyOfPropertyChange(nameof(ProjectName));
                // HasErrors is raised alongside the name because the project name's validity
                // decides whether the user can move on.
                NotifyOfPropertyChange(nameof(HasErrors));
            }
        }

        /// <summary>
        /// Gets or sets the project owner - spec: 
        /// A valid string containing only alphabetical characters [A-Z], [a-z] 
        /// and white space [ ]. The length should not exceed 250.
        /// </summary>
        public string ProjectOwner
        {
            get => _projectOwner;
            set { if (_projectOwner == value) return; _projectOwner = value; NotifyOfPropertyChange(nameof(ProjectOwner)); }
        }

        /// <summary>
        /// Gets or sets the project location - spec:
        /// This cannot be modified and will be provided by the system automatically.
        /// It could be any valid path on the system that is selected by the user 
        /// while creating a new project i.e. New dialog box.
        /// </summary>
        internal string ProjectLocation
        {
            get => _projectLocation;
            set
            {
                if (_projectLocation == value) return; _projectLocation = value;
                NotifyOfPropertyChange(nameof(ProjectLocation));
            }
        }

        /// <summary>
        /// Gets or sets the project metadata instance.
        /// </summary>
        /// <value>
        /// The project metadata instance.
        /// </value>
        internal IProjectMetadata ProjectMetaData
        {
            get => _projectMetadata;
            set
            {
                if (_projectMetadata == value) return;
                _projectMetadata = value;

                // Swapping the metadata only re-raises the bound properties. The backing fields
                // are not copied from the new metadata until Reload runs.
                NotifyOfPropertyChange(nameof(ProjectMetaData));
                NotifyOfPropertyChange(nameof(ProjectName));
                NotifyOfPropertyChange(nameof(ProjectOwner));
                NotifyOfPropertyChange(nameof(ProjectLocation));
                NotifyOfPropertyChange(nameof(SelectedCodeTable));
                NotifyOfPropertyChange(nameof(CodeTables));
                NotifyOfPropertyChange(nameof(SurveyorName));
                NotifyOfPropertyChange(nameof(SurveyorEmail));
                NotifyOfPropertyChange(nameof(SurveyorNumber));
                NotifyOfPropertyChange(nameof(CustomerId));
                NotifyOfPropertyChange(nameof(CustomerContactPerson));
                NotifyOfPropertyChange(nameof(CustomerContactNumber));
                NotifyOfPropertyChange(nameof(CustomerEmail));
                NotifyOfPropertyChange(nameof(CustomerWebsite));
                NotifyOfPropertyChange(nameof(CustomerSkype));
                NotifyOfPropertyChange(nameof(Comments));
                NotifyOfPropertyChange(nameof(Tags));
            }
        }

        /// <summary>
        /// Gets or sets the selected code table - list of database lookup 
        /// for later reference (example of code table is "P1 Observations: Laser 2013").
        /// <para/>
        /// Recent code table that was used for the last project will be selected as default - 
        /// otherwise select the first one encountered from the database lookup.
        /// </summary>
        public IList<CodeTableViewModel> CodeTables
        {
            get => _codeTables;
            private set
            {
                if (_codeTables == value) return;
                _codeTables = value;
                NotifyOfPropertyChange(nameof(CodeTables));
            }
        }

        /// <summary>
        /// Gets or sets the name of the surveyor 
        /// - a valid string containing only alphabetical characters [A-Z], 
        /// [a-z] and whitespace []. The length should not exceed 250
        /// characters.
        /// </summary>
        /// <value>
        /// The name of the surveyor.
        /// </value>
        public string SurveyorName
        {
            get => _surveyorName;
            set
            {
                if (_surveyorName == value) return; _surveyorName = value;
                NotifyOfPropertyChange(nameof(SurveyorName));
            }
        }

        /// <summary>
        /// Gets or sets the surveyor phone number. A telephone number. If user 
        /// enters a valid number and there is surveyor number listed in 
        /// in the app.settings file, the listed number will be updated 
        /// with the valid number. - spec:
        /// <para/>
        /// Valid Format:
        /// (123) 444-5555 (VA) - a 10 digit phone number that has a 3 digit area code 
        /// surrounded by parenthesis and whitespace, followed by 3 digits separated 
        /// by a dash and ended by 4 digits. Also there is a disctrict code indicator 
        /// of two-perhaps 3 letters after the status portion. However, this is not part of the 
        /// validity checks. This format is the simplest one we have to work with.
        /// <para/>
        /// By Definition:
        /// A telephone number, often referred to simply as a telephone number, 
        /// phone number, or just number, is a sequence of decimal digits (or possibly non-digit characters) 
        /// assigned to a user in a telephone numbering plan, used to route telephone calls to their destinations.
        /// </summary>
        public string SurveyorNumber
        {
            get => _surveyorNumber;
            set { if (_surveyorNumber == value) return; _surveyorNumber = value; NotifyOfPropertyChange(nameof(SurveyorNumber)); }
        }

        /// <summary>
        /// Gets or sets the surveyor email address. spec:
        /// <para/>
        /// A Valid email address as defined in the Internet Standard that defines e-mail formats: RFC 5322 
        /// (generally referred to as RFC 2822, the revision published in 2001). Length should not exceed 320.
        /// <para/>
        /// Valid email examples: niceandsimple@example.com, very.common@example.com, 
        /// a.little.lengthy.but.fine@dept.example.com, disposable.style.email.with+symbol@example.com,
        /// user@[IPv6:2001:DB8::1]
        /// </summary>
        public string SurveyorEmail
        {
            get => _surveyorEmail;
            set
            {
                if (_surveyorEmail == value) return; _surveyorEmail = value;
                NotifyOfPropertyChange(nameof(SurveyorEmail));
            }
        }

        /// <summary>
        /// Gets or sets the customer identifier - spec: 
        /// A valid string containing only alphabetical characters [A-Z], [a-z], 
        /// numerical characters [0-9], underscore [_] and whitespace []. 
        /// The length should not exceed 250.
        /// </summary>
        public string CustomerId
        {
            get => _customerId;
            set
            {
                if (_customerId == value) return;
                _customerId = value;
                NotifyOfPropertyChange(nameof(CustomerId));
            }
        }

        /// <summary>
        /// Gets or sets the customer contact person - spec: 
        /// A valid string containing only alphabetical characters [A-Z], 
        /// [a-z] and whitespace []. The length should not exceed 250.
        /// </summary>
        public string CustomerContactPerson
        {
            get => _customerContactPerson;
            set
            {
                if (_customerContactPerson == value) return; _customerContactPerson = value;
                NotifyOfPropertyChange(nameof(CustomerContactPerson));
            }
        }

        /// <summary>
        /// Gets or sets the customer contact number - spec: 
        /// A valid phone number as defined by SA & PM for the surveyor phone number - Formats: 
        /// <para/>
        /// Valid Format:
        /// (123) 444-5555 (VA) - a 10 digit phone number that has a 3 digit area code 
        /// surrounded by parenthesis and whitespace, followed by 3 digits separated 
        /// by a dash and ended by 4 digits. Also there is a disctrict code indicator 
        /// of two-perhaps 3 letters after the status portion. However, this is not part of the 
        /// validity checks. This format is the simplest one we have to work with.
        /// <para/>
        /// By Definition:
        /// A telephone number, often referred to simply as a telephone number, 
        /// phone number, or just number, is a sequence of decimal digits (or possibly non-digit characters) 
        /// assigned to a user in a telephone numbering plan, used to route telephone calls to their destinations.
        /// </summary>
        public string CustomerContactNumber
        {
            get => _customerContactNumber;
            set
            {
                if (_customerContactNumber == value) return;
                _customerContactNumber = value;
                NotifyOfPropertyChange(nameof(CustomerContactNumber));
            }
        }

        /// <summary>
        /// Gets or sets the customer email address - spec: 
        /// A Valid email address as defined in the Internet Standard that defines e-mail formats: RFC 5322 
        /// (generally referred to as RFC 2822, the revision published in 2001). Length should not exceed 320.
        /// <para/>
        /// Valid email examples: niceandsimple@example.com, very.common@example.com, 
        /// a.little.lengthy.but.fine@dept.example.com, disposable.style.email.with+symbol@example.com,
        /// user@[IPv6:2001:DB8::1]
        /// </summary>
        public string CustomerEmail
        {
            get => _customerEmail;
            set
            {
                if (_customerEmail == value) return; _customerEmail = value;
                NotifyOfPropertyChange(nameof(CustomerEmail));
            }
        }

        /// <summary>
        /// Gets or sets the customer website - spec: 
        /// A valid string containing only alphabetical characters [A-Z], 
        /// [a-z], numerical characters [0-9], special symbols [@:/.] and 
        /// whitespace []. String is allowed to be empty - so that this property
        /// would not be a mandatory field. The string value
        /// length should not exceed 1024.
        /// </summary>
        public string CustomerWebsite
        {
            get => _customerWebsite;
            set
            {
                if (_customerWebsite == value) return;
                _customerWebsite = value;
                NotifyOfPropertyChange(nameof(CustomerWebsite));
            }
        }

        /// <summary>
        /// Gets or sets the customer skype - spec: 
        /// A valid string containing only alphabetical characters [A-Z], 
        /// [a-z], numerical characters [0-9] and whitespace []. String is allowed 
        /// to be empty - so that this property would not be a mandatory field.
        /// The length should not exceed 250 characters.
        /// </summary>
        public string CustomerSkype
        {
            get => _customerSkype;
            set
            {
                if (_customerSkype == value) return;
                _customerSkype = value;
                NotifyOfPropertyChange(nameof(CustomerSkype));
            }
        }

        /// <summary>
        /// Gets or sets the comments - spec: 
        /// A valid string containing only alpha numerical characters [A-Z], 
        /// [a-z], [0-9] and whitespace []. String is allowed to be empty. 
        /// The length should not exceed 1024.
        /// </summary>
        public string Comments
        {
            get => _comments;
            set
            {
                if (_comments == value) return; _comments = value;
                NotifyOfPropertyChange(nameof(Comments));
            }
        }

        /// <summary>
        /// Gets or sets the tags - spec: 
        /// A valid string containing only alphabetical characters [A-Z], 
        /// [a-z] and whitespace []. String is allowed to be empty. The 
        /// length should not exceed 1024.
        /// </summary>
        public string Tags
        {
            get => _tags;
            set
            {
                if (_tags == value) return;
                _tags = value;
                NotifyOfPropertyChange(nameof(Tags));
            }
        }

        public bool EnableEditProperties => _enableEditProperties;

        /// <summary>
        /// The first entry of _allCodeTables stands for "no code table". A null selection never
        /// counts as that entry.
        /// </summary>
        public bool IsEmptyCodeTableSelected
        {
            get
            {
                return SelectedCodeTable != null
                    && SelectedCodeTable == _allCodeTables.First();
            }
        }

        public bool ShowCodeTableGrid
        {
            get
            {
                return IsEmptyCodeTableSelected == false;
            }
        }

        public override string GroupHeaderText
        {
            get
            {
                return "Project Metadata";
            }
        }

        #region Validation Rules

        /// <summary>
        /// Gets a value indicating whether the last validated property violated a rule.
        /// </summary>
        public bool HasErrors { get; private set; }

        /// <summary>
        /// Returning null means there is no object-level error; errors are reported only per
        /// property through the indexer.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the validation (violation) or null.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>
        ///   <c>error message</c> if a rule was violated; otherwise
        ///   <c>null</c>.
        /// </returns>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Case guards are tested top to bottom. Each field's IsNullOrWhiteSpace guard
                    // must stay first, because Regex.IsMatch throws on null. Example: "Site_01"
                    // passes, while "Site 01" fails on the space. The duplicate check is
                    // case-insensitive, so "site_01" clashes with an existing "Site_01.dat".
                    case nameof(ProjectName)
                        when string.IsNullOrWhiteSpace(ProjectName):
                    case nameof(ProjectName)
                        when ProjectName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0:
                    case nameof(ProjectName)
                        when !Regex.IsMatch(ProjectName, @"^[A-Za-z0-9_\-]{1,250}$"):
                    case nameof(ProjectName)
                        when _existingProjectNames != null && _existingProjectNames.Contains(ProjectName):
                    case nameof(ProjectLocation)
                        when ProjectLocation != null && ProjectLocation.IndexOfAny(Path.GetInvalidPathChars()) >= 0:
                    case nameof(ProjectLocation)
                        when !Directory.Exists(ProjectLocation):
                    case nameof(SurveyorName)
                        when string.IsNullOrWhiteSpace(SurveyorName):
                    case nameof(SurveyorName)
                        when !Regex.IsMatch(SurveyorName, @"^[A-Za-z ]{1,250}$"):
                    case nameof(SurveyorNumber)
                        when string.IsNullOrWhiteSpace(SurveyorNumber):
                    case nameof(SurveyorNumber)
                        when !Regex.IsMatch(SurveyorNumber, @"^[0-9+()#.\-\sA-Za-z]*[0-9][0-9+()#.\-\sA-Za-z]*$"):
                    case nameof(SurveyorEmail)
                        when string.IsNullOrWhiteSpace(SurveyorEmail):
                    case nameof(SurveyorEmail)
                        when SurveyorEmail.Length > 320 || !Regex.IsMatch(SurveyorEmail, @"^[^@\s]+@[^@\s]+$"):
                    case nameof(CustomerId)
                        when string.IsNullOrWhiteSpace(CustomerId):
                    case nameof(CustomerId)
                        when !Regex.IsMatch(CustomerId, @"^[A-Za-z0-9_ ]{1,250}$"):
                    case nameof(CustomerContactNumber)
                        when string.IsNullOrWhiteSpace(CustomerContactNumber):
                    case nameof(CustomerContactNumber)
                        when !Regex.IsMatch(CustomerContactNumber, @"^[0-9+()#.\-\sA-Za-z]*[0-9][0-9+()#.\-\sA-Za-z]*$"):
                    case nameof(CustomerEmail)
                        when string.IsNullOrWhiteSpace(CustomerEmail):
                    case nameof(CustomerEmail)
                        when !Regex.IsMatch(CustomerEmail, @"^[^@\s]+@[^@\s]+$"):
                    case nameof(CustomerEmail)
                        when CustomerEmail.Length > 320:
                    case nameof(CustomerWebsite)
                        when CustomerWebsite != null && CustomerWebsite.Length > 1024:
                    case nameof(CustomerSkype)
                        when CustomerSkype != null && CustomerSkype.Length > 250:
                    case nameof(Comments)
                        when Comments != null && Comments.Length > 1024:
                    case nameof(Tags)
                        when Tags != null && Tags.Length > 1024:
                        HasErrors = true; return "The value is not valid.";

                    // Any property without a violation clears HasErrors, so HasErrors reflects
                    // only the property validated last, not the whole form.
                    default:
                        HasErrors = false; break;
                }

                return null;
            }
        }

        #endregion

        #region Business Logic

        /// <summary>
        /// Clears the form which resets all the properties and returns to the
        /// default settings.
        /// </summary>
        internal void ClearForm()
        {
            try
            {
                // The existing names must be collected before the reload and the suggestion:
                // Reload puts the stored name back, and SuggestNewProjectName reads this set to
                // make that name unique. Failures are logged, not rethrown, so the form may stay
                // partly filled.
                _existingProjectNames = CollectExistingProjectNames();
                Reload(setActiveProjectCodeTable: true);
                SuggestNewProjectName();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Collects the names of the projects that already exist in the project location.
        /// </summary>
        /// <returns>The existing project names.</returns>
        private HashSet<string> CollectExistingProjectNames()
        {
            // OrdinalIgnoreCase treats names that differ only in case as taken. Extensions are
            // stripped, so "Alpha.prj" and "alpha.bak" both become the single entry "Alpha".
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // A missing or blank location gives an empty set, so every name then counts as free.
            if (string.IsNullOrWhiteSpace(ProjectLocation) || !Directory.Exists(ProjectLocation))
            {
                return names;
            }

            foreach (var name in new DirectoryInfo(ProjectLocation).GetFiles()
                .Select(x => Path.GetFileNameWithoutExtension(x.Name)))
            {
                names.Add(name);
            }

            return names;
        }

        /// <summary>
        /// Notifies if the model data has been altered outside this instance.
        /// This method is strictly associated with hooking to the model service.
        /// Note that if this method is fired by accident it may force to lose(
        /// annihilate) data unintentionally so use it with total care.
        /// </summary>
        /// <param name="setActiveProjectCodeTable">If set, selects the code table
        /// the project was created with.</param>
        internal void Reload(bool setActiveProjectCodeTable)
        {
            // Without metadata there is nothing to load, and the current field values stay as they
            // are.
            if (ProjectMetaData is null) return;

            try
            {
                // The previous flag is saved and restored, so a nested reload does not clear the
                // suppression set by an outer one.
                var wasReloading = _isReloading;
                _isReloading = true;
                ProjectName = ProjectMetaData.ProjectName;
                ProjectOwner = ProjectMetaData.Owner;
                // The code table changes only when asked. It is matched by name to the project's
                // code origin, and falls back to the first entry, which is the "no code table"
                // entry.
                if (setActiveProjectCodeTable)
                {
                    SelectedCodeTable = _allCodeTables.FirstOrDefault(x => ProjectMetaData.CodeOrigin != null
                            && x.Name == ProjectMetaData.CodeOrigin.Name)
                        ?? _allCodeTables.FirstOrDefault();
                }
                SurveyorName = ProjectMetaData.Surveyor.Name;
                SurveyorEmail = ProjectMetaData.Surveyor.Email;
                SurveyorNumber = ProjectMetaData.Surveyor.Telephone;
                CustomerId = ProjectMetaData.Customer.Id;
                CustomerContactPerson = ProjectMetaData.Customer.ContactPerson;
                CustomerContactNumber = ProjectMetaData.Customer.ContactTelephone;
                CustomerEmail = ProjectMetaData.Customer.Email;
                CustomerWebsite = ProjectMetaData.Customer.Website1;
                CustomerSkype = ProjectMetaData.Customer.Skype;
                Comments = ProjectMetaData.Comments;
                Tags = ProjectMetaData.Tags;
                _isReloading = wasReloading;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Spec: If the project name already exists in the directory 
        /// where the project is being created, the project new name field should 
        /// be populated with: [project_name]_[x] where 
        /// <para/>
        /// [project_name] is the existing project name 
        /// [x] is a number that increments until another project of with this 
        /// naming convention does not exist.
        /// </summary>
        internal void SuggestNewProjectName()
        {
            // Until ClearForm has collected the existing names, no suggestion is made and the name
            // stays as it is.
            if (_existingProjectNames == null) return;

            ProjectName = GetUniqueProjectName(ProjectName);
        }

        /// <summary>
        /// Returns the given name, or the name with the first free numeric suffix.
        /// </summary>
        /// <param name="baseName">The proposed project name.</param>
        /// <returns>A project name that does not exist yet.</returns>
        private string GetUniqueProjectName(string baseName)
        {
            var name = baseName;
            var counter = 0;

            // The suffix is always appended to the original name, never stacked. With "Site" and
            // "Site_1" taken, the result is "Site_2", not "Site_1_1". A name not in the set comes
            // back unchanged.
            while (_existingProjectNames.Contains(name))
            {
                counter++;
                name = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", baseName, counter);
            }

            return name;
        }

        /// <summary>
        /// This method will commit all of the changes registered on the model data.
        /// Note that this will not save anything to disk, the caller has to make that 
        /// happen afterwards - mostly by using the model service, save method.
        /// <para/>
        /// Transient changes suggest if there are any changes undergo on this VM and
        /// the method will then update the project meta data as per the new changes. 
        /// The caller can use the info to call save method on the model service.
        /// </summary>
        internal void Commit()
        {
            // Setters run during Reload. Skipping the commit then keeps half-loaded values from
            // being written back into the metadata.
            if (_isReloading) return;

            {
                ProjectMetaData.ProjectName = ProjectName;
                ProjectMetaData.Owner = ProjectOwner;
                ProjectMetaData.Surveyor.Name = SurveyorName;
                ProjectMetaData.Surveyor.Email = SurveyorEmail;
                ProjectMetaData.Surveyor.Telephone = SurveyorNumber;
                ProjectMetaData.Customer.Id = CustomerId;
                ProjectMetaData.Customer.ContactPerson = CustomerContactPerson;
                ProjectMetaData.Customer.ContactTelephone = CustomerContactNumber;
                ProjectMetaData.Customer.Email = CustomerEmail;
                ProjectMetaData.Customer.Website1 = CustomerWebsite;
                ProjectMetaData.Customer.Skype = CustomerSkype;
                ProjectMetaData.Comments = Comments;
                ProjectMetaData.Tags = Tags;

                // The first code table means "none", so the project keeps no code origin at all
                // rather than a reference to that entry.
                if (SelectedCodeTable == null || IsEmptyCodeTableSelected)
                {
                    ProjectMetaData.CodeOrigin = null;
                }
                else
                {
                    ProjectMetaData.CodeOrigin = SelectedCodeTable.ToDto();
                }

                // Update runs only after every field, including the code origin, has been
                // assigned, so it sees one consistent set of values.
                ProjectMetaData.Update();
            }
        }
        #endregion
    }
}
