using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {
        internal void ShowImage(IImage image)
        {
#if OTHER_DOMAIN_VERSION
            var setup = (image?.Owner as ICameraPose)?.Owner;
            // An image with no camera-pose owner, or a null image, clears all three selections.
            if (setup == null)
            {
                ImageStation = null;
                SelectedSingleImageStationViewModel = null;
                Panorama = null;
                return;
            }

            var groupedEntities = setup as IGroupedEntities;

            // Grouped setups are matched two owner levels up in Owner.ImageGroup. All other setups
            // are matched directly in the active image group. When nothing matches, ImageStation
            // becomes null.
            ImageStation = groupedEntities != null ? Owner.ImageGroup.ImageStations.FirstOrDefault(
                imageStation => imageStation.Owner.Owner == groupedEntities) : Owner.ActiveImageGroup.ImageStations.FirstOrDefault(
                    imageStation => imageStation.Owner == setup);
#else
            // The built image domain has no camera-pose owner chain: the image's instrument setup picks the station of the
            // active image group.
            var setup = image?.InstrumentSetup;
            if (setup == null)
            {
                ImageStation = null;
                SelectedSingleImageStationViewModel = null;
                Panorama = null;
                return;
            }

            ImageStation = Owner.ActiveImageGroup?.ImageStations.FirstOrDefault(imageStation => Equals(imageStation.Setup, setup));
#endif

            // The sequence is materialised once so the two searches below do not enumerate it
            // twice.
            var enumerable = FilteredPanoramas as PanoramaViewModel[] ?? FilteredPanoramas.ToArray();
            var panoramaViewModel = enumerable.FirstOrDefault(
                candidate => candidate.Image == image);
            // When the requested image is not among the filtered panoramas, the first one is shown
            // instead. Panorama is null only if the filtered list is empty.
            if (panoramaViewModel == null)
            {
                panoramaViewModel = enumerable.FirstOrDefault();
            }

            Panorama = panoramaViewModel;

            // Follows the same rule as the panorama: prefer the viewer for this image, otherwise
            // fall back to the first viewer.
            SelectedSingleImageStationViewModel = FilteredSingleImageStations.FirstOrDefault(
                viewer => viewer.Image == image) ?? FilteredSingleImageStations.FirstOrDefault();
        }

        internal void ShowObservation(IImageObservation imageObservation)
        {
            ShowImage(imageObservation?.Image);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            eventSource = (FrameworkElement)view;
            eventSource.MouseWheel += OnMouseWheel;
            eventSource.MouseDown += OnMouseDown;
            eventSource.MouseMove += OnMouseMove;
            eventSource.MouseUp += OnMouseUp;
            eventSource.SizeChanged += OnSizeChanged;
            eventSource.Loaded += OnEventSourceLoaded;
            // The cursors are taken from named elements in the view. Without those elements the
            // cast or the property access throws.
            pickCursor = ((FrameworkElement)eventSource.FindName("VECTOR_Pick")).Cursor;
            panningCursor = ((FrameworkElement)eventSource.FindName("VECTOR_Panning")).Cursor;
            // Any canvas cached from a view attached earlier is dropped so that it is not reused.
            imageCanvas = null;
            // Images are reloaded only when no panorama has been chosen yet, so a selection made
            // by ShowImage before the view attached is kept.
            if (Panorama == null)
            {
                RefreshImagesAsync();
            }
            RefreshImagesStatus();
            SetDefaultCursor();
        }

        private string AppendCoordinateQuality(ITechnicalPoint technicalPoint, string label)
        {
            if (technicalPoint != null)
            {
                double horizontalQuality = 0.0;
                double verticalQuality = 0.0;
                double spatialQuality = 0.0;
                // The label gets a quality line only when the quality can be computed. Otherwise
                // it is returned unchanged. Only the spatial value is shown.
                if (QualityExtensions.ComputeCoordinateQuality(technicalPoint.Quality(), out horizontalQuality, out verticalQuality, out spatialQuality))
                {
                    IDocumentContext documentContext = Owner.DocumentContext;
                    UnitSettings unitSettings = documentContext?.UnitSettings?.Current;
                    // Without document unit settings, the value is shown in meters with three
                    // fraction digits.
                    var unit = unitSettings != null ? unitSettings.DistanceUnit : LinearUnit.Meter;
                    int num = unitSettings != null ? unitSettings.DistanceUnitPrecision : 3;
                    label = label + Environment.NewLine + string.Format(Properties.Resources.ImageGroupViewer_3DQualityLabel, spatialQuality.ToDistanceString(unit, num, true));
                }
            }
            return label;
        }

        private bool CanRemovePoint(object obj)
        {
            PickLocationViewModel activePickLocation = this.GetActivePickLocation();
            IImageObservation imageObservation = activePickLocation?.ImageObservation;
            if (imageObservation == null || Panorama == null)
            {
                return false;
            }
            MultiResolutionImageViewModel multiResolutionImageViewModel;
            // Tiles are keyed by image name. An observation whose image has no tile in the current
            // panorama cannot be removed from here.
            if (Panorama.EntityTileMap.TryGetValue(imageObservation.Image.Name, out multiResolutionImageViewModel))
            {
                // Turns the right-click position into a 0..1 fraction of the tile's on-screen
                // rectangle. For example, a click 50 px into a tile 200 px wide gives 0.25.
                var point = new Point((contextMenuPosition.X - multiResolutionImageViewModel.ScreenPosition.X) / multiResolutionImageViewModel.ScreenPosition.Width, (contextMenuPosition.Y - multiResolutionImageViewModel.ScreenPosition.Y) / multiResolutionImageViewModel.ScreenPosition.Height);
                // Multiplies the fraction by the tile image's pixel size. For example, 0.25 of a
                // 4000 px wide image is pixel 1000.
                var point2 = new Point(point.X * multiResolutionImageViewModel.Image.Width, point.Y * multiResolutionImageViewModel.Image.Height);
                // Adds the pan offset (X, Y) to the tile-relative pixel position scaled by Scale,
                // less 8, which is the same offset CreatePickLocationViewModel applies to pick
                // markers. The result can then be compared with the stored marker position.
                var imageLocation = new Vector2D(X + (multiResolutionImageViewModel.X + point2.X) * Scale - 8.0, Y + (multiResolutionImageViewModel.Y + point2.Y) * Scale - 8.0);
                double num = imageLocation.DistanceTo(new Vector2D(activePickLocation.X, activePickLocation.Y));
                // Removal is only offered when the right-click lies within 100 screen units of the
                // highlighted pick marker.
                return num < 100.0;
            }
            return false;
        }

        private PanoramaViewModel CreatePanoramaViewModel(IImage image, QueryCache queryCache, IEnumerable<IImage> usedInComputationImages)
        {
            Panorama panorama = queryCache.ImageToPanorama[image];
            var panoramaViewModel = panorama != null ? new PanoramaViewModel(panorama, imageProvider, this) : new PanoramaViewModel(image, imageProvider, this, IndexOnOwner);
            // The panorama is highlighted when its image takes part in the active stereo pair's
            // forward intersection.
            panoramaViewModel.IsHighlighted = usedInComputationImages.Contains(panoramaViewModel.Image);
            return panoramaViewModel;
        }

        private PickLocationViewModel CreatePickLocationViewModel(IImageObservation imageObservation, string label, bool isHighlighted, MultiResolutionImageViewModel tile)
        {
            return this.CreatePickLocationViewModel(tile.X + imageObservation.Position.X, tile.Y + imageObservation.Position.Y, label, isHighlighted, false, imageObservation);
        }

        private PickLocationViewModel CreatePickLocationViewModel(double positionX, double positionY, string label, bool isHighlighted, bool isProjected, IImageObservation imageObservation)
        {
            // Converts image coordinates to screen coordinates with the current pan and Scale,
            // then shifts by 8 in each direction. For example, with X = 10, Scale = 0.5 and
            // positionX = 100, the marker X is 10 + 50 - 8 = 52.
            return new PickLocationViewModel { Label = label, X = X + positionX * Scale - 8.0, Y = Y + positionY * Scale - 8.0, IsHighlighted = isHighlighted, IsProjected = isProjected, ImageObservation = imageObservation };
        }

        private PickLocationViewModel GetActivePickLocation()
        {
            return PickLocations.FirstOrDefault(pickLocationVM => pickLocationVM.IsHighlighted);
        }

        private EntitySet<IImage> GetImagesUsedInForwardIntersectionComputation()
        {
            var set = new EntitySet<IImage>();
            if (Owner?.Coordinator?.ActiveStereoPair != null)
            {
                // Observations that have no image are skipped.
                set.AddRange((from imageObservations in Owner.Coordinator.ActiveStereoPair.ImageObservations select imageObservations.Image).WhereNotNull());
            }
            return set;
        }

        /// <summary>
        /// A tile counts as visible when its screen rectangle touches the viewport at all. Edges
        /// that only touch count, and a null tile is not visible.
        /// </summary>
        private bool IsTileVisible(MultiResolutionImageViewModel tile)
        {
            System.Windows.Rect screenPosition;
            if (tile != null)
            {
                double top = (screenPosition = tile.ScreenPosition).Top;
                double viewportHeight = ViewportHeight;
                if (top <= viewportHeight)
                {
                    double left = screenPosition.Left;
                    double viewportWidth = ViewportWidth;
                    if (left <= viewportWidth)
                    {
                        double right = screenPosition.Right;
                        if (right >= 0.0)
                        {
                            double bottom = screenPosition.Bottom;
                            if (bottom >= 0.0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private void OnEventSourceLoaded(object sender, RoutedEventArgs e)
        {
            Panorama?.RefreshTileSizes();
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Middle)
            {
                // A middle double-click resets the zoom instead of starting a pan.
                if (e.ClickCount == 2)
                {
                    ResetZoom();
                    Panorama?.RefreshTileSizes();
                    return;
                }
                // Capturing the mouse keeps move and up events arriving while the cursor is
                // dragged outside the view.
                Mouse.Capture(eventSource, CaptureMode.Element);
                isDragging = true;
                eventSource.Cursor = panningCursor;
                dragPosition = e.GetPosition(eventSource);
                return;
            }
            // A left click publishes a pick only while the coordinator is in picking mode.
            if (e.ChangedButton == MouseButton.Left && Owner.Coordinator.IsEditMode)
            {
                if (eventSource != null)
                {
                    PublishPickPosition(e.GetPosition(eventSource));
                    return;
                }
            }
            if (e.ChangedButton == MouseButton.Right)
            {
                // The right-click position is stored so that CanRemovePoint can test it, and the
                // command state is then re-evaluated.
                contextMenuPosition = e.GetPosition(eventSource);
                removePointCommand.RaiseCanExecuteChanged();
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }
            Point point = e.GetPosition(eventSource);
            Vector vector = point - dragPosition;
            X += vector.X;
            Y += vector.Y;
            // Each move applies only the change since the last event, so the pan follows the
            // pointer without accumulating drift.
            dragPosition = point;
            this.Panorama?.RefreshTileSizes();
        }
    }
}
