namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
    using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;
    using Windows.Properties;

    public sealed partial class CreateGeoidFileViewModel : ValidatingScreen 
        , IValidationRuleProvider
        , IColumnDefinitionProvider
    {
        /// <summary>
        /// Ellipsoid used for the geoid file; changing it also refreshes
        /// ViewLabelSelectedEllipsoid, whose text depends on this value.
        /// </summary>
        public IEllipsoid SelectedEllipsoid
        {
            get => selectedEllipsoid;
            set
            {
                if (selectedEllipsoid == value)
                {
                    return;
                }
                selectedEllipsoid = value;
                NotifyOfPropertyChange(() => SelectedEllipsoid);
#if OTHER_DOMAIN_VERSION
                NotifyOfPropertyChange(() => ViewLabelSelectedEllipsoid);
#endif
            }
        }

        public string SourceFileName
        {
            get => sourceFileName;
            set
            {
                if (sourceFileName != value)
                {
                    sourceFileName = value;
                    NotifyOfPropertyChange(() => SourceFileName);

                    // Editing any input turns validation off again, so stale error messages vanish
                    // until the user presses Create, which re-enables validation and re-checks
                    // everything.
#if OTHER_DOMAIN_VERSION
                    ValidationContext.DisableValidation();
#endif
                }
            }
        }

        public double SpacingEastWest
        {
            get => spacingEastWest;
            set
            {
                // Spacings are compared with a tolerance, so a value that differs only by rounding
                // noise raises no change notification and does not reset validation.
                if (MathPrecision.AlmostEqual(spacingEastWest, value))
                {
                    return;
                }
                spacingEastWest = value;
                NotifyOfPropertyChange(() => SpacingEastWest);

#if OTHER_DOMAIN_VERSION
                ValidationContext.DisableValidation();
#endif
            }
        }

        public double SpacingNorthSouth
        {
            get => spacingNorthSouth;
            set
            {
                if (MathPrecision.AlmostEqual(spacingNorthSouth, value))
                {
                    return;
                }
                spacingNorthSouth = value;
                NotifyOfPropertyChange(() => SpacingNorthSouth);

#if OTHER_DOMAIN_VERSION
                ValidationContext.DisableValidation();
#endif
            }
        }

        /// <summary>
        /// The view shows a one-based row number while the field keeps a zero-based index; setting
        /// 1 stores index 0, and the getter adds the offset back.
        /// </summary>
        public int StartRow
        {
            get => startRowIndex + 1;
            set
            {
                if (startRowIndex + 1 == value)
                {
                    return;
                }
                startRowIndex = value - 1;
                NotifyOfPropertyChange(() => StartRow);

                // Called with the one-based value the user entered, not the stored zero-based
                // index.
                OnStartRowChanged(value);
            }
        }

        public CoordinateSystemKind SystemKind
        {
            get => coordinateSystemKind;
            set
            {
                if (coordinateSystemKind == value)
                {
                    return;
                }
                coordinateSystemKind = value;

                // For the Box kind the coordinate system itself is taken as the ellipsoid; the
                // cast throws if CoordinateSystem does not implement IEllipsoid.
                if (SystemKind == CoordinateSystemKind.Box)
                {
#if OTHER_DOMAIN_VERSION
                    SelectedEllipsoid = (IEllipsoid)CoordinateSystem;
#endif
                }
                NotifyOfPropertyChange(() => SystemKind);
#if OTHER_DOMAIN_VERSION
                NotifyOfPropertyChange(() => ViewLabelSelectedEllipsoid);
#endif

                // The selectable column meanings depend on the coordinate system kind, so the list
                // is rebuilt after every kind change.
                ReloadColumnDefinitionItems();
            }
        }

        public EnumViewModel SystemKinds
        {
            get => chv;
            set => chv = value;
        }

        public string TargetFileName
        {
            get => targetFileName;
            set
            {
                if (targetFileName == value)
                {
                    return;
                }
                targetFileName = value;
                NotifyOfPropertyChange(() => TargetFileName);

#if OTHER_DOMAIN_VERSION
                ValidationContext.DisableValidation();
#endif
            }
        }

        public bool TreatAsOne
        {
            get => treatAsOne;
            set
            {
                if (treatAsOne == value)
                {
                    return;
                }
                treatAsOne = value;
                NotifyOfPropertyChange(() => TreatAsOne);

                // Treating consecutive delimiters as one changes how the source rows split into
                // columns, so the preview is rebuilt.
#if OTHER_DOMAIN_VERSION
                RefreshDataView();
#endif
            }
        }

        private EnumViewModel chv;

        private readonly List<string> chw = new List<string>();

        private static IEllipsoid chx;

        public List<string> Values => chw;

        private static IEllipsoid EmptyEllipsoid => chx;

        public void Cancel()
        {
#if OTHER_DOMAIN_VERSION
            ValidationContext.DisableValidation();
#endif
            this.CloseScreen(null);
        }

        /// <summary>
        /// Validation is enabled only here, so errors surface on the first Create attempt; if any
        /// rule fails, nothing is written.
        /// </summary>
        public void Create()
        {
#if OTHER_DOMAIN_VERSION
            ValidationContext.EnableValidation();
#endif

#if OTHER_DOMAIN_VERSION
            if (!ValidationContext.IsValid)
            {
                return;
            }
#endif
            // The file is built on a thread-pool thread so the screen stays responsive;
            // completion, including a faulted task, is handled in OnCreateTaskCompleted.
#if OTHER_DOMAIN_VERSION
            Task
                .Run(CreateGeoidFileAsync)
                .ContinueWith(OnCreateTaskCompleted);
#endif
        }

        /// <summary>
        /// Returns the meaning assigned to a column, falling back to Other. A stored selection that
        /// is no longer offered (for example after a kind change) is dropped so it is not reused
        /// later.
        /// </summary>
        public ColumnDefinitionItem GetDefinitionItem(int index)
        {
            ColumnDefinitionItem columnDefinitionItem;

            if (columnSelections.TryGetValue(index, out var value))
            {
                columnDefinitionItem = columnDefinitionItems.FirstOrDefault(c => c.Value == value);
                if (columnDefinitionItem != null)
                {
                    return columnDefinitionItem;
                }
                columnSelections.Remove(index);
            }
            // Single throws unless exactly one Other item exists, so the item list must always
            // hold one.
            return columnDefinitionItems.Single(
                static c => c.Value == ColumnContentKind.Other);
        }

        public void GetSourceFileName()
        {
            SourceFileName = GetFileName(false, SourceFileName, Properties.Resources.CreateGeoidFileViewModelCaption);
        }

        public void GetTargetFileName()
        {
            TargetFileName = GetFileName(true, TargetFileName, Properties.Resources.GradientGeoidFileViewModelDefaultFileName);
        }

#if OTHER_VERSION // another version of GetValidationRules (ValidationRuleContainer.Create, in no part), built from CreateGeoidFileViewModel.SourceFileSelection.cs
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Create(nameof(TargetFileName),
                c => string.IsNullOrEmpty(TargetFileName) ? Resources.ViewModelValidationNullOrEmpty : null);

            yield return ValidationRuleContainer.Create(nameof(SourceFileName),
                c => string.IsNullOrEmpty(SourceFileName) ? Resources.ViewModelValidationNullOrEmpty : null);

            // Comparison is an exact, case-sensitive string match, so differently cased or
            // relative paths to the same file pass this rule.
            yield return ValidationRuleContainer.Create(nameof(SourceFileName), c => TargetFileName == SourceFileName
                ? Resources.TemplateEditorViewModelSrouceTargetFileNamesIdenticalMessage
                : null);

            // Zero and negative spacings are rejected; both grid directions need a positive step
            // to build a grid.
            yield return ValidationRuleContainer.Create(nameof(SpacingEastWest), c => SpacingEastWest <= 0
                ? Resources.GeoidFileControlValidationSpacingEastWestLessEqual0
                : null);

            yield return ValidationRuleContainer.Create(nameof(SpacingNorthSouth), c => SpacingNorthSouth <= 0
                ? Resources.GeoidFileControlValidationSpacingNorthSouthLessEqual0
                : null);
        }
#endif

        public void SetDefinitionItem(int index, ColumnDefinitionItem columnDefinitionItem)
        {
            // Other is the default meaning and is never stored, so only columns with an explicit
            // meaning appear in columnSelections.
            if (columnDefinitionItem.Value == ColumnContentKind.Other)
            {
                columnSelections.Remove(index);
            }
            else
            {
                columnSelections[index] = columnDefinitionItem.Value;
            }
            // Other columns' enabled state depends on the current selections, so they are
            // refreshed after each change.
            UpdateDefinitionItemsIsEnabled();

#if OTHER_DOMAIN_VERSION
            ValidationContext.DisableValidation();
#endif
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Selections from an earlier activation are discarded so a reopened screen starts
            // fresh.
            columnSelections.Clear();
            columnDefinitionItems.Clear();

            DecimalSeparators = CultureViewModel.DefaultCultures;
            SelectedDecimalSeparator = DecimalSeparators.First();

            AngularUnits = new EnumViewModel(
                typeof(AngularUnit),
                AngularUnit,
                FilterAngularUnit);

            FormatKinds = new EnumViewModel(
                typeof(GeoidFileFormatKind),
                FormatKind,
                static o => (GeoidFileFormatKind)o != GeoidFileFormatKind.None);

            HemisphereKinds = new EnumViewModel(
                typeof(Hemisphere),
                Hemisphere,
                FilterHemisphere);

            InstrumentKinds = new EnumViewModel(
                typeof(GeoidFileInstrumentKind),
                InstrumentKind);

            InterpolationKinds = new EnumViewModel(
                typeof(GeoidInterpolationKind),
                interpolationKind,
                FilterInterpolationKind);

            LinearUnits = new EnumViewModel(
                typeof(LinearUnit),
                LinearUnit,
                FilterLinearUnit);

            SystemKinds = new EnumViewModel(
                typeof(CoordinateSystemKind),
                SystemKind,
                FilterCoordinatesSystemKind);

            // Ellipsoids are loaded only when a document context exists; in every case the
            // selection is reset to the empty ellipsoid afterward.
            var ellipsoids = coordinateSystemManagerContext?.DocumentContext;
            if (ellipsoids != null)
            {
                GetEllipsoids();
            }
            SelectedEllipsoid = EmptyEllipsoid;
        }

        protected override void OnDeactivate(bool close)
        {
            // The preview data view is disposed on every deactivation, not only on close, and is
            // rebuilt when needed.
            DataView?.Dispose();

            Ellipsoids.Clear();

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Each inner list groups two column meanings.
        /// </summary>
        private static List<List<ColumnContentKind>> CreateColumnContentPairs()
        {
            return new()
            {
                new List<ColumnContentKind>(2)
                {
                    ColumnContentKind.Latitude,
                    ColumnContentKind.UndulationOfTheGeoid
                },
                new List<ColumnContentKind>(2)
                {
                    ColumnContentKind.LatitudeHemisphereIndicator,
                    ColumnContentKind.Northing
                }
            };
        }

        private static bool FilterAngularUnit(object o)
        {
            return (AngularUnit)o != AngularUnit.Undefined;
        }

        /// <summary>
        /// Only World and Box are offered as coordinate system kinds.
        /// </summary>
        private static bool FilterCoordinatesSystemKind(object o)
        {
            var systemKind = (CoordinateSystemKind)o;

            if (systemKind == CoordinateSystemKind.World)
            {
                return true;
            }
            return systemKind == CoordinateSystemKind.Box;
        }

        /// <summary>
        /// Only Northern and Southern are offered; any other Hemisphere value is hidden.
        /// </summary>
        private static bool FilterHemisphere(object o)
        {
            var hemisphere = (Hemisphere)o;

#if OTHER_DOMAIN_VERSION
            if (hemisphere == Hemisphere.Northern)
            {
                return true;
            }
#endif
#if OTHER_DOMAIN_VERSION
            return hemisphere == Hemisphere.Southern;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private static bool FilterInterpolationKind(object o)
        {
            return (GeoidInterpolationKind)o != GeoidInterpolationKind.None;
        }

        /// <summary>
        /// Only meters, international feet and U.S. survey feet are offered as linear units.
        /// </summary>
        private static bool FilterLinearUnit(object o)
        {
            var linearUnit = (LinearUnit)o;

            if (linearUnit == LinearUnit.Meter ||
                linearUnit == LinearUnit.Foot)
            {
                return true;
            }
            return linearUnit == LinearUnit.UsSurveyFoot;
        }
    }
}
