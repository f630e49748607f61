/*
 * Backs a LandXML export options view by holding each export setting as a bindable property. The
 * constructor starts a background task that restores the settings saved under "LastUsed".
 * CreateOptions builds a LandXmlExportOptions object from the properties and saves it under the
 * same key. SetOptions copies a stored options object into the properties and builds the enum view
 * models for the choice lists, and GetOptions reads the properties back out. Two expression
 * flyouts edit the code and description expressions on copies: Show copies the committed text in,
 * Accept copies it back, and Cancel resets the flyout.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Parser;
    using Alrinor.Sprout.Windows.Components.Data.Properties;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using DelegateCommand = Alrinor.Sprout.Windows.DelegateCommand;

    public class LandXmlExportOptionsViewModel : DataOptionViewModelBase
    {
        /// <summary>
        /// One builder instance is shared by both flyout view models and by IsListSeparatorVisible,
        /// so they all split expressions the same way.
        /// </summary>
        private readonly CodeNameBuilder codeNameBuilder;

        private ShapeKind closedGeometryExportKind;

        private string codeExpression;

        private string descriptionExpression;

        private EnumViewModel exportCodeKinds;
        private bool includeAlignments;
        private bool includeInfrastructures;
        private bool includeMaterialLayers;

        private bool isCodeExpressionFlyoutOpen;

        private bool isDescriptionExpressionFlyoutOpen;

        /// <summary>
        /// Kept in step with useOnlyHighestPointRole: SetOptions derives it from that flag, and the
        /// PointRoleSelection setter writes the flag back.
        /// </summary>
        private PointRoleSelectionKind pointRoleSelection;

        private ExportCodeKind selectedExportCodeKind;

        private SeparatorViewModel selectedSeparatorViewModel;

        private bool simplifyGeometry;

        private ShapeKind splineExportKind;

        private string surveyHeaderName;

        private bool useOnlyHighestPointRole;

        /// <summary>
        /// Together with surveyHeaderName, this decides whether CheckErrors reports a missing
        /// header name.
        /// </summary>
        private bool useSinglmiviLorHeaderName;

        /// <summary>
        /// Wires the flyout commands, creates both flyout view models on the shared builder, and
        /// lists the separators before any settings are loaded.
        /// </summary>
        public LandXmlExportOptionsViewModel()
        {
            this.codeNameBuilder = new CodeNameBuilder();
            this.AcceptCodeFlyoutCommand = new DelegateCommand(this.OnAcceptCodeFlyout);
            this.AcceptDescriptionFlyoutCommand = new DelegateCommand(this.OnAcceptDescriptionFlyout);
            this.CancelCodeFlyoutCommand = new DelegateCommand(this.OnCancelCodeFlyout);
            this.CancelDescriptionFlyoutCommand = new DelegateCommand(this.OnCancelDescriptionFlyout);
            this.CodeExpressionFlyoutViewModel = new ExportCodeExpressionFlyoutViewModel(this.codeNameBuilder);
            this.DescriptionExpressionFlyoutViewModel = new ExportCodeExpressionFlyoutViewModel(this.codeNameBuilder);
            this.IsSurveyHeaderNameVisible = true;
            // Six separators are offered. Only space and empty get a resource label; the others
            // use their own character as display text, so tab and newline show as that raw
            // character.
            this.AvailableSeparators = new List<SeparatorViewModel>
                {
                    new SeparatorViewModel(" ", Resources.ExportOptions_SpaceSeparator),
                    new SeparatorViewModel(","),
                    new SeparatorViewModel(";"),
                    new SeparatorViewModel("\t"),
                    new SeparatorViewModel("\n"),
                    new SeparatorViewModel(string.Empty, Resources.ExportOptions_EmptySeparator)
                };

            // The task is not awaited, so the constructor returns before the saved options are
            // applied. Refresh then raises a change notification for every property so bindings
            // pick up the loaded values, including those set directly on fields in SetOptions.
            Task.Factory.StartNew(
                () =>
                    {
                        this.LoadOptions();

                        this.Refresh();
                    });
        }

        public ICommand AcceptCodeFlyoutCommand { get; }

        public ICommand AcceptDescriptionFlyoutCommand { get; }

        public IEnumerable<SeparatorViewModel> AvailableSeparators { get; }

        public ICommand CancelCodeFlyoutCommand { get; }

        public ICommand CancelDescriptionFlyoutCommand { get; }

        public ShapeKind ClosedGeometryExportKind
        {
            get => this.closedGeometryExportKind;
            set
            {
                if (Equals(this.closedGeometryExportKind, value))
                {
                    return;
                }

                this.closedGeometryExportKind = value;

                this.NotifyOfPropertyChange();
            }
        }

        public EnumViewModel ClosedGeometryExportKindViewModel { get; private set; }

        public string CodeExpression
        {
            get => this.codeExpression;
            set
            {
                if (this.codeExpression == value)
                {
                    return;
                }

                this.codeExpression = value;
                this.NotifyOfPropertyChange();
                // The separator's visibility depends on both expressions, so each expression
                // setter raises it as well.
                this.NotifyOfPropertyChange(() => this.IsListSeparatorVisible);
            }
        }

        public ExportCodeExpressionFlyoutViewModel CodeExpressionFlyoutViewModel { get; }

        public string DescriptionExpression
        {
            get => this.descriptionExpression;
            set
            {
                if (this.descriptionExpression == value)
                {
                    return;
                }

                this.descriptionExpression = value;
                this.NotifyOfPropertyChange();
                this.NotifyOfPropertyChange(() => this.IsListSeparatorVisible);
            }
        }

        public ExportCodeExpressionFlyoutViewModel DescriptionExpressionFlyoutViewModel { get; }

        public EnumViewModel ExportCodeKinds
        {
            get => this.exportCodeKinds;
            set
            {
                if (Equals(this.exportCodeKinds, value))
                {
                    return;
                }

                this.exportCodeKinds = value;

                this.NotifyOfPropertyChange();
            }
        }

        public bool IncludeAlignments
        {
            get => this.includeAlignments;
            set
            {
                if (Equals(this.includeAlignments, value))
                {
                    return;
                }

                this.includeAlignments = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool IncludeInfrastructures
        {
            get => this.includeInfrastructures;
            set
            {
                if (Equals(this.includeInfrastructures, value))
                {
                    return;
                }

                this.includeInfrastructures = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool IncludeMaterialLayers
        {
            get => this.includeMaterialLayers;
            set
            {
                if (Equals(this.includeMaterialLayers, value))
                {
                    return;
                }

                this.includeMaterialLayers = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool IsCodeExpressionFlyoutOpen
        {
            get => this.isCodeExpressionFlyoutOpen;
            set
            {
                if (this.isCodeExpressionFlyoutOpen == value)
                {
                    return;
                }

                this.isCodeExpressionFlyoutOpen = value;
                this.NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Expressions are only editable when the code kind is Expression. The setter of
        /// SelectedExportCodeKind raises this whenever the kind changes.
        /// </summary>
        public bool IsCodeExpressionVisible => this.SelectedExportCodeKind == ExportCodeKind.Expression;

        public bool IsDescriptionExpressionFlyoutOpen
        {
            get => this.isDescriptionExpressionFlyoutOpen;
            set
            {
                if (this.isDescriptionExpressionFlyoutOpen == value)
                {
                    return;
                }

                this.isDescriptionExpressionFlyoutOpen = value;
                this.NotifyOfPropertyChange(() => this.IsDescriptionExpressionFlyoutOpen);
            }
        }

        /// <summary>
        /// True when either expression splits into more than one part under
        /// CodeNameBuilder.ExtractExpressions, since only then is a field separator needed between
        /// the parts.
        /// </summary>
        public bool IsListSeparatorVisible =>
            this.codeNameBuilder.ExtractExpressions(this.CodeExpression).Count() > 1 ||
            this.codeNameBuilder.ExtractExpressions(this.DescriptionExpression).Count() > 1;

        public virtual bool IsSurveyHeaderNameVisible { get; }

        public PointRoleSelectionKind PointRoleSelection
        {
            get => this.pointRoleSelection;
            set
            {
                // There is no equality check here, so assigning the current value still notifies
                // and re-runs OnPointRoleSelectionChanged.
                this.pointRoleSelection = value;
                this.NotifyOfPropertyChange(() => this.PointRoleSelection);
                // Runs after the notification; it translates the choice into
                // useOnlyHighestPointRole, which is what GetOptions exports.
                this.OnPointRoleSelectionChanged();
            }
        }

        public EnumViewModel PointRoleSelectionViewModel { get; private set; }

        public ExportCodeKind SelectedExportCodeKind
        {
            get => this.selectedExportCodeKind;
            set
            {
                if (this.selectedExportCodeKind == value)
                {
                    return;
                }

                // Choosing Description overwrites both expressions with the defaults from
                // SetDefaultCodeExpresion before the new kind is stored. Any custom expressions
                // are lost at that point, and listeners see the expression changes before the kind
                // change.
                if (value == ExportCodeKind.Description)
                {
                    this.SetDefaultCodeExpresion();
                }

                this.selectedExportCodeKind = value;
                this.NotifyOfPropertyChange(() => this.SelectedExportCodeKind);
                this.NotifyOfPropertyChange(() => this.IsCodeExpressionVisible);
            }
        }

        public SeparatorViewModel SelectedSeparatorViewModel
        {
            get => this.selectedSeparatorViewModel;
            set
            {
                if (Equals(this.selectedSeparatorViewModel, value))
                {
                    return;
                }

                this.selectedSeparatorViewModel = value;
                this.NotifyOfPropertyChange();
            }
        }

        public bool SimplifyGeometry
        {
            get => this.simplifyGeometry;
            set
            {
                if (Equals(this.simplifyGeometry, value))
                {
                    return;
                }

                this.simplifyGeometry = value;
                this.NotifyOfPropertyChange(() => this.SimplifyGeometry);
            }
        }

        public ShapeKind SplineExportKind
        {
            get => this.splineExportKind;
            set
            {
                if (Equals(this.splineExportKind, value))
                {
                    return;
                }

                this.splineExportKind = value;

                this.NotifyOfPropertyChange();
            }
        }

        public EnumViewModel SplineExportKindViewModel { get; private set; }

        public string SurveyHeaderName
        {
            get => this.surveyHeaderName;
            set
            {
                if (Equals(this.surveyHeaderName, value))
                {
                    return;
                }

                this.surveyHeaderName = value;
                this.NotifyOfPropertyChange();
                // Re-validates because the error depends on both this value and
                // UseSinglmiviLorHeaderName.
                this.CheckErrors();
            }
        }

        public bool UseSinglmiviLorHeaderName
        {
            get => this.useSinglmiviLorHeaderName;
            set
            {
                if (Equals(this.useSinglmiviLorHeaderName, value))
                {
                    return;
                }

                this.useSinglmiviLorHeaderName = value;
                this.NotifyOfPropertyChange();
                this.CheckErrors();
            }
        }

        /// <summary>
        /// Saving under "LastUsed" is what lets LoadOptions restore these same choices the next
        /// time the view model is constructed.
        /// </summary>
        public override IDataOptions CreateOptions()
        {
            var options = this.GetOptions<LandXmlExportOptions>();

            this.SaveSetting(options, "LastUsed");

            return options;
        }

        /// <summary>
        /// The flyout edits a copy of the committed expression; CodeExpression itself changes only
        /// when the flyout is accepted.
        /// </summary>
        public void ShowCodeExpressionFlyout()
        {
            this.CodeExpressionFlyoutViewModel.Expression = this.CodeExpression;
            ((IActivate)this.CodeExpressionFlyoutViewModel)?.Activate();
            this.IsCodeExpressionFlyoutOpen = true;
        }

        public void ShowDescriptionExpressionFlyout()
        {
            this.DescriptionExpressionFlyoutViewModel.Expression = this.DescriptionExpression;
            ((IActivate)this.DescriptionExpressionFlyoutViewModel).Activate();
            this.IsDescriptionExpressionFlyoutOpen = true;
        }


        /// <summary>
        /// Generic so a derived class can fill any ILandXmlExportOptions type that has a
        /// parameterless constructor. Note that IncludeMaterialLayers maps to
        /// IncludeMaterialSurfaces, and FieldSeparator takes the selected separator's Value, not
        /// its display text.
        /// </summary>
        protected T GetOptions<T>()
            where T : ILandXmlExportOptions, new()
        {
            var options = new T
                {
                    SimplifyGeometry = this.simplifyGeometry,
                    ClosedGeometryExportKind = this.closedGeometryExportKind,
                    SplineExportKind = this.splineExportKind,
                    IncludeAlignments = this.IncludeAlignments,
                    IncludeInfrastructures = this.IncludeInfrastructures,
                    IncludeMaterialSurfaces = this.IncludeMaterialLayers,
                    UseOnlyHighestPointRole = this.useOnlyHighestPointRole,
                    UseSinglmiviLorHeaderName = this.useSinglmiviLorHeaderName,
                    SurveyHeaderName = this.surveyHeaderName,
                    FieldSeparator = this.SelectedSeparatorViewModel.Value,
                    CodeExportExpression = this.CodeExpression,
                    DescriptionExportExpression = this.DescriptionExpression,
                    ExportCodeKind = this.SelectedExportCodeKind
                };

            return options;
        }

        /// <summary>
        /// Virtual so a derived view model can load from another source. With no saved "LastUsed"
        /// setting, a new LandXmlExportOptions supplies the defaults.
        /// </summary>
        protected virtual void LoadOptions()
        {
            var currentOptions = this.LoadSettings<LandXmlExportOptions>("LastUsed") ?? new LandXmlExportOptions();
            this.SetOptions(currentOptions);
        }

        /// <summary>
        /// Each enum view model is built right after its property is set, because it takes the
        /// current value as its initial selection.
        /// </summary>
        protected void SetOptions(ILandXmlExportOptions options)
        {
            this.SimplifyGeometry = options.SimplifyGeometry;
            this.ClosedGeometryExportKind = options.ClosedGeometryExportKind;
            // Assigned to the field, so no notification is raised here; the Refresh after loading
            // covers it.
            this.exportCodeKinds =
                new EnumViewModel(typeof(ExportCodeKind), options.ExportCodeKind);
            this.ClosedGeometryExportKindViewModel =
                new EnumViewModel(
                    typeof(ShapeKind),
                    this.ClosedGeometryExportKind,
                    ClosedGeometryExportKindDisplayPredicate,
                    ClosedGeometryExportKindNameSelector);

            this.SplineExportKind = options.SplineExportKind;
            this.SplineExportKindViewModel =
                new EnumViewModel(
                    typeof(ShapeKind),
                    this.SplineExportKind,
                    SplineExportKindDisplayPredicate,
                    SplineExportKindNameSelector);
            this.IncludeAlignments = options.IncludeAlignments;
            this.IncludeInfrastructures = options.IncludeInfrastructures;
            this.IncludeMaterialLayers = options.IncludeMaterialSurfaces;

            // Written to the field directly, bypassing the property setter, so
            // OnPointRoleSelectionChanged does not run during loading. useOnlyHighestPointRole is
            // taken from the options a few lines below instead.
            this.pointRoleSelection = GetPointRoleSelectionByHighestPointRole(options);
            this.PointRoleSelectionViewModel =
                new EnumViewModel(
                    typeof(PointRoleSelectionKind),
                    this.PointRoleSelection,
                    PointRoleSelectionDisplayPredicate,
                    PointRoleSelectionNameSelector);

            this.useOnlyHighestPointRole = options.UseOnlyHighestPointRole;
            this.useSinglmiviLorHeaderName = options.UseSinglmiviLorHeaderName;
            this.surveyHeaderName = options.SurveyHeaderName;

            // Matches on Value with string.Equals, which is ordinal, and ignores display text.
            // FirstOrDefault gives null when the saved separator is not one of the six.
            this.SelectedSeparatorViewModel =
                this.AvailableSeparators.FirstOrDefault(x => x.Value.Equals(options.FieldSeparator));

            // Order matters here. Because SelectedExportCodeKind is assigned after the
            // expressions, a saved kind of Description that differs from the current kind makes
            // its setter replace the just-loaded expressions with the defaults.
            this.CodeExpression = options.CodeExportExpression;
            this.DescriptionExpression = options.DescriptionExportExpression;
            this.SelectedExportCodeKind = options.ExportCodeKind;

            // Syncs the flyouts last so they hold the final expressions, including any defaults
            // applied by the kind setter.
            this.CodeExpressionFlyoutViewModel.Expression = this.CodeExpression;
            this.DescriptionExpressionFlyoutViewModel.Expression = this.DescriptionExpression;

            // Fields were set directly above without running the property setters' validation, so
            // errors are computed once here.
            this.CheckErrors();
        }

        /// <summary>
        /// Limits the closed-geometry choice list to Polygon and Polyline; every other ShapeKind is
        /// hidden from it.
        /// </summary>
        private static bool ClosedGeometryExportKindDisplayPredicate(object arg)
        {
            var shapeKind = (ShapeKind)arg;
            switch (shapeKind)
            {
                case ShapeKind.Polygon:
                case ShapeKind.Polyline:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gives the two visible kinds their own LandXML labels. Any other value falls back to the
        /// general enum translation.
        /// </summary>
        private static string ClosedGeometryExportKindNameSelector(object arg)
        {
            var shapeKind = (ShapeKind)arg;
            return shapeKind == ShapeKind.Polygon
                       ? Resources.LandXmlExportOptions_ClosedGeometryExportKind_Polygon
                       : shapeKind ==
                         ShapeKind.Polyline
                             ? Resources.LandXmlExportOptions_ClosedGeometryExportKind_Polyline
                             : EnumTranslationProvider.GetTranslation(shapeKind);
        }

        /// <summary>
        /// Maps the stored flag to the choice list: true gives Main and false gives All. It takes
        /// object and casts, so a null argument throws ArgumentNullException, and a
        /// non-ILandXmlExportOptions argument fails at the cast.
        /// </summary>
        private static PointRoleSelectionKind GetPointRoleSelectionByHighestPointRole(object landXmlExportOptions)
        {
            if (landXmlExportOptions == null)
            {
                throw new ArgumentNullException(nameof(landXmlExportOptions));
            }

            return ((ILandXmlExportOptions)landXmlExportOptions).UseOnlyHighestPointRole
                       ? PointRoleSelectionKind.Main
                       : PointRoleSelectionKind.All;
        }

        /// <summary>
        /// Only Main and All are offered, which matches the two cases OnPointRoleSelectionChanged
        /// accepts.
        /// </summary>
        private static bool PointRoleSelectionDisplayPredicate(object arg)
        {
            var kind = (PointRoleSelectionKind)arg;
            switch (kind)
            {
                case PointRoleSelectionKind.Main:
                case PointRoleSelectionKind.All:
                    return true;
                default:
                    return false;
            }
        }

        private static string PointRoleSelectionNameSelector(object arg)
        {
            var kind = (PointRoleSelectionKind)arg;
            if (kind == PointRoleSelectionKind.Main)
            {
                return Resources.LandXmlExportOptions_PointRoleSelectionKind_Main;
            }

            if (kind == PointRoleSelectionKind.All)
            {
                return Resources.LandXmlExportOptions_PointRoleSelectionKind_All;
            }

            return EnumTranslationProvider.GetTranslation(kind);
        }

        /// <summary>
        /// Restricts the spline export choice to the three shape kinds the name selector below
        /// labels.
        /// </summary>
        private static bool SplineExportKindDisplayPredicate(object arg)
        {
            var shapeKind = (ShapeKind)arg;
            switch (shapeKind)
            {
                case ShapeKind.Line:
                case ShapeKind.InterpolationPolyline:
                case ShapeKind.BezierPolyline:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Labels use the export wording rather than the enum names: Line is shown as a line
        /// segment, InterpolationPolyline as an arc, and BezierPolyline as a spline.
        /// </summary>
        private static string SplineExportKindNameSelector(object arg)
        {
            var shapeKind = (ShapeKind)arg;

            if (shapeKind == ShapeKind.Line)
            {
                return Resources.ExportOptions_SplineExportKind_LineSegment;
            }

            return shapeKind == ShapeKind.InterpolationPolyline
                       ? Resources.ExportOptions_SplineExportKind_Arc
                       : shapeKind ==
                         ShapeKind.BezierPolyline
                             ? Resources.ExportOptions_SplineExportKind_Spline
                             : EnumTranslationProvider.GetTranslation(shapeKind);
        }

        /// <summary>
        /// Always clears ErrorMessage first, so a previous error disappears once the condition no
        /// longer holds. An error is set only when UseSinglmiviLorHeaderName is on and the header
        /// name is null or empty. For example, with the flag on, "" gives the error but " " does
        /// not, because IsNullOrEmpty does not trim.
        /// </summary>
        private void CheckErrors()
        {
            this.ErrorMessage = string.Empty;

            if (!this.useSinglmiviLorHeaderName)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.surveyHeaderName))
            {
                this.ErrorMessage =
                    Resources.LandXmlExportOptions_SurveyNetworkId_must_not_be_empty;
            }
        }

        /// <summary>
        /// Accepting closes the flyout and then commits its text. Going through the CodeExpression
        /// setter also re-evaluates IsListSeparatorVisible.
        /// </summary>
        private void OnAcceptCodeFlyout(object obj)
        {
            ((IDeactivate)this.CodeExpressionFlyoutViewModel).Deactivate(false);
            this.IsCodeExpressionFlyoutOpen = false;
            this.CodeExpression = this.CodeExpressionFlyoutViewModel.Expression;
        }

        private void OnAcceptDescriptionFlyout(object obj)
        {
            ((IDeactivate)this.DescriptionExpressionFlyoutViewModel).Deactivate(false);
            this.IsDescriptionExpressionFlyoutOpen = false;
            this.DescriptionExpression = this.DescriptionExpressionFlyoutViewModel.Expression;
        }

        /// <summary>
        /// Cancelling discards the edit by resetting the flyout to the committed expression, so the
        /// next open starts from it.
        /// </summary>
        private void OnCancelCodeFlyout(object obj)
        {
            ((IDeactivate)this.CodeExpressionFlyoutViewModel).Deactivate(false);
            this.IsCodeExpressionFlyoutOpen = false;
            this.CodeExpressionFlyoutViewModel.Expression = this.CodeExpression;
        }

        private void OnCancelDescriptionFlyout(object obj)
        {
            ((IDeactivate)this.DescriptionExpressionFlyoutViewModel).Deactivate(false);
            this.IsDescriptionExpressionFlyoutOpen = false;
            this.DescriptionExpressionFlyoutViewModel.Expression = this.DescriptionExpression;
        }

        /// <summary>
        /// Inverse of GetPointRoleSelectionByHighestPointRole: Main sets the flag to true and All
        /// sets it to false. Any other kind throws NotSupportedException.
        /// </summary>
        private void OnPointRoleSelectionChanged()
        {
            switch (this.pointRoleSelection)
            {
                case PointRoleSelectionKind.Main:
                    this.useOnlyHighestPointRole = true;
                    break;
                case PointRoleSelectionKind.All:
                    this.useOnlyHighestPointRole = false;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Applied when the code kind becomes Description. Setting through the properties raises
        /// the expression and separator-visibility notifications.
        /// </summary>
        private void SetDefaultCodeExpresion()
        {
            this.CodeExpression = "{!code!}";
            this.DescriptionExpression = "{!userAttributeValue!}";
        }

        /// <summary>
        /// Pairs the string written between exported fields with the text shown for it in the
        /// separator list.
        /// </summary>
        public class SeparatorViewModel
        {
            private readonly string displayText;
            private readonly string value;

            /// <summary>
            /// For the single-argument form, the separator string itself serves as its display
            /// text.
            /// </summary>
            public SeparatorViewModel(string value)
                : this(value, value)
            {
            }

            public SeparatorViewModel(string value, string displayText)
            {
                this.value = value;
                this.displayText = displayText;
            }

            public string DisplayText => this.displayText;

            public string Value => this.value;
        }
    }
}
