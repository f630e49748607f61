namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Dom.Infrastructure;
    using Dom.Infrastructure.Road;
    using Geomatics.Infrastructure;
    using ComponentModel.Validation;
    using Contracts;
    using Telemetry;
    using Dom.Persistence.Settings;
    using Model;
    using Geometry.Contracts;
    using Workspace;
    using Caliburn.Micro;
    using Geomatics.Math;

    public sealed partial class HorizontalAlignmentSegmentGridViewModel : ValidatingGridViewModel, IValidationRuleProvider, ISelectionExtensionProvider, IHorizontalInfrastructureData
    {
        /// <summary>
        /// The kind cannot be edited for lines, discontinuities or rows with no kind.
        /// </summary>
        public bool IsHorizontalAlignmentSegmentKindReadOnly => this.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Line || this.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Discontinuity || this.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.None;

        public bool IsLengthReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.Length);

        public bool IsParameterReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.Parameter);

        public bool IsRadiusInReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.RadiusIn);

        public bool IsRadiusOutReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.RadiusOut);

        public bool IsRadiusReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.Radius);

        public bool IsStartAzimuthReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.StartAzimuth);

        public bool IsStartChainageReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.StartChainage);

        /// <summary>
        /// Both start-point coordinates share the StartPoint applicability, so they are always
        /// read-only together.
        /// </summary>
        public bool IsStartFirstValueReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.StartPosition);

        public bool IsStartSecondValueReadOnly => !HorizontalAlignmentSegmentBuilder.IsApplicable(this.HorizontalAlignmentSegmentKind, this.ConstructionKind, ApplicableHorizontalConstructionComponents.StartPosition);

        public double Length
        {
            get => this.horizontalSegmentConstructionData.Length;
            // Values within tolerance of the stored one count as unchanged and raise no
            // notification.
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.Length, value, v => this.horizontalSegmentConstructionData.Length = v, this.IsLengthReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public string Message
        {
            get => this.message;
            private set => this.message = value;
        }

        public string MessageImageKey
        {
            get => this.messageImageKey;
            private set => this.messageImageKey = value;
        }

        public double? ModfiedEndChainage => this.GetModfiedEndChainage();

        public double? ModifiedStartChainage => this.GetModfiedStartChainage();

        public double Parameter
        {
            get => this.horizontalSegmentConstructionData.Parameter;
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.Parameter, value, v => this.horizontalSegmentConstructionData.Parameter = v, this.IsParameterReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public double Radius
        {
            get => this.horizontalSegmentConstructionData.Radius;
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.Radius, value, v => this.horizontalSegmentConstructionData.Radius = v, this.IsRadiusReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public double RadiusIn
        {
            get => this.horizontalSegmentConstructionData.RadiusIn;
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.RadiusIn, value, v => this.horizontalSegmentConstructionData.RadiusIn = v, this.IsRadiusInReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public double RadiusOut
        {
            get => this.horizontalSegmentConstructionData.RadiusOut;
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.RadiusOut, value, v => this.horizontalSegmentConstructionData.RadiusOut = v, this.IsRadiusOutReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public IRoad Road => this.road;

        /// <summary>
        /// A road takes precedence as the root, and the alignment serves only when there is no
        /// road.
        /// </summary>
        public override IEntity Root => (IEntity)this.Road ?? (IEntity)this.Alignment;

        public double StartAzimuth
        {
            get => this.horizontalSegmentConstructionData.StartAzimuth;
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.StartAzimuth, value, v => this.horizontalSegmentConstructionData.StartAzimuth = v, this.IsStartAzimuthReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n));
        }

        public double StartChainage
        {
            get => this.startChainage ?? this.horizontalSegmentConstructionData.StartChainage;
            set
            {
                // Once a fixed start chainage is held, this value is derived and must not be set;
                // any attempt throws.
                if (this.startChainage.HasValue)
                {
                    throw new InvalidOperationException();
                }

                // Only an accepted change is pushed to the alignment, to conforming elements and
                // to listeners. A read-only or equal value stops here.
                if (this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.StartChainage, value, v => this.horizontalSegmentConstructionData.StartChainage = v, this.IsStartChainageReadOnly, (o, n) => Alrinor.Sprout.Math.MathPrecision.AlmostEqual(o, n)))
                {
                    this.Alignment.StartDistanceAlong = value;

                    // The alignment start must be written first so that dependent elements
                    // revalidate against the new chainage.
                    this.InfrastructureDataMediator?.RefreshStartDistanceAlong();

                    this.GeometryChanged?.Invoke(this, EventArgs.Empty);

                    this.NotifyOfPropertyChange(nameof(this.ModifiedStartChainage));
                }
            }
        }

        /// <summary>
        /// The BOP row sorts before every other row whatever its chainage.
        /// </summary>
        public double StartChainageSorting => this.isBOP ? double.MinValue : this.StartChainage;

        public double StartFirstValue
        {
            get
            {
                // The first shown value is northing (Y) for north-east order and easting (X) for
                // east-north order. NaN stands for a missing point or an unknown order.
                return this.CoordinateOrder switch
                {
                    CoordinateOrder.NorthingEasting => this.horizontalSegmentConstructionData.StartPoint == null
                        ? double.NaN
                        : ((IPoint2)this.horizontalSegmentConstructionData.StartPoint).GetY(),
                    CoordinateOrder.EastingNorthing => this.horizontalSegmentConstructionData.StartPoint == null
                        ? double.NaN
                        : this.horizontalSegmentConstructionData.StartPoint.GetX(),
                    _ => double.NaN,
                };
            }
            // Editing one coordinate also notifies the other, because both are read from the same
            // start point.
            set => this.TryUpdateAndNotify(
                this.horizontalSegmentConstructionData.StartPoint,
                value,
                this.IsStartFirstValueReadOnly,
                true,
                nameof(this.StartFirstValue),
                () => this.NotifyOfPropertyChange(nameof(this.StartSecondValue)));
        }

        public IPoint3 StartPoint => this.horizontalSegmentConstructionData.StartPoint;

        public double StartSecondValue
        {
            get
            {
                // The second value takes the axis the first one does not, so for north-east order
                // it is X.
                return (this.horizontalSegmentConstructionData.StartPoint == null)
                    ? double.NaN
                    : this.CoordinateOrder switch
                {
                    CoordinateOrder.NorthingEasting => this.horizontalSegmentConstructionData.StartPoint.GetX(),
                    CoordinateOrder.EastingNorthing => ((IPoint2)this.horizontalSegmentConstructionData.StartPoint).GetY(),
                    _ => double.NaN,
                };
            }
            set => this.TryUpdateAndNotify(this.horizontalSegmentConstructionData.StartPoint, value, this.IsStartSecondValueReadOnly, false, nameof(this.StartSecondValue), () => this.NotifyOfPropertyChange(nameof(this.StartFirstValue)));
        }

        public UnitSettings UnitSettings
        {
            get
            {
                // Any missing link in the context chain falls back to the default unit settings.
                return this.Context?.DocumentContext?.UnitSettings?.Current ?? DefaultUnitSettings;
            }
        }

        private CoordinateOrder CoordinateOrder
        {
            get
            {
                // Each link in the chain is checked, and a disposed perspective is also skipped.
                // Without a usable ordinate provider the order falls back to north-east.
                if ((this.Context != null) && (this.Context.DocumentContext != null) && (this.Context.DocumentContext.Perspective != null)
                    && !this.Context.DocumentContext.Perspective.IsDisposed
                    && (this.Context.DocumentContext.Perspective.OrdinateProvider != null))
                {
                    return this.Context.DocumentContext.Perspective.OrdinateProvider.CoordinateOrder;
                }
                else
                {
                    return CoordinateOrder.NorthingEasting;
                }
            }
        }

        public void GetContinuityComponents(out IPoint3 endPoint, out double endAzimuth)
        {
            endPoint = this.horizontalSegmentConstructionData.EndPoint;
            // When the tangential azimuth is NaN, the start azimuth serves as the end azimuth
            // passed to the next segment.
            endAzimuth = double.IsNaN(this.horizontalSegmentConstructionData.EndAzimuth) ?
                this.horizontalSegmentConstructionData.StartAzimuth :
                this.horizontalSegmentConstructionData.EndAzimuth;
        }

        public object GetSelectionExtension()
        {
            var result = new AlignmentSegmentSelectionExtension();

            result.HorizontalAlignmentSegmentKind = this.HorizontalAlignmentSegmentKind;
            // This is a horizontal row, so the vertical kind is always None.
            result.VerticalAlignmentSegmentKind = VerticalAlignmentSegmentKind.None;

            return result;
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<ValidationRuleContainer> GetChainageDifferenceValidationRules()
        {
            // The cascade stop halts the aggregate at the first failing rule for StartChainage.
            var aggregateRule = new AggregateValidationRule()
                .WithCascadingMode(CascadeMode.Stop)
                .Add(
                    nameof(this.StartChainage),
                    _ => this.GetValidationRuleStateChainageDifferenceBetweenAlignments());

            yield return new ValidationRuleContainer(aggregateRule, this.Validate);
        }
#endif

        public void RefreshModifiedChainages()
        {
            // Both derived chainages are recomputed on read, so raising change notifications is
            // enough to refresh them.
            this.NotifyOfPropertyChange(nameof(this.ModifiedStartChainage));
            this.NotifyOfPropertyChange(nameof(this.ModfiedEndChainage));
        }

        public void RefreshStartDistanceAlong(bool notify = true)
        {
            // Start chainage is the alignment's start chainage plus this segment's offset along
            // it; a missing mediator counts as offset zero. Example: alignment start 1000 and
            // offset 250 give 1250.
            this.distanceAlong = this.Alignment.StartDistanceAlong +
                (this.InfrastructureDataMediator?.GetDeltaStartDistanceAlong(this) ?? 0d);

            // With notify false, an unchanged start chainage returns early so end chainage and
            // kind-specific fields are not rewritten. With notify true, the update always runs.
            if (Alrinor.Sprout.Math.MathPrecision.AlmostEqual(this.horizontalSegmentConstructionData.StartChainage, this.distanceAlong) && !notify)
            {
                return;
            }

            this.horizontalSegmentConstructionData.StartChainage = this.distanceAlong;

            // End chainage follows from start plus length, so a length of 80 from 1250 gives 1330.
            this.horizontalSegmentConstructionData.EndChainage = this.distanceAlong +
              this.horizontalSegmentConstructionData.Length;

            var kind = this.HorizontalAlignmentSegmentKind;

            // A line never keeps a radius in, so it is cleared to NaN and the method returns
            // before the blanket property notification.
            if (kind == HorizontalAlignmentSegmentKind.Line)
            {
                this.horizontalSegmentConstructionData.RadiusIn = double.NaN;
                return;
            }

            // A discontinuity moves the computed end chainage into ChainageAhead and leaves its
            // own end chainage as NaN. The property read must come before the NaN write.
            if (kind == HorizontalAlignmentSegmentKind.Discontinuity)
            {
                this.horizontalSegmentConstructionData.ChainageAhead = this.EndChainage;
                this.horizontalSegmentConstructionData.EndChainage = double.NaN;
                return;
            }

            // An empty property name tells bindings that every property on this row changed.
            this.NotifyOfPropertyChange(string.Empty);
        }
    }
}
