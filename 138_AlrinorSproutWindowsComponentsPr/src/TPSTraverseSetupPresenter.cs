/*
 * Shows a TPS traverse setup in a property grid and turns grid edits into a modify operation.
 * GetPropertyDefinitions builds the rows from the setup's instrument setup, backsight and
 * foresight. It keeps the easting, northing, geoid separation and ellipsoidal height definitions
 * in fields. OnPresenterAttached and OnProjectSettingsChanged use those fields to show or hide the
 * height rows and to order easting and northing from the current coordinate system settings.
 * CreateOperation commits pending grid edits, then pairs the original and edited instrument
 * setups.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed class TPSTraverseSetupPresenter : EntityPresenter<ITPSTraverseSetup>
	{
		public TPSTraverseSetupPresenter(PropertyGridViewModel propertyViewModel)
			: base(propertyViewModel)
		{
		}

		#region IPropertiesPresenter

		public override Operation CreateOperation()
		{
			var viewModel = (ISproutDomainViewModel)ViewModel;
			// Commit runs before the instrument setups are read, so the boxed copy read on the
			// next lines reflects the committed edits.
			viewModel.Commit();
			var instrumentSetup = ((ITPSTraverseSetup)viewModel.OriginalObject).InstrumentSetup;
			var capturedInstrumentSetup = ((ITPSTraverseSetup)viewModel.BoxedObject).InstrumentSetup;
			// The original instrument setup is passed first and the edited boxed copy second.
			return Operation.Factory.NewModifyOperation((Alrinor.Sprout.Model.IEntity)instrumentSetup, (Alrinor.Sprout.Model.IEntity)capturedInstrumentSetup);
		}

		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			// These are category indices for the backsight and foresight flyouts. Both shift up by
			// one when the applied horizontal distance scale row is added. For example, a scale of
			// 1.0002 moves them from 3 and 4 to 4 and 5.
			var appliedPropertiesCategory = 3;
			var newPropertiesCategory = 4;
			var setup = (TPSTraverseSetupViewModel)ViewModel;
			var defs = new List<PropertyDefinition>();

			var instrumentSetup = setup.InstrumentSetup;

			if (instrumentSetup != null)
			{
				defs.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.InstrumentSetup));
				var coordinateDefs = GetPropertyDefinitions(PropertyDefinitionKeys.CoordinateSystem);
				// The coordinate group's first definition is taken as easting and the second as
				// northing; UpdateCoordinateOrder later reorders them through these fields.
				eastingProperty = coordinateDefs[0];
				northingProperty = coordinateDefs[1];
				defs.AddRange(coordinateDefs);
				geoidSeparationProperty = GetPropertyDefinition(PropertyDefinitionKeys.GeoidSeparation);
				ellipsoidalHeightProperty = GetPropertyDefinition(PropertyDefinitionKeys.EllipsoidalHeight);
				defs.Add(ellipsoidalHeightProperty);
				defs.Add(geoidSeparationProperty);
				defs.Add(GetPropertyDefinition(PropertyDefinitionKeys.BackAngleType));

				if (instrumentSetup.SetupApplication != null)
				{
					defs.Add(GetPropertyDefinition(PropertyDefinitionKeys.SetupMethod));
					// Every setup method except DOT gets the uses-last-point row.
					if (instrumentSetup.SetupApplication.SetupMethod != TPSSetupMethod.DOT)
					{
						defs.Add(GetPropertyDefinition(PropertyDefinitionKeys.SetupUsesLastPoint));
					}

					// A north declination row appears only for these three methods, and only when
					// the azimuth source is NorthDeclination.
					if (instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.OrientationAzimuth || instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.OneBackSight || instrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.TwoBackSights)
					{
						if (instrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.NorthDeclination)
						{
							defs.Add(GetPropertyDefinition(PropertyDefinitionKeys.NorthDeclination));
						}
					}

					// The scale row is added only when the scale is not within MathPrecision of 1.
					// A scale of exactly 1 therefore adds no row and leaves the category indices
					// unchanged.
					if (!MathPrecision.AlmostEqual(instrumentSetup.AppliedHorizontalDistanceScale, 1))
					{
						defs.Add(GetPropertyDefinition(PropertyDefinitionKeys.AppliedHorizontalDistanceScale));
						appliedPropertiesCategory++;
						newPropertiesCategory++;
					}
				}
			}

			var backsight = setup.Backsight;
			if (backsight != null)
			{
				defs.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.BackSight));
				// A flyout is registered only when the backsight implements
				// ITPSReducedMeasurement; other backsights get only the plain rows.
				if (backsight as ITPSReducedMeasurement != null)
				{
					var flyoutViewModel = new ReducedMeasurementFlyoutViewModel(backsight as ITPSReducedMeasurement, DocumentContext);
					var flyout = new EnhancedFlyout
					{
						Title = Properties.Resources.FlyoutTitle_ReducedMeasurement,
					};

					RegisterCategoryFlyout(PropertyDefinitionKeys.BackSight, flyout, flyoutViewModel, appliedPropertiesCategory);
				}
			}

			var foresight = setup.Foresight;

			if (foresight != null)
			{
				defs.AddRange(GetPropertyDefinitions(PropertyDefinitionKeys.ForeSight));
				if (foresight as ITPSReducedMeasurement != null)
				{
					var flyoutViewModel = new ReducedMeasurementFlyoutViewModel(foresight as ITPSReducedMeasurement, DocumentContext);
					var flyout = new EnhancedFlyout
					{
						Title = Properties.Resources.FlyoutTitle_ReducedMeasurement,
					};

					// The foresight flyout uses newPropertiesCategory, which stays one above the
					// backsight's index.
					RegisterCategoryFlyout(PropertyDefinitionKeys.BackSight, flyout, flyoutViewModel, newPropertiesCategory);
				}
			}

			return defs;
		}

		#region EntityPresenter Overrides

		protected override void OnPresenterAttached()
		{
			base.OnPresenterAttached();
			RefreshCoordinateProperties(DocumentContext.CoordinateSystemSettings.Current);
			UpdateCoordinateOrder(DocumentContext.CoordinateSystemSettings.Current);
		}

		protected override void OnProjectSettingsChanged()
		{
			// The settings are read once before the base call, and that same object is passed to
			// both helpers.
			var currentCoordinateSystemSettings = DocumentContext.CoordinateSystemSettings.Current;
			base.OnProjectSettingsChanged();
			RefreshCoordinateProperties(currentCoordinateSystemSettings);
			UpdateCoordinateOrder(currentCoordinateSystemSettings);
		}

		#endregion

		#endregion

		#region privates

		private void RefreshCoordinateProperties(ICoordinateSystemSettings settings)
		{
			// Only the Geodetic display shows geoid separation and ellipsoidal height; every other
			// display hides both.
			if (settings.CoordinateDisplay == CoordinateDisplay.Geodetic)
			{
				PropertyViewModel.SetVisibility(geoidSeparationProperty, true);
				PropertyViewModel.SetVisibility(ellipsoidalHeightProperty, true);
			}
			else
			{
				PropertyViewModel.SetVisibility(geoidSeparationProperty, false);
				PropertyViewModel.SetVisibility(ellipsoidalHeightProperty, false);
			}
		}

		private void UpdateCoordinateOrder(ICoordinateSystemSettings settings)
		{
			// The YX order puts easting before northing; any other order puts northing first.
			if (settings.CoordinateOrder == CoordinateOrder.YX)
			{
				EnsurePropertyOrder(eastingProperty, northingProperty);
				return;
			}

			EnsurePropertyOrder(northingProperty, eastingProperty);
		}

		#endregion

		/// <summary>
		/// These fields are set by GetPropertyDefinitions only when the instrument setup is not
		/// null; the refresh helpers read them.
		/// </summary>
		private PropertyDefinition eastingProperty;
		private PropertyDefinition northingProperty;
		private PropertyDefinition geoidSeparationProperty;
		private PropertyDefinition ellipsoidalHeightProperty;
	}
}
