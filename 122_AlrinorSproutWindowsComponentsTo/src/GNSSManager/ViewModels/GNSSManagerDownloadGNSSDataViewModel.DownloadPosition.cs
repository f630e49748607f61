using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// Download GNSS Data view model.
    /// </summary>
    internal partial class GNSSManagerDownloadGNSSDataViewModel
    {
        private CancellationTokenSource elevationCancellationTokenSource;

        /// <summary>
        /// Applies a new download position and looks up its ellipsoidal height.
        /// </summary>
        /// <param name="position"></param>
        private async void UpdateDownloadPosition(IPosition position)
        {
            if (position != null && position.IsWGS84())
            {
                if (position.HasZ() == false)
                {
                    // A read-only position is copied before Z is set, so the caller's instance
                    // keeps its missing height.
                    position = position.CloneIfReadOnly();
                    position.Z = 0;
                }
                GNSSVRSDownloadPositionSiteViewModel.PositionViewModel = GNSSVRSDownloadPositionSiteViewModel.TryBoxAdditional<PositionViewModel>(position);
                // The new source is stored in its own field so a later call can stop this lookup
                // without cancelling a running download.
                elevationCancellationTokenSource?.Cancel();
                var cts = elevationCancellationTokenSource = new CancellationTokenSource();
                try
                {
                    // The continuation turns a faulted or cancelled lookup into -1 instead of
                    // rethrowing, so only cancelling cts before the continuation runs raises
                    // TaskCanceledException, which is swallowed and leaves the height unchanged.
                    GNSSVRSDownloadPositionSiteViewModel.WGS84EllipsoidalHeight = await GNSSManagerContext.GetElevation(position.X, position.Y, cts.Token).ContinueWith(t => t.Status == TaskStatus.RanToCompletion ? t.Result : -1.00, cts.Token);
                }
                catch (TaskCanceledException)
                {
                }
            }
        }
    }
}
