/*
 * Builds the viewer's pick locations from two sets of stereo pairs: the owning image group's
 * stereo pair application, and, while the owner's view model is active, the stereo pair
 * application of the coordinator's active image group view model. Each pass builds an entity
 * dictionary of the other set's pairs and skips observations that the matching pair there also
 * holds, compared by entity id. Pairs being edited in the first pass, or with a transient
 * technical point in the second, go into a shared set. A reprojection position is added for each
 * of them at the end, once the pick locations and the image allow it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Collections.Generic;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.MathNet;
using Alrinor.Sprout.Interactivity.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.ModelProjection;
using Alrinor.Sprout.ModelProjection.Imaging;
using Alrinor.Sprout.Objects;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.PointViewer.Controls;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Interactivity;
using Tasks = System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageStationViewerViewModel : Screen
    {
        private async Task AddPickLocations()
        {
            // Filled by both passes and read only by the final reprojection loop.
            HashSet<IStereoPair> processedStereoPairs;

            this.SetDefaultCursor();

            // Cleared before the early return, so a viewer with no panorama or no owner shows no
            // pick locations from an earlier call.
            this.PickLocations.Clear();

            // Owner.Owner is cast to ImageGroup below, so a null owner stops here.
            if (this.Panorama == null || this.Owner.Owner == null)
            {
                return;
            }

            processedStereoPairs = new HashSet<IStereoPair>();

            if (((ImageGroup)this.Owner.Owner).StereoPairApplication != null)
            {
                // Keyed by each view-model pair's design technical point. When the owner's view
                // model is inactive this dictionary is empty.
                Dictionary<ITechnicalPoint, IStereoPair> viewModelStereoPairs = this.Owner.IsViewModelActive() ? ((IImageObservationCoordinator)this.Owner.Coordinator).ActiveImageGroupViewModel.StereoPairApplication.StereoPairs.Where(pair => pair.DesignTechnicalPoint != null && pair.DesignTechnicalPoint.Modelable != null).ToEntityDictionary(pair => pair.DesignTechnicalPoint.Modelable as ITechnicalPoint) : new Dictionary<ITechnicalPoint, IStereoPair>();

                foreach (IStereoPair stereoPair in ((ImageGroup)this.Owner.Owner).StereoPairApplication.StereoPairs)
                {
                    if (stereoPair.ImageTechnicalPoint == null)
                    {
                        continue;
                    }

                    // Compares by entity id, so the same observation held by another model
                    // instance still counts as a match.
                    HashSet<IImageObservation> viewModelObservations = new HashSet<IImageObservation>(ModelByEntityIdComparer<IImageObservation>.Instance);

                    if (((IImageObservationCoordinator)this.Owner.Coordinator).ActiveImageGroupViewModel != null)
                    {
                        IStereoPair viewModelStereoPair;

                        // With an active image group view model present, a pair whose image
                        // technical point has no view-model counterpart is skipped entirely. If
                        // that dictionary is empty because the view model is inactive, every pair
                        // is skipped here.
                        if (!viewModelStereoPairs.TryGetValue(stereoPair.ImageTechnicalPoint, out viewModelStereoPair))
                        {
                            continue;
                        }

                        viewModelObservations.AddRange(viewModelStereoPair.ImageObservations);
                    }

                    // True only in edit mode, for the pair whose technical point is identical to
                    // the coordinator's active stereo pair.
                    bool isActiveDesignObservation = ((IImageObservationCoordinator)this.Owner.Coordinator).ActiveStereoPair != null
                                                     && stereoPair.TechnicalPoint.IsIdentical(((IImageObservationCoordinator)this.Owner.Coordinator).ActiveStereoPair.TechnicalPoint)
                                                     && ((IImageObservationCoordinator)this.Owner.Coordinator).IsEditMode;

                    foreach (IImageObservation observation in stereoPair.ImageObservations.Where(value => !viewModelObservations.Contains(value)))
                    {
                        string pickLocationTitle = PointFormatter.Formatter.Format(stereoPair.ImageTechnicalPoint.AbstractPoint);

                        if (isActiveDesignObservation)
                        {
                            // The quality comes from the active stereo pair's image technical
                            // point, not from this loop's pair.
                            pickLocationTitle = this.AppendCoordinateQuality(((IImageObservationCoordinator)this.Owner.Coordinator).ActiveStereoPair.ImageTechnicalPoint, pickLocationTitle);
                        }

                        // Awaited one at a time, so pick locations are created in observation
                        // order.
                        await this.AddPickLocationViewModel(stereoPair, observation, pickLocationTitle, isActiveDesignObservation);
                    }

                    if (isActiveDesignObservation)
                    {
                        processedStereoPairs.Add(stereoPair);
                    }
                }
            }

            // Null when the coordinator is not an IImageObservationCoordinator, or when there is
            // no active image group view model or application.
            IStereoPairApplication stereoPairApplication = ((IImageObservationCoordinator)this.Owner.Coordinator)?.ActiveImageGroupViewModel?.StereoPairApplication;

            if (this.Owner.IsViewModelActive() && stereoPairApplication != null)
            {
                // Mirror of the first pass: persisted image group pairs keyed by design technical
                // point, or empty when the group has no stereo pair application.
                Dictionary<ITechnicalPoint, IStereoPair> imageGroupStereoPairs = ((ImageGroup)this.Owner.Owner).StereoPairApplication != null ? ((ImageGroup)this.Owner.Owner).StereoPairApplication.StereoPairs.Where(pair => pair.DesignTechnicalPoint != null && pair.DesignTechnicalPoint.Modelable != null).ToEntityDictionary(pair => pair.DesignTechnicalPoint.Modelable as ITechnicalPoint) : new Dictionary<ITechnicalPoint, IStereoPair>();

                foreach (IStereoPair stereoPair in stereoPairApplication.StereoPairs)
                {
                    if (stereoPair.ImageTechnicalPoint == null)
                    {
                        continue;
                    }

                    HashSet<IImageObservation> imageGroupObservations = new HashSet<IImageObservation>(ModelByEntityIdComparer<IImageObservation>.Instance);

                    IStereoPair imageGroupStereoPair;

                    // A transient image technical point skips the lookup, so all of that pair's
                    // observations are added.
                    if (!stereoPair.ImageTechnicalPoint.IsTransient() && imageGroupStereoPairs.TryGetValue(stereoPair.ImageTechnicalPoint, out imageGroupStereoPair))
                    {
                        imageGroupObservations.AddRange(imageGroupStereoPair.ImageObservations);
                    }

                    // Indexed loop because the position numbers the title in multiple intersection
                    // mode.
                    for (int i = 0; i < stereoPair.ImageObservations.Count; i++)
                    {
                        IImageObservation observation = stereoPair.ImageObservations[i];

                        if (imageGroupObservations.Contains(observation))
                        {
                            continue;
                        }

                        string pickLocationTitle = PointFormatter.Formatter.Format(stereoPair.TechnicalPoint.AbstractPoint);

                        if (((IImageObservationCoordinator)this.Owner.Coordinator).ImageIntersectionMode == ImageIntersectionMode.Multiple)
                        {
                            // For example, a pair with three observations yields the formatted
                            // point followed by " 1", " 2" and " 3".
                            pickLocationTitle = string.Concat(pickLocationTitle, " ", (i + 1).ToString(CultureInfo.CurrentCulture));
                        }

                        pickLocationTitle = this.AppendCoordinateQuality(stereoPair.ImageTechnicalPoint, pickLocationTitle);

                        // Every pick location from this pass is flagged true, unlike the first
                        // pass where the flag depends on edit state.
                        await this.AddPickLocationViewModel(stereoPair, observation, pickLocationTitle, true);
                    }

                    // Pairs whose technical point is transient are queued for reprojection.
                    if (stereoPair.TechnicalPoint.IsTransient())
                    {
                        processedStereoPairs.Add(stereoPair);
                    }
                }
            }

            // Reprojection is skipped if any pick location lacks placement information or no image
            // is loaded.
            if (this.PickLocations.Any(locations => locations.PlacementPositionDeterminationInformation == null) || this.panorama?.Image == null)
            {
                return;
            }

            // add a reprojection position for each processed stereo pair
            foreach (IStereoPair stereoPair in processedStereoPairs)
            {
                // A panorama passes its tile list, which may be null. Any other image kind passes
                // a one-element list holding the image itself.
                await this.AddReprojectionPosition(stereoPair, this.panorama.Image.ImageKind == ImageKind.Panorama ? this.panorama.Panorama?.Tiles : new List<IImage> { this.panorama.Image });
            }
        }
    }
}
