/*
 * Places pick-location markers on the panorama shown by the image station viewer and switches the
 * active image group. Each IndexLocationAsync overload looks up an image's tile view model in the
 * current panorama's EntityTileMap. It then adds a marker to the shared PickLocations collection
 * at the tile's X/Y offset plus a position inside the image. That position is the observation
 * position plus its reprojection error or, in one overload, the owner's ProjectPoint result when
 * that sum is NaN. ChangeImageStation picks the matching image group, makes it active, queues the
 * matching single-image panorama and then re-indexes the images.
 */
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Collections.Generic;

    using Caliburn.Micro;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Imaging.Properties;
    using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Dom.Applications;
    using Alrinor.Sprout.Windows.Components.Imaging.Properties;

    using Alrinor.Sprout;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math;

    public sealed partial class ImageStationViewerViewModel : Screen
    {
        /// <summary>
        /// Index available of image or location in panorama viewer.
        /// </summary>
        /// <param name="imageObservation">image to find</param>
        /// <param name="label">label to view</param>
        /// <param name="isHighlighted">value to indicate that the image is highlighted</param>
        /// <param name="stereoPair">place pair</param>
        /// <returns>task</returns>
        public async Task IndexLocationAsync(IImageObservation imageObservation, string label, bool isHighlighted, IStereoPair stereoPair)
        {
            var viewModel = this;
            //indexing location for images
            if (viewModel.Panorama == null)
            {
                return;
            }
            MultiResolutionImageViewModel multiResolutionViewModel;
            // The tile is found by image Id, so an observation whose image has no tile in the
            // current panorama gets no marker.
            if (viewModel.Panorama.EntityTileMap.TryGetValue(imageObservation.Image.Id(), out multiResolutionViewModel))
            {
                if (viewModel.IsTileVisible(multiResolutionViewModel))
                {
                    viewModel.PickLocations.Add(viewModel.CreatePickLocationViewModel(imageObservation, label, isHighlighted, multiResolutionViewModel));
                    // Only markers on visible tiles are added, and a reprojection marker is added
                    // only for a highlighted observation whose stereo pair technical point has
                    // XYZ.
                    if (isHighlighted)
                    {
                        // A highlighted observation requires a non-null stereoPair, because its
                        // TechnicalPoint is read directly here.
                        if (stereoPair.TechnicalPoint.HasXYZ())
                        {
                            await viewModel.AddReprojectionPosition(stereoPair, imageObservation, multiResolutionViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index available of image or location in panorama viewer.
        /// </summary>
        /// <param name="multiResolutionImageViewModel">multi Resolution image view model</param>
        /// <param name="stereoPair">Stereo pair contain technical point</param>
        /// <param name="imageObservation">image observation </param>
        /// <returns>task</returns>
        public async Task IndexLocationAsync(MultiResolutionImageViewModel multiResolutionImageViewModel, IStereoPair stereoPair, IImageObservation imageObservation)
        {
            var viewModel = this;
            Vector2D reprojectionPosition;

            // The technical point must have a position with XYZ, and there must be an observation;
            // otherwise nothing is added. stereoPair must be non-null because Position is read
            // here.
            if (stereoPair.TechnicalPoint.Position == null || !stereoPair.TechnicalPoint.Position.HasXYZ() || imageObservation == null)
            {
                return;
            }

            // For example, position (100, 50) plus error (2, -1) gives (102, 49). A NaN in either
            // part makes the sum NaN and triggers the projection fallback.
            reprojectionPosition = imageObservation.Position + imageObservation.ReprojectionError;
            if (reprojectionPosition.IsNaN)
            {
                reprojectionPosition = await viewModel.Owner.ProjectPoint(stereoPair?.TechnicalPoint, imageObservation.Image);
            }

            // The projection can also return NaN, in which case no marker is added.
            if (!reprojectionPosition.IsNaN)
            {
                // Marker coordinates are panorama coordinates made from the tile origin plus the
                // in-image position, so a tile at X=1000 and an image X of 102 give 1102.
                var pickLocations = viewModel.CreatePickLocationViewModel(multiResolutionImageViewModel.X + reprojectionPosition.X, multiResolutionImageViewModel.Y + reprojectionPosition.Y, null, false, true, imageObservation);
                viewModel.PickLocations.Add(pickLocations);
            }
        }

        /// <summary>
        /// Gets file to specify image to pick
        /// </summary>
        /// <param name="images">list image to get</param>
        /// <param name="stereoPair">Contain place pair</param>
        /// <returns>awaitable task</returns>
        public async Task IndexLocationAsync(IList<IImage> images, IStereoPair stereoPair)
        {
            var viewModel = this;
            //indexing location for images
            if (viewModel.Panorama == null)
            {
                return;
            }
            // The scan stops at the first image that has no tile in the current panorama and
            // clears the markers at that point.
            using (var enumerator = images.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var image = enumerator.Current;
                    var exist = viewModel.Panorama.EntityTileMap.ContainsKey(image.IdNoThrow());
                    if (!exist)
                    {
                        viewModel.PickLocations.Clear();
                        break;
                    }
                }
            }

            viewModel.PickLocations.Clear();
            // Only the first observation whose image has a tile is used, so this adds at most one
            // marker. Unlike the other overload, it has no projection fallback when the sum is
            // NaN.
            foreach (var imageObservation in viewModel.ActiveImageGroup.Children)
            {
                MultiResolutionImageViewModel multiResolutionViewModel;
                if (viewModel.Panorama.EntityTileMap.TryGetValue(imageObservation.Image.Id(), out multiResolutionViewModel))
                {
                    var reprojectionPosition = imageObservation.Position + imageObservation.ReprojectionError;
                    if (reprojectionPosition.IsNaN == false)
                    {
                        var pickLocations = viewModel.CreatePickLocationViewModel(multiResolutionViewModel.X + reprojectionPosition.X, multiResolutionViewModel.Y + reprojectionPosition.Y, null, false, true, imageObservation);
                        viewModel.PickLocations.Add(pickLocations);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Change image station in image group viewer.
        /// </summary>
        /// <param name="images">image to select</param>
        /// <param name="setup">Contain set up in image station</param>
        public async void ChangeImageStation(IList<IImage> images, ISetup setup)
        {
            var viewModel = this;
            // Nothing changes unless the active group view model's DataContext is an IImageGroup.
            var activeImageStation = viewModel.Coordinator.ActiveImageGroupViewModel?.DataContext as IImageGroup;
            if (activeImageStation == null )
            {
                return;
            }

            // Only the first image is used for matching, so images must contain at least one
            // element.
            var image = images[0];

            // The first choice is a group that holds exactly this one image. If none exists, a
            // group with an identical setup is used instead.
            var imageStationQuery = from s in viewModel.ImageGroupViewerViewModel.ImageGroups
                                    where s.Images.Count == 1 && s.Images[0].IsIdentical(image)
                                    select s;
            if (!imageStationQuery.Any())
            {
                imageStationQuery = from s in viewModel.ImageGroupViewerViewModel.ImageGroups
                                    where s.Setup.IsIdentical(setup)
                                    select s;
            }

            if( imageStationQuery.Any())
            {
                // SingleOrDefault throws if more than one group matches, so the chosen query has
                // to yield exactly one group.
                viewModel.Coordinator.ActiveImageGroupViewModel  = imageStationQuery.SingleOrDefault();
                var vm = viewModel.Panoramas.OfType<SingleImageStationViewModel>().Where(v => v.Image.IsIdentical(image)).FirstOrDefault();
                if (vm != null)
                {
                    // The panorama and its name are set through WhenInitialized rather than
                    // directly, so they depend on when SingleImageStation reports it is
                    // initialized.
                    viewModel.SingleImageStation.WhenInitialized(() =>
                    {
                        viewModel.Panorama = vm;
                        viewModel.PanoramaName = vm.DisplayName;
                    });
                }

                // The active group's stereo pair is passed only when its technical point has XYZ,
                // and null is passed otherwise. Because this method is async void, an exception
                // thrown here is not returned to the caller.
                await viewModel.IndexLocationAsync(
                    images, 
                    viewModel.Coordinator.ActiveImageGroupViewModel.ActiveImageGroup.StereoPairApplication.TechnicalPoint.Position.HasXYZ() 
                    ? viewModel.Coordinator.ActiveImageGroupViewModel.ActiveImageGroup.StereoPairApplication : null);

            }
        }
    }
}
