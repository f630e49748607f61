using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Chart3D;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using IPosition = Alrinor.Sprout.Dom.IPosition;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
	/// <summary>
	/// Tool tab listing precise ephemerides per GNSS message group, with an optional map of
	/// satellite positions at one epoch and short tracks around it. It listens for unit-setting
	/// changes.
	/// </summary>
	public class GNSSPreciseEphemerisTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
	{
		private readonly BindableCollection<MapPoint> satellitePositions;
		private readonly BindableCollection<MapPolyline> satelliteTracks;
		private readonly ColormapBrush colormap;
		private bool canShowMapView;
		private bool canShowTimeSelection;
		private Dictionary<GNSSSatelliteId, Color> colors;
		/// <summary>
		/// Keys are epoch DateTimes and values are List&lt;IGNSSPreciseEphemeris&gt;, kept in
		/// insertion order so the slider index maps to a position. It is null whenever no details
		/// are loaded.
		/// </summary>
		private OrderedDictionary gnssPreciseEphemerides;
		private int maximum;
		private int minimum;
		private int value;

		internal GNSSPreciseEphemerisTabViewModel(GNSSManagerContext gnssManagerContext)
			: base(gnssManagerContext)
		{
			this.colormap = new ColormapBrush { ColormapLength = 128, ColormapBrushType = ColormapKind.IronBow };
			// -1 marks "no time series loaded" for the slider bounds and position.
			this.maximum = -1;
			this.minimum = -1;
			this.value = -1;
			this.satellitePositions = new BindableCollection<MapPoint>();
			this.satelliteTracks = new BindableCollection<MapPolyline>();

			this.NodeViewModel = new NodeViewModel<IBaseViewModel>(
				new BaseViewModel(Resources.GNSSManager_Inspector_GNSSPreciseEphemeris_TabTitle),
				"PreciseEphemerisBase");

			// Unit setting changes arrive through Listen below.
			this.DocumentContext.UnitSettings.EventAggregator.Subscribe(this);
		}

		public override bool CanDelete
		{
			get
			{
				return this.GNSSManagerContext.SelectionManger.SelectedEntities.Any();
			}
		}

		public override bool CanShowDetails
		{
			get
			{
				return
					this.ShowDetails
					|| (this.CanShowMapView
					&& this.SelectedItem != null
					&& this.SelectedItem.ValueViewModel is GNSSPreciseEphemerisGridViewModel);
			}
		}

		public bool CanShowMapView
		{
			get { return this.canShowMapView; }

			private set
			{
				this.canShowMapView = value;
				this.NotifyOfPropertyChange("ShowMap");
				this.NotifyOfPropertyChange("CanShowDetails");
			}
		}

		public bool CanShowTimeSelection
		{
			get { return this.canShowTimeSelection; }

			private set
			{
				this.canShowTimeSelection = value;
				this.NotifyOfPropertyChange("CanShowTimeSelection");
			}
		}

		public DateTime DateTime
		{
			get
			{
				// When TimeSeries is null, the lifted comparison with a null int? is false, so
				// that case falls through to the explicit null check below.
				if (this.gnssPreciseEphemerides == null
					|| this.Value < 0
					|| this.Value > (this.TimeSeries != null ? this.TimeSeries.Count - 1 : (int?)null))
				{
					return DateTime.MinValue;
				}

				var timeSeries = this.TimeSeries;
				if (timeSeries == null)
				{
					return DateTime.MinValue;
				}

				// TimeSeries rebuilds the key list on every call, so it is fetched once here.
				return timeSeries[this.Value];
			}
		}

		public override string ImageCheckedKey
		{
			get { return "IconDetailOn16"; }
		}

		public override string ImageKey
		{
			get { return "IconDetailOff16"; }
		}

		public int Maximum
		{
			get { return this.maximum; }

			set
			{
				if (value == this.maximum)
				{
					return;
				}

				this.maximum = value;
				this.NotifyOfPropertyChange("Maximum");
			}
		}

		public int Minimum
		{
			get { return this.minimum; }

			set
			{
				if (object.Equals(value, this.minimum))
				{
					return;
				}

				this.minimum = value;
				this.NotifyOfPropertyChange("Minimum");
			}
		}

		public GridLength RowHeight
		{
			get
			{
				return this.ShowDetails ? new GridLength(GNSSPreciseEphemerisGridSettingCache.Instance.RowHeight) : new GridLength(0);
			}

			set
			{
				// The persisted height is written only when it actually differs, so the setting
				// cache is not touched for the same value.
				if (System.Math.Abs(GNSSPreciseEphemerisGridSettingCache.Instance.RowHeight - value.Value) < double.Epsilon)
				{
					return;
				}

				if (!object.Equals(GNSSPreciseEphemerisGridSettingCache.Instance.RowHeight, value.Value))
				{
					GNSSPreciseEphemerisGridSettingCache.Instance.RowHeight = value.Value;
				}

				this.NotifyOfPropertyChange("ShowDetails");
			}
		}

		public BindableCollection<MapPoint> SatellitePositions
		{
			get { return this.satellitePositions; }
		}

		public BindableCollection<MapPolyline> SatelliteTracks
		{
			get { return this.satelliteTracks; }
		}

		public override bool ShowDetails
		{
			get { return GNSSPreciseEphemerisGridSettingCache.Instance.ShowDetail; }
			set
			{
				if (GNSSPreciseEphemerisGridSettingCache.Instance.ShowDetail == value)
				{
					return;
				}

				GNSSPreciseEphemerisGridSettingCache.Instance.ShowDetail = value;

				// Details are built lazily on the first switch to visible. Selection changes null
				// the cache, so a stale group is never reused.
				if (GNSSPreciseEphemerisGridSettingCache.Instance.ShowDetail && this.gnssPreciseEphemerides == null)
				{
					this.InitializeDetails();
				}

				this.NotifyOfPropertyChange("ShowDetailsTooltip");
				this.NotifyOfPropertyChange("RowHeight");
				this.NotifyOfPropertyChange("ShowDetails");
			}
		}

		public override string ShowDetailsTooltip
		{
			get
			{
				if (!this.ShowDetails)
				{
					return Resources.GNSSManager_ToolTip_ShowMap;
				}

				return Resources.GNSSManager_ToolTip_HideMap;
			}
		}

		public List<DateTime> TimeSeries
		{
			get
			{
				if (this.gnssPreciseEphemerides == null)
				{
					return null;
				}

				// Keys are copied by position, so the list order matches the integer indexing used
				// by Value and UpdateSatellites.
				var dates = new object[this.gnssPreciseEphemerides.Count];
				this.gnssPreciseEphemerides.Keys.CopyTo(dates, 0);
				return dates.OfType<DateTime>().ToList();
			}
		}

		public int Value
		{
			get { return this.value; }

			set
			{
				if (Equals(value, this.value))
				{
					return;
				}

				this.value = value;

				// Every slider move redraws positions and tracks for the new index before the
				// bound properties are notified.
				this.UpdateSatellites(this.value);

				this.NotifyOfPropertyChange("Value");
				this.NotifyOfPropertyChange("DateTime");
			}
		}

		public override void Reload(PersistenceCatalogEventArgs message)
		{
			if (message.AnyChangesOfType<GNSSMessageGroup>())
			{
				foreach (var removedGNSSMessageGroup in message.RemovedEntitiesOfType<GNSSMessageGroup>())
				{
					// Nodes are matched by Id prefix, so every child whose Id starts with the
					// group Id is removed.
					var removeHelper = new { removedId = removedGNSSMessageGroup.Id };

					var viewModels =
						this.NodeViewModel.Children.Where(vm => vm.Id.StartsWith(removeHelper.removedId)).ToList();

					this.NodeViewModel.Children.RemoveRange(viewModels);
				}

				foreach (var newGNSSMessageGroup in message.NewEntitiesOfType<GNSSMessageGroup>())
				{
					var newGNSSMessageGroupViewModel = new
					{
						newId = newGNSSMessageGroup.Id,
						newGNSSMessageGroup.PreciseEphemeris
					};

					// Groups with no or empty precise ephemeris get no node here. CreateNodes only
					// skips null lists, so an empty group loaded at startup still appears.
					if (newGNSSMessageGroupViewModel.PreciseEphemeris == null)
					{
						continue;
					}

					if (newGNSSMessageGroupViewModel.PreciseEphemeris.Count == 0)
					{
						continue;
					}

					var viewModel = CreateGNSSMessageGroupNodes(this.GNSSManagerContext.DomainItemViewModelContext, newGNSSMessageGroup);
					if (viewModel != null)
					{
						this.NodeViewModel.Children.Add(viewModel);
					}
				}

				foreach (var modifiedGNSSMessageGroup in message.ModifiedEntitiesOfType<GNSSMessageGroup>())
				{
					var modifiedGNSSMessageGroupViewModel = new
					{
						modifiedId = modifiedGNSSMessageGroup.Id
					};

					// A modified group is rebuilt by removing its nodes and adding a fresh one,
					// rather than by updating in place.
					var viewModels =
						this.NodeViewModel.Children.Where(vm => vm.Id.StartsWith(modifiedGNSSMessageGroupViewModel.modifiedId)).ToList();

					this.NodeViewModel.Children.RemoveRange(viewModels);

					var viewModel = CreateGNSSMessageGroupNodes(this.GNSSManagerContext.DomainItemViewModelContext, modifiedGNSSMessageGroup);

					if (viewModel != null)
					{
						this.NodeViewModel.Children.Add(viewModel);
					}
				}
			}
		}

		public override void ToggleDetails()
		{
			this.ShowDetails = !this.ShowDetails;
		}

		void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
		{
			this.NotifyOfPropertyChange("ToolTip");
			UpdateScaleUnit(this.UnitSettings);
		}

		protected override void CreateNodes()
		{
			foreach (var messageGroup in from gnssMessageGroup in this.GNSSManagerContext.Perspective.QueryCache.GNSSMessageGroups
										 where gnssMessageGroup.PreciseEphemeris != null
										 select gnssMessageGroup)
			{
				var viewModel = CreateGNSSMessageGroupNodes(this.GNSSManagerContext.DomainItemViewModelContext, messageGroup);
				if (viewModel != null)
				{
					this.NodeViewModel.Children.Add(viewModel);
				}
			}
		}

		protected override bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
		{
			// A full node rebuild is forced only when the change set contains no GNSSMessageGroup
			// changes; those are handled incrementally in Reload.
			return !persistenceCatalogEventArgs.AnyChangesOfType<GNSSMessageGroup>();
		}

		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);

			// Map data is dropped when the tab is deactivated and rebuilt from the selection the
			// next time it is needed.
			this.ResetDetails();
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// The map can be offered only when a service server is available.
			this.CanShowMapView = this.ServiceServer != null;
		}

		protected override void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(sender, e);

			// The cache belongs to the previous selection and must not survive a change of group.
			this.gnssPreciseEphemerides = null;

			if (this.ShowDetails)
			{
				this.InitializeDetails();
			}
			else
			{
				this.ResetDetails();
			}

			this.NotifyOfPropertyChange("CanShowDetails");
		}

		private static NodeViewModel<GNSSPreciseEphemerisGridViewModel> CreateGNSSMessageGroupNodes(object domainItemViewModelContext, object gnssMessageGroup)
		{
			var messageGroup = (IGNSSMessageGroup)gnssMessageGroup;

			if (messageGroup.PreciseEphemeris == null)
			{
				return null;
			}

#if OTHER_DOMAIN_VERSION
			return new NodeViewModel<GNSSPreciseEphemerisGridViewModel>(
					new GNSSPreciseEphemerisGridViewModel((DomainItemViewModelContext)domainItemViewModelContext, messageGroup, EntityRepresentation.Undefined));
#endif
#if !OTHER_DOMAIN_VERSION
			return default;
#endif
		}

		/// <summary>
		/// Maps z in [zmin, zmax] to an index into the colormap, clamped to [0, ColormapLength -
		/// 1]. zmax must differ from zmin, otherwise the division is by zero.
		/// </summary>
		private static Color GetColor(ColormapBrush colormap, double z, double zmin, double zmax)
		{
			colormap.Ydivisions = (int)((zmax - zmin) / (colormap.ColormapLength - 1));
			colormap.Ymin = zmin;
			colormap.Ymax = zmax;
			colormap.Ydivisions = colormap.ColormapLength;

			// Example with length 128, zmin 0, zmax 4, z 1: (127*1 + 3) / 4 = 32. With z 4: 508 /
			// 4 = 127.
			var valueInCombienation = (int)(((colormap.ColormapLength - 1) * (z - zmin) + zmax - z) / (zmax - zmin));

			if (valueInCombienation < 0)
			{
				valueInCombienation = 0;
			}

			if (valueInCombienation >= colormap.ColormapLength)
			{
				valueInCombienation = colormap.ColormapLength - 1;
			}

			return colormap.ColormapBrushes()[valueInCombienation].Color;
		}

		/// <summary>
		/// Window of about count entries centred on value, clamped to [minValue, maxValue]. Callers
		/// treat rangeEnd as exclusive. Example with count 10, value 2, range 0..20: start -3 is
		/// clamped to 0 and end is 7.
		/// </summary>
		private static void GetRange(int value, int minValue, int maxValue, int count, out int rangeStart, out int rangeEnd)
		{
			var halfCount = count / 2;

			rangeStart = value - halfCount;
			rangeEnd = value + halfCount;

			if (rangeStart < minValue)
			{
				rangeStart = minValue;
			}

			if (rangeEnd > maxValue)
			{
				rangeEnd = maxValue;
			}
		}

		private static string GetToolTip(object gnssPreciseEphemeris)
		{
			if (gnssPreciseEphemeris == null)
			{
				return string.Empty;
			}

			var preciseEphemeris = (IGNSSPreciseEphemeris)gnssPreciseEphemeris;

			return string.Format(CultureInfo.InvariantCulture, Resources.GNSSManager_ToolTip_GNSSPreciseEphemeris,
				DateTimeFormatter.Default.ToString(Conversion.GPSTimeToDateTime(preciseEphemeris.WN, preciseEphemeris.Toe, DateTimeKind.Local)), preciseEphemeris.ClockError * 1000.0);
		}

		private void InitializeDetails()
		{
			var vm = this.SelectedItem != null ? (this.SelectedItem.ValueViewModel as GNSSPreciseEphemerisGridViewModel) : null;

			if (vm == null
				|| vm.GNSSMessageGroup?.PreciseEphemeris == null
				|| vm.GNSSMessageGroup.PreciseEphemeris.Count == 0)
			{
				this.ResetDetails();
				return;
			}

			this.gnssPreciseEphemerides = new OrderedDictionary();
			this.colors = new Dictionary<GNSSSatelliteId, Color>();

			if (vm.GNSSSatelliteIds != null)
			{
				var j = 0;
				// Colours are spread over the colormap in enumeration order. The first id gets z =
				// Count, the top of the map, and later ids get lower values.
				foreach (var k in vm.GNSSSatelliteIds)
				{
					this.colors.Add(k, GetColor(this.colormap, vm.GNSSSatelliteIds.Count - j, 0, vm.GNSSSatelliteIds.Count));
					j++;
				}
			}

			foreach (var i in vm.GNSSMessageGroup.PreciseEphemeris)
			{
				// Ephemerides with the same GPS week and Toe fall into one epoch bucket.
				var t = Conversion.GPSTimeToDateTime(i.WN, i.Toe, DateTimeKind.Local);
				List<IGNSSPreciseEphemeris> p;

				if (this.gnssPreciseEphemerides.Contains(t))
				{
					p = this.gnssPreciseEphemerides[t] as List<IGNSSPreciseEphemeris>;
				}
				else
				{
					p = new List<IGNSSPreciseEphemeris>();
					this.gnssPreciseEphemerides.Add(t, p);
				}

				p?.Add(i);
			}

			// This setter already calls UpdateSatellites, but with Minimum and Maximum still
			// holding the old group's values. If Value was already 0, the setter returns early.
			// Either way, the explicit call below redraws with the correct range.
			this.Value = 0;

			this.Minimum = 0;

			this.Maximum = this.gnssPreciseEphemerides.Count - 1;

			this.UpdateSatellites(0);

			this.NotifyOfPropertyChange("TimeSeries");

			this.CanShowTimeSelection = true;
		}

		private void ResetDetails()
		{
			this.gnssPreciseEphemerides = null;
			this.SatelliteTracks.Clear();
			this.SatellitePositions.Clear();
			this.CanShowTimeSelection = false;
			this.NotifyOfPropertyChange("TimeSeries");
		}

		private void UpdateSatellites(int index)
		{
			if (this.gnssPreciseEphemerides == null)
			{
				return;
			}

			var satelliteTrackBindableFiller = new BindableCollectionAppender<MapPolyline>(this.SatelliteTracks);
			var satellitePositionBindableFiller = new BindableCollectionAppender<MapPoint>(this.SatellitePositions);

			try
			{
				satellitePositionBindableFiller.Clear();
				satelliteTrackBindableFiller.Clear();

				// An index past the last epoch, including -1 cast through a stale state, leaves
				// the map empty instead of throwing.
				if (this.gnssPreciseEphemerides.Count <= index)
				{
					return;
				}

				var currentEphs = this.gnssPreciseEphemerides[index] as List<IGNSSPreciseEphemeris>;

				if (currentEphs != null)
				{
					foreach (var eph in currentEphs)
					{
						var color = Colors.Gray;
						var colors = this.colors;
						if (colors != null)
						{
							// Satellites without an assigned colour keep Gray.
							if (!colors.TryGetValue(eph.SatelliteId, out color))
							{
								color = Colors.Gray;
							}
						}

						var position = new Position(new Position(Dom.CoordinateReferenceSystem.WGS84Cartesian, eph.X, eph.Y, eph.Z, DimensionKind.ThreeDimensional));

						// Positions that cannot be converted to ellipsoidal coordinates are left
						// off the map.
						if (!position.ConvertWGS84CartesianToEllipsoidal())
						{
							continue;
						}

						var mapPoint = new MapPoint(eph.SatelliteId.ToString(), position, color);

						mapPoint.ToolTip = GetToolTip(eph);

						satellitePositionBindableFiller.Add(mapPoint);
					}
				}

				// The track covers about 10 epochs around the current one, using the slider
				// bounds.
				GetRange(index, this.minimum, this.maximum, 10, out var rangeStart, out var rangeEnd);

				var trackPoints = new Dictionary<GNSSSatelliteId, IList<IPoint3>>();
				// The additional Count bound keeps j inside the dictionary even if Maximum is
				// stale.
				for (var j = rangeStart; j < rangeEnd && j < this.gnssPreciseEphemerides.Count; j++)
				{
					var ephs = this.gnssPreciseEphemerides[j] as List<IGNSSPreciseEphemeris>;

					if (ephs == null)
					{
						continue;
					}

					foreach (var eph in ephs)
					{
						var id = eph.SatelliteId;
						if (!trackPoints.TryGetValue(id, out var trackPoint))
						{
							trackPoint = new List<IPoint3>();
							trackPoints.Add(id, trackPoint);
						}

						var position = new Position(new Position(Dom.CoordinateReferenceSystem.WGS84Cartesian, eph.X, eph.Y, eph.Z, DimensionKind.ThreeDimensional));

						if (position.ConvertWGS84CartesianToEllipsoidal())
						{
							trackPoint.Add(position);
						}
					}
				}

				foreach (var trackPoint in trackPoints)
				{
					var color = Colors.Gray;
					var colors = this.colors;
					if (colors != null)
					{
						if (!colors.TryGetValue(trackPoint.Key, out color))
						{
							color = Colors.Gray;
						}
					}

					satelliteTrackBindableFiller.Add(new MapPolyline(trackPoint.Key.ToString(), trackPoint.Value, color));
				}
			}
			finally
			{
				// Disposing the appenders pushes the batched additions into the bound collections.
				// This happens even on an early return, after the collections were cleared.
#if OTHER_DOMAIN_VERSION
				satellitePositionBindableFiller?.Dispose();
#endif
#if OTHER_DOMAIN_VERSION
				satelliteTrackBindableFiller?.Dispose();
#endif
			}
		}
	}
}
