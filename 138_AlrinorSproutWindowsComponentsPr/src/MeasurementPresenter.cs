using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Telerik.Windows.DragDrop;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed partial class MeasurementPresenter : EntityPresenter<ITPSMeasurement>, IHandle<ModelChangedEventArgs>
	{
		#region Fields

		private readonly IEventAggregator eventAggregator;

		private CoordinatePropertyDefinitions coordinateProperties;
		private List<PropertyDefinition> coordinateQualityProperties;
		private List<PropertyDefinition> coordinateQxxProperties;
		private PropertyDefinition eastingProperty;
		private EditAtmosphericPpmFlyoutViewModel editAtmosphericPpmFlyoutViewModel;
		private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
		private EditGeometricPpmFlyoutViewModel editGeometricPpmFlyoutViewModel;
		private List<PropertyDefinition> imageProperties;
		private IDictionary<string, object> looseCodes;

		private TPSMeasurementViewModel measurementViewModel;
		private PropertyDefinition northingProperty;
		private List<PropertyDefinition> standardDeviationPropertiesEastingNorthing;
		private List<PropertyDefinition> standardDeviationPropertiesNorthingEasting;

		private TechnicalPointViewModel technicalPointViewModel;
		private IAbstractPointViewModel originalAbstractPointViewModel;
		#endregion

		#region Constructors

		public MeasurementPresenter(ProjectPropertyGridViewModel propertyViewModel)
			: base(propertyViewModel)
		{
			eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Writes the edited view-model state back before saving. Offsets are pushed into the
		/// measurement first, because the target position in create mode is calculated from them.
		/// The method always returns null, so every change travels through the view model.
		/// </summary>
		public override ICollection<Alrinor.Sprout.Operations.Operation> ApplyModifications()
		{
			// NaN in an offset field means "not entered". If any one of the three is set, an
			// offset object is kept and the unset axes become 0. For example, Length 1.5 with Up
			// and Right blank gives Offset(1.5, 0, 0).
			if (!double.IsNaN(measurementViewModel.OffsetLength) ||
			    !double.IsNaN(measurementViewModel.OffsetUp) ||
			    !double.IsNaN(measurementViewModel.OffsetRight))
			{
				measurementViewModel.Offset = measurementViewModel.Offset ?? measurementViewModel.TryBoxAdditional<IOffset>(new Offset());
				measurementViewModel.Offset.Up = double.IsNaN(measurementViewModel.OffsetUp) ? 0 : measurementViewModel.OffsetUp;
				measurementViewModel.Offset.Right = double.IsNaN(measurementViewModel.OffsetRight) ? 0 : measurementViewModel.OffsetRight;
				measurementViewModel.Offset.Length = double.IsNaN(measurementViewModel.OffsetLength) ? 0 : measurementViewModel.OffsetLength;
			}
			else if (measurementViewModel.Offset != null)
			{
				measurementViewModel.Offset = null;
			}

			// In create mode the target position is calculated from the source station and the
			// distances before the target is checked. This has to happen after the offset is
			// written, so the calculation can see it.
			if (IsCreateObjectMode)
			{
				CalculateTarget(measurementViewModel);
			}

			if (measurementViewModel.Target == null)
			{
				return null;
			}

			if (measurementViewModel.Target is ITPSTarget)
			{
				((ITPSTarget)measurementViewModel.Target).Reflector = measurementViewModel.SelectedReflector;
			}

			// Writes the selected code and the loose code values back into the abstract point.
			// PrepareViewModel put a clone there, so this edits only the working copy.
			CodeInfoViewModel.UpdateCode((ICodeContainer)measurementViewModel.Target.TechnicalPoint.AbstractPoint, looseCodes);
			
			// The first code instance is captured before the clone may be swapped out. It is
			// re-applied to a point looked up by id further down.
			var codeInstance = measurementViewModel.Target.TechnicalPoint.AbstractPoint.CodeInstances?.FirstOrDefault();
			// If the target point id did not change, the original point view model is put back in
			// place of the clone, carrying the edited code instances. A renamed target keeps the
			// clone instead.
			if (originalAbstractPointViewModel != null && string.Equals(MeasurementExtensions.TargetPointId(measurementViewModel), originalAbstractPointViewModel.PointId))
			{
				originalAbstractPointViewModel.CodeInstances = measurementViewModel.Target.TechnicalPoint.AbstractPoint.CodeInstances;
				measurementViewModel.Target.TechnicalPoint.AbstractPoint = originalAbstractPointViewModel;
			}

			// A new measurement that names an existing point id is attached to that point from the
			// query cache. It then gets a single code instance: the edited one replaces whatever
			// codes the point had before.
			if (IsCreateObjectMode && !string.IsNullOrEmpty(measurementViewModel.TargetPointId))
			{
				var abstractPoint = this.DocumentContext.QueryCache.AbstractPoints.FirstOrDefault(a => a.PointId == measurementViewModel.TargetPointId);
				if (abstractPoint != null)
				{
					var targetTechnicalPoint = measurementViewModel.Target.TechnicalPoint;
					targetTechnicalPoint.AbstractPoint = measurementViewModel.TryBoxAdditional<IAbstractPoint>(abstractPoint); 
					if (codeInstance != null)
					{
						if (targetTechnicalPoint.AbstractPoint.CodeInstances == null)
						{
							targetTechnicalPoint.AbstractPoint.CodeInstances = new List<ICodeInstance> { codeInstance };
						}
						else
						{
							targetTechnicalPoint.AbstractPoint.CodeInstances.Clear();
							targetTechnicalPoint.AbstractPoint.CodeInstances.Add(codeInstance);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// The code flyout may only open when a real code is selected and either the code
		/// definition or the current instance has at least one attribute. Every other flyout can
		/// always open.
		/// </summary>
		public override bool CanOpenPropertyFlyout(string parameter)
		{
			if (string.Equals(parameter, "Code"))
			{
				var abstractPointViewModel = (IAbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint;
				var cvm = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
				if (cvm == null)
				{
					return false;
				}
				if (cvm == CodeInfoViewModel.NoCode)
				{
					return false;
				}

				bool hasCodeAttributes = false;
				List<ICodeAttribute> attributes = cvm.CodeInfo?.Code.Attributes;
				if (attributes != null)
				{
					hasCodeAttributes = attributes.Count > 0;
				}

				// The non-short-circuit | is harmless here, because both sides are plain booleans
				// with no side effects.
				return hasCodeAttributes | (abstractPointViewModel.CodeInstance?.Attributes != null && abstractPointViewModel.CodeInstance.Attributes.Count > 0);
			}

			return true;
		}

		public override void FilterProperties()
		{
			RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);

			base.FilterProperties();
		}

		/// <summary>
		/// Builds the property grid for the measurement. A reduced measurement shows only Target
		/// and ReducedMeasurement. Every other kind also gets Correction, Instrument (for
		/// instrument measurements only), Offset and Source, each with its flyouts.
		/// </summary>
		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			var entity = ViewModel;

			PrepareViewModel(entity);

			var viewModel = (ISproutDomainViewModel)entity;

			bool isReduced = entity is ITPSReducedMeasurement;
			// A correction object is created when missing, so the correction rows and the ppm
			// flyouts always have something to bind to. Reduced measurements carry no correction.
			if (entity.Correction == null && !isReduced)
			{
				var correction = new TPSCorrection();
				entity.Correction = viewModel.TryBoxAdditional<ITPSCorrection>(correction);
			}

			var definitions = GetPropertyDefinitions("Target");

			if (!isReduced)
			{
				var correctionProperties = GetPropertyDefinitions("Correction");
				definitions.AddRange(correctionProperties);
				if (entity is ITPSInstrumentMeasurement)
				{
					definitions.AddRange(GetPropertyDefinitions("Instrument"));
				}
				definitions.AddRange(GetPropertyDefinitions("Offset"));
				definitions.AddRange(GetPropertyDefinitions("Source"));
				var source = new EnhancedFlyout { Title = Resources.FlyoutTitle_SelectionStation };
				// definitions[4] is a fixed position in the order the groups were added above.
				// Adding or reordering groups ahead of it changes which row opens the station
				// flyout. Stations that have transformation parameters are left out of the
				// selection.
				RegisterPropertyFlyout("Source", source, new SelectSetupFlyoutViewModel(DocumentContext, s => !s.HasTransformationParam()), definitions[4]);

				editAtmosphericPpmFlyoutViewModel = new EditAtmosphericPpmFlyoutViewModel(entity);
				var property1 = new EnhancedFlyout { Title = Resources.FlyoutTitle_AtmosphericPpm };
				// correctionProperties[0] and [1] are the first two Correction-group definitions. They
				// anchor the atmospheric and geometric ppm flyouts, so the order of that group
				// matters.
				RegisterPropertyFlyout("Correction.AtmosphericPpm", property1, editAtmosphericPpmFlyoutViewModel, correctionProperties[0]);
				editGeometricPpmFlyoutViewModel = new EditGeometricPpmFlyoutViewModel(DocumentContext, entity);
				var property2 = new EnhancedFlyout { Title = Resources.FlyoutTitle_GeometricPpm };
				RegisterPropertyFlyout("Correction.GeometricPpm", property2, editGeometricPpmFlyoutViewModel, correctionProperties[1]);
			}
			else
			{
				definitions.AddRange(GetPropertyDefinitions("ReducedMeasurement"));
				var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_ReducedMeasurement };
				RegisterCategoryFlyout(PropertyDefinitionKeys.Target, flyout, new ReducedMeasurementFlyoutViewModel((ITPSReducedMeasurement)entity, this.DocumentContext), 1, "SlopeAngle", null);
			}
			
			//Setting up the coordinate properties
			coordinateProperties = new CoordinatePropertyDefinitions();
			eastingProperty = GetPropertyDefinition("Target.TechnicalPoint.Position.Easting");
			northingProperty = GetPropertyDefinition("Target.TechnicalPoint.Position.Northing");
			coordinateProperties.LocalGridGeoidSeparationProperty = GetPropertyDefinition("Target.TechnicalPoint.Position.GeoidSeparationHeightLocalCrs");
			coordinateProperties.LocalGridEllipsoidalHeightProperty = GetPropertyDefinition("Target.TechnicalPoint.Position.EllipsoidalHeightLocalCrs");
			coordinateProperties.LocalGridProperties = new List<PropertyDefinition>
			{
				eastingProperty,
				northingProperty,
				GetPropertyDefinition("Target.TechnicalPoint.Position.Elevation"),
			};
			coordinateProperties.LocalPositionSelector = GetPropertyDefinition("PositionSelector");
			coordinateProperties.LocalGeodeticProperties = GetPropertyDefinitions("Target.TechnicalPoint.Position");
			coordinateProperties.LocalCartesianProperties = GetPropertyDefinitions("LocalCartesianProperties");
			coordinateProperties.WGS84PositionSelector = GetPropertyDefinition("WGS84PositionSelector");
			coordinateProperties.WGS84GeodeticProperties = GetPropertyDefinitions("Target.TechnicalPoint.GeodeticPosition");
			coordinateProperties.WGS84CartesianProperties = GetPropertyDefinitions("WGS84CartesianProperties");
			// Coordinates are shown read-only. In create mode they come from CalculateTarget, not
			// from user input.
			coordinateProperties.SetAllReadOnly();
			definitions.AddRange(coordinateProperties.AllOrderedProperties);
			
			definitions.AddRange(GetPropertyDefinitions("TechnicalPoint"));
			var editCodeFlyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_EditCodeAttributes };
			editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint);
			// The code flyout is anchored to the last definition added, which is the final row of
			// the TechnicalPoint group. It has to be registered before any rows are appended after
			// that group.
			RegisterPropertyFlyout("Code", editCodeFlyout, editCodeAttributesFlyoutViewModel, definitions[definitions.Count - 1]);

			var position = (PositionViewModel)((IMeasurement)entity).Target.TechnicalPoint.Position;
			// Quality rows are added only when the position carries quality. All four groups are
			// added, and UpdatePositionQualityDisplay then shows just the one that matches the
			// selected quality kind.
			if (position.Quality != null)
			{
				definitions.Add(GetPropertyDefinition("QualityState"));
				
				standardDeviationPropertiesEastingNorthing = GetPropertyDefinitions("QualityEastingNorthing");
				standardDeviationPropertiesNorthingEasting = GetPropertyDefinitions("QualityNorthingEasting");
				coordinateQualityProperties = GetPropertyDefinitions("CoordinateQuality");
				coordinateQxxProperties = GetPropertyDefinitions("CoordinateQxx");
				definitions.AddRange(standardDeviationPropertiesEastingNorthing);
				definitions.AddRange(standardDeviationPropertiesNorthingEasting);
				definitions.AddRange(coordinateQualityProperties);
				definitions.AddRange(coordinateQxxProperties);

				UpdatePositionQualityDisplay(position);

				// This handler is never removed. It lives as long as the position's quality
				// display manager does.
				position.QualityDisplayManager.QualityKindChanged += (s, a) => UpdatePositionQualityDisplay(position);
			}
			
			technicalPointViewModel = (TechnicalPointViewModel)((IMeasurement)entity).Target.TechnicalPoint;
			TrackCoordinateDisplayChanges(technicalPointViewModel, coordinateProperties);
			
			// Image rows are added hidden and are left out in create mode, where there are no
			// images to load yet.
			if (!IsCreateObjectMode)
			{
				imageProperties = GetPropertyDefinitions("Images");

				PropertyViewModel.SetPropertyVisibility(imageProperties, false);

				definitions.AddRange(imageProperties);
			}

			// Clears validation results left over on the technical point, so a newly built grid
			// starts with no stale errors.
			technicalPointViewModel.BoxingContext.ValidationContext.ClearValidationsOfRoot(technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective));

			return definitions;
		}

		public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
		{
			// Accepted flyouts are ignored when no project is open.
			if (ActiveProject == null)
			{
				return;
			}

			if (flyoutId == "Code")
			{
				var abstractPoint = ViewModel.Target.TechnicalPoint.AbstractPoint;
				CodeInfoViewModel.RefreshCodeAttributeSummary((AbstractPointViewModel)abstractPoint);

				var validator = (IDataValidator)abstractPoint;
				// After code attributes are edited, every validated property of the point raises a
				// change notification, so error markers in the grid are re-evaluated.
				var validationContext = (ValidationContext)((IValidationAggregator)validator).ValidationContext;
				foreach (var property in validationContext.GetValidatedProperties(validator))
				{
					((INotifyDataErrorInfoEx)validator).NotifyOfErrorChange(property);
				}
			}
			else if (flyoutId == "Correction.AtmosphericPpm")
			{
				var model = (EditAtmosphericPpmFlyoutViewModel)viewModel;
				// Runs before ApplyChanges, so edits never change a correction that other
				// measurements share.
				PrepareModifyTPSCorrection();
				model.ApplyChanges();
				return;
			}
			else if (flyoutId == "Correction.GeometricPpm")
			{
				var model = (EditGeometricPpmFlyoutViewModel)viewModel;
				PrepareModifyTPSCorrection();
				model.ApplyChanges();
				return;
			}
			else if (flyoutId == "Source")
			{
				var entity = ViewModel;
				var entityViewModel = (TPSMeasurementViewModel)entity;
				var viewModel1 = (SelectSetupFlyoutViewModel)viewModel;
				if (viewModel1.SelectedSetup == null)
				{
					return;
				}
				
				((IMeasurement)entity).Source = entityViewModel.TryBoxAdditional<ISetup>(viewModel1.SelectedSetup);
				// The atmospheric flyout is rebuilt after the source station changes, because its
				// values are tied to the station. The position notification then refreshes the
				// shown coordinates.
				RefreshFlyout("Correction.AtmosphericPpm", new EditAtmosphericPpmFlyoutViewModel(entity));

				entityViewModel.NotifyOfPropertyChange("Target.Position");
			}
		}

		/// <summary>
		/// Checks for changes in code, reflector and offsets. Offsets count only for instrument
		/// measurements, and those measurements are refreshed first.
		/// </summary>
		public override bool IsModified()
		{
			var entity = ViewModel;

			var tpsMeasurementViewModel = entity as TPSInstrumentMeasurementViewModel;
			if (tpsMeasurementViewModel != null)
			{
				tpsMeasurementViewModel.Refresh();
			}

			// Test code and reflector of the TPSMeasurementViewModel
			if (IsCodeModified(entity))
			{
				return true;
			}

			if (IsReflectorModified(entity))
			{
				return true;
			}

			return tpsMeasurementViewModel != null && AreOffsetsModified(tpsMeasurementViewModel);
		}

		/// <summary>
		/// Copies the offsets into the editable NaN-aware fields and replaces the abstract point
		/// with a clone. Code edits stay on that working copy until ApplyModifications.
		/// </summary>
		public void PrepareViewModel(ITPSMeasurement entity)
		{
			var measurementViewModel = entity as TPSMeasurementViewModel;
			if (measurementViewModel == null)
			{
				return;
			}

			// With no offset, the three fields keep their existing values and are not reset here.
			if (entity.Offset != null)
			{
				measurementViewModel.OffsetLength = entity.Offset.Length;
				measurementViewModel.OffsetRight = entity.Offset.Right;
				measurementViewModel.OffsetUp = entity.Offset.Up;
			}

			if (entity.Target?.TechnicalPoint?.AbstractPoint == null)
			{
				return;
			}

			// The original point is kept so ApplyModifications can restore it when the point id
			// did not change.
			originalAbstractPointViewModel = (IAbstractPointViewModel)entity.Target.TechnicalPoint.AbstractPoint;

			entity.Target.TechnicalPoint.AbstractPoint = measurementViewModel.TryBoxAdditional<IAbstractPoint>(((IMetadataProvider)entity.Target.TechnicalPoint.AbstractPoint).BoxedObject<IAbstractPoint>().Clone());

			var abstractPoint = entity.Target.TechnicalPoint.AbstractPoint as AbstractPointViewModel;
			if (abstractPoint == null)
			{
				return;
			}

			var codeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
			// NoCode always comes first in the list, and point codes follow in name order.
			var codes = new List<object>
			{
				CodeInfoViewModel.NoCode
			};
			codes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(c => c.Name));
			abstractPoint.AvailableCodes = codes;

			if (codeInstance == null)
			{
				abstractPoint.SelectedCode = CodeInfoViewModel.NoCode;
			}
			else
			{
				// A code id that matches no known code falls back to NoCode, so SelectedCode is
				// never left null.
				abstractPoint.SelectedCode = abstractPoint.AvailableCodes.FirstOrDefault(ci =>((CodeInfoViewModel)ci).Name.Equals(codeInstance.CodeId));
				if (abstractPoint.SelectedCode == null)
				{
					abstractPoint.SelectedCode = CodeInfoViewModel.NoCode;
				}
			}

			looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)abstractPoint.SelectedCode);
			CodeInfoViewModel.RefreshCodeAttributeSummary((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint);

			var targetPath = new ValidationTargetPath(
				ObjectPath.Create<IMeasurement, IAbstractPoint>(
					x => x.Target.TechnicalPoint.AbstractPoint));
			targetPath.AddProperty("CodeAttributeSummary");
			targetPath.AddProperty("SelectedCode");
			targetPath.AddProperty("Northing");
			targetPath.AddProperty("CodeDescription");
			targetPath.AddProperty("Height");
			targetPath.AddProperty("CodeInstance");

			// ValidateCode is attached to the abstract-point properties listed above. Each of them
			// re-runs the code check when it changes.
			var validationRule = new ValidationRuleContainer(ViewModel, () => ValidateCode(), new[] { targetPath });

			((ValidationContext)abstractPoint.BoxingContext.ValidationContext).ValidationRules.Add(validationRule);
		}

		protected override void OnPresenterAttached()
		{
			base.OnPresenterAttached();

			measurementViewModel = (TPSMeasurementViewModel)ViewModel;

#if OTHER_DOMAIN_VERSION
			RefreshReflectors();
#endif

			// A selection from an adjustment result in read-only mode disables editing.
			var result = DocumentContext.SelectionManager.SelectedItems?.FirstOrDefault()?.SelectionExtension as AdjustmentResultSelectionExtension;
			if (result != null)
			{
				measurementViewModel.IsEnabled = !result.IsReadOnlyMode;
			}

			RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);
			// ActiveProject is dereferenced here without a null check.
			UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
			RefreshLayer();

			if (!IsCreateObjectMode)
			{
				RefreshImages();
			}

			((AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint).PropertyChanged += OnAbstractPointPropertyChanged;

			eventAggregator.Subscribe(this);
		}

		protected override void OnPresenterDetached()
		{
			// Every link in the chain is null-checked, because the view model may already be gone
			// when detaching.
			var abstractPointViewModel = (AbstractPointViewModel)ViewModel?.Target?.TechnicalPoint?.AbstractPoint;
			if (abstractPointViewModel != null)
			{
				abstractPointViewModel.PropertyChanged -= OnAbstractPointPropertyChanged;
			}

			base.OnPresenterDetached();

			eventAggregator.Unsubscribe(this);

			// The ppm flyout models belong to this attachment and are dropped here.
			// GetPropertyDefinitions creates them again.
			editAtmosphericPpmFlyoutViewModel = null;
			editGeometricPpmFlyoutViewModel = null;
		}

		protected override void OnProjectSettingsChanged()
		{
			var settings = ActiveProject.ProjectSettings.Current;

			base.OnProjectSettingsChanged();

			RefreshOrdinateVisibility(technicalPointViewModel, coordinateProperties);

			UpdateCoordinateOrder(settings);
			var position = (PositionViewModel)ViewModel.Target.TechnicalPoint.Position;

			UpdatePositionQualityDisplay(position);
		}

		/// <summary>
		/// Compares the entered offsets with the stored entity, treating NaN as equal to NaN. When
		/// the view model has no offset object, any entered value counts as a change.
		/// </summary>
		private static bool AreOffsetsModified(object tpsMeasurementViewModel)
		{
			var viewModel = (TPSMeasurementViewModel)tpsMeasurementViewModel;
			var entity = (ITPSMeasurement)viewModel.BoxedObject;

			bool value = !double.IsNaN(viewModel.OffsetLength) ||
			             !double.IsNaN(viewModel.OffsetUp) ||
			             !double.IsNaN(viewModel.OffsetRight);
			if (viewModel.Offset == null)
			{
				return value;
			}

			// Reads entity.Offset assuming the boxed entity has an offset whenever the view model
			// does.
			if (!MathPrecision.AlmostEqualNaNAware(entity.Offset.Length, viewModel.OffsetLength))
			{
				return true;
			}

			if (!MathPrecision.AlmostEqualNaNAware(entity.Offset.Up, viewModel.OffsetUp))
			{
				return true;
			}

			return !MathPrecision.AlmostEqualNaNAware(entity.Offset.Right, viewModel.OffsetRight);
		}

		/// <summary>
		/// Calculates the horizontal and vertical distances, then the target position from the
		/// source station. If there is no usable source position, or the calculation fails, the
		/// target is left unchanged.
		/// </summary>
		private void CalculateTarget(ITPSMeasurement entity)
		{
			/*** Calc Vh, dH ***/
			double verticalDistance;
			double horizontalDistance;
			var viewModel = (TPSMeasurementViewModel)entity;
			entity.CalculateHorizontalAndVerticalDistance(out horizontalDistance, out verticalDistance);
			viewModel.HorizontalDistance = horizontalDistance;
			viewModel.VerticalDistance = verticalDistance;
				
			/*** Calc New Position ***/
			var targetPosition = (IPosition)entity.SourcePosition();
			if (targetPosition == null)
			{
				return;
			}

			// A source position that is not local grid is converted to local grid first, because
			// the target coordinates are written in that CRS.
			if (!targetPosition.IsLocalGrid())
			{
				targetPosition = (IPosition)new ExtendedPosition(entity.SourceTechnicalPoint(), this.DocumentContext.Perspective).LocalGridPosition;
				if (targetPosition == null)
				{
					return;
				}
			}

			if (!entity.CalculateTargetPosition(targetPosition, out var newTargetPos))
			{
				return;
			}

			var technicalPoint = entity.Target.TechnicalPoint;
			technicalPoint.Position.X = newTargetPos.X;
			technicalPoint.Position.Y = newTargetPos.Y;
			technicalPoint.Position.Z = newTargetPos.Z;
			// The CRS is copied from the source position actually used, so X, Y and Z stay in the
			// same frame.
			technicalPoint.Position.CRS = targetPosition.CRS;
		}

		/// <summary>
		/// When there is no code instance, any selection other than NoCode counts as a change. When
		/// there is one, a NoCode or null selection, or a different name, counts as a change.
		/// </summary>
		private bool IsCodeModified(ITPSMeasurement entity)
		{
			if (entity.Target.TechnicalPoint.AbstractPoint == null)
			{
				return false;
			}

			var abstractPointViewModel = (AbstractPointViewModel)entity.Target.TechnicalPoint.AbstractPoint;

			var codeInfoViewModel = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
			var codeInstance = abstractPointViewModel.CodeInstances?.FirstOrDefault();
			if (codeInstance == null)
			{
				if (codeInfoViewModel != CodeInfoViewModel.NoCode)
				{
					return true;
				}

				return false;
			}
			if (codeInfoViewModel == null || codeInfoViewModel == CodeInfoViewModel.NoCode)
			{
				return true;
			}

			return !codeInfoViewModel.Name.Equals(codeInstance.CodeId);
		}

		private bool IsReflectorModified(ITPSMeasurement entity)
		{
			var viewModel = (TPSMeasurementViewModel)entity;
			// A target that is not a TPS target has no reflector, so it is never reported as
			// modified.
			var target = entity.Target as ITPSTarget;

			if (target == null)
			{
				return false;
			}
			return !TPSReflectorComparer.Instance.Equals(target.Reflector, viewModel.SelectedReflector);
		}

		/// <summary>
		/// Writes layer visibility and lock changes straight to the layer provider. These are not
		/// held back for ApplyModifications.
		/// </summary>
		private void LayerSettingsChanged(object sender, EventArgs e)
		{
			var layerViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
			if (layerViewModel == null)
			{
				return;
			}

			var layer = layerViewModel.Layer;

			layer.IsVisible = layerViewModel.IsVisible;
			layer.IsLocked = layerViewModel.IsLocked;

			ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
		}


		private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var abstractPointViewModel = (AbstractPointViewModel)ViewModel.Target.TechnicalPoint.AbstractPoint;
			if (string.Equals(e.PropertyName, "SelectedCode"))
			{
				var codeInfo = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
				if (codeInfo == null || codeInfo == CodeInfoViewModel.NoCode)
				{
					abstractPointViewModel.NotifyOfPropertyChange("CodeAttributeSummary");
					abstractPointViewModel.NotifyOfPropertyChange("CodeDescription");
				}
				else
				{
					// Choosing a code on a point with no instances creates one. Attributes are
					// then cut down to those the code defines, keeping loose codes, and fixed
					// values are applied.
					if (abstractPointViewModel.CodeInstances == null || abstractPointViewModel.CodeInstances.Count == 0)
					{
						abstractPointViewModel.CodeInstances = new List<ICodeInstance>
						{
							abstractPointViewModel.TryBoxAdditional<ICodeInstance>(new CodeInstance(codeInfo.Name))
						};
					}

					var code = codeInfo.CodeInfo?.Code;
					if (code != null)
					{
						CodeInstance.PruneAttributes(code, abstractPointViewModel.CodeInstance, looseCodes);
						CodeInstance.ApplyFixedAttributes(code, abstractPointViewModel.CodeInstance);
					}
					
					abstractPointViewModel.NotifyOfPropertyChange("CodeAttributeSummary");
					abstractPointViewModel.NotifyOfPropertyChange("CodeDescription");
				}

				CodeInfoViewModel.RefreshCodeAttributeSummary(abstractPointViewModel);
			}
		}

		private void RefreshImages()
		{
			// Images load on a background task. Errors are logged and not thrown.
			Task.Factory.StartNew(() => LoadImages(measurementViewModel)).ContinueWithErrorLogging();
		}

		private void PrepareModifyTPSCorrection()
		{
			var viewModel = measurementViewModel;
			if (viewModel?.Correction == null)
			{
				return;
			}

			// A saved correction shared by more than one measurement is copied first, so editing
			// it here affects only this measurement. A transient correction is edited in place.
			if (!((IMetadataProvider)viewModel.Correction).IsTransient() &&
				this.DocumentContext.QueryCache.TPSCorrectionToTPSMeasurement[measurementViewModel.Correction].Count > 1)
			{
#if OTHER_DOMAIN_VERSION
				measurementViewModel.Correction = (ITPSCorrection)SproutDomainViewModel.TryBox<TPSCorrectionViewModel>(
					new TPSCorrection(measurementViewModel.Correction), measurementViewModel.BoxingContext);
#endif
			}
		}

		private void RefreshLayer()
		{
			var measurementViewModel = (TPSMeasurementViewModel)ViewModel;
			var layerViewModel = new LayerViewModelProvider.LayerPropertyViewModel(ActiveProject.LayerFactory.GetDefaultLayer(measurementViewModel));

			measurementViewModel.DisplayLayer = layerViewModel;
			layerViewModel.LayerChanged += LayerSettingsChanged;
		}

		private void UpdateCoordinateOrder(ProjectSettings settings)
		{
			var displayOrder = settings.CoordinateSystemSettings.CoordinateOrder;
			// XFirst puts easting before northing. Any other order puts northing first.
			if (displayOrder == CoordinateOrder.EastingNorthing)
			{
				EnsurePropertyOrder(eastingProperty, northingProperty);
				return;
			}
			EnsurePropertyOrder(northingProperty, eastingProperty);
		}

		private void UpdatePositionQualityDisplay(IHaveQualityDisplayManager positionViewModel)
		{
			var qualityKind = (QualityDisplayManager.QualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedQualityKind.Value;
			if (qualityKind == QualityDisplayManager.QualityDisplayKind.CoordinateQuality)
			{
				PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, true);
				PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesEastingNorthing, false);
				PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesNorthingEasting, false);
				PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, false);
			}
			else if (qualityKind == QualityDisplayManager.QualityDisplayKind.StandardDeviation)
			{
				PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, false);

				// The standard deviation group shown follows the coordinate order. Any order other
				// than XFirst uses the northing-first rows.
				if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder != CoordinateOrder.EastingNorthing)
				{
					PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesEastingNorthing, false);
					PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesNorthingEasting, true);
				}
				else
				{
					PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesEastingNorthing, true);
					PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesNorthingEasting, false);
				}

				PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, false);
			}
			else
			{
				PropertyViewModel.SetPropertyVisibility(coordinateQualityProperties, false);
				PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesEastingNorthing, false);
				PropertyViewModel.SetPropertyVisibility(standardDeviationPropertiesNorthingEasting, false);
				PropertyViewModel.SetPropertyVisibility(coordinateQxxProperties, true);
			}
		}

		private string ValidateCode()
		{
			return CodeInfoViewModel.ValidateCode((ICodeContainer)ViewModel.Target.TechnicalPoint.AbstractPoint);
		}

		#endregion
	}
}
