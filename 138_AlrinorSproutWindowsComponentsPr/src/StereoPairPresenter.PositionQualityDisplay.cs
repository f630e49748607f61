/*
 * Makes exactly one block of position-quality properties visible in the stereo pair's property
 * grid for each recognised pair of selections, both read from the technical point's position view
 * model. UpdatePositionQualityDisplay reads the selected quality kind (standard deviation,
 * coordinate quality or quality) and the selected coordinate frame (local grid, local Cartesian,
 * local geodetic, WGS84 Cartesian or WGS84 geodetic). It then walks a nested switch whose fifteen
 * leaf cases each pass all sixteen visibility-controlled property fields to
 * PropertyViewModel.SetVisibility. Every leaf writes every field, so the outcome depends only on
 * the two current selections and, in one case, the document's coordinate order, never on what was
 * shown before.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	using Caliburn.Micro;
	using static Extensions;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Dom.Imaging.Applications;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Media;
	using Telerik.Windows.Controls.Data.PropertyGrid;

	internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
	{
		#region Implementation of Methods

		#region Method: UpdatePositionQualityDisplay

		/// <summary>
		/// Shows one of sixteen property groups and hides the other fifteen. The group is picked
		/// from the quality kind and coordinate frame currently selected on the position's
		/// QualityDisplayManager. Nothing here observes those selections or the coordinate order.
		/// The display therefore matches them only after this method runs again following a change.
		/// </summary>
		private void UpdatePositionQualityDisplay()
		{
			// With no technical point view model, the method returns without touching any group,
			// so whatever was visible before stays visible.
			if (this.technicalPointViewModel != null)
			{
				// Position must be a non-null PositionViewModel. The direct cast throws
				// InvalidCastException for any other type. A null Position gives a null
				// markViewModel, and the member access on the next statement then throws.
				PositionViewModel markViewModel = (PositionViewModel)this.technicalPointViewModel.Position;

				// Both selections are read once, before any visibility changes.
				// SelectedQualityKind.Value is cast to QualityDisplayKind and picks the family of
				// groups the outer switch serves. StandardDeviation leads to the standardDeviation
				// groups, CoordinateQuality to the coordinateQuality groups, and the kind named
				// Quality to the stochastics groups.
				QualityDisplayManager.QualityDisplayKind qualityDisplayKind = (QualityDisplayManager.QualityDisplayKind)markViewModel.QualityDisplayManager.SelectedQualityKind.Value;
				// The frame selection picks one member within the chosen family. Grid and
				// Cartesian frames map to the groups named after them. Both geodetic frames, local
				// and WGS84, map to the groups whose names say Ellipsoidal or Ellipsodial.
				QualityDisplayManager.CoordinateQualityDisplayKind coordinateQualityDisplayKind = (QualityDisplayManager.CoordinateQualityDisplayKind)markViewModel.QualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;

				// Neither the outer nor the inner switches have a default branch. A quality kind
				// outside the three handled values leaves every group exactly as it was, and so
				// does a frame value that no inner case names.
				switch (qualityDisplayKind)
				{
					// Standard deviation family: each frame reveals one standardDeviation group.
					// Only the local grid frame has two candidates, and it chooses between them by
					// the coordinate order.
					case QualityDisplayManager.QualityDisplayKind.StandardDeviation:
						{
							// All three inner switches list the same five frames in the same
							// order. A frame added to the enum must be added to each of them, or
							// selecting it will leave the previous group on screen.
							switch (coordinateQualityDisplayKind)
							{
								// Standard deviation in the local grid frame. The three
								// coordinateQuality local groups and the two non-grid local
								// standardDeviation groups are hidden first. Exactly one of the
								// two grid standard-deviation variants is then shown.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);

									// The order comes from the document context's current
									// coordinate system settings at the moment of the call.
									// EastingNorthing sets the pair (EastingNorthing variant,
									// NorthingEasting variant) to (true, false). Changing the
									// order later does not refresh this by itself.
									if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
									{
										PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, true);
										PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									}
									else
									{
										// Every order other than EastingNorthing ends up here, not
										// only NorthingEasting, so the pair becomes (false, true).
										PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
										PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, true);
									}

									// The remaining nine groups are hidden: all five stochastics
									// groups plus the WGS84 standard deviation and WGS84
									// coordinate quality groups. Together with the five above and
									// the grid pair, all sixteen fields are written. This stops a
									// group from another family or frame staying visible after the
									// selection moves here.
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								// This break leaves only the inner switch. Control then reaches
								// the outer case's own break further down.
								break;

								// Standard deviation in the local Cartesian frame. Both grid
								// variants are hidden here whatever the coordinate order is.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									// Of the sixteen calls in this case, this is the only one
									// passing true. Selecting StandardDeviation with
									// LocalCartesian therefore leaves
									// standardDeviationLocalCartesianProperties as the single
									// visible group.
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, true);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Standard deviation in the local geodetic frame. The geodetic
								// selection is served by the group named Ellipsoidal.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									// Only standardDeviationLocalEllipsoidalProperties is set
									// visible. StandardDeviation with LocalGeodetic therefore
									// shows that group and hides the local Cartesian one shown in
									// the previous case.
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, true);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Standard deviation in the WGS84 Cartesian frame. All local
								// groups of every family are hidden.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									// The WGS84 Cartesian standard deviation group is the single
									// true value here. Its ellipsoidal neighbour just above is
									// kept hidden, so the two WGS84 standard deviation groups are
									// never shown together.
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, true);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Standard deviation in the WGS84 geodetic frame. It uses the
								// WGS84 ellipsoidal group, mirroring how LocalGeodetic uses the
								// local ellipsoidal one.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									// The true value sits on the ellipsoidal field, one position
									// before the Cartesian field that the WGS84Cartesian case
									// turns on. Moving it by one call would show the wrong frame.
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, true);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;
							}
						}

						// This break ends the StandardDeviation case. C# does not allow a
						// non-empty case to fall through into CoordinateQuality, so it cannot be
						// removed.
						break;

					// Coordinate quality family: one coordinateQuality group per frame. Unlike the
					// standard deviation family, its local grid case does not consult the
					// coordinate order. Both grid standard-deviation variants are hidden in each
					// of its cases.
					case QualityDisplayManager.QualityDisplayKind.CoordinateQuality:
						{
							switch (coordinateQualityDisplayKind)
							{
								// Coordinate quality in the local grid frame. A single grid group
								// serves either coordinate order.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									// Only coordinateQualityLocalGridProperties is true. Switching
									// from StandardDeviation plus LocalGrid to this pair hides
									// whichever grid standard-deviation variant was showing.
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, true);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Coordinate quality in the local Cartesian frame.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
								{
									// The first field in the list is the one turned on here. With
									// CoordinateQuality and LocalCartesian selected,
									// coordinateQualityLocalCartesianProperties is the only
									// visible group.
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, true);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Coordinate quality in the local geodetic frame, served by the
								// field spelled Ellipsodial.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									// coordinateQualityLocalEllipsodialProperties is the single
									// true value. The local Cartesian and grid coordinate quality
									// groups around it stay hidden.
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, true);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Coordinate quality in the WGS84 Cartesian frame.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									// The last field in the list is the one shown.
									// CoordinateQuality with WGS84Cartesian leaves
									// coordinateQualityWgs84CartesianProperties as the only
									// visible group.
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, true);
								}

								break;

								// Coordinate quality in the WGS84 geodetic frame. It uses the
								// WGS84 group spelled Ellipsodial.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									// coordinateQualityWgs84EllipsodialProperties is turned on and
									// its Cartesian sibling just below is hidden.
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, true);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;
							}
						}

						// This break ends the CoordinateQuality case, just as the earlier one ends
						// StandardDeviation.
						break;

					// The kind named Quality is served entirely by the stochastics groups. Every
					// standardDeviation and coordinateQuality group is hidden in each of its five
					// cases.
					case QualityDisplayManager.QualityDisplayKind.Quality:
						{
							// As in the coordinate quality family, no frame here depends on the
							// coordinate order.
							switch (coordinateQualityDisplayKind)
							{
								// Stochastics in the local grid frame.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									// stochasticsLocalGridProperties is the single true value.
									// Quality with LocalGrid therefore shows only the grid
									// stochastics group, with both grid standard-deviation
									// variants hidden.
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, true);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Stochastics in the local Cartesian frame.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									// Only stochasticsLocalCartesianProperties is visible. The
									// local grid and ellipsoidal stochastics fields just above are
									// kept hidden.
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, true);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Stochastics in the local geodetic frame, using the ellipsoidal
								// stochastics group.
								case QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									// stochasticsLocalEllipsoidalProperties is turned on. Quality
									// with LocalGeodetic shows it alone.
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, true);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Stochastics in the WGS84 Cartesian frame.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, false);
									// stochasticsWgs84CartesianProperties is the only true value.
									// The WGS84 ellipsoidal stochastics field just before it is
									// hidden.
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, true);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;

								// Stochastics in the WGS84 geodetic frame, using the WGS84
								// ellipsoidal stochastics group.
								case QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic:
								{
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalEllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalCartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesEastingNorthing, false);
									PropertyViewModel.SetVisibility(this.standardDeviationLocalGridPropertiesNorthingEasting, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalGridProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalEllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.stochasticsLocalCartesianProperties, false);
									// stochasticsWgs84EllipsoidalProperties is the single visible
									// group for Quality with WGS84Geodetic. This completes the
									// fifteen combinations.
									PropertyViewModel.SetVisibility(this.stochasticsWgs84EllipsoidalProperties, true);
									PropertyViewModel.SetVisibility(this.stochasticsWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84EllipsoidalProperties, false);
									PropertyViewModel.SetVisibility(this.standardDeviationWgs84CartesianProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84EllipsodialProperties, false);
									PropertyViewModel.SetVisibility(this.coordinateQualityWgs84CartesianProperties, false);
								}

								break;
							}
						}

						// After this last break the method returns without a result. A caller
						// cannot tell whether a combination matched or the display was left
						// unchanged.
						break;
				}
			}
		}

		#endregion

		#endregion
	}
}
