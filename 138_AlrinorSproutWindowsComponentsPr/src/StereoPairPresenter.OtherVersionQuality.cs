/*
 * Clears the stereo pair's technical point and refreshes bound properties for the stereo pair
 * presenter. UpdateQuality marks the point's coordinates and quality values as undefined.
 * NotifyModelUpdatedAsync raises change notifications for three view model properties before
 * telling the coordinator.
 */
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter for stereo pair property control.
    /// </summary>
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Updates quality data.
        /// </summary>
        protected override void UpdateQuality()
        {
            var point = this.stereoPairViewModel.TechnicalPoint?.Position;

            if (point != null)
            {
                // NaN, not zero, marks each coordinate as undefined; nothing changes when there is
                // no technical point or it has no position.
                point.X = double.NaN;
                point.Y = double.NaN;
                point.Z = double.NaN;

                var quality = point.Quality;

                if (quality != null)
                {
                    // Quality values are cleared only when the point carries a quality object, and
                    // the six Q entries below are all set alike.
                    quality.MeanError = double.NaN;

                    quality.Q11 = double.NaN;
                    quality.Q12 = double.NaN;
                    quality.Q13 = double.NaN;
                    quality.Q22 = double.NaN;
                    quality.Q23 = double.NaN;
                    quality.Q33 = double.NaN;
                }
            }
        }

        /// <summary>
        /// Notifies this model updated.
        /// </summary>
        protected override async Task NotifyModelUpdatedAsync(CancellationToken cancellationToken)
        {
            // A cancelled token skips every notification, including the coordinator call.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            this.stereoPairViewModel.NotifyOfPropertyChange("PixelSizes");
            this.stereoPairViewModel.NotifyOfPropertyChange("DomPositionPixel");
            this.stereoPairViewModel.NotifyOfPropertyChange("DomPositionWorld");
            // The coordinator is told only after the three property notifications have been
            // raised.
            this.coordinator.NotifyViewModelUpdated();
        }
    }
}
