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
			ICoordinateReferenceSystem crs = this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs();

			IScanPointIntersectionResult scanPointIntersectionResult = item as IScanPointIntersectionResult;
			if (scanPointIntersectionResult != null)
			{
				pos = (IPoint3)scanPointIntersectionResult.Position;
			}
			else
			{
				IImageTilePointIntersectionResult imageTilePointIntersectionResult = item as IImageTilePointIntersectionResult;
				if (imageTilePointIntersectionResult != null)
				{
					pos = (IPoint3)imageTilePointIntersectionResult.Position;

					// An image pick gets its height from the selected point when that point has
					// one, so the new point stays at the same height as the one being worked on.
					if (pos != null
						&& this.selectedTechnicalPointViewModel?.Position != null
						&& this.selectedTechnicalPointViewModel.Position.HasHeight())
					{
						pos = new Point3(pos.GetX(), pos.GetY(), this.selectedTechnicalPointViewModel.Height, DimensionKind.IsDefined);
					}

					IPosition wgs84Position = new ExtendedPosition(new Position(this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs(), pos), dataSource: null, perspective: this.DocumentContext.Perspective()).WGS84FromHWPosition();

					// Terrain heights are used only when relief is enabled in the user settings
					// and the position could be converted to WGS84. Otherwise the image position
					// is kept as it is.
					if (wgs84Position != null && SettingGovernor.Get<UserSettings>().Current.ReliefEnabled)
					{
						VerticalDatum datum;
						double gridElevation;

						//get the height from the new interpolation method
						if (SRTM.Instance.TryGetElevation(wgs84Position.GetX(), wgs84Position.GetY(), DEMInterpolationKind.LinearInterpolation, default(CancellationToken), out datum, out gridElevation))
						{
							var extendedPosition = new Alrinor.Sprout.Dom.Extended.ExtendedPosition(new Position(this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs(), wgs84Position.GetX(), wgs84Position.GetY(), gridElevation, DimensionKind.IsDefined), dataSource: null, perspective: this.DocumentContext.Perspective());

							// When the grid elevation cannot be computed and is NaN, the elevation
							// is used instead.
							double height = extendedPosition.GridElevation;
							if (double.IsNaN(height))
								height = extendedPosition.Elevation;

							pos = new Point3(extendedPosition.LocalGridPosition.GetX(), extendedPosition.CartesianPosition.GetY(), height, DimensionKind.IsDefined);
						}
					}
				}
				else
				{
					object target = item.Target;
					if (target != null && typeof(ITechnicalPoint).IsAssignableFrom(target.GetType()))
					{
						TechnicalPoint accuracyPoint = this.DocumentContext.QueryCache.TechnicalPoints.Find(((ITechnicalPoint)target).Id) as TechnicalPoint;
						// Only technical points whose position is a VirtualAbstractPoint can be
						// picked. For those the point's own reference system is used, falling back
						// to the default when it is null.
						if (accuracyPoint?.Position is VirtualAbstractPoint)
						{
							pos = accuracyPoint;
							crs = accuracyPoint.CoordinateReferenceSystem ?? crs;
						}
					}
					else
					{
						// Model data that is not a 3D point is treated as a 2D point.
						IPoint3 p3 = item.ModelData as IPoint3;
						if (p3 != null)
							pos = new Point3(p3);
						else
							pos = new Point3((IPoint2)item.ModelData);
					}
				}
			}

			// A pick that yields no position, such as a technical point of another kind, is
			// ignored.
			if (pos == null)
				return;

			// A point that has no position yet and has not been edited takes the first pick as its
			// own location instead of creating a new point, and the method returns.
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

			if (!this.ValidateTechnicalPoint(this.SelectedTechnicalPointViewModel))
				return;

			// Once the selected point has a position, each further pick creates a new point, but
			// only if the current one passes validation. A failed validation ignores the pick.
			CreateAndSelectTechnicalPoint(pos, crs, this.CreateNewPointId(this.defaultPointId), defaultPointRole);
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
			defaultCoordinateReferenceSystem = this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs();
			defaultLayer = null;
			defaultPointId = this.DocumentContext.DefaultPointId();
			defaultPointRole = PointRole.Mutable;

			this.TechnicalPointViewModels.Clear();
			this.SelectedTechnicalPointViewModel = null;
			ProjectSelectionManager.Instance.ClearSelection();
			((GraphicalViewModeManager)ProjectGraphicalViewModeManager.Instance).OnViewModeChanged -= new EventHandler<ViewModeChangedEventArgs>(this.OnViewModeChanged);
			((GraphicalViewModeManager)ProjectGraphicalViewModeManager.Instance).UnregisterHandler(this);
			ProjectGraphicalViewModeManager.Instance.RestoreDefaultViewMode();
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
				case CoordinateDisplayManager.LocalPositionDisplayKind.UTM:
					return !this.SelectedTechnicalPointViewModel.Position.IsDefined();
				case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
					return !this.SelectedTechnicalPointViewModel.Position.IsLocalCartesian();
				case CoordinateDisplayManager.LocalPositionDisplayKind.CHx03:
					return !this.SelectedTechnicalPointViewModel.Position.IsCHx03();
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
				case CoordinateDisplayManager.WGS84PositionDisplayKind.LLA:
					return !this.SelectedTechnicalPointViewModel.Position.IsWGS84();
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
				case CoordinateDisplayManager.LocalPositionDisplayKind.UTM:
					// The first argument tells SetPosition whether the position is not already in
					// the target form. Each conversion also switches the quality display to the
					// kind that matches the new system.
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsDefined(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective())).DefaultHWPosition(), this.DocumentContext.CoordinateSystemQuery.DefaultHWCrs());
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Grid);
					return;
				case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsLocalCartesian(),
								(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective())).LocalFromHWPosition(), CoordinateReferenceSystem.LocalCartesian);
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian);
					return;
				case CoordinateDisplayManager.LocalPositionDisplayKind.CHx03:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsCHx03(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective()))
						.CHx03FromHWPosition(), this.DocumentContext.Workspace().CoordinateSystemQuery.CHx03Crs());
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.CHx03);
					return;
			}
		}

		protected override void ConvertToSelectedWGS84Position(object obj)
		{
			// As in the local conversion, this relies on CanConvertToSelectedWGS84Position having
			// confirmed that a display kind is active.
			var format = (CoordinateDisplayManager.WGS84PositionDisplayKind)CoordinateDisplayManager.ActiveWGS84PositionDisplayKind.Value;
			switch (format)
			{
				case CoordinateDisplayManager.WGS84PositionDisplayKind.LLA:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsWGS84(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective())).WGS84FromHWPosition(), CoordinateReferenceSystem.WGS84);
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Delta);
					break;
				case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
					this.SetPosition(!this.SelectedTechnicalPointViewModel.Position.IsWGS84Cartesian(),
						(new ExtendedPosition(this.SelectedTechnicalPointViewModel, this.DocumentContext.Perspective())).LocalCartesianFromHWPosition(), this.DocumentContext.Workspace().CoordinateSystemQuery.WGS84EllipsoidCrs());
					this.SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.Sigma);
					break;
			}

		}
	}
}
