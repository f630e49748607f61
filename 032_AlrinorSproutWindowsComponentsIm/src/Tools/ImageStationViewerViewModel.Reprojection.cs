/*
 * Places a reprojection marker for the technical point of a stereo pair on a visible panorama
 * tile, and filters image-holding items by the owner's selected image filter.
 * SyncVisualizationToTechnicalPoint walks the images in order and hands each to
 * SearchAndAddReprojectionPositionAsync, stopping once one adds a marker to PickLocations. The
 * filter reads the owner's filter state for each item and awaits projection checks one after
 * another.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools {
    
    
    public sealed partial class ImageStationViewerViewModel : Caliburn.Micro.Screen {
        
        private async Task SyncVisualizationToTechnicalPoint(IList<IImage> images, IStereoPair stereoPair) {
            if (images == null) {
                return;
            }
            if (stereoPair?.TechnicalPoint?.Position == null) {
                return;
            }
            if (!stereoPair.TechnicalPoint.Position.HasXYZ()) {
                return;
            }
            // Breaking on the first success means at most one marker is added per call, and
            // earlier images in the list take priority.
            foreach (IImage image in images) {
                if (await SearchAndAddReprojectionPositionAsync(stereoPair, image)) {
                    break;
                }
            }
        }
        
        private async Task<bool> SearchAndAddReprojectionPositionAsync(IStereoPair stereoPair, IImage image) {
            if (stereoPair?.TechnicalPoint?.Position == null) {
                return false;
            }
            if (!stereoPair.TechnicalPoint.Position.HasXYZ()) {
                return false;
            }
            if (image == null || Panorama == null) {
                return false;
            }
            MultiResolutionImageViewModel imageViewModel;
            // An image with no tile in the panorama map returns false, so the caller moves on to
            // the next image.
            if (!Panorama.EntityTileMap.TryGetValue(image.Id(), out imageViewModel)) {
                return false;
            }
            if (!IsTileVisible(imageViewModel)) {
                return false;
            }
            // The projected vector is relative to the tile origin. For example, a tile at (1000,
            // 0) and a vector of (25, 40) give a marker at (1025, 40). A NaN vector means the
            // point does not project into this image.
            var vector = await Owner.ProjectPoint(stereoPair.TechnicalPoint, image);
            if (vector.IsNaN) {
                return false;
            }
            PickLocationViewModel pickLocationViewModel = CreatePickLocationViewModel(
                imageViewModel.X + vector.X,
                imageViewModel.Y + vector.Y,
                stereoPair.TechnicalPoint.AbstractPoint.PointId,
                false,
                true,
                (IImageObservation)null);
            PickLocations.Add(pickLocationViewModel);
            return true;
        }
        
        private async Task<IEnumerable<T>> GetContainsImageCollectionAsync<T>(IEnumerable<T> containsImageCollection) where T : class, IContainsImage {
            // The identity comparer collapses repeated references to the same instance into a
            // single entry.
            var hashSet = new HashSet<T>(Alrinor.Sprout.Utility.Comparer.IdentityComparer<T>.Instance);
            foreach (T item in containsImageCollection) {
                // The observation filter keeps only highlighted items. The reprojection filter
                // keeps items whose image the active pair's technical point projects into. Any
                // other filter state keeps every item.
                if (Owner.CanFilterByUsedInComputation && Owner.SelectedImageFilterKind == ImageFilterKind.Observation) {
                    if (item.IsHighlighted) {
                        hashSet.Add(item);
                    }
                } else if (Owner.CanFilterByBackProjection && Owner.SelectedImageFilterKind == ImageFilterKind.Reprojection) {
                    if (await Owner.CanProjectPoint(Owner.Coordinator.ActiveStereoPair.TechnicalPoint, item.Image)) {
                        hashSet.Add(item);
                    }
                } else {
                    hashSet.Add(item);
                }
            }
            return hashSet;
        }
    }
}

#pragma warning restore 1591
