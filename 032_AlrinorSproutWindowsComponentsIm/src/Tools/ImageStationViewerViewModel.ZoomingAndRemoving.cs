/*
 * Handles zooming, the end of a middle-button pan and removal of a picked point in the image
 * viewer. Wheel zoom and ZoomFull both change Scale and then shift the X/Y offset so that the
 * canvas point under the cursor stays put. ResetZoom fits the panorama to the control. The fields
 * eventSource, imageCanvas and panorama are shared by these handlers, and imageCanvas is looked up
 * lazily on the first wheel event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Nothing happens while the middle button is still held, even if another button was
            // released.
            if (e.MiddleButton != MouseButtonState.Released)
            {
                return;
            }

            if (e.ChangedButton == MouseButton.Middle)
            {
                if (isDragging)
                {
                    SetDefaultCursor();
                    // Releasing capture lets other elements receive mouse input again after the
                    // pan.
                    Mouse.Capture(eventSource, CaptureMode.None);
                    isDragging = false;
                }
            }
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (imageCanvas == null)
            {
                // Cached after the first lookup, so later wheel positions are measured relative to
                // the canvas.
                imageCanvas = Telerik.Windows.Controls.ParentOfTypeExtensions.FindChildByType<Canvas>(eventSource);
            }

            double factor;
            // A notch up multiplies the scale by 1.1 and a notch down divides it by 1.1, so one of
            // each gives back the same scale.
            if (e.Delta > 0)
            {
                factor = 1.1;
            }
            else
            {
                factor = 1 / 1.1;
            }

            var oldPos = e.GetPosition(imageCanvas);
            ZoomInternal(oldPos, factor);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var prevSize = e.PreviousSize;
            // Only the first layout, where the previous size is zero, fits the image; later
            // resizes keep the current zoom.
            if (prevSize.Width > 0 && prevSize.Height > 0)
            {
                return;
            }

            ResetZoom();
        }

        private void RemovePoint(object obj)
        {
            var location = GetActivePickLocation();
            // Nothing is removed when there is no active pick location or it has no observation.
            if (location?.ImageObservation == null)
            {
                return;
            }

            Owner.Coordinator.RemoveImagePoint(
                new ImagePointRemovedEventArgs(location.ImageObservation)
            );
        }

        private void ResetZoom()
        {
            Scale = 1;
            X = 0;
            Y = 0;

            if (eventSource == null)
            {
                return;
            }

            if (panorama == null)
            {
                return;
            }

            // For example, a 1000x500 control over a 2000x2000 panorama gives 0.5 and 0.25, and
            // the smaller value, 0.25, keeps the whole panorama visible.
            var horizontalScale = eventSource.ActualWidth / panorama.MaxX;
            var verticalScale = eventSource.ActualHeight / panorama.MaxY;
            Scale = System.Math.Min(horizontalScale, verticalScale);
        }

        private void SetDefaultCursor()
        {
            Execute.OnUIThread(() =>
            {
                if (eventSource == null)
                {
                    return;
                }

                // Edit mode shows the pick cursor; otherwise the arrow is shown.
                eventSource.Cursor = Owner.Coordinator.IsEditMode
                    ? pickCursor
                    : Cursors.Arrow;
            });
        }

        private void ZoomAll(object obj)
        {
            ResetZoom();
            panorama?.RefreshTileSizes();
        }

        private void ZoomFull(object obj)
        {
            if (imageCanvas == null || Panorama == null)
            {
                Scale = 1;
                X = 0;
                Y = 0;
                return;
            }

            var pos = Mouse.GetPosition(imageCanvas);
            // When the cursor is outside the panorama, the scale is reset to 1 with no anchoring.
            if (pos.X < 0 ||
                pos.Y < 0 ||
                pos.X > Panorama.MaxX ||
                pos.Y > Panorama.MaxY)
            {
                Scale = 1;
                X = 0;
                Y = 0;
                Panorama.RefreshTileSizes();
                return;
            }

            // For example, with Scale 0.5 and pos (100,100), newScale is 2 and now is (200,200),
            // so X changes by (100-200)*0.5 = -50.
            var newScale = 1 / Scale;
            var oldScale = Scale;
            Scale = 1;
            var now = new Point(pos.X * newScale, pos.Y * newScale);
            X += (pos.X - now.X) * oldScale;
            Y += (pos.Y - now.Y) * oldScale;
            Panorama.RefreshTileSizes();
        }

        private void ZoomInternal(Point oldPos, double factor)
        {
            var scale = Scale;
            Scale *= factor;
            var newPos = new Point(oldPos.X * factor, oldPos.Y * factor);
            // The offset uses the scale from before the change. For example, with scale 2, factor
            // 1.1 and oldPos (100,50), newPos is (110,55), so X changes by -20 and Y by -10.
            X += (oldPos.X - newPos.X) * scale;
            Y += (oldPos.Y - newPos.Y) * scale;
            Panorama?.RefreshTileSizes();
        }

        private bool HasImage(SingleImageStationViewModel vm)
        {
            return vm.ImageStation == ImageStation;
        }

        private bool HasUsage(SingleImageStationViewModel s)
        {
            // True when no owner item's panorama shows this station, and also true when
            // Owner.Items is empty.
            return Owner.Items.All(vm => vm.Panorama.Panorama != s.ImageStation);
        }

        private bool IsUsed(PickLocationViewModel l)
        {
            if (l.ImageObservation == null)
            {
                return false;
            }

            // Observations are matched with ImageObservationComparer rather than by reference.
            return ((IStereoPair)Owner.Coordinator.ActiveStereoPair)
                .ImageObservations
                .Contains(
                    l.ImageObservation,
                    ImageObservationComparer.Instance
                );
        }
    }
}
