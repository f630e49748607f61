using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
	public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
	{
		protected override void OnActivate()
		{
			base.OnActivate();
			ValidationContext.ClearValidationsOfRoot(this);

			ProjectPointPickerViewModelSourceA.Activate(null, false);
			ProjectPointPickerViewModelSourceB.Activate(null, false);

			SelectedTransformationMethod = TransformationWizardContext.TransformationSettings.TransformationMethod;
			ProjectPointPickerViewModelSourceA.CoordinateSystemType = CoordinateSystemType.WGS84Ellipsoidal;

			// System B stays ellipsoidal only when both the method is the default value and the
			// projection is the same instance as EmptyProjection. Any other combination treats B
			// as a local grid.
			if (selectedTransformationMethod == default(TransformationMethod) &&
				ReferenceEquals(TransformationWizardContext.EmptyProjection,
					TransformationWizardContext.TransformationSettings.SelectedProjection))
			{
				ProjectPointPickerViewModelSourceB.CoordinateSystemType = CoordinateSystemType.WGS84Ellipsoidal;
				ProjectPointPickerViewModelSourceB.DestinationEllipsoidName =
					string.Format(Resources.Wizard_Transformation_Source_SystemB_EllipsoidName,
						TransformationWizardContext.TransformationSettings.SelectedEllipsoid.Name);
			}
			else
			{
				ProjectPointPickerViewModelSourceB.CoordinateSystemType = CoordinateSystemType.LocalGrid;
				ProjectPointPickerViewModelSourceB.DestinationEllipsoidName = string.Empty;
			}

			ProjectPointPickerViewModelSourceA.TransformationMethod = selectedTransformationMethod;
			ProjectPointPickerViewModelSourceB.TransformationMethod = selectedTransformationMethod;

			SelectedHeightKind =
				((TransformationViewModel)TransformationWizardContext.TransformationViewModel).HeightKind;
			ProjectPointPickerViewModelSourceB.HeightKind = selectedHeightKind;

			// Each "Empty" placeholder from the context is passed on as null, so the picker never
			// receives a sentinel object.
			if (TransformationWizardContext.TransformationSettings != null)
			{
				var geoidModel = (IGeoidModel)TransformationWizardContext.TransformationSettings.SelectedGeoidModel;
				if (Equals(geoidModel, TransformationWizardContext.EmptyGeoidModel))
					geoidModel = null;
				ProjectPointPickerViewModelSourceB.TransformationVerticalDatum = geoidModel;

				var ellipsoid = TransformationWizardContext.TransformationSettings.SelectedEllipsoid;
				if (Equals(ellipsoid, TransformationWizardContext.EmptyEllipsoid))
					ellipsoid = null;
				ProjectPointPickerViewModelSourceB.Ellipsoid = ellipsoid;

				var projection = (IProjection)TransformationWizardContext.TransformationSettings.SelectedProjection;
				if (Equals(projection, TransformationWizardContext.EmptyProjection))
					projection = null;
				ProjectPointPickerViewModelSourceB.Projection = projection;

				var cscsModel = (ICscsModel)TransformationWizardContext.TransformationSettings.SelectedCscsModel;
				// hasCartesianShiftsCscsModel is only set when a real model is present. With the
				// empty model, it keeps the value from the previous activation.
				if (!object.Equals(cscsModel, TransformationWizardContext.EmptyCscsModel))
					hasCartesianShiftsCscsModel = cscsModel.ModelKind == CscsModelKind.CartesianShifts;
			}

			// These handlers are removed again in OnDeactivate. The pair keeps the subscription
			// count balanced when the page is activated more than once.
			ProjectPointPickerViewModelSourceA.PropertyChanged += OnPropertyChanged;
			ProjectPointPickerViewModelSourceB.PropertyChanged += OnPropertyChanged;

			// Update control point pairs
			transformationViewModel =
				(TransformationViewModel)TransformationWizardContext.TransformationViewModel;

			if (transformationViewModel != null)
			{
				// synchronise transformationViewModel with wizard
				if (transformationViewModel.ControlPointPairs == null)
					transformationViewModel.ControlPointPairs = new List<IControlPointPair>();
				controlPointPairs = transformationViewModel.ControlPointPairs;

				// The appender wraps the grid collection, and all the clears and adds below go
				// through it. After a clear, the rows are rebuilt from the pairs that are
				// ControlPointPairViewModel; pairs of any other type get no row.
				using (var pGridViewModels = new BindableCollectionAppender<ControlPointPairGridViewModel>(ControlPointPairGridViewModels))
				{
					pGridViewModels.Clear();

					// create new grid view models
					foreach (var controlPointPair in controlPointPairs)
					{
						var controlPointPairViewModel = controlPointPair as ControlPointPairViewModel;
						if (controlPointPairViewModel != null)
						{
							var controlPointPairGridViewModel = new ControlPointPairGridViewModel(ViewModelContext,
								controlPointPairViewModel, string.Empty);
							// The geodetic height type hides the value ElevationKind.Height and
							// shows every other value.
#if OTHER_DOMAIN_VERSION
							controlPointPairGridViewModel.GeodeticHeightType.DisplayPredicate =
								objectValue => !(objectValue is ElevationKind etKind &&
												   etKind == ElevationKind.Height);
#endif

							controlPointPairGridViewModel.PropertyChanged += OnControlPointUsageChanged;
							pGridViewModels.Add(controlPointPairGridViewModel);
						}
					}
				}
			}

			// Determination is only attempted with at least one pair. With none,
			// isValidTransformationDetermination keeps its previous value.
			if (controlPointPairs.Count > 0)
				isValidTransformationDetermination = TryDetermineTransformation();

			TransformationWizardContext.UpdateInfo(GetDetails());

			CoordinateOrder? coordinateOrder = null;
			var settingGovernor = ViewModelContext.DocumentContext.CoordinateSystemSettings;
			if (settingGovernor != null)
			{
				var coordinateSystemSettings = settingGovernor.Current;
				if (coordinateSystemSettings != null)
					coordinateOrder = coordinateSystemSettings.CoordinateOrder;
			}

			// A missing settings governor or missing current settings gives the default
			// CoordinateOrder. If that default, or any other order, is neither of the two cases
			// below, the residual headers keep their earlier text.
			var order = coordinateOrder.GetValueOrDefault();
			if (order == CoordinateOrder.EastingNorthing)
			{
				DestinationResidualFirstHeader = Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting;
				DestinationResidualSecondHeader = Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing;
			}
			else if (order == CoordinateOrder.NorthingEasting)
			{
				DestinationResidualFirstHeader = Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing;
				DestinationResidualSecondHeader = Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting;
			}
		}

		/// <summary>
		/// Stores the ticked points of both pickers in the wizard context, after unhooking the
		/// picker handlers so that deactivation raises no further events here.
		/// </summary>
		protected override void OnDeactivate(bool close)
		{
			ProjectPointPickerViewModelSourceA.PropertyChanged -= OnPropertyChanged;
			ProjectPointPickerViewModelSourceB.PropertyChanged -= OnPropertyChanged;
			ProjectPointPickerViewModelSourceA.Deactivate();
			ProjectPointPickerViewModelSourceB.Deactivate();
			// Only picker A's tree is checked for children, yet both point sets are read inside
			// this block. When A has no points, neither set is written, and the context keeps
			// whatever it held before.
			if (ProjectPointPickerViewModelSourceA.PointsNode?.Children.Count > 0)
			{
				// A node counts only when IsChecked is exactly true. Nodes without an
				// ExtendedTechnicalPointGridViewModel are dropped. Points are ordered by name, and
				// IdentifyableComparer collapses duplicates, so a point reached through more than
				// one node is kept once.
				TransformationWizardContext.WGS84TechnicalPoints =
					ProjectPointPickerViewModelSourceA.PointsNode.SelfAndDescendants()
						.Where(node => node.IsChecked == true).Select(node => node.ValueViewModel as ExtendedTechnicalPointGridViewModel)
						.WhereNotNull().OrderBy(tpvm => tpvm.Name).ToHashSet(IdentifyableComparer.Instance).OfType<ExtendedTechnicalPointGridViewModel>();

				TransformationWizardContext.LocalTechnicalPoints =
					ProjectPointPickerViewModelSourceB.PointsNode.SelfAndDescendants().Where(node => node.IsChecked == true)
						.Select(node => node.ValueViewModel as ExtendedTechnicalPointGridViewModel).WhereNotNull()
						.OrderBy(tpvm => tpvm.Name).ToHashSet(IdentifyableComparer.Instance)
						.OfType<ExtendedTechnicalPointGridViewModel>();
			}
			base.OnDeactivate(close);
		}
	}
}
