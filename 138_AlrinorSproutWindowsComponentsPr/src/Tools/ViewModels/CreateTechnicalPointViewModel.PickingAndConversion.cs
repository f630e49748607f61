using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using NLog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.Views;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
	internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
	{
		public override void Reset()
		{
			
		}

		public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
		{
			// Items that this tool cannot pick are ignored.
			if (!this.CanPickItem(item))
				return;

			IPoint3 pos = null;
#if OTHER_DOMAIN_VERSION
			ICoordinateReferenceSystem crs = this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs();
#endif

			IScanPointIntersectionResult scanPointIntersectionResult = item as IScanPointIntersectionResult;
			if (scanPointIntersectionResult != null)
			{
#if OTHER_DOMAIN_VERSION
				pos = (IPoint3)scanPointIntersectionResult.Position;
#endif
			}
			else
			{
				IImageTilePointIntersectionResult imageTilePointIntersectionResult = item as IImageTilePointIntersectionResult;
				if (imageTilePointIntersectionResult != null)
				{
#if OTHER_DOMAIN_VERSION
					pos = (IPoint3)imageTilePointIntersectionResult.Position;
#endif

					// An image pick gets its height from the selected point when that point has
					// one, so the new point stays at the same height as the one being worked on.
#if OTHER_DOMAIN_VERSION
					if (pos != null
						&& this.selectedTechnicalPointViewModel?.Position != null
						&& this.selectedTechnicalPointViewModel.Position.HasHeight())
					{
						pos = new Point3(pos.GetX(), pos.GetY(), this.selectedTechnicalPointViewModel.Height, DimensionKind.IsDefined);
					}
#endif

#if OTHER_DOMAIN_VERSION
					IPosition wgs84Position = new ExtendedPosition(new Position(this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs(), pos), dataSource: null, perspective: this.DocumentContext.Perspective).WGS84FromHWPosition();
#endif

					// Terrain heights are used only when relief is enabled in the user settings
					// and the position could be converted to WGS84. Otherwise the image position
					// is kept as it is.
#if OTHER_DOMAIN_VERSION
					if (wgs84Position != null && SettingGovernor.Get<UserSettings>().Current.ReliefEnabled)
					{
						VerticalDatum datum;
						double gridElevation;

						//get the height from the new interpolation method
#if OTHER_DOMAIN_VERSION
						if (SRTM.Instance.TryGetElevation(wgs84Position.GetX(), wgs84Position.GetY(), DEMInterpolationKind.LinearInterpolation, default(CancellationToken), out datum, out gridElevation))
						{
							var extendedPosition = new Alrinor.Sprout.Dom.Extended.ExtendedPosition(new Position(this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs(), wgs84Position.GetX(), wgs84Position.GetY(), gridElevation, DimensionKind.IsDefined), dataSource: null, perspective: this.DocumentContext.Perspective);

							// When the grid elevation cannot be computed and is NaN, the elevation
							// is used instead.
							double height = extendedPosition.GridElevation;
							if (double.IsNaN(height))
								height = extendedPosition.Elevation;

							pos = new Point3(extendedPosition.LocalGridPosition.GetX(), extendedPosition.CartesianPosition.GetY(), height, DimensionKind.IsDefined);
						}
#endif
					}
#endif
				}
				else
				{
#if OTHER_DOMAIN_VERSION
					object target = item.Target;
#endif
#if OTHER_DOMAIN_VERSION
					if (target != null && typeof(ITechnicalPoint).IsAssignableFrom(target.GetType()))
					{
#if OTHER_DOMAIN_VERSION
						TechnicalPoint accuracyPoint = this.DocumentContext.QueryCache.TechnicalPoints.Find(((ITechnicalPoint)target).Id) as TechnicalPoint;
#endif
						// Only technical points whose position is a VirtualAbstractPoint can be
						// picked. For those the point's own reference system is used, falling back
						// to the default when it is null.
						if (accuracyPoint?.Position is VirtualAbstractPoint)
						{
							pos = accuracyPoint;
#if OTHER_DOMAIN_VERSION
							crs = accuracyPoint.CoordinateReferenceSystem ?? crs;
#endif
						}
					}
					else
					{
						// Model data that is not a 3D point is treated as a 2D point.
#if OTHER_DOMAIN_VERSION
						IPoint3 p3 = item.ModelData as IPoint3;
#endif
						if (p3 != null)
							pos = new Point3(p3);
#if OTHER_DOMAIN_VERSION
						else
							pos = new Point3((IPoint2)item.ModelData);
#endif
					}
#endif
				}
			}

			// A pick that yields no position, such as a technical point of another kind, is
			// ignored.
			if (pos == null)
				return;

			// A point that has no position yet and has not been edited takes the first pick as its
			// own location instead of creating a new point, and the method returns.
#if OTHER_DOMAIN_VERSION
			if (!this.SelectedTechnicalPointViewModel.HasPosition && !this.SelectedTechnicalPointViewModel.IsEdited)
			{
				// The view model is uninitialized before its position is set and initialized again
				// afterwards, so anything built from the old state is rebuilt around the new
				// position.
				UnInitializeTechnicalPointViewModel(this.SelectedTechnicalPointViewModel);

				bool useSurfacePosition = true;

				// The picked position is marked as computed, with a grid delta of 1, rather than
				// as a defined measurement.
				Position initialPosition = new Position(crs, pos) {Dimension = DimensionKind.Computed, Quality =  new Quality(){GridDelta =  1}};
				this.SetPosition(useSurfacePosition, initialPosition, crs);

				this.InitializeTechnicalPointViewModel(this.SelectedTechnicalPointViewModel);
				return;
			}
#endif

			if (!this.ValidateTechnicalPoint(this.SelectedTechnicalPointViewModel))
				return;

			// Once the selected point has a position, each further pick creates a new point, but
			// only if the current one passes validation. A failed validation ignores the pick.
#if OTHER_DOMAIN_VERSION
			CreateAndSelectTechnicalPoint(pos, crs, this.CreateNewPointId(this.defaultPointId), defaultPointRole);
#endif
		}

		void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
		{
			// Layers, code tables and settings feed the point's editing options, so a reload or
			// any change to them rebuilds the selected point's view model.
			if (message.Reload
				|| message.AnyChangesOfType<Layer>()
				|| message.AnyChangesOfType<CodeLookupTable>()
				|| message.AnyChangesOfType<CodeTable>()
				|| message.AnyChangesOfType<GenericSettings>())
			{
				UnInitializeTechnicalPointViewModel(this.SelectedTechnicalPointViewModel);
				this.InitializeTechnicalPointViewModel(this.SelectedTechnicalPointViewModel);
			}
		}

		/// <summary>
		/// This restores the tool defaults, clears the points and selection, unhooks the view mode
		/// handlers and restores the default view mode, so nothing from this session stays behind.
		/// </summary>
		public override void UnInitialize()
		{
			base.UnInitialize();
			defaultCodeInfoViewModel = CodeInfoViewModel.NoCode;
			defaultCodeInstanceViewModel = null;
#if OTHER_DOMAIN_VERSION
			defaultCoordinateReferenceSystem = this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs();
#endif
			defaultLayer = null;
#if OTHER_DOMAIN_VERSION
			defaultPointId = this.DocumentContext.DefaultPointId();
#endif
#if OTHER_DOMAIN_VERSION
			defaultPointRole = PointRole.Mutable;
#endif

			this.TechnicalPointViewModels.Clear();
			this.SelectedTechnicalPointViewModel = null;
#if OTHER_DOMAIN_VERSION
			ProjectSelectionManager.Instance.ClearSelection();
#endif
			((GraphicalViewModeManager)ProjectGraphicalViewModeManager.Instance).OnViewModeChanged -= new EventHandler<ViewModeChangedEventArgs>(this.OnViewModeChanged);
			((GraphicalViewModeManager)ProjectGraphicalViewModeManager.Instance).UnregisterHandler(this);
#if OTHER_DOMAIN_VERSION
			ProjectGraphicalViewModeManager.Instance.RestoreDefaultViewMode();
#endif
		}

		protected override bool CanConvertToSelectedLocalPosition(object arg)
		{
			if (this.SelectedTechnicalPointViewModel == null)
				return false;

			if (CoordinateDisplayManager.ActiveLocalPositionDisplayKind == null)
				return false;

			// Converting is offered only when the position is not already in the chosen display
			// form. Any form not listed here is always offered.
			switch ((CoordinateDisplayManager.LocalPositionDisplayKind)CoordinateDisplayManager.ActiveLocalPositionDisplayKind.Value)
			{
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.LocalPositionDisplayKind.UTM:
					return !this.SelectedTechnicalPointViewModel.Position.IsDefined();
#endif
				case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
					return !this.SelectedTechnicalPointViewModel.Position.IsLocalCartesian();
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.LocalPositionDisplayKind.CHx03:
					return !this.SelectedTechnicalPointViewModel.Position.IsCHx03();
#endif
				default:
					return true;
			}
		}

		protected override bool CanConvertToSelectedWGS84Position(object arg)
		{
			if (this.SelectedTechnicalPointViewModel == null)
				return false;

			if (CoordinateDisplayManager.ActiveWGS84PositionDisplayKind == null)
				return false;

			// Same rule as for the local display: a conversion is offered only when the position
			// is not already in the chosen WGS84 form.
			var selectedFormat = (CoordinateDisplayManager.WGS84PositionDisplayKind)CoordinateDisplayManager.ActiveWGS84PositionDisplayKind.Value;
			switch (selectedFormat)
			{
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.WGS84PositionDisplayKind.LLA:
					return !this.SelectedTechnicalPointViewModel.Position.IsWGS84();
#endif
				case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
					return !this.SelectedTechnicalPointViewModel.Position.IsWGS84Cartesian();
				default:
					return true;
			}
		}

		protected override void ConvertToSelectedLocalPosition(object obj)
		{
			// The active display kind is read without a null check, so this relies on the matching
			// CanConvert check having passed first.
			var format = (CoordinateDisplayManager.LocalPositionDisplayKind) CoordinateDisplayManager.ActiveLocalPositionDisplayKind.Value;
			switch (format)
			{
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.LocalPositionDisplayKind.UTM:
					// The first argument tells SetPosition whether the position is not already in
					// the target form. Each conversion also switches the quality display to the
					// kind that matches the new system.
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsDefined(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective)).DefaultHWPosition(), this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs());
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Grid);
					return;
#endif
				case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
#if OTHER_DOMAIN_VERSION
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsLocalCartesian(),
								(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective)).LocalFromHWPosition(), CoordinateReferenceSystem.LocalCartesian);
#endif
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian);
					return;
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.LocalPositionDisplayKind.CHx03:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsCHx03(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective))
						.CHx03FromHWPosition(), this.DocumentContext.Workspace().CoordinateSystemQuery.CHx03Crs());
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.CHx03);
					return;
#endif
			}
		}

		protected override void ConvertToSelectedWGS84Position(object obj)
		{
			// As in the local conversion, this relies on CanConvertToSelectedWGS84Position having
			// confirmed that a display kind is active.
			var format = (CoordinateDisplayManager.WGS84PositionDisplayKind)CoordinateDisplayManager.ActiveWGS84PositionDisplayKind.Value;
			switch (format)
			{
#if OTHER_DOMAIN_VERSION
				case CoordinateDisplayManager.WGS84PositionDisplayKind.LLA:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsWGS84(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective)).WGS84FromHWPosition(), CoordinateReferenceSystem.WGS84);
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Delta);
					break;
#endif
				case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
#if OTHER_DOMAIN_VERSION
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsWGS84Cartesian(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective)).LocalCartesianFromHWPosition(), this.DocumentContext.Workspace().CoordinateSystemQuery.WGS84EllipsoidCrs());
#endif
#if OTHER_DOMAIN_VERSION
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Sigma);
#endif
					break;
			}

		}
	}
}
