#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
	using System;
	using System.Linq;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Cache;
	using Alrinor.Sprout.Dom.Extended;
	using Alrinor.Sprout.Dom.Gnss;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Windows.Components.Contracts;

	using Caliburn.Micro;

	internal sealed partial class GNSSTrackPresenter : EntityPresenter<IGNSSTrack>, IHandle<ModelChangedEventArgs>
	{
		private void UpdateSourcePointFilter(ISetup setup)
		{
			if (selectSourceFlyout == null || DocumentContext == null)
				return;

			// Only measurement points recorded for this setup are excluded, so picking the track's
			// source cannot create a reference to one of them.
			var measurementPoints = ((IQueryCache) DocumentContext.Perspective).SetupToMeasurement[setup].Select(m => (ITechnicalPoint) m).ToList();

			Func<ITechnicalPoint, bool> excludeMeasurementPoints = null;

			// With no measurement points the filter is left null and only the name filter applies.
			if (measurementPoints.Any())
				excludeMeasurementPoints = p => !measurementPoints.Contains(p);

			// Placeholder points carrying the initial dataless names are never offered as a
			// source.
			Func<ITechnicalPoint, bool> filter = p => p.PointId() != PropertyDefinitionKeys.INITIAL_CEH_DATALESS_NAME
			                                          && p.PointId() != PropertyDefinitionKeys.INITIAL_CEV_DATALESS_NAME
			                                          && p.PointId() != PropertyDefinitionKeys.INITIAL_CE_DATALESS_NAME;

			selectSourceFlyout.TechnicalPointFilter = excludeMeasurementPoints != null
				                                          ? new Func<ITechnicalPoint, bool>(p => excludeMeasurementPoints(p) && filter(p))
				                                          : filter;
		}

		/// <summary>
		/// Runs only for a local position whose CRS is undefined or invalid. It picks the dimension
		/// from which of X, Y and Z are not NaN and leaves the position alone when the dimension
		/// already matches.
		/// </summary>
		private void ValidateLocalCoordinateReferenceSystem()
		{
			if (technicalPointViewModel == null)
				return;

			var localPosition = technicalPointViewModel.Position as PositionViewModel;

			if (localPosition == null || !localPosition.IsLocal())
				return;

#if OTHER_DOMAIN_VERSION
			if (!localPosition.IsCRSUndefined && !localPosition.IsCRSInvalid)
				return;

			DimensionKind dimension;
			CoordinateReferenceSystem crs;

			if (!double.IsNaN(localPosition.X) && !double.IsNaN(localPosition.Y) && !double.IsNaN(localPosition.Z))
			{
				if (localPosition.Dimension == DimensionKind.Full)
					return;

				dimension = DimensionKind.Full;
				crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.Local);
			}
			else if (!double.IsNaN(localPosition.X) && !double.IsNaN(localPosition.Y))
			{
				if (localPosition.Dimension == DimensionKind.Planimetric)
					return;

				dimension = DimensionKind.Planimetric;
				crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.Local);
			}
			else if (double.IsNaN(localPosition.X) && double.IsNaN(localPosition.Y) && !double.IsNaN(localPosition.Z))
			{
				if (localPosition.Dimension == DimensionKind.Height)
					return;

				dimension = DimensionKind.Height;
				crs = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalHeight);
			}
			else
			{
				// Other combinations, such as X without Y, are left unchanged.
				return;
			}

			((ExtendedTechnicalPoint) technicalPointViewModel.Model).Position.PropertyChanged -= OnExtendedPositionModified;

			// Quality is copied so the new position does not share the old instance.
			var newPosition = new Position(localPosition.X, localPosition.Y, localPosition.Z, dimension)
			                  {
				                  CRS = crs,
				                  Quality = localPosition.Quality != null ? new Quality(localPosition.Quality) : null
			                  };

			technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(newPosition);

			RefreshExtendedDomainObject(technicalPointViewModel);

			((ExtendedTechnicalPoint) technicalPointViewModel.Model).Position.PropertyChanged += OnExtendedPositionModified;

			// The current display choices are read before the position is rebuilt, because the
			// kind lists are regenerated afterwards.
			var qualityDisplayManager = ((PositionViewModel) technicalPointViewModel.Position).QualityDisplayManager;

			var displayKind = qualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;
			var qualityKind = qualityDisplayManager.SelectedQualityKind.Value;

			// Selection events stay off while the choices are restored, and are registered again
			// at the end.
			UnregisterQualityDisplayManagerEvents();

			var position = new Position(localPosition.X, localPosition.Y, localPosition.Z, dimension)
			               {
				               CRS = crs,
				               Quality = localPosition.Quality != null ? new Quality(localPosition.Quality) : null
			               };

			technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(position);

			RefreshExtendedDomainObject(technicalPointViewModel);

			((ExtendedTechnicalPoint) technicalPointViewModel.Model).Position.PropertyChanged += OnExtendedPositionModified;

			UpdateCoordinateQualityDisplayKinds();

			qualityDisplayManager = ((PositionViewModel) technicalPointViewModel.Position).QualityDisplayManager;

			// Restores the earlier choice when it is still offered, otherwise falls back to the
			// first entry. First throws if the list is empty.
			var kind = qualityDisplayManager.CoordinateQualityDisplayKinds.FirstOrDefault(k => k.Value == displayKind);

			if (kind != null) 
				qualityDisplayManager.SelectedCoordinateQualityDisplayKind = kind;
			else 
				qualityDisplayManager.SelectedCoordinateQualityDisplayKind = qualityDisplayManager.CoordinateQualityDisplayKinds.First();

			kind = qualityDisplayManager.QualityKinds.FirstOrDefault(k => k.Value == qualityKind);

			if (kind != null)
				qualityDisplayManager.SelectedQualityKind = kind;
			else
				qualityDisplayManager.SelectedQualityKind = qualityDisplayManager.QualityKinds.First();

			RegisterQualityDisplayManagerEvents();
#endif
		}
		
		private void PublishSelectedTrack()
		{
			// The track is looked up again by id so the announced item is the cached domain
			// object.
#if OTHER_DOMAIN_VERSION
			PropertyChangeTracker.TrackChanges(DocumentContext.EventAggregator, this, new SelectedItem(((IQueryCache) DocumentContext.Perspective).GNSSTracks.Find(gnssTrackViewModel.Id)));
#endif
		}

		private bool HasDifferentCarrierOffset(IGNSSInterval i)
		{
			// The static Equals allows either offset to be null.
			return !Equals(gnssTrackViewModel.CarrierOffset, GetCarrierOffset(i));
		}

		private IGNSSAntennaInfo CreateAntennaInfo(GNSSAntenna a)
		{
			return gnssTrackViewModel.TryBoxAdditional<IGNSSAntennaInfo>(new GNSSAntennaInfo
			                                                             {
				                                                             IGSName = a.IGSName,
				                                                             SerialNumber = a.SerialNumber
			                                                             });
		}
	}
}
