/*
 * Edits one segment of a vertical alignment as a grid row, through a working copy of its
 * construction values (VerticalSegmentConstructionData) rather than the geometry itself. The
 * constructor binds the segment, and SetCurve fills that copy from the curve geometry, fixes the
 * segment kind and construction kind, and builds the enum pick lists. Every editable property
 * setter goes through TryUpdateAndNotify, which stores the value, validates it and, if there are
 * no errors, calls TryUpdateSegmentConstructionData. That call rebuilds the curve, writes it back
 * to the segment, reloads it through SetCurve and pushes the new end point and grade to the next
 * row through the shared InfrastructureDataMediator. Which columns are editable follows from
 * VerticalAlignmentSegmentBuilder.IsApplicable for the current kind and construction kind.
 * RefreshNotifications collects consistency warnings into Message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// One grid row per vertical segment; it serves as the row data, the validation rule source and
    /// the selection extension source for the grid.
    /// </summary>
    public sealed class VerticalAlignmentSegmentGridViewModel :
        ValidatingGridViewModel,
        IVerticalInfrastructureData,
        IValidationRuleProvider,
        ISelectionExtensionProvider
    {
        /// <summary>
        /// Fallback used when no open ProjectPerspective supplies infrastructure settings.
        /// </summary>
        private static readonly InfrastructureSettings DefaultInfrastructureSettings =
            new InfrastructureSettings().AsReadOnly<InfrastructureSettings>();

        /// <summary>
        /// Fallback used when the document context supplies no unit settings.
        /// </summary>
        private static readonly UnitSettings DefaultUnitSettings =
            new UnitSettings().AsReadOnly<UnitSettings>();

        /// <summary>
        /// Kind fixed by the constructor: Vbop pins the row to the start point kind, while
        /// Undefined lets SetCurve derive the kind from the segment. It also drives IsVBOP and the
        /// kind pick list filter.
        /// </summary>
        private readonly VerticalAlignmentSegmentKind forceUseVerticalAlignmentSegmentKind;
        /// <summary>
        /// Caches the base Id read once at construction, so later changes to the base value are not
        /// seen.
        /// </summary>
        private readonly FastLazy<string> id;
        private VerticalSegmentConstructionKind constructionKind;
        /// <summary>
        /// Null until RefreshNotifications first runs; replaced with a new lazy value whenever
        /// RefreshNotifications is called with reset set to true.
        /// </summary>
        private FastLazy<double> endChainageHorizontalAlignment;
        /// <summary>
        /// Rebuilt by Reset (Name only), SetCurve and UpdateName (Name plus the translated segment
        /// kind).
        /// </summary>
        private FastLazy<string> filterName;
        private bool isConstructionKindReadOnly;
        /// <summary>
        /// Recreated by UpdateIndex so the reference resolves the segment at the row's current
        /// index.
        /// </summary>
        private FastLazy<IObjectReference> objectReference;
        private IVerticalAlignmentSegment verticalAlignmentSegment;
        /// <summary>
        /// Working copy that every editable property reads and writes; only
        /// TryUpdateSegmentConstructionData and Update turn it back into geometry. It is created by
        /// FromCurve on the first SetCurve and updated in place afterwards.
        /// </summary>
        private VerticalSegmentConstructionData verticalSegmentConstructionData;

        /// <summary>
        /// A row of an alignment of its own (no road); forceUseVerticalAlignmentSegmentKind fixes the
        /// kind, e.g. Vbop for the first row, Undefined leaves it free.
        /// </summary>
        public VerticalAlignmentSegmentGridViewModel(
            DomainItemViewModelContext context,
            IAlignment alignment,
            IVerticalAlignmentSegment verticalAlignmentSegment,
            string name,
            string toolTip,
            string imageKey,
            int index,
            VerticalAlignmentSegmentKind forceUseVerticalAlignmentSegmentKind)
            : this(context, null, alignment, verticalAlignmentSegment, name, toolTip, imageKey, index, -1, forceUseVerticalAlignmentSegmentKind)
        {
        }

        /// <summary>
        /// A row of the alignment at indexAlignment of the road; the mediator comes from the
        /// context's Expando ("DataMediator"), where the infrastructure data producer puts it.
        /// </summary>
        public VerticalAlignmentSegmentGridViewModel(
            DomainItemViewModelContext context,
            IRoad road,
            IAlignment alignment,
            IVerticalAlignmentSegment verticalAlignmentSegment,
            string name,
            string toolTip,
            string imageKey,
            int index,
            int indexAlignment,
            VerticalAlignmentSegmentKind forceUseVerticalAlignmentSegmentKind)
            : base(context, (IDomainObject)verticalAlignmentSegment, name, toolTip, imageKey, DateTime.MinValue)
        {
            // Road is null for rows built with the first constructor, which also passes -1 as
            // indexAlignment; Root and UpdateIndex branch on this.
            this.Road = road;
            this.Alignment = alignment;
            this.IndexAlignment = indexAlignment;
            this.forceUseVerticalAlignmentSegmentKind = forceUseVerticalAlignmentSegmentKind;
            // If the key is missing or holds another type, the mediator is null, and every later
            // mediator call is skipped through ?. or a null check.
            this.InfrastructureDataMediator = context.Expando.TryGetValue("DataMediator", out var mediator) ? mediator as InfrastructureDataMediator : null;
            // base.Id is evaluated here and stored as a value, not as a deferred call.
            this.id = new FastLazy<string>(base.Id);
            this.filterName = new FastLazy<string>(() => this.Name);
            // Index is still 0 at this point, so the RefreshNotifications call inside SetCurve
            // skips the previous-segment check; UpdateIndex below then sets the real index and
            // creates the object reference that ERef needs.
            this.SetVerticalAlignmentSegment(verticalAlignmentSegment);
            this.UpdateIndex(index);
        }

        /// <summary>
        /// Starts with an empty handler so the Invoke calls need no null check.
        /// </summary>
        public event EventHandler<EventArgs> GeometryChanged = (sender, args) => { };

        public IAlignment Alignment { get; }

        public VerticalSegmentConstructionKind ConstructionKind
        {
            get => this.constructionKind;
            set
            {
                // Changing the construction kind does not rebuild geometry. Refresh only re-raises
                // all bindings, so the Is...ReadOnly flags that depend on this kind are read
                // again.
                if (this.constructionKind.Equals(value)) return;
                this.constructionKind = value;
                this.Refresh();
            }
        }

        public EnumViewModel ConstructionKindViewModel { get; private set; }

        public double EndChainage
        {
            get => this.verticalSegmentConstructionData.EndChainage;
            // Same pattern as the other numeric setters: the value is ignored if the column is
            // read-only or almost equal to the current one. Otherwise it is stored, validated and,
            // when valid, applied to the geometry.
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.EndChainage,
                value,
                v => this.verticalSegmentConstructionData.EndChainage = v,
                this.IsEndChainageReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.EndChainage));
        }

        public double EndHeight
        {
            get => this.verticalSegmentConstructionData.EndHeight;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.EndHeight,
                value,
                v => this.verticalSegmentConstructionData.EndHeight = v,
                this.IsEndHeightReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.EndHeight));
        }

        public override IObjectReference ERef => this.objectReference.Value;

        public override string FilterName => this.filterName.Value;

        public double GradeIn
        {
            get => this.verticalSegmentConstructionData.GradeIn;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.GradeIn,
                value,
                v => this.verticalSegmentConstructionData.GradeIn = v,
                this.IsGradeInReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.GradeIn));
        }

        public double GradeOut
        {
            get => this.verticalSegmentConstructionData.GradeOut;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.GradeOut,
                value,
                v => this.verticalSegmentConstructionData.GradeOut = v,
                this.IsGradeOutReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.GradeOut));
        }

        public bool HasGapAhead { get; set; }

        public double HorizontalLength
        {
            get => this.verticalSegmentConstructionData.HorizontalLength;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.HorizontalLength,
                value,
                v => this.verticalSegmentConstructionData.HorizontalLength = v,
                this.IsHorizontalLengthReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.HorizontalLength));
        }

        public override string Id => this.id.Value;

        public int Index { get; private set; }

        public int IndexAlignment { get; }

        public InfrastructureDataMediator InfrastructureDataMediator { get; }

        /// <summary>
        /// Uses the live settings only while the perspective is a ProjectPerspective that is not
        /// disposed; otherwise it uses the read-only defaults.
        /// </summary>
        public InfrastructureSettings InfrastructureSettings =>
            this.Context?.DocumentContext?.Perspective is ProjectPerspective projectPerspective &&
            !projectPerspective.IsDisposed
                ? projectPerspective.InfrastructureSettings.Current
                : DefaultInfrastructureSettings;

        public bool IsConstructionKindReadOnly
        {
            get => this.isConstructionKindReadOnly;
            set
            {
                if (this.isConstructionKindReadOnly == value)
                {
                    return;
                }

                this.isConstructionKindReadOnly = value;
                this.NotifyOfPropertyChange(nameof(this.IsConstructionKindReadOnly));
            }
        }

        /// <summary>
        /// Each Is...ReadOnly flag is the negation of IsApplicable for the pair (segment kind,
        /// construction kind), so changing either value changes which columns can be edited.
        /// </summary>
        public bool IsEndChainageReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.EndChainage);

        public bool IsEndHeightReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.EndHeight);

        public bool IsGradeInReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.GradeIn);

        public bool IsGradeOutReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.GradeOut);

        public bool IsHorizontalLengthReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.HorizontalLength);

        public bool IsKReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.FactorK);

        public bool IsPReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.ParameterP);

        public bool IsRadiusReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.Radius);

        public bool IsStartChainageReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.StartChainage);

        public bool IsStartHeightReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.StartHeight);

        /// <summary>
        /// Start point rows and rows without a kind cannot switch kind; the kind setter checks this
        /// flag first.
        /// </summary>
        public bool IsVerticalAlignmentSegmentKindReadOnly =>
            this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop ||
            this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Undefined;

        public bool IsVerticalCurveKindReadOnly => !VerticalAlignmentSegmentBuilder.IsApplicable(
            this.VerticalAlignmentSegmentKind,
            this.ConstructionKind,
            ApplicableVerticalConstructionComponents.Kind);

        /// <summary>
        /// K is P divided by 100. Setting K to 2.5 sets P to 250 through P's setter, so P's
        /// read-only flag and equality check apply to the write.
        /// </summary>
        public double K { get => this.P / 100d; set => this.P = value * 100d; }

        public string Message { get; private set; }

        public string MessageImageKey { get; private set; }

        /// <summary>
        /// Derived on each read from EndChainage through Alignment.AdjustedDistanceAlong and not
        /// stored; RefreshModifiedChainages re-raises it.
        /// </summary>
        public double ModfiedEndChainage => this.Alignment.AdjustedDistanceAlong(this.EndChainage);

        public double ModifiedStartChainage => this.Alignment.AdjustedDistanceAlong(this.StartChainage);

        public double P
        {
            get => this.verticalSegmentConstructionData.CurvatureParameter;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.CurvatureParameter,
                value,
                v => this.verticalSegmentConstructionData.CurvatureParameter = v,
                this.IsPReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.P));
        }

        public double Radius
        {
            get => this.verticalSegmentConstructionData.Radius;
            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.Radius,
                value,
                v => this.verticalSegmentConstructionData.Radius = v,
                this.IsRadiusReadOnly,
                (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                nameof(this.Radius));
        }

        public IRoad Road { get; }

        /// <summary>
        /// With a road the road is the root entity; otherwise the alignment is.
        /// </summary>
        public override IEntity Root => this.Road is not null ? (IEntity)this.Road : (IEntity)this.Alignment;

        public double StartChainage
        {
            get => this.verticalSegmentConstructionData.StartChainage;

            set
            {
                // TryUpdateAndNotify returns true only after the value passed validation and
                // TryUpdateSegmentConstructionData has run, so the mediator below sees the updated
                // geometry.
                if (!this.TryUpdateAndNotify(
                    this.verticalSegmentConstructionData.StartChainage,
                    value,
                    v => this.verticalSegmentConstructionData.StartChainage = v,
                    this.IsStartChainageReadOnly,
                    (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                    nameof(this.StartChainage)))
                {
                    return;
                }

                // Reports this row's own index with its new start point and grade in, passing NaN
                // as the last argument. TryUpdateSagmentConstructionData instead reports Index + 1
                // with the end point.
                this.InfrastructureDataMediator?.UpdateVerticalConstructionData(
                    this.Index,
                    new Point3(
                        this.verticalSegmentConstructionData.StartChainage,
                        this.verticalSegmentConstructionData.StartHeight),
                    this.verticalSegmentConstructionData.GradeIn,
                    double.NaN);

                // ModifiedStartChainage is derived from StartChainage, so it needs its own
                // notification.
                this.NotifyOfPropertyChange(nameof(this.ModifiedStartChainage));

                this.GeometryChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The start point row sorts ahead of every other row by using double.MinValue.
        /// </summary>
        public double StartChainageSorting =>
            this.IsVBOP
                ? double.MinValue
                : this.StartChainage;

        public double StartHeight
        {
            get => this.verticalSegmentConstructionData.StartHeight;
            set
            {
                // Same flow as StartChainage, but without the ModifiedStartChainage notification
                // because the chainage is unchanged.
                if (!this.TryUpdateAndNotify(
                    this.verticalSegmentConstructionData.StartHeight,
                    value,
                    v => this.verticalSegmentConstructionData.StartHeight = v,
                    this.IsStartHeightReadOnly,
                    (objA, objB) => MathPrecision.AlmostEqual(objA, objB),
                    nameof(this.StartHeight)))
                {
                    return;
                }

                this.InfrastructureDataMediator?.UpdateVerticalConstructionData(
                    this.Index,
                    new Point3(
                        this.verticalSegmentConstructionData.StartChainage,
                        this.verticalSegmentConstructionData.StartHeight),
                    this.verticalSegmentConstructionData.GradeIn,
                    double.NaN);

                this.GeometryChanged.Invoke(this, EventArgs.Empty);
            }
        }

        public UnitSettings UnitSettings =>
            this.Context?.DocumentContext?.UnitSettings?.Current ?? DefaultUnitSettings;

        public IVerticalAlignment VerticalAlignment => this.Alignment.Vertical;

        public IVerticalAlignmentSegment VerticalAlignmentSegment => this.verticalAlignmentSegment;

        public VerticalAlignmentSegmentKind VerticalAlignmentSegmentKind
        {
            get => this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind;

            set
            {
                // Rows whose kind is Vbop or Undefined ignore kind changes entirely.
                if (this.IsVerticalAlignmentSegmentKindReadOnly)
                {
                    return;
                }

                if (this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind == value)
                {
                    return;
                }

                this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind = value;

                // A new kind changes which fields apply, so ResetToBestMatch picks a default
                // construction kind and clears the values that no longer apply.
                this.ResetToBestMatch();
            }
        }

        public EnumViewModel VerticalAlignmentSegmentKindViewModel { get; private set; }

        public VerticalCurveKind VerticalCurveKind
        {
            get => this.verticalSegmentConstructionData.VerticalCurveKind;

            set => this.TryUpdateAndNotify(
                this.verticalSegmentConstructionData.VerticalCurveKind,
                value,
                v => this.verticalSegmentConstructionData.VerticalCurveKind = v,
                this.IsVerticalCurveKindReadOnly,
                null,
                nameof(this.VerticalCurveKind));
        }

        /// <summary>
        /// Empty for the start point row and when no construction data exists yet; otherwise the
        /// translated curve kind.
        /// </summary>
        public string VerticalCurveKindText =>
            this.verticalSegmentConstructionData is null || this.IsVBOP
                ? string.Empty
                : EnumTranslationProvider.GetTranslation(this.verticalSegmentConstructionData.VerticalCurveKind);

        public EnumViewModel VerticalCurveKindViewModel { get; private set; }

        /// <summary>
        /// Depends only on the kind forced by the constructor, not on the kind held in the
        /// construction data.
        /// </summary>
        private bool IsVBOP => this.forceUseVerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop;

        /// <summary>
        /// Gives what the next row needs to join this one. The end point is (EndChainage,
        /// EndHeight). The grade falls back to GradeIn when GradeOut is NaN; for example, GradeOut
        /// NaN and GradeIn 2 yield 2.
        /// </summary>
        public void GetContinuityComponents(out IPoint3 endPoint, out double gradeOut)
        {
            endPoint = new Point3(this.verticalSegmentConstructionData.EndChainage,
                this.verticalSegmentConstructionData.EndHeight);
            gradeOut = double.IsNaN(this.verticalSegmentConstructionData.GradeOut)
                ? this.verticalSegmentConstructionData.GradeIn
                : this.verticalSegmentConstructionData.GradeOut;
        }

        /// <summary>
        /// Vertical rows carry no horizontal kind, so that kind is set to Invalid.
        /// </summary>
        public object GetSelectionExtension()
        {
            return new AlignmentSegmentSelectionExtension
            {
                HorizontalAlignmentSegmentKind = HorizontalAlignmentSegmentKind.Invalid,
                VerticalAlignmentSegmentKind = this.VerticalAlignmentSegmentKind
            };
        }

        /// <summary>
        /// One rule per edited property. Each validator returns an empty string when the value is
        /// fine or its column is read-only, and a message otherwise.
        /// </summary>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => this.StartChainage, this.ValidateStartChainage);
            yield return ValidationRuleContainer.Simple(this, () => this.StartHeight, this.ValidateStartHeight);
            yield return ValidationRuleContainer.Simple(this, () => this.HorizontalLength, this.ValidateHorizontalLength);
            yield return ValidationRuleContainer.Simple(this, () => this.VerticalCurveKind, this.ValidateVerticalCurveKind);
            yield return ValidationRuleContainer.Simple(this, () => this.Radius, this.ValidateRadius);
            yield return ValidationRuleContainer.Simple(this, () => this.EndChainage, this.ValidateEndChainage);
            yield return ValidationRuleContainer.Simple(this, () => this.EndHeight, this.ValidateEndHeight);
            yield return ValidationRuleContainer.Simple(this, () => this.P, this.ValidateP);
            yield return ValidationRuleContainer.Simple(this, () => this.K, this.ValidateK);
            yield return ValidationRuleContainer.Simple(this, () => this.GradeIn, this.ValidateGradeIn);
            yield return ValidationRuleContainer.Simple(this, () => this.GradeOut, this.ValidateGradeOut);
        }

        /// <summary>
        /// Only re-raises the two derived chainages, for when the alignment's adjustment changes
        /// without this row's data changing.
        /// </summary>
        public void RefreshModifiedChainages()
        {
            this.NotifyOfPropertyChange(nameof(this.ModifiedStartChainage));
            this.NotifyOfPropertyChange(nameof(this.ModfiedEndChainage));
        }

        /// <summary>
        /// Rebuilds Message from three checks. A HashSet drops duplicate texts.
        /// </summary>
        public void RefreshNotifications(bool reset)
        {
            var allMessages = new HashSet<string>();

            // The horizontal end chainage is computed lazily once and reused; passing reset as
            // true forces a new lazy value.
            if (this.endChainageHorizontalAlignment is null || reset)
            {
                this.SetEndChainageHorizontalAlignment();
            }

            var endChainage = this.endChainageHorizontalAlignment.Value;

            // Uses a 0.001 tolerance. With the alignment starting at 100, a start of 99.9995
            // passes, while 99.99 adds the start mismatch message.
            if (this.StartChainage < this.Alignment.StartDistanceAlong - 0.001)
            {
                allMessages.Add(string.Format(
                    Properties.Resources.VerticalAlignment_Inconsistent_With_HorizontalAlignment_StartChainage,
                    this.Alignment.StartDistanceAlong.ToStationLabelString(
                        this.InfrastructureSettings,
                        this.UnitSettings.DistanceUnit)));
            }

            // Skipped when the horizontal end is unknown (NaN); otherwise an end more than 0.001
            // past it is flagged.
            if (!double.IsNaN(endChainage) && this.EndChainage - 0.001 > endChainage)
            {
                allMessages.Add(string.Format(
                    Properties.Resources.VerticalAlignment_Inconsistent_With_HorizontalAlignment_EndChainage,
                    endChainage.ToStationLabelString(
                        this.InfrastructureSettings,
                        this.UnitSettings.DistanceUnit)));
            }

            // The first row has no predecessor to compare against.
            if (this.Index != 0)
            {
                // Reads the predecessor's geometry straight from the vertical alignment by Index -
                // 1. A null entry gives null here and is skipped below.
                var previousSegment =
                    (IVerticalCurveSegment)this.VerticalAlignment.Segments[this.Index - 1]?.Geometry;

                if (previousSegment is not null)
                {
                    // The rows count as contiguous when the previous start plus its horizontal
                    // length lies within 0.001 of this start. With 200 + 50 = 250, a start of
                    // 250.0004 is contiguous, while 251 is reported as a gap.
                    if (System.Math.Abs(
                            previousSegment.StartDistanceAlong + previousSegment.HorizontalLength - this.StartChainage) <
                        0.001)
                    {
                        // Absolute difference between this row's incoming grade and the
                        // predecessor's outgoing grade.
                        var grade = System.Math.Abs(
                            this.GradeIn - VerticalAlignmentSegmentBuilder.GetGradeOut(previousSegment));

                        // Checked only when vertical deflection is switched on in the road
                        // settings; the limit is converted with ToSlope(SlopeUnit.Percentage)
                        // before comparing.
                        if (this.InfrastructureSettings.RoadSettings.UseVerticalDeflection &&
                            grade > this.InfrastructureSettings.RoadSettings.VerticalDeflection.ToSlope(SlopeUnit.Percentage))
                        {
                            allMessages.Add(string.Format(
                                Properties.Resources.Vertical_Deflection_Tolerance_Exceeded,
                                grade.ToSlopeString(
                                    SlopeUnit.Percentage,
                                    this.UnitSettings.AngularUnitPrecision,
                                    this.UnitSettings.AngularUnit,
                                    true)));
                        }
                    }
                    else
                    {
                        allMessages.Add(string.Format(
                            Properties.Resources.ToolTip_Gap_Before,
                            this.StartChainage.ToStationLabelString(
                                this.InfrastructureSettings,
                                this.UnitSettings.DistanceUnit)));
                    }
                }
            }

            // Empty when no check fired.
            this.Message = string.Join(Environment.NewLine, allMessages);
            this.MessageImageKey = string.IsNullOrEmpty(this.Message)
                ? Properties.Resources.Warning_Exclamation_Image_Key
                : Properties.Resources.Warning_Image_Key;

            // Both properties have private setters that raise nothing, so bindings must be told
            // here.
            this.NotifyOfPropertyChange(nameof(this.Message));
            this.NotifyOfPropertyChange(nameof(this.MessageImageKey));
        }

        /// <summary>
        /// Rebuilds the geometry from the current data with a start point and incoming grade
        /// supplied from outside. Unlike TryUpdateSegmentConstructionData, it skips Modify, does
        /// not call the mediator and raises no GeometryChanged.
        /// </summary>
        public void Update(IPoint3 startPoint, double gradeIn)
        {
            this.verticalAlignmentSegment.Geometry = this.verticalSegmentConstructionData.ToCurve(startPoint, gradeIn);
            this.SetCurve((IVerticalCurveSegment)this.verticalAlignmentSegment.Geometry);
        }

        /// <summary>
        /// Must be called whenever the row moves, because ERef resolves the segment by position.
        /// </summary>
        public void UpdateIndex(int index)
        {
            this.Index = index;

            // The lambdas capture the index parameter, while IndexAlignment is read when the
            // reference is created. Both paths cast to the concrete Alignment and Road types.
            this.objectReference = this.Road is null
                ? new FastLazy<IObjectReference>(() =>
                    ObjectReference.Create<Alignment, IVerticalAlignmentSegment>(
                        (Alignment)this.Alignment,
                        alignment => alignment.Vertical.Segments[index]))
                : new FastLazy<IObjectReference>(() =>
                    ObjectReference.Create<Road, IVerticalAlignmentSegment>(
                        (Road)this.Road,
                        road => road.Alignments[this.IndexAlignment].Vertical.Segments[index]));
        }

        /// <summary>
        /// Appends the translated segment kind to the filter text, matching what SetCurve builds.
        /// </summary>
        public void UpdateName(string name)
        {
            this.Name = name;

            this.filterName = new FastLazy<string>(() =>
                this.Name + EnumTranslationProvider.GetTranslation(this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind));
            this.NotifyOfPropertyChange(nameof(this.FilterName));
        }

        /// <summary>
        /// Only the start point row accepts this; NaN inputs are rejected before anything changes.
        /// </summary>
        public void UpdateStartPosition(double chainage, double height)
        {
            if (double.IsNaN(chainage))
            {
                throw new ArgumentException(nameof(chainage));
            }

            if (double.IsNaN(height))
            {
                throw new ArgumentException(nameof(height));
            }

            if (this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop)
            {
                this.verticalSegmentConstructionData.StartChainage = chainage;
            }
            else
            {
                // A row of any other kind throws here, after the NaN checks and before any value
                // is written.
                throw new InvalidOperationException();
            }

            // Written straight into the data with no validation and no geometry rebuild; Refresh
            // only re-raises the bindings.
            this.verticalSegmentConstructionData.StartHeight = height;

            this.Refresh();
        }

        /// <summary>
        /// Rebinds to the new segment before the base class handles the replacement; newObject must
        /// be an IVerticalAlignmentSegment, and a null one is rejected by
        /// SetVerticalAlignmentSegment.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            this.SetVerticalAlignmentSegment((IVerticalAlignmentSegment)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Pick list filter for construction kinds. For example, Parabolic lists ByRadiusLength,
        /// ByKLength, ByPKLength, ByKGradeInGradeOut and ByPKGradeInGradeOut. Straight lists the
        /// four point and grade kinds, and Unknown appears only for Vbop or Undefined.
        /// </summary>
        private static bool DisplayFilterConstructionKind(
            object o,
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            var value = (VerticalSegmentConstructionKind)o;

            return value switch
            {
                VerticalSegmentConstructionKind.ByGradeInLength => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Straight,
                VerticalSegmentConstructionKind.ByGradeInGradeOut => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Straight,
                VerticalSegmentConstructionKind.ByPointGradeInLength => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Straight,
                VerticalSegmentConstructionKind.ByPointGradeInGradeOut => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Straight,
                VerticalSegmentConstructionKind.Unknown => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Vbop or VerticalAlignmentSegmentKind.Undefined,
                VerticalSegmentConstructionKind.ByRadius => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Circular,
                VerticalSegmentConstructionKind.ByRadiusLength => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Circular or VerticalAlignmentSegmentKind.Parabolic,
                VerticalSegmentConstructionKind.ByKLength => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Circular or VerticalAlignmentSegmentKind.Parabolic,
                VerticalSegmentConstructionKind.ByPKLength => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Parabolic,
                VerticalSegmentConstructionKind.ByKGradeInGradeOut => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Parabolic,
                VerticalSegmentConstructionKind.ByPKGradeInGradeOut => verticalAlignmentSegmentKind
                    is VerticalAlignmentSegmentKind.Parabolic,
                _ => false
            };
        }

        /// <summary>
        /// Undefined is never listed. Vbop is listed only on a row forced to Vbop, and the other
        /// kinds only when the forced kind is Undefined, so a row forced to Straight would list
        /// nothing.
        /// </summary>
        private static bool DisplayFilterVerticalAlignmentSegmentKind(
            object o,
            VerticalAlignmentSegmentKind forceVerticalAlignmentSegmentKind)
        {
            var value = (VerticalAlignmentSegmentKind)o;

            if (value == VerticalAlignmentSegmentKind.Undefined)
            {
                return false;
            }

            return value == VerticalAlignmentSegmentKind.Vbop
                ? forceVerticalAlignmentSegmentKind ==
                  VerticalAlignmentSegmentKind.Vbop
                : forceVerticalAlignmentSegmentKind ==
                  VerticalAlignmentSegmentKind.Undefined;
        }

        /// <summary>
        /// Used for the first curve kind list built in SetCurve. Circular and Parabolic are shown
        /// when the geometry is an arc or parabolic arc, and the other values only when it is a
        /// line segment.
        /// </summary>
        private static bool DisplayFilterVerticalCurveKind(object o, object curve)
        {
            switch ((VerticalCurveKind)o)
            {
                case VerticalCurveKind.Circular:
                case VerticalCurveKind.Parabolic:
                    return curve is IVerticalArcSegment || curve is IVerticalParabolicArcSegment;
                default:
                    return curve is IVerticalLineSegment;
            }
        }

        /// <summary>
        /// Used by ResetToBestMatch. Curve kinds are shown only if the segment kind has one, and
        /// the remaining values only if it does not.
        /// </summary>
        private static bool DisplayFilterVerticalCurveKind(
            object o,
            VerticalAlignmentSegmentKind verticalAlignmentSegmentKind)
        {
            return ((VerticalCurveKind)o) switch
            {
                VerticalCurveKind.Circular or VerticalCurveKind.Parabolic =>
                    VerticalAlignmentSegmentBuilder.HasVerticalCurveKind(verticalAlignmentSegmentKind),
                _ => !VerticalAlignmentSegmentBuilder.HasVerticalCurveKind(verticalAlignmentSegmentKind)
            };
        }

        /// <summary>
        /// The validators share one shape: a read-only value gives an empty string, NaN gives the
        /// empty-value message, and anything else goes to the bound check.
        /// </summary>
        private static string ValidateDistanceMinValue(
            double value,
            bool isReadOnlyValue,
            double minValue,
            UnitSettings unitSettings)
        {
            return !isReadOnlyValue
                ? double.IsNaN(value)
                    ? Properties.Resources.Value_must_not_be_empty
                    : ValidateDistanceMinValue(value, minValue, unitSettings)
                : string.Empty;
        }

        private static string ValidateDistanceMinValue(double value, double minValue, UnitSettings unitSettings)
        {
            // The limit in the message is formatted with the current distance unit and precision.
            return value < minValue
                ? string.Format(
                    CultureInfo.CurrentUICulture,
                    Controls.Properties.Resources.MinRangeIsMin,
                    minValue.ToDistanceString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision))
                : string.Empty;
        }

        private static string ValidateDistanceRangeValue(
            double value,
            bool isReadOnlyValue,
            double minValue,
            double maxValue,
            UnitSettings unitSettings)
        {
            return !isReadOnlyValue
                ? double.IsNaN(value)
                    ? Properties.Resources.Value_must_not_be_empty
                    : ValidateDistanceRangeValue(
                        value,
                        minValue,
                        maxValue,
                        unitSettings)
                : string.Empty;
        }

        private static string ValidateDistanceRangeValue(
            double value,
            double minValue,
            double maxValue,
            UnitSettings unitSettings)
        {
            // Bounds are inclusive: a value equal to minValue or maxValue passes.
            return value < minValue || value > maxValue
                ? string.Format(
                    CultureInfo.CurrentUICulture,
                    Controls.Properties.Resources.ValidRangeIsMinMax,
                    minValue.ToDistanceString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision),
                    maxValue.ToDistanceString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision))
                : string.Empty;
        }

        private static string ValidateGradeRangeValue(
            double value,
            bool isReadOnlyValue,
            double minValue,
            double maxValue,
            IUnitSettings unitSettings)
        {
            return !isReadOnlyValue
                ? double.IsNaN(value)
                    ? Properties.Resources.Value_must_not_be_empty
                    : ValidateGradeRangeValue(value, minValue, maxValue, unitSettings)
                : string.Empty;
        }

        private static string ValidateGradeRangeValue(
            double value,
            double minValue,
            double maxValue,
            IUnitSettings unitSettings)
        {
            // Grades are formatted with the grade unit and precision rather than the distance
            // unit.
            return value < minValue || value > maxValue
                ? string.Format(
                    CultureInfo.CurrentUICulture,
                    Controls.Properties.Resources.ValidRangeIsMinMax,
                    minValue.ToSlopeString(unitSettings.GradeUnit, unitSettings.GradeUnitPrecision),
                    maxValue.ToSlopeString(unitSettings.GradeUnit, unitSettings.GradeUnitPrecision))
                : string.Empty;
        }

        private static string ValidateMinValue(double value, bool isReadOnlyValue, double minValue)
        {
            return !isReadOnlyValue
                ? double.IsNaN(value)
                    ? Properties.Resources.Value_must_not_be_empty
                    : ValidateMinValue(value, minValue)
                : string.Empty;
        }

        private static string ValidateMinValue(double value, double minValue)
        {
            // The limit is shown as a plain number through FastConvert with 4 as its second
            // argument, with no unit.
            return value < minValue
                ? string.Format(
                    CultureInfo.CurrentUICulture,
                    Controls.Properties.Resources.MinRangeIsMin,
                    FastConvert.ToString(minValue, 4))
                : string.Empty;
        }

        /// <summary>
        /// Only checks that an editable value is not NaN; there is no range check.
        /// </summary>
        private static string ValidateValueNotEmpty(double value, bool isReadOnlyValue)
        {
            return !isReadOnlyValue
                ? double.IsNaN(value)
                    ? Properties.Resources.Value_must_not_be_empty
                    : string.Empty
                : string.Empty;
        }

        private int CompareTo(VerticalAlignmentSegmentGridViewModel other)
        {
            // The start point row, or a null other row, orders first; otherwise rows compare by
            // start chainage.
            return this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop || other is null
                ? -1
                : this.StartChainage.CompareTo(other.StartChainage);
        }

        /// <summary>
        /// Runs at the start of every SetCurve. It switches validation off, clears the data and
        /// marks the construction kind read-only; SetCurve later clears that flag except on the
        /// Vbop and null-curve paths.
        /// </summary>
        private void Reset()
        {
            this.IsValidating = false;
            this.verticalSegmentConstructionData.Reset();

            this.filterName = new FastLazy<string>(() => this.Name);
            this.isConstructionKindReadOnly = true;
        }

        /// <summary>
        /// Called after the segment kind changes. It chooses the builder's default construction
        /// kind for the new kind and rebuilds the pick lists for it.
        /// </summary>
        private void ResetToBestMatch()
        {
            this.constructionKind =
                VerticalAlignmentSegmentBuilder.GetVerticalSegmentConstructionKind(this.VerticalAlignmentSegmentKind);

            // Fields that have become read-only are cleared to NaN so values from the old kind are
            // not carried into Modify.
            if (this.IsHorizontalLengthReadOnly &&
                !double.IsNaN(this.verticalSegmentConstructionData.HorizontalLength))
            {
                this.verticalSegmentConstructionData.HorizontalLength = double.NaN;
            }

            if (this.IsRadiusReadOnly && !double.IsNaN(this.verticalSegmentConstructionData.Radius))
            {
                this.verticalSegmentConstructionData.Radius = double.NaN;
            }

            if (this.IsKReadOnly && !double.IsNaN(this.verticalSegmentConstructionData.SlopeChangeRate))
            {
                this.verticalSegmentConstructionData.SlopeChangeRate = double.NaN;
            }

            if (this.IsPReadOnly && !double.IsNaN(this.verticalSegmentConstructionData.CurvatureParameter))
            {
                this.verticalSegmentConstructionData.CurvatureParameter = double.NaN;
            }

            if (this.IsGradeOutReadOnly && !double.IsNaN(this.verticalSegmentConstructionData.GradeOut))
            {
                this.verticalSegmentConstructionData.GradeOut = double.NaN;
            }

            // Kinds without a curve kind get Undefined; kinds that need one but have Undefined get
            // Circular.
            if (!VerticalAlignmentSegmentBuilder.HasVerticalCurveKind(
                    this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind))
            {
                this.verticalSegmentConstructionData.VerticalCurveKind = VerticalCurveKind.Undefined;
            }
            else if (this.verticalSegmentConstructionData.VerticalCurveKind == VerticalCurveKind.Undefined)
            {
                this.verticalSegmentConstructionData.VerticalCurveKind = VerticalCurveKind.Circular;
            }

            this.VerticalCurveKindViewModel = new EnumViewModel(
                typeof(VerticalCurveKind),
                this.VerticalCurveKind,
                o => DisplayFilterVerticalCurveKind(o, this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind));
            this.ConstructionKindViewModel = new EnumViewModel(
                typeof(VerticalSegmentConstructionKind),
                this.ConstructionKind,
                o => DisplayFilterConstructionKind(o, this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind));

            // Bindings are refreshed before validation so the new read-only flags apply.
            this.Refresh();

            this.IsValidating = true;

            // On errors it stops here with IsValidating still true and leaves the geometry
            // unchanged.
            if (this.HasErrors)
            {
                return;
            }

            this.IsValidating = false;
            // Validation is switched off before the geometry is rebuilt, and the rebuild reaches
            // SetCurve, which calls Reset.
            this.TryUpdateSegmentConstructionData();
        }

        private void SetCurve(IVerticalCurveSegment curve)
        {
            this.Reset();

            // The first call creates the data with FromCurve; later calls update the same object
            // in place.
            if (this.verticalSegmentConstructionData is null)
            {
                this.verticalSegmentConstructionData = VerticalSegmentConstructionData.FromCurve(curve);
            }
            else
            {
                this.verticalSegmentConstructionData.Update(curve);
            }

            // With a null curve, the kind is not set and the pick lists stay as they were, null
            // after SetVerticalAlignmentSegment.
            if (curve is null)
            {
                return;
            }

            this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind =
                forceUseVerticalAlignmentSegmentKind is not VerticalAlignmentSegmentKind.Undefined
                    ? forceUseVerticalAlignmentSegmentKind
                    : VerticalAlignmentSegmentBuilder.GetSegmentKind(this.verticalAlignmentSegment);

            // Built once per bound segment; SetVerticalAlignmentSegment clears it so a new segment
            // gets a new list.
            if (this.VerticalAlignmentSegmentKindViewModel is null)
            {
                this.VerticalAlignmentSegmentKindViewModel = new EnumViewModel(
                    typeof(VerticalAlignmentSegmentKind),
                    this.VerticalAlignmentSegmentKind,
                    o => DisplayFilterVerticalAlignmentSegmentKind(o, this.forceUseVerticalAlignmentSegmentKind));
            }

            this.filterName = new FastLazy<string>(
                () =>
                    this.Name + EnumTranslationProvider.GetTranslation(this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind));

            // The vertical alignment's offset shifts both chainages. Start 0 and end 120 with an
            // offset of 1000 become 1000 and 1120.
            if (!double.IsNaN(this.VerticalAlignment.AlignmentOffset))
            {
                this.verticalSegmentConstructionData.StartChainage =
                    this.verticalSegmentConstructionData.StartChainage + this.VerticalAlignment.AlignmentOffset;

                this.verticalSegmentConstructionData.EndChainage = this.verticalSegmentConstructionData.EndChainage +
                                                                   this.VerticalAlignment.AlignmentOffset;
            }

            // A start point row keeps only its start chainage and height. It returns before the
            // curve and construction kind lists, the warnings and Refresh, so the construction
            // kind stays read-only from Reset.
            if (this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop)
            {
                this.verticalSegmentConstructionData.EndHeight = double.NaN;
                this.verticalSegmentConstructionData.HorizontalLength = double.NaN;
                this.verticalSegmentConstructionData.GradeIn = double.NaN;
                this.verticalSegmentConstructionData.EndChainage = double.NaN;
                return;
            }

            // This first list is filtered by the actual geometry type, while ResetToBestMatch
            // filters by segment kind.
            if (this.VerticalCurveKindViewModel is null)
            {
                this.VerticalCurveKindViewModel = new EnumViewModel(
                    typeof(VerticalCurveKind),
                    this.VerticalCurveKind,
                    o => DisplayFilterVerticalCurveKind(o, curve));
            }

            // Vbop rows have already returned, so this is false whenever it is reached.
            this.isConstructionKindReadOnly =
                this.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Vbop;

            // Reset does not touch constructionKind, so a kind already chosen survives reloads;
            // only Unknown gets the builder's default.
            if (this.constructionKind == VerticalSegmentConstructionKind.Unknown)
            {
                this.constructionKind =
                    VerticalAlignmentSegmentBuilder.GetVerticalSegmentConstructionKind(this.VerticalAlignmentSegmentKind);
            }

            if (this.ConstructionKindViewModel is null)
            {
                this.ConstructionKindViewModel = new EnumViewModel(
                    typeof(VerticalSegmentConstructionKind),
                    this.ConstructionKind,
                    o => DisplayFilterConstructionKind(o, this.verticalSegmentConstructionData.VerticalAlignmentSegmentKind));
            }

            // Passing false reuses the cached horizontal end chainage.
            this.RefreshNotifications(false);
            this.Refresh();
        }

        private void SetEndChainageHorizontalAlignment()
        {
            // Resolved on first use. It tries the mediator's horizontal range end first, then the
            // alignment start plus the horizontal shape length, then the 3D shape length, and
            // finally NaN.
            this.endChainageHorizontalAlignment = new FastLazy<double>(() =>
            {
                double startChainage = 0;
                double endChainage = double.NaN;

                this.InfrastructureDataMediator?.GetRangeHorizontalAlignment(
                    out startChainage,
                    out endChainage);

                // Without a mediator, endChainage keeps its NaN start value and the fallbacks are
                // used.
                if (!double.IsNaN(endChainage))
                {
                    return endChainage;
                }

                var startDistanceAlong = this.Alignment.StartDistanceAlong;
                var horizontalLength = this.Alignment.Horizontal?.Shape?.GetLength();

                // When the horizontal shape is missing, the nullable sum is null and the 3D length
                // is used on its own, without the start added. A start of 500 with a horizontal
                // length of 1200 gives 1700.
                return startDistanceAlong + horizontalLength
                       ?? this.Alignment.Alignment3D?.Shape?.GetLength()
                       ?? double.NaN;
            });
        }

        private void SetVerticalAlignmentSegment(IVerticalAlignmentSegment newVerticalAlignmentSegment)
        {
            if (newVerticalAlignmentSegment is null)
            {
                throw new ArgumentNullException(nameof(newVerticalAlignmentSegment));
            }

            // All three pick lists are cleared so SetCurve builds them again for the new segment.
            this.verticalAlignmentSegment = newVerticalAlignmentSegment;

            this.VerticalCurveKindViewModel = null;
            this.VerticalAlignmentSegmentKindViewModel = null;
            this.ConstructionKindViewModel = null;
            this.SetCurve((IVerticalCurveSegment)this.verticalAlignmentSegment.Geometry);
        }

        /// <summary>
        /// Shared setter path. It returns false if the value is read-only, equal, or fails
        /// validation after being stored. An invalid value stays in the data and shows as an error,
        /// while the geometry keeps its previous shape.
        /// </summary>
        private bool TryUpdateAndNotify<T>(
            T field,
            T value,
            Action<T> fieldSetter,
            bool isValueReadOnly,
            Func<T, T, bool> areEqual,
            string propertyName)
        {
            // areEqual is null only for VerticalCurveKind, which then falls back to object.Equals.
            if (isValueReadOnly || (areEqual != null ? areEqual(field, value) : Equals(field, value)))
            {
                return false;
            }

            fieldSetter(value);

            // Validation must be switched on before the notifications so the error check sees the
            // new value.
            this.IsValidating = true;
            this.NotifyOfPropertyChange(propertyName);
            this.NotifyOfErrorChange(propertyName);

            if (this.HasErrors)
            {
                // On errors it returns with IsValidating still true.
                return false;
            }

            // Applies the valid value to the geometry before switching validation off.
            this.TryUpdateSegmentConstructionData();
            this.IsValidating = false;
            return true;
        }

        private void TryUpdateSegmentConstructionData()
        {
            // Taken from the old geometry before it is replaced, because the mediator call below
            // needs the difference between the old start gradient and the new outgoing grade.
            var startGradient = ((IVerticalCurveSegment)this.verticalAlignmentSegment.Geometry).StartGradient;

            // When Modify reports false for the current construction kind, nothing is rebuilt and
            // no event is raised.
            if (!this.verticalSegmentConstructionData.Modify(this.ConstructionKind))
            {
                return;
            }

            this.verticalAlignmentSegment.Geometry = this.verticalSegmentConstructionData.ToCurve();
            // Reloading from the new curve makes the data match what the geometry really holds.
            this.SetCurve((IVerticalCurveSegment)this.verticalAlignmentSegment.Geometry);

            if (this.InfrastructureDataMediator is not null)
            {
                this.GetContinuityComponents(out var endPoint, out var gradeOut);

                // Tells the mediator about the next row (Index + 1): it passes this row's end
                // point, its outgoing grade and the old start gradient minus that grade. A start
                // gradient of 0.02 and a grade out of 0.05 give -0.03.
                this.InfrastructureDataMediator.UpdateVerticalConstructionData(
                    this.Index + 1,
                    endPoint,
                    gradeOut,
                    startGradient - gradeOut);
            }

            this.GeometryChanged.Invoke(this, EventArgs.Empty);
        }

        private string ValidateEndChainage()
        {
            // The end may not lie before this row's start. For example, a start of 300 with an end
            // of 250 fails the range check.
            var minValue = this.StartChainage;

            return ValidateDistanceRangeValue(
                this.EndChainage,
                this.IsEndChainageReadOnly,
                minValue,
                200000000,
                this.UnitSettings);
        }

        private string ValidateEndHeight()
        {
            return ValidateValueNotEmpty(this.EndHeight, this.IsEndHeightReadOnly);
        }

        private string ValidateGradeIn()
        {
            // Incoming and outgoing grades share the same symmetric bounds.
            return ValidateGradeRangeValue(
                this.GradeIn,
                this.IsGradeInReadOnly,
                -63.656741,
                63.656741,
                this.UnitSettings);
        }

        private string ValidateGradeOut()
        {
            return ValidateGradeRangeValue(
                this.GradeOut,
                this.IsGradeOutReadOnly,
                -63.656741,
                63.656741,
                this.UnitSettings);
        }

        private string ValidateHorizontalLength()
        {
            // Zero and negative lengths are rejected; the smallest accepted value is 0.0001.
            const double minHorizontalLength = 0.0001;
            var unitSettings = this.UnitSettings;

            return ValidateDistanceMinValue(
                this.HorizontalLength,
                this.IsHorizontalLengthReadOnly,
                minHorizontalLength,
                unitSettings);
        }

        /// <summary>
        /// K and P must not be negative; 0 is accepted.
        /// </summary>
        private string ValidateK() => ValidateMinValue(this.K, this.IsKReadOnly, 0.0);

        private string ValidateP() => ValidateMinValue(this.P, this.IsPReadOnly, 0.0);

        private string ValidateRadius()
        {
            // The radius has the same 0.0001 lower bound as the horizontal length.
            return ValidateDistanceMinValue(
                this.Radius,
                this.IsRadiusReadOnly,
                0.0001,
                this.UnitSettings);
        }

        private string ValidateStartChainage()
        {
            // The start chainage uses a symmetric range with no link to the alignment's start; a
            // mismatch there is only reported as a warning by RefreshNotifications.
            return
                ValidateDistanceRangeValue(
                    this.StartChainage,
                    this.IsStartChainageReadOnly,
                    -200000000,
                    200000000,
                    this.UnitSettings);
        }

        private string ValidateStartHeight()
        {
            return ValidateValueNotEmpty(this.StartHeight, this.IsStartHeightReadOnly);
        }

        private string ValidateVerticalCurveKind()
        {
            // Undefined is only an error while the curve kind column is editable.
            if (this.VerticalCurveKind == VerticalCurveKind.Undefined && !this.IsVerticalCurveKindReadOnly)
            {
                return Properties.Resources.Value_must_not_be_defined;
            }

            return string.Empty;
        }
    }
}
