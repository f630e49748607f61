/*
 * Sets up an interactive point computation that intersects two total-station measurements, each
 * paired with the instrument setup it was taken from. The four inputs are filled through property
 * bindings or by picking items in the view, where PickItem fills the first empty slot of the
 * picked kind. Each setter that changes a value refreshes indicators, raises change notification
 * and then calls Calculate. GetOrCreateParameterVM packs both measurements, the distance kind and
 * the height kind into an intersection parameter, and InitializeStateOverride restores the slots
 * from a stored one.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.ViewModels
{
    /// <summary>
    /// Represents the view model for the intersection of TPS observations.
    /// </summary>
    public class IntersectionTpsObservationsViewModel : ComputePointsMethodBaseViewModel
    {
        /// <summary>
        /// Backing fields for the four inputs; Reset writes them directly, so clearing them raises
        /// no notifications and triggers no calculation.
        /// </summary>
        private ITPSInstrumentSetup firstTpsInstrumentSetup;
        private ITPSMeasurement firstTpsObservation;
        private ITPSInstrumentSetup secondTpsInstrumentSetup;
        private ITPSMeasurement secondTpsObservation;
        /// <summary>
        /// Assigned once in the constructor and exposed read-only, so the two filter properties
        /// return the same delegate instance on every read.
        /// </summary>
        private readonly Func<ITPSMeasurement, bool> firstObservationFilter;
        private readonly Func<ITPSMeasurement, bool> secondObservationFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntersectionTpsObservationsViewModel"/> class.
        /// </summary>
        /// <param name="context">The document context.</param>
        /// <param name="calculation">The cogo calculation.</param>
        /// <param name="shapeManager">The shape manager.</param>
        public IntersectionTpsObservationsViewModel(IDocumentContext context, Geomatics.Contracts.Math.ICogoCalculation calculation, ShapeManager shapeManager)
            : base(context, calculation, shapeManager, ComputePointsMethodKind.IntersectionMeasurements)
        {
            // Method-group conversion binds these delegates to this instance, so the filters read
            // the setups current at call time and follow later setup changes without being
            // recreated.
            firstObservationFilter = FirstFilter;
            secondObservationFilter = SecondFilter;
        }

        #region properties

        /// <summary>
        /// Gets the first observation filter.
        /// </summary>
        public Func<ITPSMeasurement, bool> FirstObservationFilter => firstObservationFilter;

        /// <summary>
        /// Gets or sets the first TPS instrument setup.
        /// </summary>
        public ITPSInstrumentSetup FirstTpsInstrumentSetup
        {
            get { return this.firstTpsInstrumentSetup; }
            set
            {
                // Static Equals handles nulls, and assigning the current value returns early, so
                // re-setting the same value causes no recalculation.
                if (Equals(value, this.firstTpsInstrumentSetup))
                    return;

                this.firstTpsInstrumentSetup = value;
                // The new value is stored before indicators, notification and Calculate run, so
                // all three see the updated slot.
                this.UpdateVisualIndicators();
                this.NotifyOfPropertyChange(nameof(this.FirstTpsInstrumentSetup));

                // CanCalculate below needs both measurements, so choosing a setup alone does not
                // complete the inputs.
                this.Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the first TPS observation.
        /// </summary>
        public ITPSMeasurement FirstTpsObservation
        {
            get { return this.firstTpsObservation; }
            set
            {
                if (Equals(value, this.firstTpsObservation))
                    return;

                this.firstTpsObservation = value;
                this.UpdateVisualIndicators();
                this.NotifyOfPropertyChange(nameof(this.FirstTpsObservation));
                // Calculate runs on every change, so picking the first measurement already calls
                // it even though the second is still missing.
                this.Calculate();
            }
        }

        /// <summary>
        /// Gets the second observation filter.
        /// </summary>
        public Func<ITPSMeasurement, bool> SecondObservationFilter => secondObservationFilter;

        /// <summary>
        /// Gets or sets the second TPS instrument setup.
        /// </summary>
        public ITPSInstrumentSetup SecondTpsInstrumentSetup
        {
            get { return this.secondTpsInstrumentSetup; }
            set
            {
                if (Equals(value, this.secondTpsInstrumentSetup))
                    return;

                this.secondTpsInstrumentSetup = value;
                this.UpdateVisualIndicators();
                this.NotifyOfPropertyChange(nameof(this.SecondTpsInstrumentSetup));

                this.Calculate();
            }
        }

        /// <summary>
        /// Gets or sets the second TPS observation.
        /// </summary>
        public ITPSMeasurement SecondTpsObservation
        {
            get { return this.secondTpsObservation; }
            set
            {
                if (Equals(value, this.secondTpsObservation))
                    return;

                this.secondTpsObservation = value;
                this.UpdateVisualIndicators();
                this.NotifyOfPropertyChange(nameof(this.SecondTpsObservation));
                this.Calculate();
            }
        }

        #endregion

        #region methods

        /// <inheritdoc />
        public override bool CanPickItem(IIntersectionResult item)
        {
            // The null-conditional chain makes a null item or reference return false;
            // IsAssignableFrom also accepts subtypes of either interface.
            var rootType = item?.Reference?.RootType;
            return rootType != null &&
                   (typeof(ITPSMeasurement).IsAssignableFrom(rootType) ||
                    typeof(ITPSInstrumentSetup).IsAssignableFrom(rootType));
        }

        /// <summary>
        /// The filter for the first instrument.
        /// </summary>
        public bool FirstFilter(ITPSMeasurement measurement)
        {
            // With no setup chosen the filter rejects every measurement, so the first measurement
            // list stays empty until a first setup is chosen.
            if (FirstTpsInstrumentSetup == null)
                return false;

            // The setup's measurements are looked up in the query cache and matched with
            // IsIdentical rather than reference equality; a match must then also pass the base
            // Filter on the technical point of the measurement's source setup.
            var isFirstInstrument = DocumentContext.QueryCache.SetupToMeasurement[FirstTpsInstrumentSetup].Any(x => x.IsIdentical(measurement));
            return isFirstInstrument && Filter(((ISetup)measurement?.Source)?.TechnicalPoint);
        }

        /// <inheritdoc />
        public override IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition)
        {
            //firstTpsInstrumentSetup
            var firstInstrumentShape = (CogoShapeFactory.GetPreviewPointShape(DocumentContext, this.FirstTpsInstrumentSetup?.TechnicalPoint, Resources.Cogo_Shape_First).ToCogoStyleShape(DocumentContext));

            //second instrument
            var secondInstrumentShape = (CogoShapeFactory.GetPreviewPointShape(DocumentContext, this.SecondTpsInstrumentSetup?.TechnicalPoint, Resources.Cogo_Shape_Second).ToCogoStyleShape(DocumentContext));

            // Preview lines run from each measurement's source point to its target point; a
            // missing observation yields null points here.
            var firstLayoverLine = (CogoShapeFactory.GetLine(DocumentContext, this.FirstTpsObservation?.SourceTechnicalPoint(), this.FirstTpsObservation?.TargetTechnicalPoint()).ToCogoStyleShape(DocumentContext));
            var secondLayoverLine = (CogoShapeFactory.GetLine(DocumentContext, this.SecondTpsObservation?.SourceTechnicalPoint(), this.SecondTpsObservation?.TargetTechnicalPoint()).ToCogoStyleShape(DocumentContext));
            // WhereNotNull drops shapes that came back null, so the preview can hold anywhere from
            // zero to four shapes.
            return new List<LayeredStyledShape> { firstInstrumentShape, secondInstrumentShape, firstLayoverLine, secondLayoverLine }.WhereNotNull();
        }

        /// <inheritdoc />
        public override IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, ICogoPointResult cogoResult)
        {
            var firstInstrumentShape = (CogoShapeFactory.GetPreviewPointShape(DocumentContext, this.FirstTpsInstrumentSetup?.TechnicalPoint, Resources.Cogo_Shape_First).ToCogoStyleShape(DocumentContext));
            var secondInstrumentShape = (CogoShapeFactory.GetPreviewPointShape(DocumentContext, this.SecondTpsInstrumentSetup?.TechnicalPoint, Resources.Cogo_Shape_Second).ToCogoStyleShape(DocumentContext));

            // The height is computed from the four measurement endpoints (see
            // ComputeLocalGridHeigth) and used for both result lines.
            var local = this.ComputeLocalGridHeigth();

            // Unlike the preview, result lines are flat 2D lines from each instrument point to the
            // computed result point, not to the observed target.
            var firstLayoverLine = (CogoShapeFactory.Get2DLine(DocumentContext, this.FirstTpsObservation?.SourceTechnicalPoint(), cogoResult.TechnicalPoint, height: local).ToCogoStyleShape(DocumentContext));
            var secondLayoverLine = (CogoShapeFactory.Get2DLine(DocumentContext, this.SecondTpsObservation?.SourceTechnicalPoint(), cogoResult.TechnicalPoint, height: local).ToCogoStyleShape(DocumentContext));
            return new List<LayeredStyledShape> { firstInstrumentShape, secondInstrumentShape, firstLayoverLine, secondLayoverLine }.WhereNotNull();
        }

        /// <inheritdoc />
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (!CanPickItem(item))
                return;

            // A measurement is resolved by casting the reference's RootId to string and finding it
            // in the perspective's query cache; an unknown id ends the pick.
            if (item.Reference != null && typeof(ITPSMeasurement).IsAssignableFrom(item.Reference.RootType))
            {
                var measurement = ((QueryCache)DocumentContext.Perspective.QueryCache).TPSMeasurements.Find((string)item.Reference.RootId);
                if (measurement == null)
                    return;

                // Fills the first empty measurement slot; once both are set, further measurement
                // picks change nothing. The setup is taken from the measurement's source with
                // 'as', so a non-setup source leaves it null.
                if (this.FirstTpsObservation == null)
                {
                    // Setting the setup first means its setter's Calculate runs before the
                    // measurement is stored; the measurement setter then calculates again.
                    this.FirstTpsInstrumentSetup = measurement.Source as ITPSInstrumentSetup;
                    this.FirstTpsObservation = measurement;
                }
                else if (this.SecondTpsObservation == null)
                {
                    this.SecondTpsInstrumentSetup = measurement.Source as ITPSInstrumentSetup;
                    this.SecondTpsObservation = measurement;
                }
            }

            // A measurement pick also reaches this check and returns here unless its root type is
            // a setup type as well.
            if (item.Reference == null || !typeof(ITPSInstrumentSetup).IsAssignableFrom(item.Reference.RootType))
                return;

            var setup = ((QueryCache)DocumentContext.Perspective.QueryCache).TPSInstrumentSetups.Find((string)item.Reference.RootId);
            if (setup == null)
                return;

            // Setups fill the first free setup slot; when both are set, the pick is ignored.
            if (this.FirstTpsInstrumentSetup == null)
            {
                this.FirstTpsInstrumentSetup = setup;
                return;
            }

            if (this.SecondTpsInstrumentSetup == null)
                this.SecondTpsInstrumentSetup = setup;
        }

        /// <inheritdoc />
        public override void Reset()
        {
            this.firstTpsInstrumentSetup = null;
            this.firstTpsObservation = null;
            this.secondTpsInstrumentSetup = null;
            this.secondTpsObservation = null;

            // Fields are cleared before base.Reset runs, so any base logic it triggers sees all
            // four inputs empty.
            base.Reset();
        }

        /// <summary>
        /// The filter for the second instrument.
        /// </summary>
        public bool SecondFilter(ITPSMeasurement measurement)
        {
            // Same logic as FirstFilter, but checked against the second setup.
            if (SecondTpsInstrumentSetup == null)
                return false;

            var isSecondInstrument = DocumentContext.QueryCache.SetupToMeasurement[SecondTpsInstrumentSetup].Any(x => x.IsIdentical(measurement));
            // A null measurement passes null through the ?. chain into Filter.
            return isSecondInstrument && Filter(((ISetup)measurement?.Source)?.TechnicalPoint);
        }

        /// <inheritdoc />
        protected override bool CanCalculate()
        {
            // Setups are not checked here; only the base conditions, both measurements and a
            // document context are required.
            if (!base.CanCalculate())
                return false;
            if (this.firstTpsObservation == null)
                return false;
            if (this.secondTpsObservation == null)
                return false;

            return this.DocumentContext != null;
        }

        /// <inheritdoc />
        protected override double ComputeLocalGridHeigth()
        {
            // Holds source and target points of both measurements in that order; entries are null
            // for a missing observation, and all four go to the height computation with the
            // selected height kind.
            var geometries = new List<IPoint3>
            {
                this.FirstTpsObservation?.SourceTechnicalPoint(),
                this.FirstTpsObservation?.TargetTechnicalPoint(),
                this.SecondTpsObservation?.SourceTechnicalPoint(),
                this.SecondTpsObservation?.TargetTechnicalPoint(),
            };

            return CogoShapeFactory.ComputeLocalGridHeight(this.DocumentContext, geometries, (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value);
        }

        /// <inheritdoc />
        protected override CogoParameterViewModel GetOrCreateParameterVM()
        {
            // Reuses the application's current parameter view model when it is already an
            // intersection one; otherwise boxes a new empty parameter. Either way the fields below
            // are overwritten on each call.
            if (!(Application?.ApplicationViewModel?.Parameter is CogoIntersectionParameterViewModel vm))
                vm = Alrinor.Sprout.Model.Windows.SproutDomainViewModel.TryBox<CogoIntersectionParameterViewModel>(new CogoIntersectionParameter());

            // The selected distance and height values are cast to the domain enums, so their
            // numeric values must match those enums.
            vm.DistanceKind = (Alrinor.Sprout.Dom.Cogo.Applications.CogoDistanceKind)this.SelectedDistanceType.Value;
            vm.Measurement1 = CreateParameterMeasurement(this.firstTpsObservation);
            vm.Measurement2 = CreateParameterMeasurement(this.secondTpsObservation);
            // Marks the parameter as a measurement-based intersection.
            vm.Method = CogoIntersectionMethod.Measurements;
            vm.HeightCalculationKind = (Alrinor.Sprout.Dom.Cogo.Applications.CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value;
            return vm;
        }

        /// <inheritdoc />
        protected override void InitializeStateOverride(ICogoApplication application)
        {
            // Any other parameter type raises an ArgumentException naming the application
            // argument.
            if (!(application.Parameter is CogoIntersectionParameter cogoParameter))
                throw new ArgumentException($"Compute points '{Properties.Resources.Compute_Points_Method_Intersection_TPS}' requires a '{nameof(CogoIntersectionParameter)}' to be initialized.", nameof(application));

            // Direct casts throw InvalidCastException if the stored measurements or their sources
            // are not the TPS types.
            this.FirstTpsObservation = (ITPSMeasurement)cogoParameter.Measurement1;
            this.SecondTpsObservation = (ITPSMeasurement)cogoParameter.Measurement2;
            // Setups are restored from each measurement's source after the measurements, so each
            // setter here triggers another Calculate with both measurements already in place.
            this.FirstTpsInstrumentSetup = (ITPSInstrumentSetup)cogoParameter.Measurement1.Source;
            this.SecondTpsInstrumentSetup = (ITPSInstrumentSetup)cogoParameter.Measurement2.Source;

            // The base initialization runs only after all four slots are restored.
            base.InitializeStateOverride(application);
        }

        #endregion
    }
}
