namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel.Validation;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Data;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
	using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
	using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
	using Alrinor.Sprout.Math.Units;

	public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider {
		private static readonly Lazy<List<List<ColumnContentKind>>> ColumnContentPairs;

		private readonly BindableCollection<ColumnDefinitionItem> columnDefinitionItems;
        
        private readonly Dictionary<Int32, ColumnContentKind> columnSelections;

		private readonly CoordinateSystemManagerContext coordinateSystemManagerContext;
        
        private AngularUnit angularUnit;
        
        private bool applyOnLocalSide;

		public event EventHandler ColumnSelectionRemoved;

        private Dictionary<ColumnContentKind, ColumnDefinitionItem> columnDefinitionItemDictionary;
        
        private String columnDelimiter;
        
        private CoordinateSystemKind coordinateSystemKind;
        
        private String description;
        
        private bool excludePointCode;
        
        private GeoidFileFormatKind formatKind;
        
        private Hemisphere hemisphere;
        
        private GeoidFileInstrumentKind instrumentKind;
        
        private GeoidInterpolationKind interpolationKind;
        
        private LinearUnit linearUnit;
        
        private String pointCode;
        
        private CultureViewModel selectedDecimalSeparator;
        
        private IEllipsoid selectedEllipsoid;
        
        private String sourceFileName;
        
        private Double spacingEastWest;
        
        private Double spacingNorthSouth;
        
        private Int32 startRowIndex;
        
        private String targetFileName;
        
        private bool treatAsOne;

		public AngularUnit AngularUnit {
			
			get {
				return angularUnit;
			}
			set {
				
				if (angularUnit != value) {
					angularUnit = value;

					NotifyOfPropertyChange(nameof(AngularUnit));
				}
			}
		}

		/// <summary>
		/// True if the grid points should be applied on local side.
		/// </summary>
		public bool ApplyOnLocalSide {
			get {
				return applyOnLocalSide;
			}
			set {
				
				if (applyOnLocalSide != value) {
					applyOnLocalSide = value;

					NotifyOfPropertyChange(nameof(ApplyOnLocalSide));
				}
			}
		}

		public EnumViewModel AngularUnits { get; private set; }

		public bool CanDisplayApplyOnLocalSide {
			get {
				
				// Grid templates never show the option, whatever ellipsoid is selected.
				if (IsGridTemplate) {
					return false;
				}

				if (SelectedEllipsoid == null) {
					return false;
				}

				// Only the deprecated WGS84 ellipsoid, matched by name, can show the local-side
				// option, and then only for user-defined formats.
				if (string.Equals(SelectedEllipsoid.Name, Ellipsoid.WGS84EllipsoidDeprecated.Name)) {
					return FormatKind == GeoidFileFormatKind.UserDefined;
				}

				return false;
			}
		}

		public bool CanSelectEllipsoid {

			get {

				// Grid templates lock the ellipsoid; otherwise only user-defined and
				// PolandGeoid2011 formats allow choosing it.
				if (IsGridTemplate) {
					return false;
				}

				if (FormatKind == GeoidFileFormatKind.UserDefined) {
					return true;
				}

				return FormatKind == GeoidFileFormatKind.PolandGeoid2011;
			}
		}

		public bool CanSelectHemisphere {
			get {
				
				// Same two formats as for the ellipsoid, but without the grid-template check.
				if (FormatKind == GeoidFileFormatKind.UserDefined) {
					return true;
				}

				return FormatKind == GeoidFileFormatKind.PolandGeoid2011;
			}
		}

		/// <summary>
		/// Returns false for the GlobalLand41 instrument kind, otherwise whether the format is user-defined.
		/// </summary>
		public bool CanSelectInterpolationKind {
			get {
                
				// GlobalLand41 fixes interpolation to bilinear (see InstrumentKind), so the choice
				// is disabled for it.
				switch (InstrumentKind) {
                    case GeoidFileInstrumentKind.GlobalLand41:
						return false;
					default:
						return IsUserDefined;
				}
			}
		}

		public Dictionary<ColumnContentKind, ColumnDefinitionItem> ColumnDefinitionItemDictionary {
			
			get {
				
				// Built lazily on first read and cached afterwards; only the column kinds listed
				// in the switch get an item, and all other enum values are skipped.
				if (columnDefinitionItemDictionary == null) {
					columnDefinitionItemDictionary = new Dictionary<ColumnContentKind, ColumnDefinitionItem>();

					foreach (ColumnContentKind columnContentKind in Enum.GetValues(typeof(ColumnContentKind))) {
                        
						switch (columnContentKind) {

                            case ColumnContentKind.DecimalHoursTwoBlanks:
                            case ColumnContentKind.DecimalRadiansTwoBlanks:
                            case ColumnContentKind.DegreesSignTwoBlanks:
                            case ColumnContentKind.LatitudeDegreesMetersMetersPointCode:
                            case ColumnContentKind.GlobalLand41LatitudeDegreesLongitudeDegreesHeight:
                            case ColumnContentKind.NorthMetersEastMetersPointCode:
                            case ColumnContentKind.NorthShiftTwoBlanks:
								columnDefinitionItemDictionary[columnContentKind] = new ColumnDefinitionItem(columnContentKind);
                                break;
                        }
					}
				}

				return columnDefinitionItemDictionary;
			}
		}

		public BindableCollection<ColumnDefinitionItem> ColumnDefinitionItems {
			get {
				
				if (!columnDefinitionItems.Any()) {
					
					// Adds the first value of the backing dictionary when the collection is empty,
					// so the list never binds empty. This reads ColumnDefinitionItemDictionary,
					// which builds the dictionary on first read.
					columnDefinitionItems.Add(ColumnDefinitionItemDictionary.Values.First());
                }

				return columnDefinitionItems;
			}
		}

		/// <summary>
		/// Gets or sets the column delimiter.
		/// </summary>
		public String ColumnDelimiter {
			get {
				return columnDelimiter;
			}
			set {
				
				// Unchanged values return early, which also skips the preview rebuild.
				if (string.Equals(columnDelimiter, value)) {
					return;
				}

				columnDelimiter = value;

                // A null, empty or whitespace delimiter becomes a single space, so the preview
                // always has a delimiter to split on. Setting "\t" keeps the tab, since only
                // whitespace-only strings other than an exact match are replaced.
                if (string.IsNullOrWhiteSpace(columnDelimiter) && !string.Equals(columnDelimiter, "\t"))
                {
					columnDelimiter = " ";
                }

                NotifyOfPropertyChange(nameof(ColumnDelimiter));

				// The preview is rebuilt after every effective delimiter change so the columns
				// shown match the new split.
#if OTHER_DOMAIN_VERSION
				DataView = RefreshDataView();
#endif
            }
		}

		public DataView DataView { get; private set; }

		public List<CultureViewModel> DecimalSeparators { get; private set; }

		/// <summary>
		/// Description of the Geoid file
		/// </summary>
		public String Description {
			get {
				return description;
			}
			set {
				
				if (false == string.Equals(description, value)) {

					description = value;

					NotifyOfPropertyChange(nameof(Description));
				}
			}
		}

		public BindableCollection<IEllipsoid> Ellipsoids { get; }

		/// <summary>
		/// Gets or sets a flag indicating whether to exclude the point code.
		/// </summary>
		public bool ExcludePointCode {
			get {
				return excludePointCode;
			}
			set {
				if (excludePointCode != value) {
					excludePointCode = value;

					NotifyOfPropertyChange(nameof(ExcludePointCode));
				}
			}
		}

		/// <summary>
		/// The value indicating the format.
		/// </summary>
		public GeoidFileFormatKind FormatKind {
			get {
				return formatKind;
			}
			set {
				if (formatKind == value) {
					return;
				}

				// Refresh receives the new value and is expected to store it and update the
				// dependent state; the field is not assigned here. Validation runs afterwards so
				// the rules see the new format.
				Refresh(value);

				((IValidationAggregator)this).ValidationContext.Validate();
			}
		}
              
		public EnumViewModel FormatKinds { set; get; }

		/// <summary>
		/// Gets or sets a Hemisphere.
		/// </summary>
		public Hemisphere Hemisphere {
			get {
				return hemisphere;
			}
			set {
				
				if (hemisphere != value) {
					hemisphere = value;

					NotifyOfPropertyChange(nameof(Hemisphere));
				}
			}
		}

		public EnumViewModel HemisphereKinds { set; get; }

		public GeoidFileInstrumentKind InstrumentKind {
			get {
				return instrumentKind;
			}
			set {
				
				if (instrumentKind != value) {
					instrumentKind = value;

					// Selecting GlobalLand41 forces bilinear interpolation before the dependent
					// flags are raised, so the view never shows an editable choice with another
					// kind.
					switch (instrumentKind) {
                        
						case GeoidFileInstrumentKind.GlobalLand41:
							InterpolationKind = GeoidInterpolationKind.Bilinear;
							break;
					}

					// Both derived flags depend on the instrument and are raised here because they
					// have no setters of their own.
					NotifyOfPropertyChange(nameof(IsGridTemplate));
					NotifyOfPropertyChange(nameof(CanSelectInterpolationKind));
				}
			}
		}
        
		public EnumViewModel InstrumentKinds {
			set; get;
		}

		public GeoidInterpolationKind InterpolationKind {
			get {
				return interpolationKind;
			}
			set {
				// No equality check: every assignment raises a change notification. The
				// notification is for InterpolationKind itself.
				interpolationKind = value;

				NotifyOfPropertyChange(nameof(InterpolationKind));
			}
		}

		public EnumViewModel InterpolationKinds { private set; get; }

		/// <summary>
		/// True when the system kind is Grid.
		/// </summary>
		public Boolean IsGridTemplate => CoordinateSystemKind.Grid == SystemKind;

		public Boolean IsUserDefined => GeoidFileFormatKind.UserDefined == FormatKind;

		public LinearUnit LinearUnit {
			get {
				return linearUnit;
			}
			set {
				
				if (linearUnit != value) {
					linearUnit = value;
					NotifyOfPropertyChange(nameof(LinearUnit));
				}
			}
		}
        
		public EnumViewModel LinearUnits {
			private set;
			get;
		}

		/// <summary>
		/// Gets or sets the point code.
		/// </summary>
		public String PointCode {
			get {
				return pointCode;
			}
			set {
				
				if (!String.Equals(pointCode, value)) {
					pointCode = value;
					NotifyOfPropertyChange(nameof(PointCode));
				}
			}
		}

		public CultureViewModel SelectedDecimalSeparator {
			get {
				return selectedDecimalSeparator;
			}
			set {
				
				// Uses object.Equals, so two separate CultureViewModel instances count as changed
				// unless the type overrides equality.
				if (!Equals(selectedDecimalSeparator, value)) {
					selectedDecimalSeparator = value;
					NotifyOfPropertyChange(nameof(SelectedDecimalSeparator));
				}
			}
		}
	}
}
