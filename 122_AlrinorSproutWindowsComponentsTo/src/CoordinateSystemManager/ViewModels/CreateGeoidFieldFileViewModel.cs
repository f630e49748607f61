namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using Application = System.Windows.Application;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
    using IDockPaneManager = Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager;

    /// <summary>
    /// The 'CreateGeoidFieldFile' dialog view model implementation.
    /// </summary>
    public sealed class CreateGeoidFieldFileViewModel : CreateFieldFileViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        #region FIELDS

        /// <summary>
        /// Indicates whether the geoid model is applied on the local side.
        /// </summary>
        private bool applyOnLocalSide;

        /// <summary>
        /// The description of the geoid model field file.
        /// </summary>
        private string description;

        /// <summary>
        /// Can be 'null', to indicate that the source is a binary field file.
        /// </summary>
        private GeoidFieldFileInfo geoidFieldFileInfo;

        /// <summary>
        /// Selected geoid model.
        /// </summary>
        private IGeoidModel geoidModel;

        /// <summary>
        /// The interpolation type of the geoid model field file.
        /// </summary>
        private GeoidInterpolationKind interpolationKind;

        /// <summary>
        /// Indicates whether the source is an executable file.
        /// </summary>
        private bool isSourceExeFile;

        /// <summary>
        /// Stores the ellipsoids.
        /// </summary>
        private readonly BindableCollection<IEllipsoid> ellipsoids;

        /// <summary>
        /// Stores the geoid models.
        /// </summary>
        private readonly BindableCollection<IGeoidModel> geoidModels;
        /// <summary>
        /// Sentinel entry appended to the geoid model list. Selecting it switches the dialog to
        /// executable-source mode. It is told apart from real models only by comparison with this
        /// one instance.
        /// </summary>
        private readonly IGeoidModel exeFileGeoidModel;

        /// <summary>A collection of kinds of interpolation supported by the geoid fieldfiles.</summary>
        private EnumViewModel interpolationKinds;

        #endregion FIELDS

        #region CONSTRUCTORS

        /// <summary>Initializes a new instance of the <see cref="CreateGeoidFieldFileViewModel"/> class.</summary>
        /// <param name="coordinateSystemManagerContext">The coordinate system manager context.</param>
        internal CreateGeoidFieldFileViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext)
        {
            // Created once per view model, so the identity checks in Update, GetGeoidModels and
            // ValidateGeoidMaximumRange keep matching across list reloads. Its name is the prompt
            // text shown as the last combo entry.
            this.exeFileGeoidModel = new GeoidModel()
            {
                Name = Resources.GeoidFieldFile_SelectSourceFile,
            };
            // Starting value only. Update overwrites it for every selection: High for the
            // executable source, Unknown for a model without field file info, or the file's own
            // kind.
            this.interpolationKind = GeoidInterpolationKind.Fast;
            this.ellipsoids = new BindableCollection<IEllipsoid>();
            this.geoidModels = new BindableCollection<IGeoidModel>();
        }

        #endregion CONSTRUCTORS

        #region Properties

        /// <summary>
        /// Gets or sets the interpolation type that user is going to choose
        /// from apply on top of localized model/create independent file
        /// Points fit to a localized model will not be compatible with points fit
        /// to the source geoid file - and vice versa! 
        /// Localized models make most sense when there is a reference point available
        /// onsite, e.g. close to the centre of the area the model is to be applied for.
        /// </summary>
        /// <value>The flag who shows whether user has chosen ApplyonLocalSide or not.</value>
        public bool ApplyOnLocalSide
        {
            get
            {
                return this.applyOnLocalSide;
            }

            set
            {
                if (this.applyOnLocalSide == value)
                {
                    return;
                }

                this.applyOnLocalSide = value;
                this.NotifyOfPropertyChange("ApplyOnLocalSide");
            }
        }

        /// <summary>Gets a value indicating whether CanDisplayApplyOnLocalSide is enabled.</summary>
        public bool CanDisplayApplyOnLocalSide
        {
            get
            {
                // Only offered for geometric field files whose ellipsoid name equals the
                // deprecated WGS84 ellipsoid name. Grid templates never show it.
                return !this.IsGridTemplate
                    && this.Ellipsoid != null
                    && string.Equals(this.Ellipsoid.Name, Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84EllipsoidDeprecated.Name);
            }
        }

        /// <summary>Gets a value indicating whether an ellipsoid can be selected.</summary>
        public bool CanSelectEllipsoid
        {
            get
            {
                return !this.IsGridTemplate &&
                       this.IsSourceExeFile;
            }
        }

        /// <summary>
        /// Gets or sets user-declared description for the geoid field file which is being generated.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (string.Equals(this.description, value))
                {
                    return;
                }

                this.description = value;
                this.NotifyOfPropertyChange("Description");
            }
        }

        /// <summary>Gets the ellipsoids.</summary>
        public BindableCollection<IEllipsoid> Ellipsoids
        {
            get { return this.ellipsoids; }
        }

        /// <summary>Gets the geoid field file information.</summary>
        public GeoidFieldFileInfo GeoidFieldFileInfo
        {
            get
            {
                return this.geoidFieldFileInfo;
            }
        }

        /// <summary>
        /// Gets or sets the geoid model.
        /// </summary>
        public IGeoidModel GeoidModel
        {
            get
            {
                return this.geoidModel;
            }

            set
            {
                if (object.Equals(this.geoidModel, value))
                {
                    return;
                }

                this.geoidModel = value;
                this.Update(this.geoidModel);
                // The error state is re-raised because ValidateGeoidMaximumRange depends on the
                // field file info that Update has just replaced.
                this.NotifyOfPropertyAndErrorErrorChange("GeoidModel");
            }
        }

        /// <summary>
        /// Gets the available geoid models.
        /// </summary>
        public BindableCollection<IGeoidModel> GeoidModels
        {
            get { return this.geoidModels; }
        }

        /// <summary>
        /// Gets or sets the kind of interpolation to choose for the geoid field file.
        /// </summary>
        public GeoidInterpolationKind InterpolationKind
        {
            get { return this.interpolationKind; }

            set
            {
                // There is no equality guard, so the change and the error state are re-raised even
                // when the same value is set.
                this.interpolationKind = value;
                this.NotifyOfPropertyAndErrorErrorChange("InterpolationKind");
            }
        }

        /// <summary>Gets the collection of kinds of interpolation supported by the geoid field files.</summary>
        public EnumViewModel InterpolationKinds
        {
            get { return this.interpolationKinds; }
            private set
            {
                if (this.interpolationKinds == value)
                {
                    return;
                }

                this.interpolationKinds = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the grid template is selected.
        /// </summary>
        public override bool IsGridTemplate
        {
            get
            {
                // True for every kind except Geometric, including Unknown and NotSet.
                return this.SystemKind != CoordinateSystemKind.Geometric;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsSourceExeFile is enabled.
        /// </summary>
        public bool IsSourceExeFile
        {
            get
            {
                return this.isSourceExeFile;
            }

            private set
            {
                if (object.Equals(this.isSourceExeFile, value))
                {
                    return;
                }

                this.isSourceExeFile = value;
                this.NotifyOfPropertyChange("IsSourceExeFile");
            }
        }

        /// <summary>
        /// Gets or sets the ellipsoid.
        /// </summary>
        public IEllipsoid SelectedEllipsoid
        {
            get
            {
                return this.Ellipsoid;
            }

            set
            {
                if (object.Equals(this.Ellipsoid, value))
                {
                    return;
                }

                this.Ellipsoid = value;
                this.NotifyOfPropertyChange("SelectedEllipsoid");
                // CanDisplayApplyOnLocalSide depends on the ellipsoid, so it has to be re-raised
                // with every ellipsoid change.
                this.NotifyOfPropertyChange("CanDisplayApplyOnLocalSide");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Invokes the 'Cancel' routine.
        /// </summary>
        public void Cancel()
        {
            this.Update(this.geoidModel);

            IDockPaneManager dockPaneManager = DockPaneManagerProvider.Instance;
#if OTHER_DOMAIN_VERSION
            dockPaneManager.SetPaneVisibility(DomInteractivity.GetPaneViewName(typeof(CoordinateSystemTreeViewModel)), false, true);
#endif
        }

        /// <summary>
        /// Invokes the 'Create' routine.
        /// </summary>
        public void Create()
        {
            // The lock and the CreatingStarted flag together make a second Create call a no-op
            // while a conversion is pending. The flag is set inside the lock, after the task is
            // queued, so two clicks cannot both pass the check. It is cleared again only by
            // Update, which runs at the end of CreateGeoidFieldFile.
#if OTHER_DOMAIN_VERSION
            lock (CreateGeoidFieldFileViewModel.SyncRoot)
            {
                if (this.CreatingStarted)
                {
                    return;
                }

                if (!this.CanCreateFieldFile())
                {
                    return;
                }

                // The conversion runs off the UI thread. The continuation runs whether the
                // conversion succeeded or threw, and the pane hide is marshalled back to the UI
                // thread because pane visibility is a UI operation.
                Task.Factory.StartNew(this.CreateGeoidFieldFile).ContinueWith(
                    (t) =>
                    {
                        Action action = () =>
                        {
                            DockPaneManagerProvider.Instance.SetPaneVisibility(DomInteractivity.GetPaneViewName(typeof(CoordinateSystemTreeViewModel)), false, true);
                        };
                        var uiTask = Caliburn.Micro.Execute.OnUIThreadAsync(action);
                        if (t.IsFaulted)
                        {
                            throw t.Exception;
                        }

                        return uiTask;
                    }).ContinueWithErrorLogging();

                this.CreatingStarted = true;
            }
#endif
        }

        /// <summary>
        /// Get the file name for the source file.
        /// </summary>
        public void GetSourceFileName()
        {
            this.SourceFileName = GetFileName(false, this.SourceFileName, Resources.GeoidFieldFile_ExeFileExtension);
        }

        /// <summary>
        /// Get the target file name.
        /// </summary>
        public void GetTargetFileName()
        {
            this.TargetFileName = GetFileName(true, this.TargetFileName, Resources.GeoidFieldFile_FileExtension);
        }

        /// <summary>Gets all <see cref="ValidationRuleContainer">validation rules</see> defined for this view model.</summary>
        /// <returns>Returns all <see cref="ValidationRuleContainer">validation rules</see>.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var validationRuleContainer in base.GetValidationRules())
            {
                yield return validationRuleContainer;
            }

            // The null check comes before the rule that reads GeoidModel.Name.
            yield return ValidationRuleContainer.NotNull(this, () => this.geoidModel);
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.GeoidModel.Name,
                this.ValidateGeoidMaximumRange);
            yield return ValidationRuleContainer.Simple(this, () => this.InterpolationKind, this.CheckForValidInterpolationKind);
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.SystemKind,
                this.CheckForTargetCoordinateSystemAsUnknown);
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.TargetFileName,
                this.ValidateTargetFilenameIfEmpty);
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.SourceFileName,
                this.ValidateSourceFilename);
        }
        #endregion Methods

        #region Event Handling

        /// <summary>Handles the <see cref="Alrinor.Sprout.Interactivity.GlobalCatalogChangedEventArgs"/> message.</summary>
        /// <param name="message">The <see cref="Alrinor.Sprout.Interactivity.GlobalCatalogChangedEventArgs"/> message.</param>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            // ignore updates in cooperation with a specific project
            if (this.CoordinateSystemManagerContext.IsProjectContext)
            {
                return;
            }

            // Catalogue-wide changes are handled only outside a project context. The
            // project-context counterpart is the ModelChanged handler, so only one of the two
            // reacts.
            if (message.AnyChangesOfType<GeoidModel>() || message.Reload)
            {
                this.GetGeoidModels();
            }

            if (message.AnyChangesOfType<Ellipsoid>() || message.Reload)
            {
                this.GetEllipsoids();
            }
        }

        /// <summary>Handles the <see cref="Alrinor.Sprout.Interactivity.ModelChangedEventArgs"/> message.</summary>
        /// <param name="message">The <see cref="Alrinor.Sprout.Interactivity.ModelChangedEventArgs"/> message.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Mirror of the global catalogue handler: this one reacts only inside a project
            // context.
            if (!this.CoordinateSystemManagerContext.IsProjectContext)
            {
                return;
            }

            if (message.AnyChangesOfType<GeoidModel>() || message.Reload)
            {
                this.GetGeoidModels();
            }

            if (message.AnyChangesOfType<Ellipsoid>() || message.Reload)
            {
                this.GetEllipsoids();
            }
        }

        /// <summary>Handles <c>Deactivate</c> events.</summary>
        /// <param name="close"><see langword="true"/> to close the item when being deactivated.</param>
        protected override void OnDeactivate(bool close)
        {
            // Lists are emptied on deactivation and rebuilt by the change handlers. Update(null)
            // returns every field to its no-model defaults.
            this.GeoidModels.Clear();
            this.Ellipsoids.Clear();

            this.Update(null);

            base.OnDeactivate(close);
        }

        /// <summary>Handles <c>SelectionChanged</c> events.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Alrinor.Sprout.Windows.Components.Contracts.SelectionChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Proceed only if a geoid model is selected.
            if (!this.CoordinateSystemManagerContext.SelectionManger.IsTypeSelected<IGeoidModel>())
            {
                return;
            }

            // This can set null when the selection holds no geoid model entity, which then fails
            // the NotNull rule.
            this.GeoidModel = e.SelectedEntities.OfType<IGeoidModel>().FirstOrDefault();
        }
        #endregion Event Handling

        #region Custom validation procedures

        /// <summary>
        /// Filters the interpolation kinds to add into the combo box.
        /// This mechanism is to restrict the usage of some kind
        /// of interpolation types.
        /// </summary>
        /// <param name="o">The interpolation type fot the geoid model field file.</param>
        /// <returns>True if the interpollation kind is one of the required.</returns>
        private static bool FilterInterpolationKind(object o)
        {
            // The combo filter passes boxed enum values, and any other type would fail this cast.
            // Only Precise, Fast and High are offered.
            GeoidInterpolationKind interpolation = (GeoidInterpolationKind)o;

            switch (interpolation)
            {
                case GeoidInterpolationKind.Precise:
                case GeoidInterpolationKind.Fast:
                case GeoidInterpolationKind.High:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens a save or open file picker and gets the selected file with path.
        /// </summary>
        /// <param name="isSaveLocationPicker">Bool which tells if it's a save picker or a open picker.</param>
        /// <param name="fileName">filename current contents</param>
        /// <param name="fileExtension">Extension of the file.</param>
        /// <returns>Returns filename of the selected file from the dialog and empty string if cancelled.</returns>
        private static string GetFileName(bool isSaveLocationPicker, object fileName, object fileExtension)
        {
            FilePicker filePicker;
            bool? dialogResult = null;
            if (isSaveLocationPicker)
            {
                filePicker = new SaveFileLocationPicker()
                {
                    FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.GeoidFieldFile_ExeFileExtension),
                    ActionButtonText = Resources.FieldFile_OK,
                    DefaultExtension = (string)fileExtension
                };
                filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.GeoidFieldFile_FilterName, new[] { "*" + (string)fileExtension }));
            }
            else
            {
                filePicker = new OpenFileLocationPicker()
                {
                    FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.GeoidFieldFile_ExeFileExtension)
                };
                filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.GeoidFieldExeFile_FilterName, new[] { "*" + (string)fileExtension }));
            }

            FeedbackProvider.AttachFeedback(filePicker);

            // Only the file name part seeds the picker, not the directory.
            if (!string.IsNullOrEmpty((string)fileName))
            {
                filePicker.SelectedFile = Path.GetFileName((string)fileName);
            }

            dialogResult = filePicker.ShowDialog(Application.Current.MainWindow);

            // A cancelled dialog returns an empty string, which the callers assign, clearing any
            // previous file name.
            return dialogResult == true ? filePicker.SelectedFile : string.Empty;
        }

        /// <summary>Gets the ellipsoids.</summary>
        private void GetEllipsoids()
        {
            using (var ellipsoids = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<IEllipsoid>(this.Ellipsoids))
            {
                ellipsoids.Clear();
                // The empty placeholder must stay first. Update relies on FirstOrDefault returning
                // it.
                ellipsoids.Add(EmptyEllipsoid);
                ellipsoids.AddRange(this.CoordinateSystemManagerContext.DocumentContext.QueryCache.Ellipsoids.OrderBy(e => e.Name));
            }
        }

        /// <summary>Gets the geoid models.</summary>
        private void GetGeoidModels()
        {
            using (var geoidModels = new Alrinor.Sprout.ComponentModel.BindableCollectionAppender<IGeoidModel>(this.GeoidModels))
            {
                geoidModels.Clear();
                geoidModels.AddRange(this.CoordinateSystemManagerContext.DocumentContext.QueryCache.GeoidModels.OrderBy(g => g.Name));
                // The sentinel is added last, after the name-sorted models, so it always sits at
                // the end of the list.
                geoidModels.Add(this.exeFileGeoidModel);
            }

            // The first model is auto-selected only when nothing is selected yet, so a reload
            // keeps the user's current choice.
            if (this.geoidModel == null)
            {
                this.GeoidModel = this.GeoidModels.FirstOrDefault();
            }
        }
        #endregion

        #region Private Procedures

        /// <summary>Handles the <c>PropertyChanged</c> event of the <see cref="INotifyPropertyChanged">System.ComponentModel.INotifyPropertyChanged</see>
        /// interface.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to this exact property name string.
            if (string.Equals(e.PropertyName, "Source-Filename"))
            {
                // For grid templates, changing the source clears the ellipsoid back to the empty
                // placeholder.
                if (this.SystemKind == CoordinateSystemKind.Grid)
                {
                    this.SelectedEllipsoid = this.EmptyEllipsoid;
                }

                this.NotifyOfPropertyChange("CheckForEmptyEllipsoidOnFieldFile");
                this.NotifyOfPropertyChange("IsSourceExeFile");
                this.NotifyOfPropertyChange("CanDisplayApplyOnLocalSide");
            }
        }

        /// <summary>
        /// Reset all values to default.
        /// </summary>
        private void Reset()
        {
            this.SourceFileName = string.Empty;
            this.TargetFileName = string.Empty;
            this.Description = string.Empty;
            this.MaxCornerX = double.NaN;
            this.MinCornerX = double.NaN;
            this.MaxCornerY = double.NaN;
            this.MinCornerY = double.NaN;
            this.SouthWestCornerX = double.NaN;
            this.SouthWestCornerY = double.NaN;
            this.NorthEastCornerX = double.NaN;
            this.NorthEastCornerY = double.NaN;
            // The defaults are 200 for minimum and current spacing and radius, and MaxSpacing for
            // the upper bounds. NaN corners mean no region is set yet.
#if OTHER_DOMAIN_VERSION
            this.MaxSpacingEastWest = this.MaxSpacing;
#endif
#if OTHER_DOMAIN_VERSION
            this.MaxSpacingNorthSouth = this.MaxSpacing;
#endif
            this.MinSpacingEastWest = 200;
            this.MinSpacingNorthSouth = 200;
            this.SpacingEastWest = 200;
            this.SpacingNorthSouth = 200;
            this.CentrePointX = double.NaN;
            this.CentrePointY = double.NaN;
            this.MinRadius = 200;
#if OTHER_DOMAIN_VERSION
            this.MaxRadius = this.MaxSpacing;
#endif
            this.Radius = 200;
            this.SystemKind = CoordinateSystemKind.Grid;
        }

        /// <summary>
        /// Update all references from the DOM.
        /// </summary>
        /// <param name="newGeoidModel">New geoid model.</param>
        private void Update(IGeoidModel newGeoidModel)
        {
            // TryGetGeoidFieldFileInfo writes straight into the field through the out argument.
            // The following branch forces it back to null for no model, the sentinel, or a failed
            // lookup, so a null field always means "no field file info".
            this.ValidationContext.DisableValidation();
            if ((newGeoidModel == null) || newGeoidModel == this.exeFileGeoidModel
                || !GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(newGeoidModel, out this.geoidFieldFileInfo))
            {
                this.geoidFieldFileInfo = null;
            }

            // Raised before notifications are switched off, so listeners see this one change
            // immediately. Everything else is announced together by Refresh at the end.
            this.NotifyOfPropertyChange("CheckForEmptyEllipsoidOnFieldFile");
            // Suppresses the many per-property notifications from Reset and the assignments below.
            // Refresh at the end raises them all at once, after the state is consistent again.
            this.IsNotifying = false;
            // Reset runs before the new values are applied, so nothing from the previously
            // selected model, such as corners or spacings, survives a change of selection.
            this.Reset();

            if (this.geoidFieldFileInfo == null)
            {
                if (object.Equals(newGeoidModel, this.exeFileGeoidModel))
                {
                    this.IsSourceExeFile = true;
                    this.InterpolationKind = GeoidInterpolationKind.High;
                    this.SystemKind = CoordinateSystemKind.Grid;
                    // The first ellipsoid is EmptyEllipsoid, because GetEllipsoids always inserts
                    // it first. The executable source therefore starts with no ellipsoid chosen.
                    this.SelectedEllipsoid = this.Ellipsoids.FirstOrDefault();
                }
                else
                {
                    this.IsSourceExeFile = false;
                    this.InterpolationKind = GeoidInterpolationKind.Unknown;
                    // Unknown interpolation and system kind make CheckForValidInterpolationKind
                    // and CheckForTargetCoordinateSystemAsUnknown fail. A model without field file
                    // info cannot be converted until the user picks values.
                    this.SystemKind = CoordinateSystemKind.Unknown;
                }
            }
            else
            {
                this.IsSourceExeFile = false;
                this.SourceFileName = this.geoidFieldFileInfo.FullPath;
                this.TargetFileName = string.Empty;
                this.InterpolationKind = this.geoidFieldFileInfo.InterpolationKind;
                this.ApplyOnLocalSide = this.geoidFieldFileInfo.ApplyOnLocalSide;
                this.Description = this.geoidFieldFileInfo.Description;
                // Falls back to the first entry, EmptyEllipsoid, when the field file carries no
                // ellipsoid.
                this.SelectedEllipsoid = this.geoidFieldFileInfo.Ellipsoid ?? this.Ellipsoids.FirstOrDefault();
                this.SystemKind = this.geoidFieldFileInfo.SystemKind;

                // Any kind other than Grid, including Geometric, takes the latitude/longitude
                // path.
                if (this.SystemKind != CoordinateSystemKind.Grid)
                {
                    this.UpdateGeodeticRepresentation();
                }
                else
                {
                    this.UpdateGridRepresentation();
                }
            }

            // Clearing the flag here is what re-enables Create after a finished conversion,
            // because CreateGeoidFieldFile ends by calling Update.
            this.CreatingStarted = false;
            this.HasFieldfileInfo = this.geoidFieldFileInfo != null;
            this.IsNotifying = true;
            this.Refresh();
        }

        /// <summary>
        /// Update region information of the geodetic geoid file template.
        /// </summary>
        private void UpdateGeodeticRepresentation()
        {
            // The allowed min/max are widened by single machine precision beyond the file's own
            // corners. This lets corner values read back from the file still pass a range check
            // despite rounding.
            this.MaxCornerX = this.geoidFieldFileInfo.NorthEastCornerX.ToLatitude(AngularUnit.Degree) + MathPrecision.SingleMachinePrecision;
            this.MinCornerX = this.geoidFieldFileInfo.SouthWestCornerX.ToLatitude(AngularUnit.Degree) - MathPrecision.SingleMachinePrecision;
            this.MaxCornerY = this.geoidFieldFileInfo.NorthEastCornerY.ToLongitude(AngularUnit.Degree) + MathPrecision.SingleMachinePrecision;
            this.MinCornerY = this.geoidFieldFileInfo.SouthWestCornerY.ToLongitude(AngularUnit.Degree) - MathPrecision.SingleMachinePrecision;
            this.SouthWestCornerX = this.geoidFieldFileInfo.SouthWestCornerX.ToLatitude(AngularUnit.Degree);
            this.NorthEastCornerX = this.geoidFieldFileInfo.NorthEastCornerX.ToLatitude(AngularUnit.Degree);
            this.SouthWestCornerY = this.geoidFieldFileInfo.SouthWestCornerY.ToLongitude(AngularUnit.Degree);
            this.NorthEastCornerY = this.geoidFieldFileInfo.NorthEastCornerY.ToLongitude(AngularUnit.Degree);

            // Spans are taken from north-east minus south-west. For example, SW latitude 10 and NE
            // latitude 12 give a span of 2 and a centre latitude of 11.
            var meridianSpan = Latitude.RelativeDifference(this.NorthEastCornerX, this.SouthWestCornerX);
            var parallelSpan = Longitude.RelativeDifference(this.NorthEastCornerY, this.SouthWestCornerY);

            this.CentrePointX = Latitude.Add(this.SouthWestCornerX, meridianSpan / 2);
            this.CentrePointY = Longitude.Add(this.SouthWestCornerY, parallelSpan / 2);

            // Without a chosen ellipsoid, the WGS84 semi-major axis scales the angular span into a
            // length.
            double semiMajorAxis;
            if (this.Ellipsoid != null)
            {
                semiMajorAxis = this.Ellipsoid.SemiMajorAxis;
            }
            else
            {
                semiMajorAxis = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
            }

            this.MaxRadius = ((meridianSpan / 2 + (parallelSpan * System.Math.Abs(System.Math.Cos(this.CentrePointX * System.Math.PI / 180.0)))) / 2) * (System.Math.PI / 180.0) * semiMajorAxis;

            // The radius starts at its lower bound, not its maximum.
            this.Radius = this.MinRadius;
        }

        /// <summary>
        /// Update region information of the grid geoid file template.
        /// </summary>
        private void UpdateGridRepresentation()
        {
            this.MinCornerX = this.geoidFieldFileInfo.SouthWestCornerX;
            this.MaxCornerX = this.geoidFieldFileInfo.NorthEastCornerX;
            this.MinCornerY = this.geoidFieldFileInfo.SouthWestCornerY;
            this.MaxCornerY = this.geoidFieldFileInfo.NorthEastCornerY;

            this.SouthWestCornerX = this.MinCornerX;
            this.NorthEastCornerX = this.MaxCornerX;
            this.SouthWestCornerY = this.MinCornerY;
            this.NorthEastCornerY = this.MaxCornerY;

            // The file's own spacing is the finest spacing offered. Coarser spacings up to the
            // full extent are allowed.
            this.MinSpacingEastWest = this.geoidFieldFileInfo.SpacingEastWest;
            this.MinSpacingNorthSouth = this.geoidFieldFileInfo.SpacingNorthSouth;

            // In a grid file, the maximum spacing is the whole extent. For example, SW (1000,
            // 2000) and NE (5000, 8000) give east-west 6000 and north-south 4000, a centre of
            // (3000, 5000), and MaxRadius sqrt(6000² + 4000²) / 2 ≈ 3605.6, which is half the
            // diagonal.
            this.MaxSpacingEastWest = this.NorthEastCornerY - this.SouthWestCornerY;
            this.MaxSpacingNorthSouth = this.NorthEastCornerX - this.SouthWestCornerX;

            this.SpacingEastWest = this.MinSpacingEastWest;
            this.SpacingNorthSouth = this.MinSpacingNorthSouth;

            this.CentrePointX = this.SouthWestCornerX + (this.MaxSpacingNorthSouth / 2.0);
            this.CentrePointY = this.SouthWestCornerY + (this.MaxSpacingEastWest / 2.0);

            this.MaxRadius = System.Math.Sqrt((this.MaxSpacingEastWest * this.MaxSpacingEastWest) + (this.MaxSpacingNorthSouth * this.MaxSpacingNorthSouth)) / 2.0;
            this.Radius = this.MinRadius;
        }

        /// <summary>Creates geoid field file.</summary>
        private void CreateGeoidFieldFile()
        {
            using (BusyManager.Instance.GetTicket(this.GetType(), Resources.WaitingText_WorkingBusyAnimation, Resources.CsysManager_Ribbon_CreateGeoidFieldFile))
            {
                GeoidFieldFileConverterParam param = new GeoidFieldFileConverterParam();
                param.ApplyOnLocalSide = this.applyOnLocalSide;
                param.Description = this.description;
                // EmptyEllipsoid is only a placeholder list entry, so it is passed to the
                // converter as null.
                param.Ellipsoid = object.Equals(this.Ellipsoid, this.EmptyEllipsoid) ? null : this.Ellipsoid;
                param.InterpolationKind = this.interpolationKind;
                param.NorthEastCorner = new Vector2D(this.NorthEastCornerX, this.NorthEastCornerY);
                param.SouthWestCorner = new Vector2D(this.SouthWestCornerX, this.SouthWestCornerY);
                // The spacings are converted from the displayed unit into the unit the converter
                // expects.
                param.SpacingEastWest = this.GetSpacingEastWestValueInUnit(this.SpacingEastWest);
                param.SpacingNorthSouth = this.GetSpacingNorthSouthValueInUnit(this.SpacingNorthSouth);
                param.SystemKind = this.SystemKind;
                param.TargetFilename = this.TargetFileName;

                new GeoidFieldFileConverter().Convert(this.SourceFileName, param);

                // Import only happens when the converter actually left a target file. If no file
                // was produced, nothing is imported and no message is raised here.
                if (File.Exists(this.TargetFileName))
                {
                    CoordinateSystemDataManager.TryImportGeoidFieldFile(this.TargetFileName, this.CoordinateSystemManagerContext.Perspective);
                }
            }

            // Update reloads the field file info for the still-selected model and clears
            // CreatingStarted, so the dialog is ready for another run.
            this.Update(this.geoidModel);
        }
        #endregion Private Procedures

        #region Validation

        /// <summary>
        /// Checks the validity of the interpolation value chosen.
        /// More as just an optional setting, it is important to
        /// know before any conversion is started, what kind of interpolation
        /// will be used.
        /// </summary>
        /// <returns>Returns a message which acts as a placeholder to alert the user
        /// the it is important to choose an interpolation value.</returns>
        private string CheckForValidInterpolationKind()
        {
            if (this.InterpolationKind == GeoidInterpolationKind.Unknown)
            {
                return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks if target coordinate system is unknown.
        /// </summary>
        /// <returns>Returns a message if unknown else return empty string.</returns>
        private string CheckForTargetCoordinateSystemAsUnknown()
        {
            if (this.SystemKind == CoordinateSystemKind.Unknown)
            {
                return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
            }

            // NotSet is rejected the same way as Unknown.
            if (this.SystemKind == CoordinateSystemKind.NotSet)
            {
                return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
            }

            return string.Empty;
        }

        /// <summary>Validates the given source file name is set and exists.</summary>
        /// <returns>Returns a validation message if source file name doesn't exists else string.Empty.</returns> 
        private string ValidateSourceFilename()
        {
            // File.Exists returns false for a null or empty name, so an unset source also fails.
            return File.Exists(this.SourceFileName) ? string.Empty : Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
        }

        /// <summary>Validates the given target file name.</summary>
        /// <returns>Returns a validation message if target file name is empty else string.Empty.</returns> 
        private string ValidateTargetFilenameIfEmpty()
        {
            return string.IsNullOrEmpty(this.TargetFileName) ? Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set : string.Empty;
        }

        /// <summary>Validates the maximum range of the selected geoid model.</summary>
        /// <returns>Returns a validation message if no field file information is available for the selected geoid model else string.Empty.</returns> 
        private string ValidateGeoidMaximumRange()
        {
            // This passes when field file info exists or the executable sentinel is selected. Any
            // other model fails, because it has no range to convert from.
            return this.geoidFieldFileInfo != null || object.Equals(this.geoidModel, this.exeFileGeoidModel) ? string.Empty : string.Format(Sprout.Windows.Controls.Properties.Resources.MaxRangeIsMax, this.NorthEastCornerX);
        }
        #endregion Validation
    }
}
