/*
 * Extension methods on IImageGroup answer orientation queries and prune a group's image stations,
 * images and stereo-pair image observations. Orientation checks read either the images themselves
 * or the MVS application's orientation result string. The removal methods mutate the group's
 * collections in place: first the image stations, then the observations of each stereo pair from
 * the stereo pair application. Stations or pairs that a removal leaves empty are dropped as well,
 * and each removal method reports whether anything at all was removed.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Image group extensions methods.
    /// </summary>
    public static class ImageGroupExtensions
    {
        /// <summary>
        /// Checks if all images of the group are already orientated.
        /// </summary>
        public static bool IsOrientated(this IImageGroup imageGroup)
        {
            // A null group counts as not orientated instead of throwing.
            if (imageGroup == null)
                return false;

            // Flattens the images of every station into one list so a single check covers the
            // whole group.
            var images = imageGroup.ImageStations.SelectMany(imageStation => imageStation.Images).ToList();
            // A group with no images is reported as not orientated, because All on an empty
            // sequence would return true.
            if (images.Count > 0)
                return images.All(i => i.IsOrientated());
            else
                return false;
        }

        /// <summary>
        /// Check if the Image group is already orientated.
        /// <param name="imageGroup"/>
        /// <returns>Boolean status</returns>
        /// </summary>
        public static bool HasOrientationResult(this IImageGroup imageGroup)
        {
            var mvsApplication = imageGroup?.MvsApplication;

            // True only when the group and its MVS application exist and the orientation result
            // string is neither null nor empty.
            return mvsApplication?.OrientationResult == null ? false : !string.IsNullOrEmpty(mvsApplication?.OrientationResult);
        }

        /// <summary>
        /// Get if an orientation Quality if available or undefined.
        /// <param name="imageGroup"/>
        /// <returns>Orientation Quality in double</returns>
        /// </summary>
        public static double OrientationQuality(this IImageGroup imageGroup)
        {
            // The application's quality is used only when an orientation result exists; otherwise
            // the group's own OrientationQuality property is returned.
            if ((imageGroup?.MvsApplication != null) && imageGroup.HasOrientationResult())
            {
                // Returns -1 when the application's quality is null.
                return imageGroup?.MvsApplication?.OrientationQuality ?? -1;
            }
            else
                return imageGroup.OrientationQuality;
        }

        /// <summary>
        /// Remove image stations, images and image observations that belong to the given object reference.
        /// </summary>
        /// <param name="imageGroup">The image group of the the object reference.</param>
        /// <param name="objectReference">The object reference to delete.</param>
        /// <returns>Indicates that the objectReference was known and removed.</returns>
        public static bool Remove(this IImageGroup imageGroup, IObjectReference objectReference)
        {
            if (imageGroup == null)
                throw new ArgumentNullException(nameof(imageGroup));
            if (objectReference == null)
                throw new ArgumentNullException(nameof(objectReference));

            var deleted = 0;
            if (imageGroup.ImageStations != null)
            {
                // Drops stations whose setup matches the reference's RootId, and also any null
                // station or station without a setup, since the null case yields true.
                deleted = imageGroup.ImageStations.RemoveAll(
                    imageStation => imageStation?.Setup?.IsIdentical(objectReference.RootId) ?? true);

                // ToList takes a snapshot, so removing a station inside the lambda does not alter
                // the sequence being enumerated.
                deleted += imageGroup.ImageStations.Where(s => s.Images != null).ToList().Sum(imageStation =>
                {
                    // Null images are removed along with images matching the RootId.
                    var deletedImages = imageStation.Images.RemoveWhere(image => image?.IsIdentical(objectReference.RootId) ?? true);

                    // A station is dropped only when this pass emptied it; a station that was
                    // already empty and lost nothing is kept.
                    if (deletedImages <= 0)
                        return deletedImages;
                    if (imageStation.Images.Count == 0)
                        imageGroup.ImageStations.Remove(imageStation);
                    return deletedImages;
                });
            }

            // If the application is missing or does not implement IStereoPairApplication, no
            // observations are pruned and the result reflects station removals only.
            var stereoPairApplication = imageGroup?.StereoPairApplication as IStereoPairApplication;
            var stereoPairs = stereoPairApplication?.StereoPairs;
            if (stereoPairs == null)
                return deleted > 0;
            deleted += stereoPairApplication.StereoPairs.Where(s => s.ImageObservations != null).ToList().Sum(stereoPair =>
              {
                  // Unlike stations, a null instrument setup or panorama TPS setup does not match
                  // here (the null case yields false); only a missing image forces removal.
                  var deletedImageObservations = stereoPair.ImageObservations.RemoveWhere(imageObservation =>
                        imageObservation?.Image == null ||
                        (imageObservation.InstrumentSetup()?.IsIdentical(objectReference.RootId) ?? false) ||
                        (imageObservation.PanoramaTPSInstrumentSetup()?.IsIdentical(objectReference.RootId) ?? false) ||
                        imageObservation.Image.IsIdentical(objectReference.RootId));

                  if (deletedImageObservations <= 0)
                      return deletedImageObservations;
                  if (stereoPair.ImageObservations.Count == 0)
                      stereoPairApplication.StereoPairs.Remove(stereoPair);
                  return deletedImageObservations;
              });
            // Example: two stations and three observations removed gives deleted = 5, so the
            // method returns true.
            return deleted > 0;
        }

        /// <summary>
        /// Removes one image by identity from every station, then every observation that refers to
        /// it as image or panorama.
        /// </summary>
        public static bool RemoveImage(this IImageGroup imageGroup, IImage image)
        {
            if (imageGroup == null)
                throw new ArgumentNullException(nameof(imageGroup));
            if (image == null)
                throw new ArgumentNullException(nameof(image));

            var deleted = 0;
            if (imageGroup.ImageStations != null)
            {
                // Null images are skipped here rather than removed, unlike in Remove.
                deleted = imageGroup.ImageStations.Where(s => s.Images != null).ToList().Sum(imageStation =>
                {
                    // remove image
                    var deletedImages = imageStation.Images.RemoveWhere(i => i != null && i.IsIdentical(image));

                    if (deletedImages <= 0)
                        return deletedImages;

                    if (imageStation.Images.Count == 0)
                        imageGroup.ImageStations.Remove(imageStation); // remove now empty imagestation

                    return deletedImages;
                });
            }

            var stereoPairApplication = imageGroup?.StereoPairApplication as IStereoPairApplication;
            var stereoPairs = stereoPairApplication?.StereoPairs;
            if (stereoPairs == null)
                return deleted > 0;

            // Same snapshot-and-prune pattern as the stations above: pairs left with no
            // observations are removed.
            deleted += stereoPairApplication.StereoPairs.Where(s => s.ImageObservations != null).ToList().Sum(stereoPair =>
            {
                // remove image and panorama observations
                var deletedImageObservations = stereoPair.ImageObservations.RemoveWhere(imageObservation =>
                      image.IsIdentical(imageObservation.Image) || image.IsIdentical(imageObservation.Panorama));

                if (deletedImageObservations <= 0)
                    return deletedImageObservations;

                if (stereoPair.ImageObservations.Count == 0)
                    stereoPairApplication.StereoPairs.Remove(stereoPair); // remove now empty stereopair

                return deletedImageObservations;
            });
            return deleted > 0;
        }

        /// <summary>
        /// Removes whole stations whose setup matches, whatever images they hold, then the
        /// observations tied to that setup.
        /// </summary>
        public static bool RemoveSetup(this IImageGroup imageGroup, ISetup setup)
        {
            if (imageGroup == null)
                throw new ArgumentNullException(nameof(imageGroup));
            if (setup == null)
                throw new ArgumentNullException(nameof(setup));

            var deleted = 0;
            // Empty stations are not pruned here, because the only stations removed are those
            // whose setup matches.
            if (imageGroup.ImageStations != null)
                deleted = imageGroup.ImageStations.RemoveAll(imageStation => setup.IsIdentical(imageStation.Setup));

            var stereoPairApplication = imageGroup?.StereoPairApplication as IStereoPairApplication;
            var stereoPairs = stereoPairApplication?.StereoPairs;
            if (stereoPairs == null)
                return deleted > 0;
            // An observation matches if either its instrument setup or its panorama TPS instrument
            // setup is the given setup.
            deleted += stereoPairApplication.StereoPairs.Where(s => s.ImageObservations != null).ToList().Sum(stereoPair =>
            {
                // remove image observations of the setup
                var deletedImages = stereoPair.ImageObservations.RemoveWhere(imageObservation =>
                            setup.IsIdentical(imageObservation.InstrumentSetup()) ||
                            setup.IsIdentical(imageObservation.PanoramaTPSInstrumentSetup()));

                if (deletedImages <= 0)
                    return deletedImages;
                if (stereoPair.ImageObservations.Count == 0)
                    stereoPairApplication.StereoPairs.Remove(stereoPair); // remove now empty stereopair

                return deletedImages;
            });
            return deleted > 0;
        }

        /// <summary>
        /// Gets the acquisition kind.
        /// </summary>
        /// <returns>The acquisition kind.</returns>
        public static AcquisitionKind AcquisitionKind(this IImageGroup imageGroup)
        {
            // A null group yields Undefined instead of throwing.
            if (imageGroup == null)
                return Dom.Imaging.AcquisitionKind.Undefined;

            // The first station that has at least one image decides the kind; images in later
            // stations are not compared.
            foreach (IImageStation imageStation in imageGroup.ImageStations)
            {
                IImage image = imageStation.Images.FirstOrDefault();
                if (image != null)
                {
                    return image.AcquisitionKind();
                }
            }

            // Reached when no station has an image.
            return Dom.Imaging.AcquisitionKind.Undefined;
        }
    }
}
