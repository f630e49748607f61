using LogManager = NLog.LogManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

using Caliburn.Micro;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Workspace;

using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels
{
    /// <summary>
    /// Base class for all available ascii template editors.
    /// </summary>
    public abstract class AsciiTemplateEditorViewModelBase : Screen
    {
        /// <summary>
        /// A log.
        /// </summary>
        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region fields

        private readonly EditorMode mode;

        private string attributeInnerSeparator;
        private string attributeSeparator;
        private string canOkError;
        private string columnDelimiter;
        private ColumnSeparationKind columnSeparationKind;
        private List<CRSItem> crsItems;
        private FileInfo fileInfo;
        private DataView gridView;
        private AngularUnit latLongUnit = AngularUnit.Radians;
        private List<CultureViewModel> decimalSeparators;
        private readonly EnumViewModel dmsKinds;
        private readonly EnumViewModel heightKinds;
        private bool ignorePreview;
        private readonly EnumViewModel latLongUnitViewModel;
        private readonly EnumViewModel linearUnitViewModel;
        private IAsciiTemplate result;
        private readonly ICoordinateReferenceSystem crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
        private string selectedColumnSeparator;
        private CRSItem selectedCRSItem;
        private bool isInitializing = false;
        private CultureViewModel selectedDecimalSeparator;
        private LinearUnit linearUnit;
        private string name;
        private IAsciiTemplate orginalTemplate;
        private string templateName;
        private HashSet<string> templateNames;
        private GlobalPerspective templatePerspective;
        #endregion

        #region ctr

        /// <summary>
        /// Constructs a new instance of <see cref="AsciiTemplateEditorViewModelBase"/>.
        /// </summary>
        /// <param name="mode">The editor mode.</param>
        /// <param name="template">The template that you want to edit.</param>
        /// <param name="templatePerspective">The template perspect from which the template had been retrieved.</param>
        protected AsciiTemplateEditorViewModelBase(EditorMode mode, IAsciiTemplate template, GlobalPerspective templatePerspective)
        {
            // The mode decides what the template argument must be. Create needs no template,
            // Import needs a template that has no id yet, and Edit, Preview and any other mode
            // need a template.
            switch (mode)
            {
                case EditorMode.Create:
                    if (template != null)
                    {
                        throw new ArgumentException(Properties.Resources.Argument_null);
                    }

                    break;

                case EditorMode.Import:
                    // An imported template must not already carry an id. IdNoThrow returning
                    // non-null means it was stored before, so it is rejected here.
                    if (template == null || template.IdNoThrow() != null)
                    {
                        throw new ArgumentException(Properties.Resources.Argument_null);
                    }

                    break;

                default:
                    if (template == null)
                    {
                        throw new ArgumentException(Properties.Resources.Argument_null);
                    }

                    break;
            }

            this.mode = mode;

            OrginalTemplate = template;
            // The perspective is required in every mode, so it is checked after the mode-specific
            // template checks.
            TemplatePerspective = templatePerspective ?? throw new ArgumentNullException(nameof(templatePerspective));

            // These are the defaults for a new editor: comma-separated columns, attributes split
            // by a space, and "#" inside an attribute.
            columnDelimiter = ",";
            attributeSeparator = " ";
            attributeInnerSeparator = "#";
            columnSeparationKind = ColumnSeparationKind.Free;
            DecimalSeparators = CultureViewModel.DefaultCultures;
            // The first default culture is preselected. This requires DefaultCultures to hold at
            // least one entry, otherwise First throws.
            selectedDecimalSeparator = DecimalSeparators.First();
            dmsKinds = new EnumViewModel(typeof(DMSKind), DMSKind.DegreesMinutesSeconds, FilterDMSKinds);
            // SelectedHeightKind reads from the crs field. That field is set by its initializer
            // before this constructor body runs, so the combo starts at the height kind of a fresh
            // local-grid CRS.
            heightKinds = new EnumViewModel(typeof(HeightKind), SelectedHeightKind, FilterHeightKinds);
            latLongUnitViewModel = new EnumViewModel(typeof(AngularUnit), AngularUnit.Degree, FilterLatLongUnits);
            // SelectedLinearUnit is still the enum default here, because nothing has assigned the
            // linearUnit field yet.
            linearUnitViewModel = new EnumViewModel(typeof(LinearUnit), SelectedLinearUnit, FilterLinearUnit);
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets/Sets the inner attribute separator used by the concrete ascii template.
        /// </summary>
        public string AttributeInnerSeparator
        {
            get
            {
                return this.attributeInnerSeparator;
            }

            set
            {
                if (this.attributeInnerSeparator != value)
                {
                    this.attributeInnerSeparator = value;

                    this.NotifyOfPropertyChange(nameof(this.AttributeSeperationExampleText));

                    this.NotifyOfPropertyChange();

                    this.OnAttributeInnerSeparatorChanged();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the attribute separator used by the concrete ascii template.
        /// </summary>
        public string AttributeSeparator
        {
            get
            {
                return this.attributeSeparator;
            }

            set
            {
                if (string.Equals(this.attributeSeparator, value) == false)
                {
                    this.attributeSeparator = value;

                    this.NotifyOfPropertyChange("AttributeSeperationExampleText");

                    this.NotifyOfPropertyChange();

                    this.OnAttributeSeparatorChanged();
                }
            }
        }

        /// <summary>
        /// Gets an example text for showing how the ascii parser treats attributes within the concrete ascii template.
        /// </summary>
        public string AttributeSeperationExampleText
        {
            get
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, Properties.Resources.ATEMPEditorVM_PositionDescriptionText, this.attributeInnerSeparator, this.attributeSeparator);
            }
        }

        public virtual bool CanOk
        {
            get
            {
                // In Edit mode an unchanged name is always accepted, because the template may keep
                // its own name even though it is already in TemplateNames. A renamed template
                // falls through to the uniqueness check. Preview never allows Ok.
                switch (this.mode)
                {
                    case EditorMode.Edit:
                        if (this.TemplateName != this.OrginalTemplate.Name)
                        {
                            break;
                        }

                        return true;

                    case EditorMode.Preview:
                        return false;
                }

                // Reading this getter requires Initialize(templates) to have set TemplateNames.
                // The name comparison is case-sensitive, so "Grid" and "grid" count as different
                // names. A null name is neither contained nor equal to string.Empty, so it passes.
                bool isInvalid = this.TemplateNames.Contains(this.TemplateName) || this.TemplateName == string.Empty;
                // This getter has a side effect: each evaluation also sets or clears CanOkError,
                // which updates the error tooltip.
                this.CanOkError = isInvalid ? string.Format(Properties.Resources.Template_name_not_valid, this.templateName) : null;
                return !isInvalid;
            }
        }

        /// <summary>
        /// Gets/Sets the error that occured on ok click. If set the error is shown in a tooltip within the UI.
        /// </summary>
        public virtual string CanOkError
        {
            get
            {
                return this.canOkError;
            }

            set
            {
                if (string.Equals(this.canOkError, value) == false)
                {
                    this.canOkError = value;
                    this.NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the column delimiter within the ascii text.
        /// </summary>
        public string ColumnDelimiter
        {
            get
            {
                return this.columnDelimiter;
            }

            set
            {
                if (string.Equals(this.columnDelimiter, value) == false)
                {
                    this.columnDelimiter = value;

                    // An empty or null delimiter is never stored; it falls back to ",". The
                    // equality check runs before this fallback, so setting "" while the value is
                    // already "," still raises the notification and OnColumnDelimiterChanged.
                    if (string.IsNullOrEmpty(this.columnDelimiter))
                    {
                        this.columnDelimiter = ",";
                    }

                    this.NotifyOfPropertyChange();
                    this.OnColumnDelimiterChanged();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the column separation kind of the ascii text.
        /// </summary>
        public ColumnSeparationKind ColumnSeparationKind
        {
            get
            {
                return this.columnSeparationKind;
            }

            set
            {
                if (this.columnSeparationKind == value)
                {
                    return;
                }

                this.columnSeparationKind = value;

                this.NotifyOfPropertyChange();

                this.OnColumnSeparationKindChanged();
            }
        }

        /// <summary>
        /// Gets all available CRS items
        /// </summary>
        public IList<CRSItem> CRSItems
        {
            get
            {
                // The list is rebuilt on every read only while nothing is selected. Once an item
                // is selected, the same list instance is returned, so the selected CRSItem object
                // stays a member of the list the combo binds to.
                if (this.selectedCRSItem == null)
                {
                    this.crsItems = new List<CRSItem>()
                    {
                        new CRSItem(CoordinateSystemKind.Cartesian, GeodeticDatumKind.AbsoluteTerrestrial),
                        new CRSItem(CoordinateSystemKind.Geographic, GeodeticDatumKind.AbsoluteTerrestrial),
                        new CRSItem(CoordinateSystemKind.Geographic2D, GeodeticDatumKind.AbsoluteTerrestrial),
                        new CRSItem(CoordinateSystemKind.Geographic, GeodeticDatumKind.Horizontal),
                        new CRSItem(CoordinateSystemKind.Geographic2D, GeodeticDatumKind.Horizontal)
                    };
                }

                return this.crsItems;
            }
        }

        /// <summary>
        /// Gets all available decimal separators within the utilized regional setting.
        /// </summary>
        public List<CultureViewModel> DecimalSeparators
        {
            get
            {
                return this.decimalSeparators;
            }

            private set
            {
                this.decimalSeparators = value;
            }
        }

        /// <summary>
        /// Gets all available dms formats.
        /// </summary>
        public EnumViewModel DMSKinds
        {
            get
            {
                return this.dmsKinds;
            }
        }

        /// <summary>
        /// Gets/Sets the file info of the source file if only the source file is provided.
        /// </summary>
        public FileInfo File
        {
            get
            {
                return this.fileInfo;
            }

            set
            {
                if (this.fileInfo != value)
                {
                    this.fileInfo = value;
                    this.NotifyOfPropertyChange();
                    this.UpdateDisplayName();
                }
            }
        }

        /// <summary>
        /// Gets the grid by default to show the applied template within the ui.
        /// </summary>
        public DataView GridView
        {
            get
            {
                return this.gridView;
            }

            set
            {
                if (this.gridView != value)
                {
                    this.gridView = value;
                    this.NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets all available height formats.
        /// </summary>
        public EnumViewModel HeightKinds
        {
            get
            {
                return this.heightKinds;
            }
        }

        /// <summary>
        /// Gets/Sets whether to ignore the preview or not.
        /// </summary>
        public bool IgnorePreview
        {
            get
            {
                return this.ignorePreview;
            }

            set
            {
                this.ignorePreview = value;
            }
        }

        public bool IsGeodetic
        {
            get
            {
                // Only the 3D Geographic kind counts as geodetic here; Geographic2D does not.
                return this.SelectedCRSItem.CoordinateSystemKind == CoordinateSystemKind.Geographic;
            }
        }

        /// <summary>
        /// Gets whether the height kind property is enabled or not.
        /// </summary>
        public bool IsHeightKindEnabled
        {
            get
            {
                // This requires SelectedCRSItem to be set, because a null selection throws here
                // and in IsGeodetic.
                GeodeticDatumKind geodeticDatumKind = this.SelectedCRSItem.GeodeticDatumKind;

                // Height kind can only be chosen for an absolute terrestrial datum that is not
                // Geographic2D. For example, Geographic with AbsoluteTerrestrial enables it, while
                // Geographic2D or any Horizontal item disables it.
                if (!geodeticDatumKind.Equals(GeodeticDatumKind.AbsoluteTerrestrial))
                {
                    return false;
                }

                CoordinateSystemKind coordinateSystemKindKind = this.SelectedCRSItem.CoordinateSystemKind;

                return !coordinateSystemKindKind.Equals(CoordinateSystemKind.Geographic2D);
            }
        }

        /// <summary>
        /// Gets whether the editor is not within the preview mode.
        /// </summary>
        public bool IsNotInPreviewMode
        {
            get
            {
                return this.mode != EditorMode.Preview;
            }
        }

        /// <summary>
        /// Gets all available lat long units. Using the underlying <see cref="EnumViewModel"/>.
        /// </summary>
        public EnumViewModel LatLongUnits
        {
            get
            {
                return this.latLongUnitViewModel;
            }
        }

        /// <summary>
        /// Gets all available linear units. Using the underlying <see cref="EnumViewModel"/>.
        /// </summary>
        public EnumViewModel LinearUnits
        {
            get
            {
                return this.linearUnitViewModel;
            }
        }

        /// <summary>
        /// Gets the editor mode.
        /// </summary>
        public EditorMode Mode
        {
            get
            {
                return this.mode;
            }
        }

        /// <summary>
        /// Gets/Sets the name (description) of this template. This description is shown right next to the data view or inside a flyout notification.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (value == this.name)
                {
                    return;
                }

                this.name = value;

                this.NotifyOfPropertyChange("Name");
            }
        }

        /// <summary>
        /// Gets/Sets the production result.
        /// </summary>
        public IAsciiTemplate Result
        {
            get
            {
                return this.result;
            }

            protected set
            {
                this.result = value;
            }
        }

        /// <summary>
        /// Gets/Sets the selected column separator used within the ascii text.
        /// </summary>
        public string SelectedColumnSeparater
        {
            get
            {
                return this.selectedColumnSeparator;
            }

            set
            {
                if (string.Equals(this.selectedColumnSeparator, value))
                {
                    return;
                }

                this.selectedColumnSeparator = value;

                // Changing the separator raises the height-kind hook and a ColumnDelimiter
                // notification, but it does not notify SelectedColumnSeparater itself.
                this.OnHeightKindChanged();

                this.NotifyOfPropertyChange("ColumnDelimiter");
            }
        }

        /// <summary>
        /// Gets/Sets the selected <see cref="CRSItem"/> containing a coordinate system kind and a geodetic datum kind.
        /// </summary>
        public CRSItem SelectedCRSItem
        {
            get
            {
                return this.selectedCRSItem;
            }
            set
            {
                if (this.selectedCRSItem == value)
                {
                    return;
                }

                this.selectedCRSItem = value;

                // The shared CRS is updated before the notifications and OnSelectedCRSItemChanged,
                // so bindings and the preview reload see the new system and datum. A null value
                // throws here.
                this.crs.CoordinateSystem = value.CoordinateSystemKind;
                this.crs.GeodeticDatum = value.GeodeticDatumKind;

                this.NotifyOfPropertyChange();
                // Both derived flags depend on the selected item, so they are re-notified together
                // with it.
                this.NotifyOfPropertyChange(nameof(this.IsHeightKindEnabled));
                this.NotifyOfPropertyChange(nameof(this.IsGeodetic));

                this.OnSelectedCRSItemChanged();
            }
        }

        /// <summary>
        /// Gets/Sets the decimal <see cref="CultureViewModel"/>.
        /// </summary>
        public CultureViewModel SelectedDecimalSeparator
        {
            get
            {
                return this.selectedDecimalSeparator;
            }
            set
            {
                if (object.Equals(this.selectedDecimalSeparator, value))
                {
                    return;
                }

                this.selectedDecimalSeparator = value;

                this.NotifyOfPropertyChange();

                this.OnDecimalSeperatorChanged();
            }
        }

        /// <summary>
        /// Gets/Sets the selected <see cref="DMSKind"/>.
        /// </summary>
        public DMSKind SelectedDMSKind
        {
            get
            {
                return (DMSKind)this.DMSKinds.Value;
            }

            set
            {
                // The combo view model holds the value boxed, so object.Equals is used to compare
                // the enum values.
                if (!object.Equals(this.DMSKinds.Value, value))
                {
                    this.DMSKinds.Value = value;

                    // Decimal degrees imply degree units; every other DMS kind switches the unit
                    // to radian. The unit is set before LoadPreview so the preview uses the
                    // matching unit.
                    this.SelectedLatLongUnit = value == DMSKind.DecimalDegrees ? AngularUnit.Degree : AngularUnit.Radians;

                    this.NotifyOfPropertyChange();

                    this.LoadPreview();
                }
            }
        }

        /// <summary>
        /// Gets/Sets the selected <see cref="HeightKind"/>.
        /// </summary>
        public HeightKind SelectedHeightKind
        {
            get
            {
                // The height kind has no field of its own; it lives in the shared CRS returned by
                // the CRS property.
                return this.crs.HeightKind;
            }

            set
            {
                if (this.crs.HeightKind == value)
                {
                    return;
                }

                this.crs.HeightKind = value;

                this.OnHeightKindChanged();

                this.NotifyOfPropertyChange("ColumnDelimiter");
            }
        }

        /// <summary>
        /// Gets/Sets the selected <see cref="AngularUnit"/>.
        /// </summary>
        public AngularUnit SelectedLatLongUnit
        {
            get
            {
                return this.latLongUnit;
            }

            // There is no equality check here, so every assignment raises a notification.
            set
            {
                this.latLongUnit = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Gets/Sets the selected <see cref="LinearUnit"/>.
        /// </summary>
        public LinearUnit SelectedLinearUnit
        {
            get
            {
                return this.linearUnit;
            }

            // There is no equality check here either; every assignment notifies and calls
            // OnLinearUnitChanged.
            set
            {
                this.linearUnit = value;

                this.NotifyOfPropertyChange();

                this.OnLinearUnitChanged();
            }
        }

        public string TemplateName
        {
            get
            {
                return this.templateName;
            }

            set
            {
                if (string.Equals(this.templateName, value) == false)
                {
                    this.templateName = value;

                    // CanOk is re-notified so the Ok guard re-evaluates the new name, which also
                    // refreshes CanOkError.
                    this.NotifyOfPropertyChange(nameof(this.templateName));

                    this.NotifyOfPropertyChange(nameof(this.CanOk));

                    // The display name depends on the template name, so it is rebuilt on each
                    // change, just as it is for File.
                    this.UpdateDisplayName();
                }
            }
        }

        #endregion

        #region protected properties

        /// <summary>
        /// Gets the <see cref="ICoordinateReferenceSystem"/> which is represented by the currently selected seperator, height kind and coordinate reference system.
        /// </summary>
        protected ICoordinateReferenceSystem CRS
        {
            get
            {
                return this.crs;
            }
        }

        /// <summary>
        /// Gets whether the editor is in initializing mode.
        /// </summary>
        protected bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
            set
            {
                this.isInitializing = value;
            }
        }

        /// <summary>
        /// Gets the orginal undismissed template which was passed to the constructor.
        /// </summary>
        protected IAsciiTemplate OrginalTemplate
        {
            get
            {
                return this.orginalTemplate;
            }

            private set
            {
                this.orginalTemplate = value;
            }
        }
        
        /// <summary>
        /// This holds the names of the existing templates, used by CanOk to reject duplicates. It
        /// stays null until Initialize(templates) runs.
        /// </summary>
        protected HashSet<string> TemplateNames
        {
            get
            {
                return this.templateNames;
            }

            set
            {
                this.templateNames = value;
            }
        }

        /// <summary>
        /// Get the template perspective from which the template had been retrieved.
        /// </summary>
        protected GlobalPerspective TemplatePerspective
        {
            get
            {
                return this.templatePerspective;
            }
            private set
            {
                this.templatePerspective = value;
            }
        }

        #endregion

        #region public methods

        public bool FilterGeodeticDatumKinds(object o)
        {
            // Only AbsoluteTerrestrial passes this filter; Horizontal, None, Earth and any other
            // datum are hidden.
            var geodeticDatumKind = (GeodeticDatumKind)o;
            switch (geodeticDatumKind)
            {
                case GeodeticDatumKind.AbsoluteTerrestrial:
                    return true;
                case GeodeticDatumKind.Horizontal:
                    return false;
                case GeodeticDatumKind.None:
                case GeodeticDatumKind.Earth:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Filters all combo items combo.
        /// </summary>
        /// <param name="o">An <see cref="object"/> which represents an instance of <see cref="HeightKind"/>.</param>
        /// <returns>Returns whether the filtered item is available within the underlying combo or not.</returns>
        public bool FilterHeightKinds(object o)
        {
            // Only None and Geometric are offered. Any other height kind is filtered out of the
            // combo.
            var heightKind = (HeightKind)o;

            switch (heightKind)
            {
                case HeightKind.None:
                case HeightKind.Geometric:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Filters all LinearUnit combo items.
        /// </summary>
        /// <param name="o">An <see cref="object"/> which represents an instance of <see cref="LinearUnit"/>.</param>
        /// <returns>Returns whether the filtered item is available within the underlying combo or not.</returns>
        public bool FilterLinearUnit(object o)
        {
            var linerUnit = (LinearUnit)o;
            // Unknown is rejected explicitly. Any unit not in the list below is hidden as well.
            if (linerUnit == LinearUnit.Undefined)
            {
                return false;
            }

            switch (linerUnit)
            {
                case LinearUnit.Meter:
                case LinearUnit.Centimeter:
                case LinearUnit.Millimeter:
                case LinearUnit.SurveyInch:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Foot:
                case LinearUnit.BarleyCorn:
                case LinearUnit.SurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.SurveyYard:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Initializes the editor.
        /// </summary>
        /// <param name="templates">Pre exsisting templates to build an unique template name.</param>
        public void Initialize(IEnumerable<IAsciiTemplate> templates)
        {
            // Duplicate names collapse into one entry. The templates argument must not be null.
            this.TemplateNames = new HashSet<string>(templates.Select(t => t.Name));
        }

        /// <summary>
        /// Initializes the editor..
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Gets called when the attribute inner separator has changed.
        /// </summary>
        protected virtual void OnAttributeInnerSeparatorChanged()
        {
        }

        /// <summary>
        /// Gets called when the attribute separator has changed.
        /// </summary>
        protected virtual void OnAttributeSeparatorChanged()
        {
        }

        /// <summary>
        /// Gets called when the column delimiter has changed.
        /// </summary>
        protected virtual void OnColumnDelimiterChanged()
        {
        }

        /// <summary>
        /// Gets called when the column separation kind has changed.
        /// </summary>
        protected virtual void OnColumnSeparationKindChanged()
        {
        }

        /// <summary>
        /// Gets called when the coordinate system has changed.
        /// </summary>
        protected virtual void OnCoordinateSystemChanged()
        {
        }

        /// <summary>
        /// The wait cursor is shown only when the screen is actually closing, not when it is merely
        /// deactivated.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            if (!close)
                return;

            WaitCursor.ShowWaitUntilIdle();
        }

        /// <summary>
        /// Gets called when the decimal seperator has changed.
        /// </summary>
        protected virtual void OnDecimalSeperatorChanged()
        {
            // A changed decimal separator changes how numbers are parsed, so the preview is
            // reloaded. Overrides should keep this call or reload the preview themselves.
            this.LoadPreview();
        }

        /// <summary>
        /// Gets called when the height kind has changed.
        /// </summary>
        protected virtual void OnHeightKindChanged()
        {
        }

        /// <summary>
        /// Gets called when the linear unit has changed.
        /// </summary>
        protected virtual void OnLinearUnitChanged()
        {
        }

        /// <summary>
        /// Resets the preview.
        /// </summary>
        protected void ResetPreview()
        {
            // Clearing the view removes the current preview grid from the UI until LoadPreview
            // produces a new one.
            this.GridView = null;
        }

        #endregion

        #region abstract methods

        /// <summary>
        /// Filters all DMS kinds combo items.
        /// </summary>
        /// <param name="o">An <see cref="object"/> which represents an instance of <see cref="DMSKind"/>.</param>
        /// <returns>Returns whether the filtered item is available within the underlying combo or not.</returns>
        public abstract bool FilterDMSKinds(object o);

        /// <summary>
        /// Returns from the screen using the given result, which is available over <see cref="Result"/>.
        /// </summary>
        public abstract void Ok();

        /// <summary>
        /// Loads the preview with respect to the underlying mode and the set properties.
        /// </summary>
        protected abstract void LoadPreview();

        #endregion

        #region private methods

        /// <summary>
        /// Filters all AngularUnit combo itemss.
        /// </summary>
        /// <param name="o">An <see cref="object"/> which represents an instance of <see cref="AngularUnit"/>.</param>
        /// <returns>Returns whether the filtered item is available within the underlying combo or not.</returns>
        private bool FilterLatLongUnits(object o)
        {
            // Only Degree, Grad, Radian and Gon are offered; Unknown and any other unit are
            // hidden.
            var item = (AngularUnit)o;

            switch (item)
            {
                case AngularUnit.Degree:
                case AngularUnit.Grads:
                case AngularUnit.Radians:
                case AngularUnit.Gon:
                    return true;

                case AngularUnit.Undefined:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Gets called when the selected CRS item has changed.
        /// </summary>
        private void OnSelectedCRSItemChanged()
        {
            // Geographic2D systems and Horizontal datums carry no usable height, so the height kind
            // is forced to None. Cartesian uses Geometric. Geographic with an
            // AbsoluteTerrestrial datum keeps its current height kind.
            if (this.selectedCRSItem.CoordinateSystemKind == CoordinateSystemKind.Geographic2D)
            {
                this.SelectedHeightKind = HeightKind.None;
            }
            else if (this.selectedCRSItem.GeodeticDatumKind == GeodeticDatumKind.Horizontal)
            {
                this.SelectedHeightKind = HeightKind.None;
            }
            else if (this.selectedCRSItem.CoordinateSystemKind == CoordinateSystemKind.Cartesian)
            {
                this.SelectedHeightKind = HeightKind.Geometric;
            }

            // The height kind is settled first, so the coordinate-system hook and the preview both
            // see the final CRS.
            this.OnCoordinateSystemChanged();

            this.LoadPreview();
        }

        /// <summary>
        /// This is called from the File and TemplateName setters so that the screen title follows
        /// them.
        /// </summary>
        protected abstract void UpdateDisplayName();

        #endregion
    }
}
