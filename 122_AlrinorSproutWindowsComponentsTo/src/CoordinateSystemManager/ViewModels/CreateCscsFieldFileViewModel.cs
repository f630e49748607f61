using Application = System.Windows.Application;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Dialogs;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public sealed class CreateCscsFieldFileViewModel : CreateFieldFileViewModel, IHandle<GlobalCatalogChangedEventArgs>, IHandle<ModelChangedEventArgs>
    {
        #region Fields
        private CscsFieldFileInfo cscsFieldFileInfo;
        private ICscsModel cscsModel;
        private CscsModelKind cscsModelKind;
        private GeodeticDatumKind geodeticDatumKind;
        private CscsInterpolationKind interpolationKind;
        private string originalFileName;

        private readonly BindableCollection<ICscsModel> cscsModels;
        private EnumViewModel datumKinds;
        private EnumViewModel interpolationKinds;
        private EnumViewModel modelKinds;
        #endregion Fields

        #region Constructors
        internal CreateCscsFieldFileViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext)
        {
            interpolationKind = CscsInterpolationKind.Linear;
            cscsModels = new BindableCollection<ICscsModel>();
        }
        #endregion Constructors

        #region Properties
        public CscsFieldFileInfo CscsFieldFileInfo
        {
            get
            {
                return cscsFieldFileInfo;
            }
        }

        public ICscsModel CscsModel
        {
            get
            {
                return cscsModel;
            }
            set
            {
                // Reassigning the same model is ignored, so Update does not reset values the user
                // has edited.
                if (object.Equals(cscsModel, value))
                {
                    return;
                }

                Update(cscsModel = value);
                NotifyOfPropertyAndErrorErrorChange(nameof(CscsModel));
            }
        }

        public BindableCollection<ICscsModel> CscsModels
        {
            get
            {
                return cscsModels;
            }
        }

        public GeodeticDatumKind DatumKind
        {
            get
            {
                return geodeticDatumKind;
            }
            set
            {
                geodeticDatumKind = value;
                NotifyOfPropertyAndErrorErrorChange(nameof(DatumKind));
            }
        }

        public EnumViewModel DatumKinds
        {
            get
            {
                return datumKinds;
            }
            private set
            {
                datumKinds = value;
            }
        }

        public CscsInterpolationKind InterpolationKind
        {
            get
            {
                return interpolationKind;
            }
            set
            {
                this.interpolationKind = value;
                NotifyOfPropertyAndErrorErrorChange(nameof(InterpolationKind));
            }
        }

        public EnumViewModel InterpolationKinds
        {
            get
            {
                return interpolationKinds;
            }
            private set
            {
                interpolationKinds = value;
            }
        }

        /// <summary>
        /// With no field file loaded, the form defaults to the grid layout. A Default model kind is
        /// also treated as a grid.
        /// </summary>
        public override bool IsGridTemplate
        {
            get
            {
                if (cscsFieldFileInfo is null)
                {
                    return true;
                }

                CscsModelKind templateModelKind = cscsFieldFileInfo.ModelKind;

                switch (templateModelKind)
                {
                    case CscsModelKind.Grid:
                    {
                        return true;
                    }
                }

                return templateModelKind == CscsModelKind.Default;
            }
        }

        public CscsModelKind ModelKind
        {
            get
            {
                return cscsModelKind;
            }
            set
            {
                cscsModelKind = value;
                NotifyOfPropertyAndErrorErrorChange(nameof(ModelKind));
            }
        }

        public EnumViewModel ModelKinds
        {
            get
            {
                return modelKinds;
            }
            private set
            {
                modelKinds = value;
            }
        }

        public string OriginalFileName
        {
            get
            {
                return originalFileName;
            }
            set
            {
                if (string.Equals(originalFileName, value))
                {
                    return;
                }

                originalFileName = value;

                NotifyOfPropertyChange(nameof(OriginalFileName));
            }
        }
        #endregion Properties

        #region Override Methods

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (ValidationRuleContainer rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.NotNull(this, () => CscsModel);
            yield return ValidationRuleContainer.NotNull(this, () => CscsFieldFileInfo);
            yield return ValidationRuleContainer.Simple(this, () => InterpolationKind, GetInterpolationKind);
            yield return ValidationRuleContainer.Simple(this, () => SystemKind, GetCoordinateSystemKind);
            yield return ValidationRuleContainer.Simple(this, () => DatumKind, GetDatumKind);
            yield return ValidationRuleContainer.Simple(this, () => ModelKind, GetModelKind);
            yield return ValidationRuleContainer.Simple(this, () => TargetFileName, GetTargetFileNameError);
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The enum lists are rebuilt on every activation so that they start from the current
            // values. The filters limit the choices to the supported kinds.
            InterpolationKinds = new EnumViewModel(typeof(CscsInterpolationKind), interpolationKind, FilterInterpolationKind);
            SystemKinds = new EnumViewModel(typeof(CoordinateSystemKind), SystemKind, FilterCoordinatesSystemKind);
            DatumKinds = new EnumViewModel(typeof(GeodeticDatumKind), geodeticDatumKind, FilterGeodeticDatumKind);
            ModelKinds = new EnumViewModel(typeof(CscsModelKind), cscsModelKind, FilterCscsModelKind);

            IDocumentContext documentContext = this.CoordinateSystemManagerContext?.DocumentContext;

            // The model list is filled only when a document context exists. Otherwise it stays
            // empty and the CscsModel rule fails.
            if (documentContext != null)
            {
                GetCscsModels();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Deactivation clears the list and calls Update with null, which resets the form
            // values. The last field file info stays in place until another model is chosen.
            CscsModels.Clear();
            Update(null);
            base.OnDeactivate(close);
        }

        protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only selections of cscs models are applied, so selecting other entity types leaves
            // the current model unchanged.
            if (this.CoordinateSystemManagerContext.SelectionManger.IsTypeSelected<ICscsModel>() == false)
            {
                return;
            }

            // Picking the first cscs model in the selection can set the model to null when the
            // selection holds none, which resets the form.
            this.CscsModel = e.SelectedEntities.OfType<ICscsModel>().FirstOrDefault();
        }
        #endregion Override Methods

        #region Methods

        private static bool FilterCscsModelKind(object o)
        {
            var kind = (CscsModelKind)o;

            switch (kind)
            {
                case CscsModelKind.Cartesian:
                case CscsModelKind.Geodetic:
                case CscsModelKind.Grid:
                case CscsModelKind.Projected:
                {
                    return true;
                }

                default:
                {
                    return false;
                }
            }
        }

        private static bool FilterGeodeticDatumKind(object o)
        {
            var kind = (GeodeticDatumKind)o;

            switch (kind)
            {
                case GeodeticDatumKind.Utm:
                case GeodeticDatumKind.WGS84:
                {
                    return true;
                }

                default:
                {
                    return false;
                }
            }
        }

        private static bool FilterInterpolationKind(object o)
        {
            var kind = (CscsInterpolationKind)o;

            switch (kind)
            {
                case CscsInterpolationKind.Linear:
                case CscsInterpolationKind.NaturalNeighbour:
                case CscsInterpolationKind.IDW:
                {
                    return true;
                }

                default:
                {
                    return false;
                }
            }
        }

        private void GetCscsModels()
        {
            using (var appender = new BindableCollectionAppender<ICscsModel>(CscsModels))
            {
                appender.Clear();
                // The appender batches the clear and fill so that the bound list is notified once.
                // The models are sorted by name.
                appender.AddRange(((CoordinateSystemManagerContext.DocumentContext as IDocumentContext).QueryCache.CscsModels.OrderBy(g => g.Name)));
            }

            // An existing choice is kept across reloads. The first model is picked only when
            // nothing is selected yet.
            if (cscsModel is null)
            {
                CscsModel = CscsModels.FirstOrDefault();
            }
        }

        private void Reset()
        {
            TargetFileName = string.Empty;

            MaxCornerX = double.NaN;
            MinCornerX = double.NaN;
            MaxCornerY = double.NaN;
            MinCornerY = double.NaN;
            SouthWestCornerX = double.NaN;
            SouthWestCornerY = double.NaN;
            NorthEastCornerX = double.NaN;
            NorthEastCornerY = double.NaN;

#if OTHER_DOMAIN_VERSION
            MaxSpacingEastWest = this.MaxSpacing;
#endif
#if OTHER_DOMAIN_VERSION
            MaxSpacingNorthSouth = this.MaxSpacing;
#endif

            // A spacing of 200 is the starting minimum and value. UpdateGridRepresentation
            // overrides it with the source file spacing.
            MinSpacingEastWest = 200;
            MinSpacingNorthSouth = 200;
            SpacingEastWest = 200;
            SpacingNorthSouth = 200;

            CentrePointX = double.NaN;
            CentrePointY = double.NaN;

            MinRadius = 200;
#if OTHER_DOMAIN_VERSION
            MaxRadius = this.MaxSpacing;
#endif
            Radius = 200;

            // None and Default read as Unknown in the validation getters, so a reset form cannot
            // be submitted until a model supplies real kinds.
            InterpolationKind = CscsInterpolationKind.None;
            SystemKind = CoordinateSystemKind.Default;
            DatumKind = GeodeticDatumKind.Default;
            ModelKind = CscsModelKind.Default;
        }

        private void Update(ICscsModel newCscsModel)
        {
            ValidationContext.DisableValidation();

            // When no model is given, the previous field file info is kept as it is. When the
            // lookup fails, it is cleared so that the NotNull rule on CscsFieldFileInfo blocks
            // creation.
            if (newCscsModel != null && !CscsModelManager.Instance.TryGetCscsFieldFileInfo(newCscsModel, out cscsFieldFileInfo))
            {
                cscsFieldFileInfo = null;
            }

            // Update runs with validation disabled and notifications off, so the Reset defaults
            // and the values copied from the field file do not raise a burst of change events or
            // errors. IsNotifying is restored and Refresh publishes everything at once at the end.
            NotifyOfPropertyChange(nameof(CscsFieldFileInfo));
            IsNotifying = false;
            // Reset runs before the field file values are applied, so a model without field file
            // info leaves the form at NaN corners and Unknown kinds. Those values fail validation,
            // which keeps Create unavailable.
            Reset();

            if (cscsFieldFileInfo != null)
            {
                TargetFileName = string.Empty;

                // The original name is taken from the file info when it has one. Otherwise it
                // falls back to the file name without its extension, for example "area.csc"
                // becomes "area".
                OriginalFileName = string.IsNullOrEmpty(cscsFieldFileInfo.OriginalFileName) ? Path.GetFileNameWithoutExtension(cscsFieldFileInfo.FullPath) : cscsFieldFileInfo.OriginalFileName;

                InterpolationKind = cscsFieldFileInfo.InterpolationKind;
                SystemKind = cscsFieldFileInfo.SystemKind;
                DatumKind = cscsFieldFileInfo.DatumKind;
                ModelKind = cscsFieldFileInfo.ModelKind;

                // A Cscs system is laid out in grid units. Every other system kind is shown as
                // latitude and longitude in decimal degrees.
                switch (SystemKind)
                {
                    case CoordinateSystemKind.Cscs:
                    {
                        this.UpdateGridRepresentation();
                        break;
                    }

                    default:
                    {
                        this.UpdateGeodeticRepresentation();
                        break;
                    }
                }
            }

            // Clearing CreatingStarted here lets the post-conversion call from Create re-enable
            // another run once the form has been reloaded.
            CreatingStarted = false;
            HasFieldfileInfo = cscsFieldFileInfo != null;
            IsNotifying = true;
            Refresh();
        }

        private void UpdateGeodeticRepresentation()
        {
            // The bounds are widened by single machine precision so that the exact source corners
            // still fall inside the allowed range after the conversion to degrees.
            MaxCornerX = cscsFieldFileInfo.NorthEastCornerX.ToLatitude(AngularUnit.DecimalDegrees) + MathPrecision.SingleMachinePrecision;
            MinCornerX = cscsFieldFileInfo.SouthWestCornerX.ToLatitude(AngularUnit.DecimalDegrees) - MathPrecision.SingleMachinePrecision;

            MaxCornerY = cscsFieldFileInfo.NorthEastCornerY.ToLongitude(AngularUnit.DecimalDegrees) + MathPrecision.SingleMachinePrecision;
            MinCornerY = cscsFieldFileInfo.SouthWestCornerY.ToLongitude(AngularUnit.DecimalDegrees) - MathPrecision.SingleMachinePrecision;

            SouthWestCornerX = cscsFieldFileInfo.SouthWestCornerX.ToLatitude(AngularUnit.DecimalDegrees);
            NorthEastCornerX = cscsFieldFileInfo.NorthEastCornerX.ToLatitude(AngularUnit.DecimalDegrees);

            SouthWestCornerY = cscsFieldFileInfo.SouthWestCornerY.ToLongitude(AngularUnit.DecimalDegrees);
            NorthEastCornerY = cscsFieldFileInfo.NorthEastCornerY.ToLongitude(AngularUnit.DecimalDegrees);

            // The relative difference functions handle wrap-around, so the centre still lands
            // between the corners when the area crosses the longitude seam.
            double longitudeDifference = Longitude.RelativeDifference(NorthEastCornerY, SouthWestCornerY);
            double latitudeDifference = Latitude.RelativeDifference(NorthEastCornerX, SouthWestCornerX);

            CentrePointX = Latitude.Add(SouthWestCornerX, latitudeDifference / 2);
            CentrePointY = Longitude.Add(SouthWestCornerY, longitudeDifference / 2);

#if OTHER_DOMAIN_VERSION
            double a = Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
#endif

            // This is half the latitude span plus the longitude span scaled by cos, averaged and
            // then multiplied by the WGS84 semi-major axis. It turns an angular extent into an
            // approximate length.
#if OTHER_DOMAIN_VERSION
            MaxRadius = ((latitudeDifference / 2) + (longitudeDifference * System.Math.Abs(System.Math.Cos(CentrePointX * System.Math.PI / 180)))) / 2 * (System.Math.PI / 180) * a;
#endif

            Radius = MinRadius;
        }

        /// <summary>
        /// In grid mode the whole source extent is the allowed range and the initial selection. The
        /// source spacing becomes the minimum, because a finer grid than the source cannot be
        /// produced.
        /// </summary>
        private void UpdateGridRepresentation()
        {
            MaxCornerX = cscsFieldFileInfo.NorthEastCornerX;
            MinCornerX = cscsFieldFileInfo.SouthWestCornerX;

            MaxCornerY = cscsFieldFileInfo.NorthEastCornerY;
            MinCornerY = cscsFieldFileInfo.SouthWestCornerY;

            SouthWestCornerX = this.MinCornerX;
            NorthEastCornerX = this.MaxCornerX;

            SouthWestCornerY = this.MinCornerY;
            NorthEastCornerY = this.MaxCornerY;

            MinSpacingEastWest = cscsFieldFileInfo.SpacingEastWest;
            MinSpacingNorthSouth = cscsFieldFileInfo.SpacingNorthSouth;

            // The maximum spacing equals the full extent. For example, corners 1000 to 5000 in Y
            // allow a spacing of at most 4000.
            MaxSpacingEastWest = NorthEastCornerY - SouthWestCornerY;
            MaxSpacingNorthSouth = NorthEastCornerX - SouthWestCornerX;

            SpacingEastWest = this.MinSpacingEastWest;
            SpacingNorthSouth = this.MinSpacingNorthSouth;

            CentrePointX = SouthWestCornerX + (MaxSpacingNorthSouth / 2);
            CentrePointY = SouthWestCornerY + (MaxSpacingEastWest / 2);

            // The maximum radius is half the diagonal. For example, extents of 3000 and 4000 give
            // 5000 / 2 = 2500.
            MaxRadius = System.Math.Sqrt((MaxSpacingEastWest * MaxSpacingEastWest) + (MaxSpacingNorthSouth * MaxSpacingNorthSouth)) / 2;
            Radius = MinRadius;
        }

        public void Cancel()
        {
            // Cancel reloads the values from the current model, which discards the user's edits,
            // and then hides the pane.
            Update(cscsModel);
#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.CreateCscsFieldFilePaneKey, false, true);
#endif
        }

        public void Create()
        {
            // The lock together with the CreatingStarted flag ensures that repeated clicks start
            // only one background conversion.
            lock (SyncRoot)
            {
                if (!CreatingStarted && CanCreateFieldFile())
                {
                    Task.Factory.StartNew(

                        () =>
                        {
                            // The busy ticket is bound to CreatingStarted and shows progress while
                            // the conversion runs.
#if OTHER_DOMAIN_VERSION
                            using (BusyManager.Instance.GetTicket(this.GetType(), PropertyPath.CreateFrom(() => CreatingStarted), Properties.Resources.CsysManager_Ribbon_CreateCscsFieldFile))
                            {
                                // The parameters read view model properties on the worker thread,
                                // so the form values must not change while the conversion is
                                // running.
                                var param = new CscsFieldFileConverterParam
                                {
                                    NorthEastCorner = new Vector2D(NorthEastCornerX, NorthEastCornerY),
                                    SouthWestCorner = new Vector2D(SouthWestCornerX, SouthWestCornerY),
                                    SpacingEastWest = GetSpacingEastWestValueInUnit(SpacingEastWest),
                                    SpacingNorthSouth = GetSpacingNorthSouthValueInUnit(SpacingNorthSouth),
                                    TargetFilename = TargetFileName,
                                    InterpolationKind = InterpolationKind
                                };

                                new CscsFieldFileConverter().Convert(cscsFieldFileInfo.FullPath, param);

                                // The import only happens when the converter actually wrote the
                                // target file. Conversion failures surface through
                                // ContinueWithErrorLogging.
                                if (File.Exists(TargetFileName))
                                {
                                    CoordinateSystemDataManager.TryImportCscsFieldFile(TargetFileName, this.CoordinateSystemManagerContext.Perspective);
                                }
                            }
#endif

                            // Update is called with the same model so that the form reloads and
                            // CreatingStarted is cleared for the next run.
                            Update(cscsModel);
                        })
                        .ContinueWith(t =>
                        {
                            var uiTask = Execute.OnUIThreadAsync(() => DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.CreateCscsFieldFilePaneKey, false, true));
                            if (t.IsFaulted)
                            {
                                throw t.Exception;
                            }

                            return uiTask;
                        })
                        .ContinueWithErrorLogging();

                    // The flag is set after the task has been queued but still inside the lock, so
                    // a second Create cannot pass the check.
                    CreatingStarted = true;
                }
            }
        }

        public void GetTargetFileName()
        {
            SaveFileLocationPicker fileLocationPicker = new SaveFileLocationPicker();

#if OTHER_DOMAIN_VERSION
            fileLocationPicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(PropertyPath.CreateFrom(() => this.TargetFileName));
#endif

            fileLocationPicker.ActionButtonText = Properties.Resources.FieldFile_OK;
            fileLocationPicker.DefaultExtension = Properties.Resources.CscsFieldFile_FileExtension;
            fileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.CscsFieldFile_FilterName, new[] { "*" + Properties.Resources.CscsFieldFile_FileExtension }));
            FeedbackProvider.AttachFeedback(fileLocationPicker);

            // Only the file name is preselected, while the picker handles the folder itself.
            if (!string.IsNullOrEmpty(TargetFileName))
            {
                fileLocationPicker.SelectedFile = Path.GetFileName(TargetFileName);
            }

            if (fileLocationPicker.ShowDialog(Application.Current.MainWindow) == true)
            {
                this.TargetFileName = fileLocationPicker.SelectedFile;
            }
        }

        /// <summary>
        /// An empty string means valid. Unknown is the error for None.
        /// </summary>
        string GetInterpolationKind()
        {
            switch (this.InterpolationKind)
            {
                case CscsInterpolationKind.None:
                {
                    return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
                }

                default:
                {
                    return string.Empty;
                }
            }
        }

        string GetModelKind()
        {
            switch (this.ModelKind)
            {
                case CscsModelKind.Default:
                {
                    return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
                }

                default:
                {
                    return string.Empty;
                }
            }
        }

        string GetDatumKind()
        {
            switch (this.DatumKind)
            {
                case GeodeticDatumKind.Undefined:
                {
                    return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
                }

                default:
                {
                    return string.Empty;
                }
            }
        }

        string GetCoordinateSystemKind()
        {
            switch (this.SystemKind)
            {
                case CoordinateSystemKind.Undefined:
                case CoordinateSystemKind.Default:
                {
                    return Alrinor.Sprout.Windows.Controls.Properties.Resources.Unknown;
                }

                default:
                {
                    return string.Empty;
                }
            }
        }

        string GetTargetFileNameError()
        {
            if (string.IsNullOrEmpty(this.TargetFileName))
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Set;
            }

            return string.Empty;
        }
        #endregion Methods

        #region Explicit Interface Methods
        /// <summary>
        /// Global catalog changes matter only outside a project context, while model changes below
        /// matter only inside one.
        /// </summary>
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            if (this.CoordinateSystemManagerContext.IsProjectContext)
            {
                return;
            }

            if (message.AnyChangesOfType<CscsModel>() || message.Reload)
            {
                GetCscsModels();
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (this.CoordinateSystemManagerContext.IsProjectContext == false)
            {
                return;
            }

            if (message.AnyChangesOfType<CscsModel>() || message.Reload)
            {
                GetCscsModels();
            }
        }

        #endregion Explicit Interface Methods
    }
}
