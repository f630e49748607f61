using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using System;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {
        /// <summary>
        /// async void, so exceptions escape to the synchronization context and callers cannot await
        /// completion; IsFiltering is the only signal that a pass is running.
        /// </summary>
        private async void UpdateAsync()
        {
            IsFiltering = true;

            // update images
            {
                // Computed once and reused for both lists, so panoramas and single images are
                // highlighted against the same set.
                var imagesInForwardIntersectionComputation = GetImagesUsedInForwardIntersectionComputation();

                // update highlighted state of panoramas
                foreach (var panorama in Panoramas)
                {
                    panorama.IsHighlighted = imagesInForwardIntersectionComputation.Contains(panorama.Image);
                }

                // update highlighted state of single images
                foreach (var singleImage in SingleImageStations)
                {
                    singleImage.IsHighlighted = imagesInForwardIntersectionComputation.Contains(singleImage.Image);
                }

                // asynchronously filter single images
                var singleImageFilteringResult = await GetContainsImageCollectionAsync(SingleImageStations);

                // always update filtered single images (the source of the panel that displays them)
                FilteredSingleImageStations = singleImageFilteringResult;

                // asynchronously filter panoramas
                var panoramaFilteringResult = await GetContainsImageCollectionAsync(Panoramas);

                // Assigned only after both awaits, so the selection checks below always see the
                // results of this pass.
                FilteredPanoramas = panoramaFilteringResult;
            }

            // update image station
            if (SingleImageStations.Count > 0)
            {
                // update selected single image if required
                if (!FilteredSingleImageStations.Contains(SelectedSingleImageStationViewModel))
                {
                    // Falls back to the first filtered entry, or null when the filter leaves
                    // nothing.
                    SelectedSingleImageStationViewModel =
                        FilteredSingleImageStations.FirstOrDefault(HasImage)
                        ?? FilteredSingleImageStations.FirstOrDefault();
                }
            }
            else
            {
                // update selected panorama if required
                if (!FilteredPanoramas.Contains(Panorama))
                {
                    // Becomes null when no panorama passes the filter.
                    Panorama = FilteredPanoramas.FirstOrDefault();
                }
            }

            // Not reset if an await throws, so IsFiltering would stay true.
            IsFiltering = false;
        }
    }
}
