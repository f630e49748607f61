/*
 * Removes multi-view stereo processing results from an image group: either one given result
 * together with the products that depend on it, or every result the group holds. A constructor
 * records either the group or the result; Prepare then resolves the working ImageGroup from the
 * query cache and clones it if it is read-only, and Execute passes that group to one of the two
 * ClearResult overloads. Both overloads revert image orientations when an orientation is dropped,
 * remove product entities through the operation unit, null the application's references and
 * finally put the group back. Prepare must run before Execute, because the result-based
 * constructor leaves the group unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations.Mvs
{
    [Serializable]
    public sealed class ClearMvsProcessingResultOperation : Operation
    {
        /// <summary>
        /// When set, Execute takes the targeted path for this result; otherwise it clears
        /// everything in the group.
        /// </summary>
        [NonSerialized] private readonly MvsProcessingResult mvsProcessingResult;

        /// <summary>
        /// Assigned by the group constructor, then replaced in Prepare by the cached and possibly
        /// cloned instance that Execute mutates and puts back.
        /// </summary>
        [NonSerialized] private ImageGroup imageGroup;

        /// <summary>
        /// The final cast throws InvalidCastException if the caller passes an IImageGroup that is
        /// not an ImageGroup.
        /// </summary>
        public ClearMvsProcessingResultOperation(IImageGroup imageGroup)
        {
            if (imageGroup == null)
            {
                throw new ArgumentNullException("imageGroup");
            }

            if (imageGroup.IsTransient())
            {
                throw new ArgumentException("Cannot clear result from transient group.", "imageGroup");
            }

            if (imageGroup.MvsApplication == null)
            {
                throw new ArgumentException("Only ImageGroup is supported so far.", "imageGroup");
            }

            this.imageGroup = (ImageGroup)imageGroup;
        }

        /// <summary>
        /// Leaves imageGroup null; Prepare fills it by searching for the group whose application
        /// contains this result.
        /// </summary>
        public ClearMvsProcessingResultOperation(MvsProcessingResult mvsProcessingResult)
        {
            if (mvsProcessingResult == null)
            {
                throw new ArgumentNullException("mvsProcessingResult");
            }

            this.mvsProcessingResult = mvsProcessingResult;
        }

        public override string AuditLogEntryKind
        {
            get
            {
                return "SPROUT_OPERATION_ORIENTATION_CLEAR_MVS_PROCESSING_RESULT";
            }
        }

        /// <summary>
        /// Works in dependency order: orientation, sparse cloud, dense cloud, DSM, orthophoto. The
        /// two flags carry a clear down this chain, so a later product can be removed because an
        /// earlier one was. For example, clearing the orientation sets isOrientationResult. A dense
        /// cloud whose result's application has that orientation is then removed, which sets
        /// isDensePointCloudCleared. After that, any DSM and orthophoto are removed whatever they
        /// came from. A null group or a group without an application returns without putting
        /// anything.
        /// </summary>
        internal static void ClearResult(
          OperationUnit operationUnit,
          Operation operation,
          ImageGroup imageGroup,
          MvsProcessingResult mvsProcessingResult)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            var mvsApplication = imageGroup?.MvsApplication;

            if (mvsApplication == null)
            {
                return;
            }

            // These flags are set only by the earlier branches, so the order of the blocks below
            // must be kept.
            var isOrientationResult = false;
            var isDensePointCloudCleared = false;

            // if the deletion concerns the orientation result, at first, revert all camera poses and interior orientations
            // since we only have images that are orientated through the orientation result, we can revert all poses to source
            // this is done through the source image poses and the source interior orientations
            if (mvsProcessingResult.IsIdentical(mvsApplication.OrientationResult))
            {
                RevertCameraPosesAndCameraCalibrations(imageGroup);

                // reset assigned orientation result
                mvsApplication.OrientationResult = null;

                ResetImagePoints(operationUnit, imageGroup);

                isOrientationResult = true;
            }

            // a) if the deletion concerns the sparse pointcloud result itself
            if (mvsProcessingResult.IsIdentical(mvsApplication.SparsePointCloud?.MvsProcessingResult.Result))
            {
                // The entity is taken from the reference before it is nulled, because Entity() is
                // called on that reference.
                operationUnit.Remove<IEntity>(mvsApplication.SparsePointCloud.Entity());

                // reset assigned result
                mvsApplication.SparsePointCloud = null;
            }

            // b) if the deletion concerns the dense pointcloud result itself or the orientation it was derived from
            if (
              mvsProcessingResult.IsIdentical(mvsApplication.DensePointCloud?.MvsProcessingResult.Result) ||
              (
                isOrientationResult &&
                IsDerivedFromOrientation(operation, mvsProcessingResult, mvsApplication.DensePointCloud?.MvsProcessingResult.Result)
              )
            )
            {
                // Reached either by direct identity or, when the orientation was cleared, by the
                // cloud's result tracing back to that orientation through
                // IsDerivedFromOrientation.
                operationUnit.Remove<IEntity>(mvsApplication.DensePointCloud.Entity());

                // reset assigned result
                mvsApplication.DensePointCloud = null;

                isDensePointCloudCleared = true;
            }

            // c) if the deletion concerns the dsm result itself, the orientation it was derived from or the removed dense pointcloud
            if (
              mvsProcessingResult.IsIdentical(mvsApplication.DSM?.MvsProcessingResult.Result) ||
              (
                isOrientationResult &&
                IsDerivedFromOrientation(operation, mvsProcessingResult, mvsApplication.DSM?.MvsProcessingResult.Result)
              ) ||
              (
                isDensePointCloudCleared &&
                mvsApplication.DSM != null
              )
            )
            {
                // The third alternative removes any existing DSM once the dense cloud has gone,
                // without checking where the DSM came from.
                operationUnit.Remove<IEntity>(mvsApplication.DSM.Entity());

                // reset assigned result
                mvsApplication.DSM = null;
            }

            // d) delete orthophoto result
            if (
              mvsProcessingResult.IsIdentical(mvsApplication.Orthophoto?.MvsProcessingResult.Result) ||
              (
                (isOrientationResult || isDensePointCloudCleared) &&
                IsDerivedFromOrientation(operation, mvsProcessingResult, mvsApplication.Orthophoto?.MvsProcessingResult.Result)
              ) ||
              (
                isDensePointCloudCleared &&
                mvsApplication.Orthophoto != null
              )
            )
            {
                operationUnit.Remove<IEntity>(mvsApplication.Orthophoto.Entity());

                // reset assigned result
                mvsApplication.Orthophoto = null;
            }

            // put (possibly result less) imagegroup
            operationUnit.Put<ImageGroup>(imageGroup, true);
        }

        /// <summary>
        /// Unconditional variant: drops the orientation and every product without checking what
        /// derives from what. It uses the same entity-then-reference removal order and the same
        /// early return for a missing group or application.
        /// </summary>
        internal static void ClearResult(OperationUnit operationUnit, Operation operation, ImageGroup imageGroup)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            var mvsApplication = imageGroup?.MvsApplication;

            if (mvsApplication == null)
            {
                return;
            }

            // OrientationResult is a string here; null and empty both mean that no orientation is
            // assigned, so nothing is reverted.
            if (!string.IsNullOrEmpty(mvsApplication.OrientationResult))
            {
                RevertCameraPosesAndCameraCalibrations(imageGroup);

                // reset assigned orientation result
                mvsApplication.OrientationResult = null;

                ResetImagePoints(operationUnit, imageGroup);
            }

            if (mvsApplication.SparsePointCloud != null)
            {
                operationUnit.Remove<IEntity>(mvsApplication.SparsePointCloud.Entity());
                mvsApplication.SparsePointCloud = null;
            }

            if (mvsApplication.DensePointCloud != null)
            {
                operationUnit.Remove<IEntity>(mvsApplication.DensePointCloud.Entity());
                mvsApplication.DensePointCloud = null;
            }

            if (mvsApplication.DSM != null)
            {
                operationUnit.Remove<IEntity>(mvsApplication.DSM.Entity());
                mvsApplication.DSM = null;
            }

            if (mvsApplication.Orthophoto != null)
            {
                operationUnit.Remove<IEntity>(mvsApplication.Orthophoto.Entity());
                mvsApplication.Orthophoto = null;
            }

            // put result less imagegroup
            operationUnit.Put<ImageGroup>(imageGroup, true);
        }


        /// <summary>
        /// Flattens the images of every station and restores each image to its source state:
        /// interior orientation, camera pose and per-image processing result.
        /// </summary>
        internal static void RevertCameraPosesAndCameraCalibrations(IImageGroup imageGroup)
        {
            var images = imageGroup.ImageStations.SelectMany((imageStation) => imageStation.Images);

            foreach (var image in images)
            {
                // reset interior orientation to source, or clear it if the source calibration is a default camera calibration
                var ici = image.SourceInteriorOrientation as IInteriorOrientation;
                var calibration = ici?.CameraCalibration;
                // The source orientation is restored unless its calibration has an unknown
                // distortion model and NaN for both K1 and K2. For example, Unknown with K1 = NaN
                // and K2 = NaN leaves the image with no interior orientation, while K1 = 0.01
                // restores the source. A null calibration also restores ici, which may itself be
                // null.
                if (calibration == null || calibration.DistortionModel != CameraDistortionModel.Unknown ||
                    !double.IsNaN(calibration.K1) ||
                    !(double.IsNaN(calibration.K2)))
                {
                    image.InteriorOrientation = ici;
                }
                else
                {
                    image.InteriorOrientation = null;
                }

                // just reset instrument setup if it is a camera pose
                if (image.InstrumentSetup is ICameraPose station)
                {
                    // Only camera poses are reverted; other instrument setup kinds stay as they
                    // are.
                    station.RevertToSource();
                }

                // reset the image processing result
                if (image.MvsProcessingResult != null)
                {
                    image.MvsProcessingResult = null;
                }
            }
        }

        /// <summary>
        /// Dispatches on which constructor was used. A null group from Prepare makes either
        /// overload return early without changes.
        /// </summary>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (mvsProcessingResult != null)
            {
                ClearResult(operationUnit, this, imageGroup, mvsProcessingResult);

                return;
            }

            ClearResult(operationUnit, this, imageGroup);
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            if (mvsProcessingResult != null)
            {
                // Takes the first cached group whose application contains the result, so a result
                // shared by several groups is cleared from only one of them.
                imageGroup = QueryCache.ImageGroups.FirstOrDefault(ig => ig.MvsApplication != null && ig.MvsApplication.ContainsMvsProcessingResult(mvsProcessingResult)).CloneIfReadOnly();
            }
            else
            {
                // Re-reads the group by id so that Execute mutates the cached entity rather than
                // the instance given to the constructor.
                imageGroup = QueryCache.ImageGroups.Find(imageGroup.Id).CloneIfReadOnly();
            }
        }

        /// <summary>
        /// Looks up the named processing result in the query cache and compares its application's
        /// orientation with the result being cleared. A null or empty name returns false without a
        /// lookup.
        /// </summary>
        private static bool IsDerivedFromOrientation(Operation operation,
          MvsProcessingResult mvsProcessingResult, string result)
        {
            if (string.IsNullOrEmpty(result))
            {
                return false;
            }

            return mvsProcessingResult.IsIdentical(
                    operation.QueryCache.MvsProcessingResults.Find(result)?.MvsApplication?.OrientationResult);
        }

        /// <summary>
        /// Both overloads call this after reverting the images and nulling OrientationResult.
        /// </summary>
        private static void ResetImagePoints(OperationUnit operationUnit, IImageGroup imageGroup)
        {
            if (imageGroup.StereoPairApplication != null)
            {
                foreach (var stereoPair in imageGroup.StereoPairApplication.StereoPairs)
                {
                    // only reset the technical point if all corresponding image observations are not orientated
                    if (stereoPair.TechnicalPoint == null ||
                        !stereoPair.ImageObservations.All((io) => !io.Image.IsOrientated()))
                    {
                        // All() is true for a pair with no observations, so such a pair with a
                        // technical point is also reset.
                        continue;
                    }

                    var position = stereoPair.TechnicalPoint.Position;

                    // remove old multi mate
                    position.X = double.NaN;
                    position.Y = double.NaN;
                    position.Z = double.NaN;

                    IQuality quality = position.Quality;

                    if (quality != null)
                    {
                        // set quality to default values
                        quality.MeanError = 1;
                        // Mean error goes back to 1 and every cofactor entry to NaN, so no
                        // precision from the cleared orientation remains.
                        quality.Q11 = double.NaN;
                        quality.Q12 = double.NaN;
                        quality.Q13 = double.NaN;
                        quality.Q22 = double.NaN;
                        quality.Q23 = double.NaN;
                        quality.Q33 = double.NaN;
                    }

                    var tiePoint = stereoPair.TechnicalPoint as TechnicalPoint;

                    if (tiePoint != null)
                    {
                        // Only concrete TechnicalPoint instances are put back into the unit; other
                        // implementations are changed in memory only.
                        operationUnit.Put(tiePoint, true);
                    }
                }
            }
        }
    }
}
