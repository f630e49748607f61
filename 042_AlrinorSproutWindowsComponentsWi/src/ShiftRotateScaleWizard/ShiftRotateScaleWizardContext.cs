using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Bim;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Alrinor.Sprout.Model;
	/// <summary>Provides ShiftRotateScale wizard context.</summary>
	public sealed partial class ShiftRotateScaleWizardContext : DocumentContext.DocumentContext
	{
		/// <summary>Gets the valid shift rotate scale types.</summary>
		internal static readonly HashSet<Type> ValidShiftRotateScaleTypes = new HashSet<Type> { typeof(IScan), typeof(ITechnicalPoint), typeof(IIfcModel), typeof(ITPSInstrumentSetup) };
		/// <summary>Provides Navigation and WorkingFrame settings access.</summary>
		private readonly Lazy<ISettingGovernor<CoordinateSystemSettings>> coordinateSystemSettings;
		/// <summary>
		/// Evaluated lazily, on first access of IsHelmert3DTransformationSupported.
		/// </summary>
		private readonly Lazy<Boolean> isHelmert3DTransformationSupported;
		/// <summary>Denotes whether the document has project context.</summary>
		private readonly Boolean isProjectContext;
		private readonly List<ReportDescription> reportDescriptions;
		/// <summary>Provides unit settings access.</summary>
		private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;
		/// <summary>Provides ordinate information.</summary>
		private OrdinateProvider ordinateProvider;
		/// <summary>The calculated shift rotate scale kind.</summary>
		private ShiftRotateScaleKind shiftRotateScaleKind = ShiftRotateScaleKind.None;
		/// <summary>The transformation calculation options.</summary>
		private TransformationCalculationOptions transformationCalculationOptions = TransformationCalculationOptions.Height | TransformationCalculationOptions.InitialValues | TransformationCalculationOptions.AutomaticIterations;
		/// <summary>The transformation computation kind.</summary>
		private TransformationComputationKind transformationComputationKind = TransformationComputationKind.Helmert2D;

		/// <summary>Occurs when a shift rotate scale info complete.</summary>
		internal event EventHandler<EventArgs> InfoChanged;

		/// <summary>Occurs when a shift rotate scale action is requested.</summary>
		internal event EventHandler<EventArgs> ShiftRotateScaleKindChanged;

		/// <summary>Gets the coordinate order.</summary>
		/// <value>The coordinate order.</value>
		public CoordinateOrder CoordinateOrder => this.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

		/// <summary>Gets the coordinate system settings.</summary>
		/// <value>The coordinate system settings.</value>
		public override ISettingGovernor<CoordinateSystemSettings> CoordinateSystemSettings => this.coordinateSystemSettings.Value;

		/// <summary>Gets the entities.</summary>
		/// <remarks>The entities.</remarks>
		public EntitySet<IEntity> Entities { get; }

		/// <summary>Gets a value indicating whether this instance is HELMERT3D transformation is supported.</summary>
		/// <remarks><c>true</c> if this instance is HELMERT3D transformation supported; otherwise, <c>false</c>.</remarks>
		public Boolean IsHelmert3DTransformationSupported => this.isHelmert3DTransformationSupported.Value;

		/// <summary>Gets or sets the shift rotate scale kind.</summary>
		/// <remarks>The shift rotate scale kind.</remarks>
		public ShiftRotateScaleKind ShiftRotateScaleKind
		{
			get => this.shiftRotateScaleKind;
			set
			{
				if (!Object.Equals(value, this.shiftRotateScaleKind))
				{
					this.shiftRotateScaleKind = value;
					// Raised only on an actual change. Nothing is raised if no handler has subscribed.
					this.ShiftRotateScaleKindChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>Gets or sets the shift rotate scale result.</summary>
		/// <remarks>The shift rotate scale result.</remarks>
		public ShiftRotateScaleResult ShiftRotateScaleResult { get; private set; }

		/// <summary>Gets or sets a value indicating whether [use automatic iteration].</summary>
		/// <remarks>The transformation calculation options.</remarks>
		public TransformationCalculationOptions TransformationCalculationOptions
		{
			get => this.transformationCalculationOptions;
			set
			{
				// Assigning the same value is a no-op. No change event is raised for options or
				// kind.
				if (!Object.Equals(value, this.transformationCalculationOptions))
				{
					this.transformationCalculationOptions = value;
				}
			}
		}

		/// <summary>Gets or sets the transformation kind.</summary>
		/// <remarks>The transformation computation kind.</remarks>
		public TransformationComputationKind TransformationComputationKind
		{
			get => this.transformationComputationKind;
			set
			{
				if (!Object.Equals(value, this.transformationComputationKind))
				{
					this.transformationComputationKind = value;
				}
			}
		}

		/// <summary>Gets the transformation param view model.</summary>
		/// <value>The transformation param view model.</value>
		public TransformationParamViewModel TransformationParamViewModel => Alrinor.Sprout.Model.Windows.SproutDomainViewModel.TryBox<TransformationParamViewModel>(this.TransformationViewModel?.TransformationParam);

		/// <summary>Gets the transformation.</summary>
		/// <value>The transformation.</value>
		public TransformationViewModel TransformationViewModel { get; private set; }

		/// <summary>Gets the unit settings manager.</summary>
		/// <value>The unit settings manager.</value>
		public override ISettingGovernor<UnitSettings> UnitSettings => this.unitSettings.Value;

		/// <summary>Gets the document context.</summary>
		/// <value>The document context.</value>
		internal IDocumentContext DocumentContext { get; }

		/// <summary>Gets the ordinate provider.</summary>
		/// <value>The ordinate provider.</value>
		internal OrdinateProvider OrdinateProvider
		{
			get => this.ordinateProvider;
			set
			{
				// In a project context the provider cannot be replaced and the assignment is
				// silently ignored.
				if (!this.isProjectContext)
				{
					this.ordinateProvider = value;
				}
			}
		}

		/// <summary>Gets the report description.</summary>
		/// <value>The report description.</value>
		internal ReportDescription ReportDescription { get; set; }

		/// <summary>Gets the report description.</summary>
		/// <value>The report description.</value>
		internal List<ReportDescription> ReportDescriptions => this.reportDescriptions;

		/// <summary>Gets a value indicating whether [show report].</summary>
		/// <value>The report option.</value>
		internal Boolean ShowReport { get; set; }

		/// <summary>Determines whether [can compute shift rotate scale] [the specified query cache].</summary>
		/// <param name="queryCache">The query cache.</param>
		/// <param name="entities">The entities.</param>
		/// <returns><c>true</c> if [can compute shift rotate scale] [the specified query cache]; otherwise, <c>false</c>.</returns>
		public static Boolean CanComputeShiftRotateScale(IQueryCache queryCache, IEnumerable<IEntity> entities)
		{
			if (queryCache == null || entities == null)
			{
				return false;
			}

			return TryGetValidEntities(queryCache, entities, out EntitySet<IEntity> validEntities) && validEntities.Count > 0;
		}

		/// <summary>
		/// A point qualifies only with a position that is both on a local grid and has an
		/// orthometric height. A null point or position gives false.
		/// </summary>
		internal static Boolean IsValidTechnicalPoint(ITechnicalPoint technicalPoint) => technicalPoint?.Position != null && technicalPoint.Position.IsLocalGrid() && technicalPoint.Position.IsHeightOrthometric();

		/// <summary>Initializes the transformation parameters.</summary>
		internal void InitializeTransformationParameters()
		{
			TransformationComputationKind kind = this.TransformationComputationKind;
			switch (kind)
			{
				case TransformationComputationKind.Helmert2D:
					{
						this.InitializeTransformationParameters(new HelmertXYH());
						break;
					}

				case TransformationComputationKind.Helmert3D:
					{
						// Helmert 3D works with ellipsoidal heights on a low distortion projection
						// model.
						var transformationParameters = new Helmert3D
						                               {
							                               HeightKind = HeightKind.Ellipsoidal,
							                               ModelKind = TransformationModelKind.LowDistortionProjection
						                               };
						this.InitializeTransformationParameters(transformationParameters);
						break;
					}

				default:
					{
						// Only Helmert2D and Helmert3D are handled. Any other kind throws.
						throw new NotSupportedException(String.Format(Resources.ShiftRotateScaleWizard_InitializeTransformationParameters_TransformationComputationKind, this.TransformationComputationKind));
					}
			}
		}

		/// <summary>Updates the info.</summary>
		/// <param name="info">The information.</param>
		internal void UpdateInfo(Dictionary<String, Object> info) => this.InfoChanged?.Invoke(info, EventArgs.Empty);

		/// <summary>Determines whether [can cogo shift rotate scale] [the specified tpsInstrumentSetup].</summary>
		/// <param name="queryCache">The query cache.</param>
		/// <param name="tpsInstrumentSetups">The TPS instrument setups.</param>
		/// <param name="technicalPoint">The technical point.</param>
		/// <returns><c>true</c> if [can cogo shift rotate scale] [the specified tpsInstrumentSetup]; otherwise, <c>false</c>.</returns>
		private static Boolean CanCogoShiftRotateScale(Object queryCache, EntitySet<ITPSInstrumentSetup> tpsInstrumentSetups, Object technicalPoint)
		{
			if (!IsValidTechnicalPoint((ITechnicalPoint)technicalPoint))
			{
				return false;
			}

			// A measured point is accepted only when it was measured by TPS from one of the
			// qualifying setups. An unmeasured point is accepted unless it is averaged.
			if (((ITechnicalPoint)technicalPoint).IsMeasured())
			{
				return ((ITechnicalPoint)technicalPoint).IsTpsMeasured() && IsSetupAvailable(queryCache, tpsInstrumentSetups, technicalPoint);
			}

			return !((ITechnicalPoint)technicalPoint).IsAveraged();
		}

		/// <summary>Determines whether [can cogo shift rotate scale] [the specified TPS instrument setup].</summary>
		/// <param name="tpsInstrumentSetup">The TPS instrument setup.</param>
		/// <returns><c>true</c> if [can cogo shift rotate scale] [the specified TPS instrument setup]; otherwise, <c>false</c>.</returns>
		private static Boolean CanCogoShiftRotateScale(Object tpsInstrumentSetup) => tpsInstrumentSetup != null && IsValidTechnicalPoint(((ISetup)tpsInstrumentSetup).TechnicalPoint);

		/// <summary>Determines whether setup is available.</summary>
		/// <param name="queryCache">The query cache.</param>
		/// <param name="tpsInstrumentSetups">The TPS instrument setups.</param>
		/// <param name="technicalPoint">The technical point.</param>
		/// <returns><c>true</c> if setup is available; otherwise, <c>false</c>.</returns>
		private static Boolean IsSetupAvailable(Object queryCache, EntitySet<ITPSInstrumentSetup> tpsInstrumentSetups, Object technicalPoint)
		{
			// Yields false for an empty setup set, so a measured point never qualifies on its own.
			if (technicalPoint == null || tpsInstrumentSetups == null || tpsInstrumentSetups.Count == 0 || queryCache == null)
			{
				return false;
			}

			// Succeeds when at least one measurement of the point has a source among the given
			// setups.
			return ((IQueryCache)queryCache).TechnicalPointToMeasurement[(ITechnicalPoint)technicalPoint].Any(m => m.Source != null && tpsInstrumentSetups.Contains<ISetup>(m.Source));
		}

		private static Boolean TryGetValidEntities(Object queryCache, IEnumerable<IEntity> entities, out EntitySet<IEntity> validEntities)
		{
			validEntities = new EntitySet<IEntity>();
			if (queryCache == null)
			{
				return false;
			}

			// Null and transient entities are dropped first. If none remain the method reports
			// failure rather than an empty success.
			EntitySet<IEntity> rootEntities = entities.Where(e => e != null && !e.IsTransient()).ToEntitySet();
			if (rootEntities.Count == 0)
			{
				return false;
			}

			EntitySet<ITPSInstrumentSetup> tpsInstrumentSetups = rootEntities.OfType<ITPSInstrumentSetup>().Where(CanCogoShiftRotateScale).ToEntitySet();
			EntitySet<ITechnicalPoint> technicalPoints = rootEntities.OfType<ITechnicalPoint>().ToEntitySet();
			// Iterates over a copy because technical points occupied by a TPS instrument setup are
			// removed from the set inside the loop.
			foreach (ITechnicalPoint technicalPoint in technicalPoints.ToList())
			{
				foreach (ITPSInstrumentSetup tpsInstrumentSetup in ((IQueryCache)queryCache).TechnicalPointToSetup[technicalPoint].OfType<ITPSInstrumentSetup>())
				{
					// A point that carries a TPS instrument setup is replaced by that setup, so it
					// is not validated again as a standalone point below. Removal can run more
					// than once for the same point when it has several setups.
					technicalPoints.Remove(technicalPoint);
					// Setups reached through a selected point are added without the
					// CanCogoShiftRotateScale filter applied to directly selected setups.
					tpsInstrumentSetups.AddIfNotNull(tpsInstrumentSetup);
				}
			}

			validEntities.AddRange(tpsInstrumentSetups.OfType<IEntity>());
			// Runs after the setup set has been extended, so a measured point qualifies when any
			// of its TPS measurements comes from a selected or implied setup.
			validEntities.AddRange(technicalPoints.Where(t => CanCogoShiftRotateScale(queryCache, tpsInstrumentSetups, t)).OfType<IEntity>());
			validEntities.AddRange(rootEntities.Where(i => i is IIfcModel));
			// Only free-standing scans qualify: a scan tied to a setup or holding an MVS
			// processing result is left out.
			validEntities.AddRange(rootEntities.Where(e => e is IScan scan && scan.Setup == null && scan.MvsProcessingResult == null));

			// Returns true even when nothing qualified; callers must check the count, as
			// CanComputeShiftRotateScale does.
			return true;
		}

		private static Boolean TryGetValidEntities(Object entity, Object queryCache, out EntitySet<IEntity> validEntities)
		{
			validEntities = new EntitySet<IEntity>();
			// Rejects anything that is not one of the ValidShiftRotateScaleTypes before the type
			// switch.
			if (!ValidShiftRotateScaleTypes.Any((type) => type.IsInstanceOfType(entity)))
			{
				return false;
			}

			switch (entity)
			{
				case ITPSInstrumentSetup tpsInstrumentSetup:
				{
					var tpsInstrumentSetupTechnicalPoint = tpsInstrumentSetup.TechnicalPoint;
					if (!IsValidTechnicalPoint(tpsInstrumentSetupTechnicalPoint))
					{
						return false;
					}

					// The setup brings its own station point plus every target point reached by
					// its TPS measurements and setup observations. Null targets are skipped.
					validEntities.AddIfNotNull(tpsInstrumentSetupTechnicalPoint as IEntity);

					foreach (TPSMeasurement tpsMeasurement in ((IQueryCache)queryCache).SetupToTPSMeasurement[tpsInstrumentSetup])
					{
						validEntities.AddIfNotNull(tpsMeasurement.TargetTechnicalPoint() as IEntity);
					}

					if (tpsInstrumentSetup.SetupApplication != null)
					{
						foreach (ITPSSetupObservation tpsSetupObservation in tpsInstrumentSetup.SetupApplication.SetupObservations.WhereNotNull())
						{
							validEntities.AddIfNotNull(tpsSetupObservation.TargetSourceTechnicalPoint() as IEntity);
						}
					}

					return true;
				}

				// An invalid technical point or a scan tied to a setup or MVS result falls through
				// to the final false.
				case ITechnicalPoint technicalPoint when IsValidTechnicalPoint(technicalPoint):
				{
					validEntities.Add((IEntity)entity);
					return true;
				}

				case IIfcModel _:
				{
					validEntities.Add((IEntity)entity);
					return true;
				}

				case IScan scan when scan.Setup == null && scan.MvsProcessingResult == null:
				{
					validEntities.Add((IEntity)entity);
					return true;
				}
			}

			return false;
		}

		/// <summary>Initializes the transformation parameters.</summary>
		/// <param name="transformationParameters">The transformation parameters.</param>
		private void InitializeTransformationParameters(ITransformationParam transformationParameters)
		{
			// Resets the options to the defaults set at construction, so options from a previously
			// chosen kind do not carry over.
			this.transformationCalculationOptions = TransformationCalculationOptions.Height | TransformationCalculationOptions.InitialValues | TransformationCalculationOptions.AutomaticIterations;
			this.TransformationViewModel = (TransformationViewModel)new Transformation { TransformationParam = transformationParameters }.Box();
			if (transformationParameters is IHelmert3D)
			{
				// Helmert 3D adds its height, TPS shift and ellipsoid height reduction options on
				// top of the reset defaults.
				this.transformationCalculationOptions |= TransformationCalculationOptions.HeightHelmert3DInitialValues | TransformationCalculationOptions.UseShiftFromTpsMeasurement | TransformationCalculationOptions.ReduceEllipsoidHeight;
			}

			// A fresh result is created that shares the same parameter object as the view model.
			this.ShiftRotateScaleResult = new ShiftRotateScaleResult { TransformationParameters = transformationParameters };
		}

		/// <summary>Called when perspective is disposing.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void OnPerspectiveDisposing(Object sender, EventArgs e) => this.Dispose();
	}
}
