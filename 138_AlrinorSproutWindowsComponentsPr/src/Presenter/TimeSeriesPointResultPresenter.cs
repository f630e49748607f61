/*
 * Builds and manages the property-grid rows for a time-series point result: the constraint flag,
 * per-axis standard deviation, average and RMS rows, and, when the result's statistics reference a
 * technical point, its coordinate rows plus many groups of position-quality rows.
 * GetPropertyDefinitions fetches every definition from the base presenter, keeps most of them in
 * fields and returns them in one list. Later calls reorder or hide those stored definitions:
 * UpdateCoordinateOrder swaps easting and northing to follow the project setting, and
 * UpdatePositionQualityDisplay shows the single quality group matching the selected quality kind
 * and coordinate system. Event handlers on the point's coordinate and quality display managers
 * keep the grid in step, and OnPresenterDetached unsubscribes them and clears the stored
 * definitions.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Telerik.Windows.Controls.Data.PropertyGrid;

	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Analysis;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Dom.Windows.Analysis;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.PropertyViewer;
	using Alrinor.Sprout.Windows.UserControls;


	/// <summary>
	/// Presents Data.ITimeSeriesPointResult objects in a property grid.
	/// </summary>
	internal sealed class TimeSeriesPointResultPresenter : EntityPresenter<ITimeSeriesPointResult>
	{
		/// <summary>
		/// The nine single statistic definitions are kept in fields only so UpdateCoordinateOrder
		/// can reorder their easting and northing rows after they have been added to the grid.
		/// </summary>
		private PropertyDefinition averageEastingProperty;
		private PropertyDefinition averageHeightProperty;
		private PropertyDefinition averageNorthingProperty;
		/// <summary>
		/// Holds the coordinate row groups and selectors for the technical point; stays null unless
		/// GetPropertyDefinitions found a VirtualTechnicalPointViewModel.
		/// </summary>
		private CoordinatePropertyDefinitions coordinateProperties;
		/// <summary>
		/// Each quality list holds one group of rows for a single coordinate system;
		/// UpdatePositionQualityDisplay toggles them per group.
		/// </summary>
		private List<PropertyDefinition> coordinateQualityLocalCartesianProperties;
		private List<PropertyDefinition> coordinateQualityLocalEllipsodialProperties;
		private List<PropertyDefinition> coordinateQualityLocalGridProperties;
		private List<PropertyDefinition> coordinateQualityWgs84CartesianProperties;
		private List<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties;
		private PropertyDefinition eastingProperty;
		private PropertyDefinition northingProperty;
		/// <summary>
		/// Non-null only after the technical-point branch of GetPropertyDefinitions has run, so
		/// several handlers test it to decide whether any quality rows exist.
		/// </summary>
		private PropertyDefinition positionQualityOutputSelector;
		private PropertyDefinition rootMeanSquareErrorEastingProperty;
		private PropertyDefinition rootMeanSquareErrorHeightProperty;
		private PropertyDefinition rootMeanSquareErrorNorthingProperty;
		private PropertyDefinition standardDeviationEastingProperty;
		private PropertyDefinition standardDeviationHeightProperty;
		private List<PropertyDefinition> standardDeviationLocalCartesianProperties;
		private List<PropertyDefinition> standardDeviationLocalEllipsoidalProperties;
		/// <summary>
		/// Two versions of the local grid standard deviation rows, one per coordinate order; at
		/// most one of them is ever made visible.
		/// </summary>
		private List<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing;
		private List<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting;
		private PropertyDefinition standardDeviationNorthingProperty;
		private List<PropertyDefinition> standardDeviationWgs84CartesianProperties;
		private List<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties;
		private List<PropertyDefinition> stochasticsLocalCartesianProperties;
		private List<PropertyDefinition> stochasticsLocalEllipsoidalProperties;
		private List<PropertyDefinition> stochasticsLocalGridProperties;
		private List<PropertyDefinition> stochasticsWgs84CartesianProperties;
		private List<PropertyDefinition> stochasticsWgs84EllipsoidalProperties;
		/// <summary>
		/// The technical point reached through the result's statistics; its display managers supply
		/// every event this presenter subscribes to.
		/// </summary>
		private VirtualTechnicalPointViewModel technicalPointViewModel;
		/// <summary>
		/// Set by GetPropertyDefinitions; null means the view model was of another type, and
		/// UpdateCoordinateOrder then does nothing.
		/// </summary>
		private TimeSeriesPointResultViewModel timeSeriesPointResultViewModel;

		/// <summary>
		/// Initializes a new instance of the TimeSeriesPointResultPresenter
		/// class.
		/// </summary>
		/// <param name="propertyViewModel">
		/// The view model for the property grid into which this presenter is to
		/// present <see cref="ITimeSeriesPointResult" /> objects.
		/// </param>
		public TimeSeriesPointResultPresenter(PropertyGridViewModel propertyViewModel)
			: base(propertyViewModel)
		{
		}

		/// <summary>
		/// Gets whether the supplied property grid item represents a
		/// <see cref="ITimeSeriesPointResult" /> object.
		/// </summary>
		/// <param name="item">
		/// The item for which to determine if this presenter can present its
		/// associated object.
		/// </param>
		/// <returns>
		/// Whether the supplied property grid item represents a
		/// <see cref="ITimeSeriesPointResult" /> object.
		/// </returns>
		public override bool CanPresentItem(PropertyGridItem item)
		{
			// Matches when the selected value is an instance of the presenter's Type, so
			// implementing and derived types also match; a null value gives false.
			return this.Type.IsInstanceOfType(item.SelectionItem.Value);
		}

		/// <summary>
		/// Gets a collection of <see cref="PropertyDefinition" />s that represent
		/// the properties of the observed objects. These will be added to the
		/// current property grid view model.
		/// </summary>
		/// <returns>
		/// Returns a collection of <see cref="PropertyDefinition" />s that
		/// represent the properties of the observed objects.
		/// </returns>
		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			// Starts empty so a view model of the wrong type yields an empty list instead of null.
			List<PropertyDefinition> result = new List<PropertyDefinition>();

			// Stores the cast view model in the field and tests it in one step; the field is then
			// reused by UpdateCoordinateOrder as its readiness check.
			if ((this.timeSeriesPointResultViewModel = this.ViewModel as TimeSeriesPointResultViewModel) == null)
			{
				return result;
			}

			// Rows are appended in display order: the constraint rows first, then the nine
			// statistics, then any coordinate and quality rows.
			result.AddRange(
				base.GetPropertyDefinitions("IsConstrained"));

			// Each of these definitions is kept separately rather than only added to the list,
			// because the coordinate order setting may later need to swap the easting and northing
			// rows.
			this.standardDeviationEastingProperty
				= base.GetPropertyDefinition(
				  "StandardDeviationEasting");

			this.standardDeviationNorthingProperty
				= base.GetPropertyDefinition(
				  "StandardDeviationNorthing");

			this.standardDeviationHeightProperty
				= base.GetPropertyDefinition(
				  "StandardDeviationHeight");

			this.averageEastingProperty
				= base.GetPropertyDefinition(
				  "AverageEasting");

			this.averageNorthingProperty
				= base.GetPropertyDefinition(
				  "AverageNorthing");

			this.averageHeightProperty
				= base.GetPropertyDefinition(
				  "AverageHeight");

			this.rootMeanSquareErrorEastingProperty
				= base.GetPropertyDefinition(
				  "RootMeanSquareErrorEasting");

			this.rootMeanSquareErrorNorthingProperty
				= base.GetPropertyDefinition(
				  "RootMeanSquareErrorNorthing");

			this.rootMeanSquareErrorHeightProperty
				= base.GetPropertyDefinition(
				  "RootMeanSquareErrorHeight");

			// Added in easting, northing, height order for each statistic; UpdateCoordinateOrder
			// corrects the easting/northing order afterwards when the project asks for northing
			// first.
			result.AddRange(
				new List<PropertyDefinition>
					{
						this.standardDeviationEastingProperty,
						this.standardDeviationNorthingProperty,
						this.standardDeviationHeightProperty,
						this.averageEastingProperty,
						this.averageNorthingProperty,
						this.averageHeightProperty,
						this.rootMeanSquareErrorEastingProperty,
						this.rootMeanSquareErrorNorthingProperty,
						this.rootMeanSquareErrorHeightProperty
				});

			// The rest of this related to coordinates and so will only work
			// for technical points.
			this.technicalPointViewModel
				= this.timeSeriesPointResultViewModel.Statistics?.Reference as VirtualTechnicalPointViewModel;

			// Null when Statistics is null or its Reference is not a
			// VirtualTechnicalPointViewModel; then the result holds only the constraint rows and
			// the nine statistics, and no events are subscribed.
			if (this.technicalPointViewModel != null)
			{
				// The geoid separation and ellipsoidal height rows go into the container here; the
				// other groups are assigned one by one below before the container is read.
				this.coordinateProperties =
				new CoordinatePropertyDefinitions
				{
					LocalGridGeoidSeparationProperty =
						base.GetPropertyDefinition("LocalGridGeoidSeparation"),

					LocalGridEllipsoidalHeightProperty =
						base.GetPropertyDefinition("LocalGridEllipsoidalHeight")
				};

				// Easting and northing go in fields as well as in the local grid group so
				// UpdateCoordinateOrder can swap them; height stays fixed in third place.
				this.eastingProperty =
					base.GetPropertyDefinition("LocalEasting");

				this.northingProperty =
					base.GetPropertyDefinition("LocalNorthing");

				this.coordinateProperties.LocalGridProperties =
					new List<PropertyDefinition>
						{
							this.eastingProperty,
							this.northingProperty,
							base.GetPropertyDefinition("LocalHeight")
						};

				this.coordinateProperties.LocalPositionSelector =
					base.GetPropertyDefinition("LocalPositionSelector");

				this.coordinateProperties.LocalGeodeticProperties =
					base.GetPropertyDefinitions("LocalGeodeticPosition");

				this.coordinateProperties.LocalCartesianProperties =
					base.GetPropertyDefinitions("LocalCartesianPosition");

				this.coordinateProperties.WGS84PositionSelector =
					base.GetPropertyDefinition("WGS84PositionSelector");

				this.coordinateProperties.WGS84GeodeticProperties =
					base.GetPropertyDefinitions("WGS84GeodeticPosition");

				this.coordinateProperties.WGS84CartesianProperties =
					base.GetPropertyDefinitions("WGS84CartesianPosition");

				// Must follow every group assignment above, since it reads the container's groups
				// to build the rows added to the result.
				result.AddRange(this.coordinateProperties.AllOrderedProperties);

				// Listen for changes to coordinate display settings and order the local 
				//  and WGS84 coordinates appropriately.
				this.TrackCoordinateDisplayChanges(this.technicalPointViewModel, this.coordinateProperties);

				// Saving the selector here also switches on the quality handling, because
				// OnLocalDisplayChanged, OnWgs84DisplayChanged and UpdatePositionQualityDisplay
				// all return early while it is null.
				this.positionQualityOutputSelector = base.GetPropertyDefinition("ActiveQualityResult");
				result.Add(this.positionQualityOutputSelector);
				result.Add(base.GetPropertyDefinition("ActiveCoordinateQuality"));

				// Each quality group is fetched by one grouping name; they are kept in fields
				// because their visibility changes whenever the selected quality kind or
				// coordinate system changes.
				this.standardDeviationLocalGridPropertiesNorthingEasting =
					base.GetPropertyDefinitions("StandardDeviationNorthingEastingLocalGridPosition");

				this.standardDeviationLocalGridPropertiesEastingNorthing =
					base.GetPropertyDefinitions("StandardDeviationEastingNorthingLocalGridPosition");

				this.coordinateQualityLocalGridProperties =
					base.GetPropertyDefinitions("CoordinateQualityLocalGridPosition");

				this.stochasticsLocalGridProperties =
					base.GetPropertyDefinitions("LocalGridStochastics");

				this.standardDeviationLocalCartesianProperties =
					base.GetPropertyDefinitions("StandardDeviationLocalCartesianPosition");

				this.coordinateQualityLocalCartesianProperties =
					base.GetPropertyDefinitions("CoordinateQualityLocal3DPosition");

				this.stochasticsLocalCartesianProperties =
					base.GetPropertyDefinitions("LocalCartesianStochastics");

				this.standardDeviationLocalEllipsoidalProperties =
					base.GetPropertyDefinitions("StandardDeviationLocalGeodeticPosition");

				this.coordinateQualityLocalEllipsodialProperties =
					base.GetPropertyDefinitions("CoordinateQualityLocalGeodeticPosition");

				this.stochasticsLocalEllipsoidalProperties =
					base.GetPropertyDefinitions("LocalGeodeticStochastics");

				this.standardDeviationWgs84CartesianProperties =
					base.GetPropertyDefinitions("StandardDeviationWGS84CartesianPosition");

				this.coordinateQualityWgs84CartesianProperties =
					base.GetPropertyDefinitions("CoordinateQualityWGS84Cartesian3DPosition");

				this.stochasticsWgs84CartesianProperties =
					base.GetPropertyDefinitions("WGS84CartesianStochastics");

				this.standardDeviationWgs84EllipsoidalProperties =
					base.GetPropertyDefinitions("StandardDeviationWgs84GeodeticPosition");

				this.coordinateQualityWgs84EllipsodialProperties =
					base.GetPropertyDefinitions("CoordinateQualityWGS84GeodeticPosition");

				this.stochasticsWgs84EllipsoidalProperties =
					base.GetPropertyDefinitions("WGS84GeodeticStochastics");

				// Every quality group is added to the grid whatever is currently selected;
				// UpdatePositionQualityDisplay then hides all but the matching one.
				result.AddRange(this.standardDeviationLocalGridPropertiesNorthingEasting);
				result.AddRange(this.standardDeviationLocalGridPropertiesEastingNorthing);
				result.AddRange(this.standardDeviationLocalCartesianProperties);
				result.AddRange(this.standardDeviationLocalEllipsoidalProperties);
				result.AddRange(this.standardDeviationWgs84EllipsoidalProperties);
				result.AddRange(this.standardDeviationWgs84CartesianProperties);
				result.AddRange(this.coordinateQualityLocalGridProperties);
				result.AddRange(this.coordinateQualityLocalCartesianProperties);
				result.AddRange(this.coordinateQualityLocalEllipsodialProperties);
				result.AddRange(this.coordinateQualityWgs84EllipsodialProperties);
				result.AddRange(this.coordinateQualityWgs84CartesianProperties);
				result.AddRange(this.stochasticsLocalGridProperties);
				result.AddRange(this.stochasticsLocalEllipsoidalProperties);
				result.AddRange(this.stochasticsLocalCartesianProperties);
				result.AddRange(this.stochasticsWgs84EllipsoidalProperties);
				result.AddRange(this.stochasticsWgs84CartesianProperties);

				// Handlers are attached before the kinds list is rebuilt, so a change event raised
				// by the new selection already reaches UpdatePositionQualityDisplay; the explicit
				// call afterwards sets visibility whether or not an event fired.
				this.RegisterQualityDisplayManagerEvents();
				this.UpdateCoordinateQualityDisplayKinds();
				this.UpdatePositionQualityDisplay();

				// When the local or WGS84 coordinate display changes, the handlers move the
				// quality selection to the matching coordinate system.
				this.technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged +=
					this.OnLocalDisplayChanged;

				this.technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged +=
					this.OnWgs84DisplayChanged;
			}

			return result;
		}

		/// <summary>
		/// Performed when the parent view model's ObservePresenter method is
		/// called. This method will not be called if the presenter could not be
		/// attached. Use this method to register for events associated with the
		/// object being observed.
		/// </summary>
		protected override void OnPresenterAttached()
		{
			// Reapplies the project's coordinate order each time the presenter is attached, using
			// the stored definitions.
			base.OnPresenterAttached();

			this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);

			// Coordinate rows exist only for technical points, so the ordinate visibility refresh
			// is skipped when either field is still null.
			if (this.technicalPointViewModel != null && this.coordinateProperties != null)
			{
				this.RefreshOrdinateVisibility(this.technicalPointViewModel, this.coordinateProperties);
			}
		}

		/// <summary>
		/// Performed when the parent view model's ObserveNoObject method is
		/// called. This method will not be called if the presenter was not
		/// attached. Use this method to free resources that should not be held.
		/// </summary>
		protected override void OnPresenterDetached()
		{
			base.OnPresenterDetached();

			// Undoes the four subscriptions made in GetPropertyDefinitions; all are tied to the
			// same technicalPointViewModel, so one null check covers them.
			if (this.technicalPointViewModel != null)
			{
				this.technicalPointViewModel.CoordinateDisplayManager.LocalDisplayChanged -=
					this.OnLocalDisplayChanged;

				this.technicalPointViewModel.CoordinateDisplayManager.WGS84DisplayChanged -=
					this.OnWgs84DisplayChanged;

				this.UnregisterQualityDisplayManagerEvents();
			}

			// Clearing the definitions releases the grid rows, and clearing
			// positionQualityOutputSelector turns the display handlers and
			// UpdatePositionQualityDisplay into no-ops until the next GetPropertyDefinitions.
			this.standardDeviationEastingProperty = null;
			this.standardDeviationNorthingProperty = null;
			this.standardDeviationHeightProperty = null;

			this.averageEastingProperty = null;
			this.averageNorthingProperty = null;
			this.averageHeightProperty = null;

			this.rootMeanSquareErrorEastingProperty = null;
			this.rootMeanSquareErrorNorthingProperty = null;
			this.rootMeanSquareErrorHeightProperty = null;

			this.standardDeviationLocalGridPropertiesNorthingEasting = null;
			this.standardDeviationLocalGridPropertiesEastingNorthing = null;
			this.coordinateQualityLocalGridProperties = null;
			this.stochasticsLocalGridProperties = null;

			this.standardDeviationLocalCartesianProperties = null;
			this.coordinateQualityLocalCartesianProperties = null;
			this.stochasticsLocalCartesianProperties = null;

			this.standardDeviationLocalEllipsoidalProperties = null;
			this.coordinateQualityLocalEllipsodialProperties = null;
			this.stochasticsLocalEllipsoidalProperties = null;

			this.standardDeviationWgs84CartesianProperties = null;
			this.coordinateQualityWgs84CartesianProperties = null;
			this.stochasticsWgs84CartesianProperties = null;

			this.standardDeviationWgs84EllipsoidalProperties = null;
			this.coordinateQualityWgs84EllipsodialProperties = null;
			this.stochasticsWgs84EllipsoidalProperties = null;

			this.coordinateProperties = null;

			this.eastingProperty = null;
			this.northingProperty = null;

			this.positionQualityOutputSelector = null;
		}

		/// <summary>
		/// Performed when the settings for the parent project change.
		/// </summary>
		protected override void OnProjectSettingsChanged()
		{
			// A settings change can flip the coordinate order, so the easting and northing rows
			// are reordered again.
			base.OnProjectSettingsChanged();
			this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);
		}

		/// <summary>
		/// Called when the value of the active coordinate quality kind changes.
		/// </summary>
		/// <param name="sender">
		/// The object raising the event.
		/// </param>
		/// <param name="e">
		/// Event data.
		/// </param>
		private void OnCoordinateQualityKindChanged(object sender, EventArgs e)
		{
			// A new coordinate system choice changes which quality group should be visible.
			this.UpdatePositionQualityDisplay();
		}

		/// <summary>
		/// Passes the active local display kind to the quality display manager so the quality rows
		/// follow the local coordinate system chosen in the grid; does nothing when no quality
		/// selector was created.
		/// </summary>
		private void OnLocalDisplayChanged(
			object sender,
			EventArgs e)
		{
			if (this.positionQualityOutputSelector != null)
			{
				((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager.SelectCoordinateQuality(
					this.technicalPointViewModel.CoordinateDisplayManager.ActiveLocalPositionDisplayKind);
			}
		}

		/// <summary>
		/// Called when the value of an active quality kind changes.
		/// </summary>
		/// <param name="sender">
		/// The object raising the event.
		/// </param>
		/// <param name="e">
		/// Event data.
		/// </param>
		private void OnQualityKindChanged(object sender, EventArgs e)
		{
			// A new quality kind (standard deviation, coordinate quality or stochastics) changes
			// which group family is visible.
			this.UpdatePositionQualityDisplay();
		}

		/// <summary>
		/// Does the same as OnLocalDisplayChanged for the WGS84 display, passing the active WGS84
		/// display kind.
		/// </summary>
		private void OnWgs84DisplayChanged(
			object sender,
			EventArgs e)
		{
			if (this.positionQualityOutputSelector != null)
			{
				((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager.SelectCoordinateQuality(
					this.technicalPointViewModel.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind);
			}
		}

		/// <summary>
		/// Subscribes to the events of the technical point's quality display
		/// manager.
		/// </summary>
		private void RegisterQualityDisplayManagerEvents()
		{
			// Position is cast to PositionViewModel to reach its QualityDisplayManager;
			// UnregisterQualityDisplayManagerEvents must reach the same manager to detach these
			// handlers.
			QualityDisplayManager qualityDisplayManager =
				((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager;
			
			qualityDisplayManager.CoordinateQualityKindChanged +=
				this.OnCoordinateQualityKindChanged;
			
			qualityDisplayManager.QualityKindChanged +=
				this.OnQualityKindChanged;
		}

		/// <summary>
		/// Unsubscribes from the events of the technical point's quality
		/// display manager.
		/// </summary>
		private void UnregisterQualityDisplayManagerEvents()
		{
			QualityDisplayManager qualityDisplayManager =
				((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager;
		
			qualityDisplayManager.CoordinateQualityKindChanged -= 
				this.OnCoordinateQualityKindChanged;
			
			qualityDisplayManager.QualityKindChanged -=
				this.OnQualityKindChanged;
		}

		/// <summary>
		/// Calls EnsurePropertyOrder with each easting/northing pair, first argument in the wanted
		/// leading place. Example: with EastingNorthing, the pair order is easting then northing
		/// for the local position, average, standard deviation and RMS rows.
		/// </summary>
		private void UpdateCoordinateOrder(IProjectSettings settings)
		{
			// Null when GetPropertyDefinitions found another view model type or has not run yet,
			// leaving no statistic rows to order.
			if (this.timeSeriesPointResultViewModel == null)
			{
				return;
			}

			switch (settings.CoordinateSystemSettings.CoordinateOrder)
			{
				case CoordinateOrder.EastingNorthing:
					EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
					EnsurePropertyOrder(this.averageEastingProperty, this.averageNorthingProperty);
					EnsurePropertyOrder(this.standardDeviationEastingProperty, this.standardDeviationNorthingProperty);
					EnsurePropertyOrder(this.rootMeanSquareErrorEastingProperty, this.rootMeanSquareErrorNorthingProperty);

					break;

				// Every other CoordinateOrder value puts northing first for all four pairs.
				default:
					EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
					EnsurePropertyOrder(this.averageNorthingProperty, this.averageEastingProperty);
					EnsurePropertyOrder(this.standardDeviationNorthingProperty, this.standardDeviationEastingProperty);
					EnsurePropertyOrder(this.rootMeanSquareErrorNorthingProperty, this.rootMeanSquareErrorEastingProperty);

					break;
			}
		}

		/// <summary>
		/// Updates the coordinate quality kinds that can be selected, according
		/// to the coordinate systems shown in the project.
		/// </summary>
		private void UpdateCoordinateQualityDisplayKinds()
		{
			// Rebuilds the list of coordinate systems the user can choose quality for, from the
			// project's visibility settings, then resets the selection.
			PositionViewModel positionViewModel = (PositionViewModel)this.technicalPointViewModel.Position;

			Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings projectSettings = this.ActiveProject.ProjectSettings.Current;

			// All edits to CoordinateQualityDisplayKinds pass through the appender, which is
			// disposed when the block ends.
			using (var weakCollection = new BindableCollectionAppender<Alrinor.Sprout.ComponentModel.ViewModels.EnumValue>(positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds))
			{
				// Clearing first lets the method run again without duplicating entries.
				weakCollection.Clear();

				// the local grid is always available
				weakCollection.Add(new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));

				// Entries are added in a fixed order (local grid, local geodetic, local cartesian,
				// WGS84 geodetic, WGS84 cartesian), each optional system only when its Show
				// setting is true.
				if (projectSettings.CoordinateSystemSettings.ShowLocalGeodetic)
				{
					weakCollection.Add(new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
				}

				if (projectSettings.CoordinateSystemSettings.ShowLocalCartesian)
				{
					weakCollection.Add(new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
				}

				if (projectSettings.CoordinateSystemSettings.ShowWGS84Geodetic)
				{
					weakCollection.Add(new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));
				}

				if (projectSettings.CoordinateSystemSettings.ShowWGS84Cartesian)
				{
					weakCollection.Add(new Alrinor.Sprout.ComponentModel.ViewModels.EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian));
				}
			}

			// the output selector is only needed when there is a choice to make
			this.PropertyViewModel.SetPropertyVisibility(
				this.positionQualityOutputSelector,
				positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds.Count != 1);

			// The selection is only reset when the quality selector exists.
			if (this.positionQualityOutputSelector == null)
			{
				return;
			}

			// Local grid is always added first, so First() always selects LocalGrid after a
			// rebuild.
			positionViewModel.QualityDisplayManager.SelectedCoordinateQualityDisplayKind =
				positionViewModel.QualityDisplayManager.CoordinateQualityDisplayKinds.First();
		}

		/// <summary>
		/// Shows only the quality properties that match the selected quality
		/// kind and coordinate quality kind, and hides all others.
		/// </summary>
		private void UpdatePositionQualityDisplay()
		{
			// Nothing to show or hide when no technical point or quality selector was set up.
			if (this.positionQualityOutputSelector == null || this.technicalPointViewModel == null)
			{
				return;
			}

			PositionViewModel positionViewModel =
				(PositionViewModel)this.technicalPointViewModel.Position;

			// Both selections are stored as enum values wrapped in objects and are cast back to
			// their enum types.
			QualityDisplayManager.QualityDisplayKind qualityKind =
				(QualityDisplayManager.QualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedQualityKind.Value;

			QualityDisplayManager.CoordinateQualityDisplayKind coordinateQualityDisplayKind =
				(QualityDisplayManager.CoordinateQualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;

			bool showStandardDeviation = qualityKind == QualityDisplayManager.QualityDisplayKind.StandardDeviation;
			bool showCoordinateQuality = qualityKind == QualityDisplayManager.QualityDisplayKind.CoordinateQuality;
			bool showStochastics = qualityKind == QualityDisplayManager.QualityDisplayKind.Quality;

			// Any other quality kind returns before visibility is touched, so the previous
			// visibility stays in place.
			if (!showStandardDeviation && !showCoordinateQuality && !showStochastics)
			{
				return;
			}

			bool localGrid = coordinateQualityDisplayKind == QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid;
			bool localCartesian = coordinateQualityDisplayKind == QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian;
			bool localGeodetic = coordinateQualityDisplayKind == QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic;
			bool wgs84Cartesian = coordinateQualityDisplayKind == QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian;
			bool wgs84Geodetic = coordinateQualityDisplayKind == QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic;

			// Likewise an unknown coordinate system keeps the current visibility unchanged.
			if (!localGrid && !localCartesian && !localGeodetic && !wgs84Cartesian && !wgs84Geodetic)
			{
				return;
			}

			// the local grid standard deviations follow the project's coordinate order
			bool showEastingNorthing = false;
			bool showNorthingEasting = false;

			// Example: StandardDeviation with LocalGrid under EastingNorthing gives
			// showEastingNorthing true and showNorthingEasting false; any other quality kind or
			// coordinate system leaves both false, hiding both local grid standard deviation
			// groups.
			if (showStandardDeviation && localGrid)
			{
				showEastingNorthing =
					this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing;
				showNorthingEasting = !showEastingNorthing;
			}

			// Every group receives one visibility call, and exactly one quality flag and one
			// coordinate flag are true, so at most one group is visible. Example:
			// CoordinateQuality with WGS84Geodetic shows only
			// coordinateQualityWgs84EllipsodialProperties.
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, showNorthingEasting);
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, showEastingNorthing);
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationLocalCartesianProperties, showStandardDeviation && localCartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationLocalEllipsoidalProperties, showStandardDeviation && localGeodetic);
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationWgs84CartesianProperties, showStandardDeviation && wgs84Cartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationWgs84EllipsoidalProperties, showStandardDeviation && wgs84Geodetic);

			this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityLocalGridProperties, showCoordinateQuality && localGrid);
			this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityLocalCartesianProperties, showCoordinateQuality && localCartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityLocalEllipsodialProperties, showCoordinateQuality && localGeodetic);
			this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityWgs84CartesianProperties, showCoordinateQuality && wgs84Cartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityWgs84EllipsodialProperties, showCoordinateQuality && wgs84Geodetic);

			// The Quality kind maps to the stochastics groups.
			this.PropertyViewModel.SetPropertyVisibility(this.stochasticsLocalGridProperties, showStochastics && localGrid);
			this.PropertyViewModel.SetPropertyVisibility(this.stochasticsLocalCartesianProperties, showStochastics && localCartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.stochasticsLocalEllipsoidalProperties, showStochastics && localGeodetic);
			this.PropertyViewModel.SetPropertyVisibility(this.stochasticsWgs84CartesianProperties, showStochastics && wgs84Cartesian);
			this.PropertyViewModel.SetPropertyVisibility(this.stochasticsWgs84EllipsoidalProperties, showStochastics && wgs84Geodetic);
		}
	}
}
