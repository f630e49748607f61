/*
 * Deletes an image group and undoes what was derived from it. The static Prepare queues the group
 * and cascades the deletion to the technical points of its stereo pairs. It also clears
 * multi-view-stereo results when the group has an MVS application or any station not set up on a
 * TPS instrument. Both public RemoveMvsApplicationResults overloads hand the shared private worker
 * their own delete and update actions: one records changes in a DeleteContext through writable
 * clones, the other writes straight into an OperationUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;

using Dom_Imaging = Alrinor.Sprout.Dom.Imaging;
using Dom_Image = Alrinor.Sprout.Dom.Imaging.Image;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	internal sealed class DeleteImageGroupOperation : DeleteOperation<Dom_Imaging.ImageGroup>
	{
		internal DeleteImageGroupOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
			// Enables re-calc of all datasets
			ModifyLiveUpdateFlags(OperationLiveUpdateFlags.None, OperationLiveUpdateFlags.None);
		}

		internal static void Prepare(
			DeleteContext operation,
			OperationUnit operationUnit,
			Workspace.Cache.QueryCache queryCache,
			Dom_Imaging.IImageGroup imageGroup)
		{
			// Skipping a group the context already holds keeps repeated or nested Prepare calls
			// from cascading twice.
			if ( operation.Contains(imageGroup) )
			{
				return;
			}

			// Queuing the group before its dependents means a nested Prepare that reaches it again
			// stops at the Contains check.
			operation.PushBack(imageGroup.Entity());

			// Technical Points
			Dom_Imaging.Applications.IStereoPairApplication stereoPairApplication = imageGroup.StereoPairApplication as Dom_Imaging.Applications.IStereoPairApplication;
			if ( stereoPairApplication?.StereoPairs != null )
			{
				// Null stereo pairs and pairs without a technical point are skipped, so only
				// existing points are queued for deletion.
				foreach ( IStereoPair stereoPair in stereoPairApplication.StereoPairs.Where(stereoPair => stereoPair?.TechnicalPoint != null) )
				{
					DeleteTechnicalPointOperation.Prepare(
						operation,
						operationUnit,
						queryCache,
						stereoPair.TechnicalPoint, null, null, true);
				}
			}

			// Remove local and dense point cloud
			if ( imageGroup.MvsApplication != null )
			{
				RemoveMvsApplicationResults(operation, operationUnit, imageGroup as Dom_Imaging.ImageGroup);
			}
			else if ( imageGroup.ImageStations.Any(imageStation => !(imageStation.Setup is ITPSInstrumentSetup)) )
			{
				// A group without an MVS application still needs cleanup here when at least one
				// station is not on a TPS setup, because those images may carry orientations and
				// processing results.
				RemoveMvsApplicationResults(operation, operationUnit, imageGroup as Dom_Imaging.ImageGroup);
			}
		}

		internal static bool RemoveMvsApplicationResults(DeleteContext operation, OperationUnit operationUnit, Dom_Imaging.ImageGroup imageGroup)
		{
			// The writable clone is made only on first use and is registered as modified once,
			// unless the context already has it, so a group with nothing to clear is never cloned.
			FastLazy<Dom_Imaging.ImageGroup> writableImageGroup = new FastLazy<Dom_Imaging.ImageGroup>(() =>
			{
				Dom_Imaging.ImageGroup result = operationUnit.GetWritableClone(imageGroup);
				if ( !operation.Contains(result) )
				{
					operation.AddModified(result);
				}
				return result;
			});

			// Deleted entities are pushed onto the context, while updated ones are added as
			// writable clones unless already present.
			return RemoveMvsApplicationResults(imageGroup, writableImageGroup, operation.PushBack, e =>
			{
				if ( !operation.Contains(e) )
				{
					operation.AddModified(operationUnit.GetWritableClone(e));
				}
			});
		}

		/// <summary>
		/// The group itself serves as the writable target, so deletions remove entities from the
		/// unit and updates overwrite them in place.
		/// </summary>
		internal static bool RemoveMvsApplicationResults(OperationUnit operationUnit, Dom_Imaging.ImageGroup imageGroup)
		{
			return RemoveMvsApplicationResults(imageGroup, new FastLazy<Dom_Imaging.ImageGroup>(imageGroup),
				e => operationUnit.Remove(e), e => operationUnit.Put(e, overwrite: true));
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			// Dependents are queued through the static Prepare before the base Prepare runs.
			Dom_Imaging.ImageGroup imageGroup = Context.Fetch<Dom_Imaging.ImageGroup>(operationUnit);

			Prepare(Context, operationUnit, operationUnit.QueryCache, imageGroup);

			base.Prepare(operationUnit);
		}

		private static bool RemoveMvsApplicationResults(
			Dom_Imaging.IImageGroup imageGroup,
			FastLazy<Dom_Imaging.ImageGroup> writableImageGroup,
			Action<Entity> delete,
			Action<Entity> update)
		{
			// This flag becomes true only for removed MVS results, reverted poses or cleared
			// processing results; an interior orientation change alone marks the image changed
			// without setting it.
			bool modified = false;

			// Sparse Point Cloud and Dense Point Cloud and DSM and Ortho
			if ( imageGroup?.MvsApplication != null )
			{
				if ( writableImageGroup.Value.MvsApplication.SparsePointCloud != null )
				{
					// Each result is handed to the delete action and then set to null, so the
					// writable group no longer references it.
					delete(writableImageGroup.Value.MvsApplication.SparsePointCloud as Scan);
					writableImageGroup.Value.MvsApplication.SparsePointCloud = null;
					modified = true;
				}

				if ( imageGroup.MvsApplication.DensePointCloud != null )
				{
					delete(writableImageGroup.Value.MvsApplication.DensePointCloud as Scan);
					writableImageGroup.Value.MvsApplication.DensePointCloud = null;
					modified = true;
				}

				if ( imageGroup.MvsApplication.DSM != null )
				{
					delete(writableImageGroup.Value.MvsApplication.DSM as Surface);
					writableImageGroup.Value.MvsApplication.DSM = null;
					modified = true;
				}

				if ( imageGroup.MvsApplication.Orthophoto != null )
				{
					delete(writableImageGroup.Value.MvsApplication.Orthophoto as Dom_Imaging.GeoreferencedImage);
					writableImageGroup.Value.MvsApplication.Orthophoto = null;
					modified = true;
				}
			}

			EntitySet<Dom_Imaging.IImage> modifiedImages = new EntitySet<Dom_Imaging.IImage>();

			// InteriorOrientation and ExteriorOrientation
			if ( imageGroup != null && imageGroup.ImageStations.Count > 0 )
			{
				// Images on TPS-setup stations are left alone, and read-only images are cloned so
				// they can be changed.
				foreach ( Dom_Image image in writableImageGroup.Value.ImageStations
					.Where(imageStation => !(imageStation.Setup is ITPSInstrumentSetup))
					.SelectMany(imageStation => imageStation.Images)
					.OfType<Dom_Image>()
					.Select(i => i.CloneIfReadOnly() as Dom_Image) )
				{
					Dom_Imaging.ICameraCalibration sourceCC = image.SourceInteriorOrientation?.CameraCalibration;
					// A source calibration with distortion model None and NaN for both K1 and K2
					// counts as absent, so the target orientation becomes null.
					Dom_Imaging.IInteriorOrientation sourceInteriorOrientation = (sourceCC != null
						&& sourceCC.DistortionModel == Dom_Imaging.CameraDistortionModel.None
						&& double.IsNaN(sourceCC.K1)
						&& double.IsNaN(sourceCC.K2) ? null : image.SourceInteriorOrientation);

					bool imageHasChanged = false;

					if ( image.InteriorOrientation != sourceInteriorOrientation )
					{
						// Without a usable source orientation, the current one is cleared only
						// when its calibration was pre-calibrated; otherwise it is kept.
						if ( sourceInteriorOrientation != null || image.InteriorOrientation?.CameraCalibration?.Source == Dom_Imaging.CameraCalibrationSource.PreCalibrated )
						{
							image.InteriorOrientation = sourceInteriorOrientation;
							imageHasChanged = true;
						}
					}

					// RevertToSource returning true signals that the pose actually changed.
					if ( image.InstrumentSetup is Dom_Imaging.ICameraPose instrumentSetup
						&& instrumentSetup.RevertToSource() )
					{
						imageHasChanged = true;
						modified = true;
					}

					if ( image.MvsProcessingResult != null )
					{
						image.MvsProcessingResult = null;
						imageHasChanged = true;
						modified = true;
					}

					// Changed images are collected for the technical point step below and passed
					// to the update action.
					if ( imageHasChanged )
					{
						modifiedImages.Add(image);
						update(image);
					}
				}
			}

			// Technical Points
			if ( modifiedImages.Count > 0 )
			{
				if ( imageGroup?.StereoPairApplication != null )
				{
					foreach ( IStereoPair stereoPair in writableImageGroup.Value.StereoPairApplication.StereoPairs )
					{
						// A technical point is invalidated only if at least one observation uses a
						// changed image and no observation image is still oriented, so one
						// remaining oriented image keeps the point.
						if ( stereoPair.TechnicalPoint != null
							&& stereoPair.ImageObservations.Any(io => modifiedImages.Contains(io.Image))
							&& stereoPair.ImageObservations.All(io => !(io.Image.IsOrientated()) ) )
						{
							// An invalidated position gets NaN coordinates, a mean error of 1 and
							// NaN cofactors, leaving it without a computed location.
							stereoPair.TechnicalPoint.Position.X =
							stereoPair.TechnicalPoint.Position.Y =
							stereoPair.TechnicalPoint.Position.Z = double.NaN;
							if ( stereoPair.TechnicalPoint.Position.Quality != null )
							{
								stereoPair.TechnicalPoint.Position.Quality.MeanError = 1;
								stereoPair.TechnicalPoint.Position.Quality.Q11 = double.NaN;
								stereoPair.TechnicalPoint.Position.Quality.Q12 = double.NaN;
								stereoPair.TechnicalPoint.Position.Quality.Q13 = double.NaN;
								stereoPair.TechnicalPoint.Position.Quality.Q22 = double.NaN;
								stereoPair.TechnicalPoint.Position.Quality.Q23 = double.NaN;
								stereoPair.TechnicalPoint.Position.Quality.Q33 = double.NaN;
							}

							// Only a concrete TechnicalPoint is passed on, because the update
							// action takes an Entity.
							if ( stereoPair.TechnicalPoint as TechnicalPoint is { } tp )
							{
								update(tp);
							}
						}
					}
				}
			}

			// The caller learns whether anything beyond interior orientations was changed.
			return modified;
		}
	}
}
