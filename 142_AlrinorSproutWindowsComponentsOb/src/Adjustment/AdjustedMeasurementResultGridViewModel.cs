using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    /// <summary>
    /// One grid row for an adjusted measurement. A row with no usable adjusted result still binds,
    /// showing empty point ids and NaN ellipse values.
    /// </summary>
    public sealed partial class AdjustedMeasurementResultGridViewModel : DomainItemViewModel, ISelectionExtensionProvider
    {
        private IAdjustedMeasurementResult adjustedMeasurementResult;
        private FastLazy<IObjectReference> objectReference;
        private FastLazy<string> fromPointImageKey;
        private FastLazy<string> fromPointToolTip;
        private IMeasurement measurement;
        private FastLazy<string> toPointImageKey;
        private FastLazy<string> toPointToolTip;

        /// <inheritdoc />
        public override IObjectReference ERef => objectReference?.Value;

        /// <summary>
        /// Gets the from point identifier.
        /// </summary>
        /// <value>
        /// The from point identifier.
        /// </value>
        public string FromPointId { get; private set; }

        /// <summary>
        /// Gets the image key of the from point.
        /// </summary>
        /// <value>
        /// The image key of the from point.
        /// </value>
        public string FromPointImageKey => fromPointImageKey.Value;

        /// <summary>
        /// Gets the tool tip of the from point.
        /// </summary>
        /// <value>
        /// The tool tip of the from point.
        /// </value>
        public string FromPointToolTip => fromPointToolTip.Value;

        /// <summary>
        /// Gets the result for sorting of the measurement from point.
        /// </summary>
        /// <value>
        /// The result for sorting of the measurement from point.
        /// </value>
        public IComparable FromSorting { get; private set; }

        /// <summary>
        /// Gets the relative error ellipse major radius.
        /// </summary>
        /// <value>
        /// The relative error ellipse major radius.
        /// </value>
        public double RelativeErrorEllipseMajorRadius { get; private set; }

        /// <summary>
        /// Gets the relative error ellipse minor radius.
        /// </summary>
        /// <value>
        /// The relative error ellipse minor radius.
        /// </value>
        public double RelativeErrorEllipseMinorRadius { get; private set; }

        /// <summary>
        /// Gets the relative error ellipse PSI.
        /// </summary>
        /// <value>
        /// The relative error ellipse PSI.
        /// </value>
        public double RelativeErrorEllipsePsi { get; private set; }

        /// <summary>
        /// Gets the relative error ellipse standard deviation height.
        /// </summary>
        /// <value>
        /// The relative error ellipse standard deviation height.
        /// </value>
        public double RelativeErrorEllipseStandardDeviationHeight { get; private set; }

        /// <inheritdoc />
        public override IEntity Root => measurement as IEntity;

        /// <summary>
        /// Gets the to point identifier.
        /// </summary>
        /// <value>
        /// The to point identifier.
        /// </value>
        public string ToPointId { get; private set; }

        /// <summary>
        /// Gets the image key of the to point.
        /// </summary>
        /// <value>
        /// The image key of the to point.
        /// </value>
        public string ToPointImageKey => toPointImageKey.Value;

        /// <summary>
        /// Gets the tool tip of the to point.
        /// </summary>
        /// <value>
        /// The tool tip of the to point.
        /// </value>
        public string ToPointToolTip => toPointToolTip.Value;

        /// <summary>
        /// Gets the result for sorting of the measurement to point.
        /// </summary>
        /// <value>
        /// The result for sorting of the measurement to point.
        /// </value>
        public IComparable ToSorting { get; private set; }

        /// <inheritdoc />
        public object GetSelectionExtension()
        {
            // Copies the ids as they are at call time. These are empty strings when the row has no
            // result or point.
            var selection = new AdjustedMeasurementResultSelectionExtension();
            selection.SourcePointId = this.FromPointId;
            selection.TargetPointId = this.ToPointId;

            return selection;
        }

        private void CreateObjectReference()
        {
            // Evaluated only on the first read of ERef. The lambda reads this.measurement at that
            // time, not when it is created.
            this.objectReference = new FastLazy<IObjectReference>(() =>
            {
                // The first matching type test wins. If any of these types derive from one
                // another, reordering these lines changes which branch handles them.
                if (this.measurement is TPSReducedMeasurement reducedMeasurement) return ObjectReference.Create(reducedMeasurement, m => ((IMeasurement)m).AdjustedResult);
                if (this.measurement is TPSInstrumentMeasurement instrumentMeasurement) return ObjectReference.Create(instrumentMeasurement, m => ((IMeasurement)m).AdjustedResult);
                if (this.measurement is TPSMeasurement measurement) return ObjectReference.Create(measurement, m => ((IMeasurement)m).AdjustedResult);
                if (this.measurement is GNSSBaseline baseline) return ObjectReference.Create(baseline, m => ((IMeasurement)m).AdjustedResult);

                // Level line applications are referenced through Root, which is the same
                // measurement cast to IEntity.
                if (this.measurement is Alrinor.Sprout.Dom.Level.Applications.LevelLineApplication) return ObjectReference.Create(this.Root, m => ((IMeasurement)m).AdjustedResult);

                // Any other measurement type has no object reference, so ERef is null.
                return null;
            });
        }

        private void Reset()
        {
            this.FromPointId = string.Empty;
            this.ToPointId = string.Empty;
            this.objectReference = null;
            // Sorting keys default to an empty string rather than null, so the comparison always
            // has a value to compare.
            this.FromSorting = string.Empty;
            this.ToSorting = string.Empty;
            // FastLazy.Empty keeps the image key and tooltip getters usable when a point is
            // missing or the result is absent.
            this.fromPointImageKey = FastLazy.Empty;
            this.fromPointToolTip = FastLazy.Empty;
            this.toPointImageKey = FastLazy.Empty;
            this.toPointToolTip = FastLazy.Empty;
            // NaN marks an ellipse value as unavailable, which is different from a real zero.
            this.RelativeErrorEllipseMajorRadius = double.NaN;
            this.RelativeErrorEllipseMinorRadius = double.NaN;
            this.RelativeErrorEllipsePsi = double.NaN;
            this.RelativeErrorEllipseStandardDeviationHeight = double.NaN;
        }

        /// <summary>
        /// Rebuilds all row state for a new measurement. A null source or target point leaves that
        /// side with an empty id and sorting key.
        /// </summary>
        private void SetAdjustedMeasurementResult(IMeasurement newMeasurement, ITechnicalPoint sourceTechnicalPoint, ITechnicalPoint targetTechnicalPoint)
        {
            // Clears values from any previous measurement, so an early return never shows stale
            // data.
            this.Reset();
            this.measurement = newMeasurement;

            // Because Reset has already run, returning here leaves the row empty and ERef null,
            // since no object reference has been created.
            if (this.measurement?.AdjustedResult == null)
            {
                return;
            }

            CreateObjectReference();

            // The object reference is already built at this point. If AdjustedResult is not an
            // IAdjustedMeasurementResult, ERef can still resolve, but the ids, icons and ellipse
            // values stay at their reset values.
            this.adjustedMeasurementResult = this.measurement?.AdjustedResult as IAdjustedMeasurementResult;

            if (this.adjustedMeasurementResult == null)
            {
                return;
            }

            if (sourceTechnicalPoint != null)
            {
                this.FromPointId = sourceTechnicalPoint.PointId();
                // Sorting goes through CreateSorting rather than comparing the raw id string.
                this.FromSorting = this.CreateSorting(this.FromPointId);

                // Deferred so the representation provider is only queried when the grid first asks
                // for the icon. Context must be available by then.
                this.fromPointImageKey = new FastLazy<string>(() => this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(sourceTechnicalPoint).ImageKey);
                // The tooltip is the translated point role, not the point id.
                this.fromPointToolTip = EnumTranslationProvider.GetLazyTranslation(sourceTechnicalPoint.PointRole);
            }

            if (targetTechnicalPoint != null)
            {
                this.ToPointId = targetTechnicalPoint.PointId();
                this.ToSorting = this.CreateSorting(this.ToPointId);

                this.toPointImageKey = new FastLazy<string>(() => this.Context.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(targetTechnicalPoint).ImageKey);
                this.toPointToolTip = EnumTranslationProvider.GetLazyTranslation(targetTechnicalPoint.PointRole);
            }

            this.RelativeErrorEllipseMajorRadius = this.adjustedMeasurementResult.RelativeErrorEllipseMajorRadius;
            this.RelativeErrorEllipseMinorRadius = this.adjustedMeasurementResult.RelativeErrorEllipseMinorRadius;
            this.RelativeErrorEllipseStandardDeviationHeight = this.adjustedMeasurementResult.RelativeErrorEllipseStandardDeviationHeight;
            this.RelativeErrorEllipsePsi = this.adjustedMeasurementResult.RelativeErrorEllipsePsi;
        }
    }
}
