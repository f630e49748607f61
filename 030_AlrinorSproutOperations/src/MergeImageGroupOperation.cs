/*
 * Builds an undoable operation that merges several image groups into one. The static
 * CanMergeImageGroups check passes only when at least two persisted groups hold images and all of
 * those images share one camera geometry. The constructor stores only group ids. Prepare resolves
 * those ids through the operation unit, checks again that the groups can be merged, and may
 * publish orientation-removal feedback. Prepare must run before Execute. Execute then moves every
 * station and stereo pair into the group of the first id, clears MVS results, and removes the
 * other groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>Reassigns <see cref="IImage"/>s of multiple <see cref="ImageGroup"/>s to a single image group.</summary>
    [Serializable]
    public sealed class MergeImageGroupOperation : Operation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The ids are the only state that is serialized, so a replayed operation must find the
        /// groups again by id in Prepare.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "igi")]
        private readonly List<string> imageGroupIds;

        /// <summary>
        /// This field is filled by Prepare and emptied of the target group by Execute, so Execute
        /// depends on a Prepare call before it.
        /// </summary>
        [NonSerialized]
        private EntityDictionary<ImageGroup> imageGroups;

        /// <summary>Initializes a new instance of the <see cref="MergeImageGroupOperation" /> class.</summary>
        /// <param name="imageGroups">The image groups to merge. The operation does not check whether the merge can be performed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="imageGroups" /> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentException">Any of the specified image groups contains TPS image stations or TPS images.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Not enough image groups have been specified. At least two image groups are needed.</exception>
        public MergeImageGroupOperation(IEnumerable<IImageGroup> imageGroups)
        {
            if (imageGroups == null)
                throw new ArgumentNullException(nameof(imageGroups));

            // Transient groups and types other than ImageGroup are dropped, and entity duplicates
            // are removed, so the input [A, A, B] keeps the ids [A, B].
            var imageGroupList = imageGroups.OfType<ImageGroup>().Where(ig => !ig.IsTransient()).Distinct(EntityAwareEqualityComparer<ImageGroup>.Instance).ToList();
            // Any TPS setup, on a station or on one of its images, rejects the whole input before
            // the count check runs.
            if (imageGroupList.SelectMany(ig => ig.ImageStations).Any(imageStation => imageStation.Setup is ITPSInstrumentSetup || imageStation.Images.Any(image => image.InstrumentSetup is ITPSInstrumentSetup)))
                throw new ArgumentException(nameof(imageGroups));
            // The order of the ids matters: Execute keeps the group of the first id as the merge
            // target.
            this.imageGroupIds = imageGroupList.Select(ig => ig.Id).ToList();

            // The count is taken after filtering, so [A, A] or [A, transient B] leaves one id and
            // throws.
            if (this.imageGroupIds.Count < 2) throw new ArgumentOutOfRangeException(nameof(imageGroups));
        }

        /// <summary>Gets the entity type of the audit log entry that describes the operation.</summary>
        /// <value>The entity type.</value>
        public override string AuditLogEntryKind
        {
            // Audit log entries for this operation are filed under the group-merge kind.
            get { return AuditLogEntryKinds.GROUP_MERGE_AUDIT_LOG_ENTRY_KIND; }
        }

        /// <inheritdoc />
        public override bool CanRedo { get { return true; } }

        /// <inheritdoc />
        public override bool CanUndo { get { return true; } }

        /// <summary>Gets the identifiers of the image groups to merge.</summary>
        /// <value>The identifiers of the image groups.</value>
        public IEnumerable<string> ImageGroupIds
        {
            // This returns the internal list as it is, with the id of the target group first.
            get { return this.imageGroupIds; }
        }

        /// <inheritdoc/>
        public override OperationLiveUpdateFlags LiveUpdateFlags { get { return OperationLiveUpdateFlags.None; } }

        /// <summary>Determines whether the specified image groups can be merged.</summary>
        /// <param name="imageGroups">The image groups.</param>
        /// <returns>
        /// A <see langword="bool" /> that indicates whether the specified image groups can be merged.
        /// </returns>
        public static bool CanMergeImageGroups(IEnumerable<IImageGroup> imageGroups)
        {
            if (imageGroups == null)
                throw new ArgumentNullException(nameof(imageGroups));

            // Only non-transient ImageGroup instances count towards the minimum of two groups.
            var imageGroupSet = imageGroups.OfType<ImageGroup>().Where(ig => !ig.IsTransient()).ToEntitySet();
            if (imageGroupSet.Count < 2)
                return false;

            if (imageGroupSet.SelectMany(ig => ig.ImageStations).Any(imageStation => imageStation.Setup is ITPSInstrumentSetup || imageStation.Images.Any(image => image.InstrumentSetup is ITPSInstrumentSetup)))
                return false;

            // Images from all stations are deduplicated by entity and ordered by DateTime, so the
            // earliest image becomes the reference that every other image is compared with.
            var imageList =
                imageGroupSet.SelectMany(ig => ig.ImageStations).SelectMany(imageStation => imageStation.Images.OfType<Image>())
                .Distinct(EntityAwareEqualityComparer<IImage>.Instance)
                .OrderBy(image => image.DateTime) // Sort by date time
                .ToList();
            // When the groups hold no images there is no geometry to compare, and the merge is
            // refused.
            if (imageList.Count == 0)
                return false; // There are no images

            // Check if image groups contain image stations coming from the same camera setup, which will be merged now
            int width = 0, height = 0;
            // yPixelScale starts at 1 and the others start at NaN or zero, but the first pass of
            // the loop overwrites every one of them before any comparison.
            double focalLength = double.NaN, pixelSize = double.NaN, yPixelScale = 1;
            Vector2D primaryPoint = Vector2D.NaN;
            CameraDistortionModel cameraDistortionModel = CameraDistortionModel.Unknown;
            IInteriorOrientation interiorOrientation = null;
            // The loop ends at the first image that differs from the reference, so a single
            // mismatch makes the whole set unmergeable.
            for (int ii = 0; ii < imageList.Count; ii++)
            {
                IImage img = imageList[ii];
                var pp = img.PrincipalPoint();
                if (ii == 0)
                {
                    width = img.Width;
                    height = img.Height;
                    focalLength = img.FocalLength();
                    pixelSize = img.PixelSize();
                    yPixelScale = img.YPixelScale();
                    primaryPoint = pp;
                    cameraDistortionModel = img.DistortionModel();
                    interiorOrientation = img.InteriorOrientation;
                    continue;
                }
                // An image matches when its size and distortion model are equal, its focal length,
                // pixel size and y scale are within 1e-06, its principal point is within 0.001
                // (NaN-aware), and the camera calibrations of the interior orientations compare
                // equal, null included.
                if (width == img.Width && height == img.Height &&
                    cameraDistortionModel == img.DistortionModel() &&
                    MathPrecision.AlmostEqual(focalLength, img.FocalLength(), 1e-06) &&
                    MathPrecision.AlmostEqual(pixelSize, img.PixelSize(), 1e-06) &&
                    MathPrecision.AlmostEqual(yPixelScale, img.YPixelScale(), 1e-06) &&
                    primaryPoint.AlmostEqualNaNAware(pp, 0.001) &&
                    CameraDistortionModelComparer.Instance.Equals(interiorOrientation?.CameraCalibration,
                        img.InteriorOrientation?.CameraCalibration))
                {
                    continue;
                }
                // The checks are repeated here only to log each attribute that differs, which
                // costs nothing when debug logging is off.
                if (Logger.IsDebugEnabled)
                {
                    if (width != img.Width || height != img.Height)
                    {
                        Logger.Debug("Image size is different: {0}x{1} vs. {2}x{3}.", width, height, img.Width, img.Height);
                    }
                    if (!MathPrecision.AlmostEqual(focalLength, img.FocalLength(), 1e-06))
                    {
                        Logger.Debug("Focal length is different: {0} vs. {1}.", focalLength, img.FocalLength());
                    }
                    // When the reference pixel size is NaN, a fixed message is logged and no
                    // comparison is made.
                    if (double.IsNaN(pixelSize))
                    {
                        Logger.Debug("Pixel size is different: NaN");
                    }
                    else if (!MathPrecision.AlmostEqual(pixelSize, img.PixelSize(), 1e-06))
                    {
                        Logger.Debug("Pixel size is different: {0} vs. {1}.", pixelSize, img.PixelSize());
                    }
                    if (!MathPrecision.AlmostEqual(yPixelScale, img.YPixelScale(), 1e-06))
                    {
                        Logger.Debug("yPixelScale is different: {0} vs. {1}.", yPixelScale, img.YPixelScale());
                    }
                    if (!primaryPoint.AlmostEqualNaNAware(pp, 0.001))
                    {
                        Logger.Debug("Primary point is different: {0} vs. {1}.", primaryPoint, pp);
                    }
                    if (cameraDistortionModel != img.DistortionModel())
                    {
                        Logger.Debug("Distortion model is different: {0} vs. {1}.", cameraDistortionModel, img.DistortionModel());
                    }
                    if (!CameraDistortionModelComparer.Instance.Equals(interiorOrientation?.CameraCalibration,
                        img.InteriorOrientation?.CameraCalibration))
                    {
                        Logger.Debug("Interior orientation is different");
                    }
                }
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        protected override void Prepare(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            // Groups are looked up by their stored ids. If any id is no longer found, the
            // dictionary ends up with fewer entries than there are ids.
            this.imageGroups = operationUnit.GetMany<ImageGroup, string>(this.imageGroupIds).ToEntityDictionary();

            if (this.imageGroups.Count != this.imageGroupIds.Count)
                throw new StaleObjectStateException("One or more image groups do not exist in the Work Space any longer.");
            // The constructor does not check mergeability, and the work space may have changed
            // since then, so the full check runs here before anything is changed.
            if (!CanMergeImageGroups(this.imageGroups.Values)) throw new InvalidOperationException("Cannot execute a MergeImageGroupOperation instance whose image groups are not mergeable according to the CanMergeImageGroups method.");

            // Feedback is needed only when a group has an MVS application or an image carries an
            // MVS processing result, since those are the results Execute removes.
            if (!this.imageGroups.Values.Any(ig => ig.MvsApplication != null || ig.ImageStations.SelectMany(imageStation => imageStation.Images).Any(image => image.MvsProcessingResult != null)))
                return;

            // Feedback already published for a group merge is reused, so several merge operations
            // in one context add to a single feedback object.
            RemoveImageGroupOrientationFeedback feedback = Context.GetFeedback<RemoveImageGroupOrientationFeedback>().FirstOrDefault(fb => fb.Reason == RemoveImageGroupOrientationFeedback.ReasonKind.MergeImageGroup);
            if (feedback == null)
            {
                feedback = new RemoveImageGroupOrientationFeedback(Context, RemoveImageGroupOrientationFeedback.ReasonKind.MergeImageGroup)
                {
                    ModifiedImageGroups = this.imageGroupIds.Select(id => this.imageGroups[id]).Cast<IImageGroup>().ToList()
                };
            }
            else
            {
                // Groups are added in id order to the existing ModifiedImageGroups list, which is
                // not deduplicated here.
                foreach (var imageGroup in this.imageGroupIds.Select(id => this.imageGroups[id]))
                    feedback.ModifiedImageGroups.Add(imageGroup);
            }

            this.PublishFeedback(feedback);
        }

        /// <inheritdoc/>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(nameof(operationUnit));

            // The group of the first id is the target. Removing it from the dictionary leaves only
            // the source groups among its values.
            var mergedImageGroup = this.imageGroups[this.imageGroupIds[0]];
            this.imageGroups.Remove(mergedImageGroup.Id);
            // Stations of the source groups are appended to the target and then put in date order,
            // so images from different groups interleave by time.
            mergedImageGroup.ImageStations.AddRange(this.imageGroups.Values
                .Where(ig => ig.ImageStations.Count > 0).SelectMany(ig => ig.ImageStations));
            mergedImageGroup.ImageStations.Sort(ImageStationDateTimeComparer.Instance);

            // Merge stereo pairs
            if (mergedImageGroup.StereoPairApplication == null)
                mergedImageGroup.StereoPairApplication = this.imageGroups.Values.Select(ig => ig.StereoPairApplication).WhereNotNull().FirstOrDefault();
            // When the target had no stereo pair application, the first one found among the
            // sources is taken over as a whole.
            IStereoPairApplication destSPA = mergedImageGroup.StereoPairApplication;
            if (destSPA != null)
            {
                var dStereoPairs = destSPA.StereoPairs;
                // Sources whose application is the one now on the target are skipped, so the pairs
                // of an application taken over are not added twice.
                dStereoPairs.AddRange(this.imageGroups.Values.Where(ig => ig.StereoPairApplication?.StereoPairs != null && ig.StereoPairApplication != mergedImageGroup.StereoPairApplication).SelectMany(ig => ig.StereoPairApplication.StereoPairs));
            }
            // The merged pairs are sorted by date time, in the same way as the stations.
            if (mergedImageGroup.StereoPairApplication != null)
                mergedImageGroup.StereoPairApplication.StereoPairs.Sort(StereoPairDateTimeComparer.Instance);

            void RemoveMvsApplicationResults(ImageGroup imageGroup)
            {
                // Cleanup runs when a group has an MVS application or any station without a TPS
                // setup, and DeleteImageGroupOperation does the removal.
                if (imageGroup.MvsApplication != null || imageGroup.ImageStations.Any(imageStation => !(imageStation.Setup is ITPSInstrumentSetup)))
                    DeleteImageGroupOperation.RemoveMvsApplicationResults(operationUnit, imageGroup);
            }

            RemoveMvsApplicationResults(mergedImageGroup);
            // The target is cleared of MVS results before it is written back, because merged
            // stations make any earlier reconstruction out of date.
            operationUnit.Put(mergedImageGroup, true);

            // Each source group, its stations now moved to the target, is cleaned of MVS results
            // and removed from the unit.
            foreach (var imageGroup in this.imageGroups.Values)
            {
                RemoveMvsApplicationResults(imageGroup);
                operationUnit.Remove(imageGroup);
            }
        }
    }
}
