/*
 * Records a completed multi-view stereo processing result in the MVS application of its image
 * group. The operation keeps its own clone of the result, and Execute hands it to StoreResult.
 * StoreResult validates the result and may first re-apply an earlier orientation or dense
 * reconstruction result that the new one was computed from; then it calls StoreKernelResult for
 * the result itself. StoreKernelResult downloads orthophoto, DSM mesh and dense slice files from
 * the processing host's asset store. It also writes sparse slices, camera poses and ground control
 * point errors into the application, then removes outputs whose result link no longer matches this
 * result. Host and asset failures become cancel feedback; other exceptions are logged and
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Mvs.Properties;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Assets;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Operations.Mvs
{
	/// <summary>
	/// Serializable operation whose only persisted state is the processing result it stores.
	/// </summary>
	[Serializable]
	public sealed class StoreMvsProcessingResultOperation : Operation
	{
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Serialized under the short member name "mvsr"; holds what
		/// Clone&lt;MvsProcessingResult&gt;() returned for the caller's instance, not that instance
		/// itself.
		/// </summary>
		[DataMember(Name = "mvsr")]
		private MvsProcessingResult mvsProcessingResult;

		public StoreMvsProcessingResultOperation(MvsProcessingResult mvsProcessingResult)
		{
			if (mvsProcessingResult == null)
			{
				throw new ArgumentNullException(nameof(mvsProcessingResult));
			}

			this.mvsProcessingResult = mvsProcessingResult.Clone<MvsProcessingResult>();
		}

		public override string AuditLogEntryKind
		{
			get { return Resources.OperationAuditLogEntryName; }
		}

		/// <summary>
		/// Both flags are combined, so image points and surfaces are each marked for live update
		/// after this operation.
		/// </summary>
		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get { return OperationLiveUpdateFlags.UpdateImagePoints | OperationLiveUpdateFlags.UpdateSurfaces; }
		}

		/// <summary>
		/// Preconditions are checked in order: operation and result non-null, result not transient,
		/// state Completed, image group name set; operationUnit is not checked. Being internal and
		/// static, it can be called with another operation as context, whose QueryCache supplies
		/// the existing names.
		/// </summary>
		internal static void StoreResult(Operation operation, OperationUnit operationUnit, MvsProcessingResult mvsProcessingResult)
		{
			if (operation == null)
			{
				throw new ArgumentNullException(nameof(operation));
			}

			if (mvsProcessingResult == null)
			{
				throw new ArgumentNullException("mvsProcessingResult");
			}

			if (mvsProcessingResult.IsTransient())
			{
				throw new ArgumentException("mvsProcessingResult is transient", "mvsProcessingResult");
			}

			if (mvsProcessingResult.State != JobResultState.Completed)
			{
				throw new ArgumentException("invalid mvsProcessingResult", "mvsProcessingResult");
			}

			if (String.IsNullOrEmpty(mvsProcessingResult.ImageGroup))
			{
				throw new ArgumentException("mvsProcessingResult has no image group", "mvsProcessingResult");
			}

			// An image group that cannot be found ends the call quietly; nothing is stored and no
			// error is raised.
			var imageGroup = operationUnit.Get<ImageGroup, String>(mvsProcessingResult.ImageGroup);
			if (imageGroup == null)
			{
				return;
			}

			// These four ids decide below whether a base result must be re-applied first; null
			// propagation yields null when the group has no application, dense cloud or result
			// link.
			var orientationResultId = mvsProcessingResult.MvsApplication?.OrientationResult;
			var currentOrientationResultId = imageGroup.MvsApplication?.OrientationResult;
			var denseReconstructionResultId = mvsProcessingResult.DenseReconstructionResult;
			var currentDenseReconstructionResultId = imageGroup.MvsApplication?.DensePointCloud?.MvsProcessingResult?.Result;

			// Restore the orientation result the current processing is based on
			if ((mvsProcessingResult.ProcessingTask == MvsProcessingTask.DenseReconstruction
					|| mvsProcessingResult.ProcessingTask == MvsProcessingTask.CreateOrthophoto
					|| mvsProcessingResult.ProcessingTask == MvsProcessingTask.CreateOrthophoto)
				&& mvsProcessingResult.Statistics != null
				&& (mvsProcessingResult.Statistics.AggregatedProcessingTasks & (MvsProcessingTask.SfM | MvsProcessingTask.BundleAdjustment)) == 0
				&& !String.IsNullOrEmpty(orientationResultId)
				&& !String.Equals(orientationResultId, currentOrientationResultId))
			{
				// Reached only for dense or orthophoto tasks whose aggregated tasks contained
				// neither SfM nor bundle adjustment, so their orientation came from a stored
				// earlier result. Example: the group currently holds orientation "B" and a dense
				// result was built on "A"; A's kernel result is stored first so poses match. If A
				// or its kernel result cannot be loaded, the step is skipped silently.
				var orientationResult = operationUnit.Get<MvsProcessingResult, String>(orientationResultId);
				MvsKernelResult orientationKernelResult = null;
				if (orientationResult != null
					&& ResultExtensions.TryGetResult<MvsKernelResult>(orientationResult, operationUnit, out orientationKernelResult))
				{
					StoreKernelResult(operation, operationUnit, imageGroup, orientationResult, orientationKernelResult);
				}
			}

			// Restore the dense reconstruction result the DSM is based on
			if (mvsProcessingResult.ProcessingTask == MvsProcessingTask.CreateOrthophoto
				&& mvsProcessingResult.Statistics != null
				&& (mvsProcessingResult.Statistics.AggregatedProcessingTasks & MvsProcessingTask.DenseReconstruction) == 0
				&& !String.IsNullOrEmpty(denseReconstructionResultId)
				&& !String.Equals(denseReconstructionResultId, currentDenseReconstructionResultId))
			{
				// Same pattern for orthophoto tasks whose aggregated tasks lacked dense
				// reconstruction: the dense result they were based on is stored first if the group
				// currently links a different one.
				var denseReconstructionResult = operationUnit.Get<MvsProcessingResult, String>(denseReconstructionResultId);
				MvsKernelResult denseKernelResult = null;
				if (denseReconstructionResult != null
					&& ResultExtensions.TryGetResult<MvsKernelResult>(denseReconstructionResult, operationUnit, out denseKernelResult))
				{
					StoreKernelResult(operation, operationUnit, imageGroup, denseReconstructionResult, denseKernelResult);
				}
			}

			// Only the four listed tasks go on to storing; Undefined raises ArgumentException and
			// any other value raises NotSupportedException.
			switch (mvsProcessingResult.ProcessingTask)
			{
				case MvsProcessingTask.Undefined:
					throw new ArgumentException("mvsProcessingResult has no processing task", "mvsProcessingResult");
				case MvsProcessingTask.SfM:
				case MvsProcessingTask.BundleAdjustment:
				case MvsProcessingTask.DenseReconstruction:
				case MvsProcessingTask.CreateOrthophoto:
					break;
				default:
					throw new NotSupportedException(String.Format("Processing task {0} is not supported", mvsProcessingResult.ProcessingTask));
			}

			MvsKernelResult resultKernel = null;
			// If the kernel result cannot be loaded, the result itself stores nothing and no error
			// is raised.
			if (ResultExtensions.TryGetResult<MvsKernelResult>(mvsProcessingResult, operationUnit, out resultKernel))
			{
				StoreKernelResult(operation, operationUnit, imageGroup, mvsProcessingResult, resultKernel);
			}
		}

		/// <summary>
		/// Reuses the application's dense cloud when it is a Scan, otherwise creates one;
		/// nameProvider runs only on creation. A non-Scan value makes the cast yield null and is
		/// replaced. The scan is linked to the result id and takes the kernel's shape.
		/// </summary>
		private static Scan CreateDensePointCloud(IMvsApplication mvsApplication, MvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, Func<string> nameProvider)
		{
			var densePointCloud = (mvsApplication.DensePointCloud as Scan);
			if (densePointCloud == null)
			{
				mvsApplication.DensePointCloud = densePointCloud = new Scan() { FeatureId = nameProvider(), DataSource = DataSource.UserEntered };
			}

			densePointCloud.MvsProcessingResult = new MvsProcessingScanResult() { Result = mvsProcessingResult.Id };
			densePointCloud.Shape = mvsKernelResult.DensePointCloud;
			return densePointCloud;
		}

		/// <summary>
		/// A missing DSM is built with the Surface copy constructor from the kernel DSM. Texture
		/// colouring is set only when the application already has an orthophoto; otherwise
		/// ColorSchema stays null.
		/// </summary>
		private static Surface CreateDSM(IMvsApplication mvsApplication, MvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, Func<string> nameProvider)
		{
			var dsm = (mvsApplication.DSM as Surface);
			if (dsm == null)
			{
				mvsApplication.DSM = dsm = new Surface((Surface)mvsKernelResult.DSM)
				{
					FeatureId = nameProvider(),
					ColorSchema = mvsApplication.Orthophoto != null ? new SurfaceColorSchema() { ColorMode = SurfaceColorMode.Texture } : null
				};
			}
			else
			{
				// An existing surface is updated in place, so the same object keeps its identity;
				// the kernel DSM's entity data is applied to it before the full copy.
				CloneFactory.Default.PartialCopyFrom<Entity>((Entity)mvsKernelResult.DSM, dsm);

				// Keep name on update
				var name = dsm.FeatureId;
				CloneFactory.Default.CopyFrom(dsm, mvsKernelResult.DSM);
				dsm.FeatureId = name;
			}

			dsm.MvsProcessingResult = new MvsProcessingSurfaceResult() { Result = mvsProcessingResult.Id };
			// Result link and DataSource are set on both the creation and the update path.
			dsm.DataSource = DataSource.UserEntered;
			return dsm;
		}

		/// <summary>
		/// Same create-or-update pattern as CreateDSM, but the preserved and generated label is
		/// Name rather than FeatureId.
		/// </summary>
		private static GeoreferencedImage CreateOrthophoto(IMvsApplication mvsApplication, MvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, Func<string> nameProvider)
		{
			var orthophoto = (mvsApplication.Orthophoto as GeoreferencedImage);
			if (orthophoto == null)
			{
				mvsApplication.Orthophoto = orthophoto = new GeoreferencedImage((GeoreferencedImage)mvsKernelResult.Orthophoto) { Name = nameProvider() };
			}
			else
			{
				CloneFactory.Default.PartialCopyFrom<Entity>((Entity)mvsKernelResult.Orthophoto, orthophoto);

				// Keep name on update
				var name = orthophoto.Name;
				CloneFactory.Default.CopyFrom(orthophoto, mvsKernelResult.Orthophoto);
				orthophoto.Name = name;
			}

			orthophoto.MvsProcessingResult = new MvsProcessingImageResult() { Result = mvsProcessingResult.Id };
			orthophoto.DataSource = DataSource.UserEntered;
			return orthophoto;
		}

		/// <summary>
		/// Like CreateDensePointCloud, but the result link sets IsSparse so the sparse scan's link
		/// can be told apart from the dense one.
		/// </summary>
		private static Scan CreateSparsePointCloud(IMvsApplication mvsApplication, MvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, Func<string> nameProvider)
		{
			var sparsePointCloud = mvsApplication.SparsePointCloud as Scan;
			if (sparsePointCloud == null)
			{
				mvsApplication.SparsePointCloud = sparsePointCloud = new Scan() { FeatureId = nameProvider(), DataSource = DataSource.UserEntered };
			}

			sparsePointCloud.MvsProcessingResult = new MvsProcessingScanResult() { Result = mvsProcessingResult.Id, IsSparse = true };
			sparsePointCloud.Shape = mvsKernelResult.SparsePointCloud;
			return sparsePointCloud;
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			try
			{
				// Runs against the operation's own cloned result, with this operation as context.
				StoreResult(this, operationUnit, this.mvsProcessingResult);
			}
			catch (Remoting.ServiceUnavailableException exception)
			{
				if (!SuppressFeedback)
				{
					// Host settings come from the current user, falling back to the default user's
					// settings when there is no current user or it has none.
					var currentUser = SettingGovernor.Get<UserSettings>().Current;
					var hostSettings = currentUser?.MvsHostSettings ?? SettingGovernor.Get<UserSettings>().Default.MvsHostSettings;

					// Reports failure with the host URL and the exception; the feedback state is
					// Cancel, and the exception is not rethrown.
					var fb = new MvsProcessingFeedback(this.Context, OperationState.Failed, hostSettings.ServiceUrl ?? "", MvsProcessingFeedback.ReasonKind.Exception, exception)
					{
						State = FeedbackState.Cancel
					};

					PublishFeedback(fb);
				}
			}
			catch (StoreMvsProcessingResultException exception)
			{
				// Asset and store errors are logged, then reported the same way as an unavailable
				// service; neither is rethrown.
				Logger.Error(exception);

				if (!SuppressFeedback)
				{
					var currentUser = SettingGovernor.Get<UserSettings>().Current;
					var hostSettings = currentUser?.MvsHostSettings ?? SettingGovernor.Get<UserSettings>().Default.MvsHostSettings;

					var fb = new MvsProcessingFeedback(this.Context, OperationState.Failed, hostSettings.ServiceUrl ?? "", MvsProcessingFeedback.ReasonKind.Exception, exception)
					{
						State = FeedbackState.Cancel
					};

					PublishFeedback(fb);
				}
			}
			catch (Exception exception)
			{
				// Any other exception is logged and rethrown with throw; so its original stack
				// trace is kept.
				Logger.Error(exception);

				throw;
			}
		}

		/// <summary>
		/// No preparation step; all work happens in Execute.
		/// </summary>
		protected override void Prepare(OperationUnit operationUnit)
		{
		}

		/// <summary>
		/// Prefers a directly exported serializer; if the export lookup raises
		/// ImportCardinalityMismatchException, the serializer is taken from the exported
		/// persistence provider instead.
		/// </summary>
		private static IPersistenceSerializer GetPersistenceSerializer()
		{
			try
			{
				return ServiceProvider.Current.GetExport<IPersistenceSerializer>().Value;
			}
			catch (ImportCardinalityMismatchException)
			{
				return ServiceProvider.Current.GetExport<IPersistenceProvider>().Value.GetSerializer();
			}
		}

		/// <summary>
		/// Clears errors to NaN so values from an earlier result do not survive on pairs that
		/// UpdateGroundControlPoints does not match; a null list is ignored.
		/// </summary>
		private static void ResetGroundControlPointsError(IList<IStereoPair> stereoPairs)
		{
			if (stereoPairs != null)
			{
				foreach (var stereoPair in stereoPairs)
				{
					stereoPair.MeanReprojectionError = double.NaN;
					stereoPair.ControlPointError = Vector3D.NaN;
				}
			}
		}

		/// <summary>
		/// Applies one kernel result to the image group: assets, then sparse cloud, camera poses,
		/// ground control points, and finally removal of outputs from other results. The three
		/// flags record what changed and decide whether that removal runs.
		/// </summary>
		private static void StoreKernelResult(Operation operation, OperationUnit operationUnit, ImageGroup imageGroup, MvsProcessingResult mvsProcessingResult, MvsKernelResult mvsKernelResult)
		{
			var cameraPosesChanged = false;
			var sparsePointCloudChanged = false;
			var densePointCloudChanged = false;

			var mvsApplication = imageGroup.MvsApplication;
			if (mvsApplication == null)
			{
				// An image group without an application gets a new one, so every later step can
				// write to it.
				imageGroup.MvsApplication = mvsApplication = new MvsApplication();
			}

			// Uses local time.
			mvsApplication.DateTime = DateTime.Now;

			// The host connection is opened only when an asset section first needs it. For a local
			// host address the processing host is started if required, and the call waits for the
			// connection before returning.
			var assetClientFactory = new Lazy<DefaultClientFactoryProvider>(() =>
			{
				var user = SettingGovernor.Get<UserSettings>().Current;
				var hostSettings = user?.MvsHostSettings ?? SettingGovernor.Get<UserSettings>().Default.MvsHostSettings;
				if (hostSettings.IsLocalAddress)
				{
					MvsProcessingHost.StartIfRequired();
				}
				var dcfp = new DefaultClientFactoryProvider(hostSettings.ServiceUrl, hostSettings.GetNetworkCredential());
				dcfp.WaitForConnection();
				return dcfp;
			});

			// Name sets are built once on first use and compare case-insensitively; generated
			// names for new scans, images and surfaces get a number appended when already taken.
			var existingScanNames = new Lazy<HashSet<String>>(
				() => operation.QueryCache.Scans
					.Select(s => s.FeatureId)
					.ToHashSet(StringComparer.OrdinalIgnoreCase));

			var existingImageNames = new Lazy<HashSet<String>>(
				() => operation.QueryCache.GeoreferencedImages
					.Select(g => g.Name)
					.ToHashSet(StringComparer.OrdinalIgnoreCase));

			var existingSurfaceNames = new Lazy<HashSet<String>>(
				() => operation.QueryCache.Surfaces
					.Select(s => s.FeatureId)
					.ToHashSet(StringComparer.OrdinalIgnoreCase));

			try
			{
				#region Store assets like Orthoimage files
				// The orthophoto is stored only when the kernel orthophoto has a transformation
				// and names an image file.
				if ((mvsKernelResult.Orthophoto as IGeoreferencedImage)?.Transformation != null
					&& mvsKernelResult.OrthophotoImageData != Guid.Empty)
				{
					// Each asset section fetches the result's asset separately; a missing asset
					// becomes a StoreMvsProcessingResultException that names asset and job.
					var asset = assetClientFactory.Value.AssetClientFactory.CreateClient().GetAsset(mvsProcessingResult.AssetId);
					if (asset == null)
					{
						throw new StoreMvsProcessingResultException(string.Format("MvsProcessingResult references asset {0} but there is no downloaded asset (job {1}).", mvsProcessingResult.AssetId, mvsProcessingResult.JobId));
					}

					var orthophoto = CreateOrthophoto(mvsApplication, mvsProcessingResult, mvsKernelResult,
						() => NumberedNameBuilder.AppendNumberIfNameExits(imageGroup.Name + " Orthophoto", existingImageNames.Value));

					var file = asset.GetFile(mvsKernelResult.OrthophotoImageData);
					if (file == null)
					{
						throw new StoreMvsProcessingResultException($"Missing file {mvsKernelResult.OrthophotoImageData} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
					}

					// Null content is treated like a missing file and raises the store exception.
					var imageContent = AssetFile.ReadAllBytes(file);
					if (imageContent == null)
					{
						throw new StoreMvsProcessingResultException($"Empty file {mvsKernelResult.OrthophotoImageData} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
					}

					orthophoto.ImportImage(operationUnit, imageContent, true);
					// The orthophoto is put and assigned to the application only after its image
					// data was imported.
					operationUnit.Put(orthophoto, true);
					mvsApplication.Orthophoto = orthophoto;

					var pointCloud = mvsApplication.DensePointCloud?.Shape as PointCloud;
					PointCloudRevision revision = null;
					if (mvsApplication.DensePointCloud != null
						&& !String.IsNullOrEmpty(mvsProcessingResult.DensePointCloudRevision)
						&& pointCloud != null)
					{
						// Looks for the dense cloud revision named by the result, which requires a
						// dense cloud whose shape is a PointCloud.
						revision = pointCloud.Revisions.FirstOrDefault(r => String.Equals(r.Id, mvsProcessingResult.DensePointCloudRevision));
					}

					if (revision != null && !String.Equals(revision.Id, pointCloud.Id))
					{
						// The found revision becomes both current and displayed, but only when its
						// Id differs from the point cloud's Id.
						pointCloud.MakeCurrentRevision(revision);
						pointCloud.DisplayRevision = revision;
					}
				}
				#endregion

				#region Store assets like DSM Tin Mesh files
				// Requires both a kernel DSM and a mesh file id.
				if (mvsKernelResult.DSM != null && mvsKernelResult.DSMTinMesh != Guid.Empty)
				{
					var asset = assetClientFactory.Value.AssetClientFactory.CreateClient().GetAsset(mvsProcessingResult.AssetId);
					if (asset == null)
					{
						throw new StoreMvsProcessingResultException(string.Format("MvsProcessingResult references asset {0} but there is no downloaded asset (job {1}).", mvsProcessingResult.AssetId, mvsProcessingResult.JobId));
					}

					var currentSurface = CreateDSM(mvsApplication, mvsProcessingResult, mvsKernelResult,
						() => NumberedNameBuilder.AppendNumberIfNameExits(imageGroup.Name + " DSM", existingSurfaceNames.Value));

					var file = asset.GetFile(mvsKernelResult.DSMTinMesh);
					if (file == null)
					{
						throw new StoreMvsProcessingResultException($"Missing file {mvsKernelResult.DSMTinMesh} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
					}

					var meshContent = AssetFile.ReadAllBytes(file);
					if (meshContent == null)
					{
						throw new StoreMvsProcessingResultException($"Empty file {mvsKernelResult.DSMTinMesh} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
					}

					var serializer = GetPersistenceSerializer();
					// The mesh bytes are read as a TinMesh with the persistence serializer and
					// become the surface's shape before it is put.
					currentSurface.Shape = serializer.Deserialize<TinMesh>(meshContent);
					operationUnit.Put(currentSurface, true);
				}
				#endregion

				#region Store assets like dense point cloud slices
				if (mvsKernelResult.DensePointCloud != null && mvsKernelResult.DensePointCloudSlices != null)
				{
					var shape = mvsKernelResult.DensePointCloud as PointCloud;
					// Stored only when the slice id list length equals the shape's SliceCount;
					// otherwise the section is skipped without error and densePointCloudChanged
					// stays false.
					if (shape != null && shape.SliceCount == mvsKernelResult.DensePointCloudSlices.Count)
					{
						var asset = assetClientFactory.Value.AssetClientFactory.CreateClient().GetAsset(mvsProcessingResult.AssetId);
						if (asset == null)
						{
							throw new StoreMvsProcessingResultException(string.Format("MvsProcessingResult references asset {0} but there is no downloaded asset (job {1}).", mvsProcessingResult.AssetId, mvsProcessingResult.JobId));
						}

						var densePointCloud = CreateDensePointCloud(mvsApplication, mvsProcessingResult, mvsKernelResult,
							() => NumberedNameBuilder.AppendNumberIfNameExits(imageGroup.Name + " Dense", existingScanNames.Value));

						for (var index = 0; index < shape.SliceCount; index++)
						{
							var f = asset.GetFile(mvsKernelResult.DensePointCloudSlices[index]);
							if (f == null)
							{
								throw new StoreMvsProcessingResultException($"Missing file {mvsKernelResult.DensePointCloudSlices[index]} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
							}

							var sliceData = AssetFile.ReadAllBytes(f);
							if (sliceData == null)
							{
								throw new StoreMvsProcessingResultException($"Empty file {mvsKernelResult.DensePointCloudSlices[index]} in {mvsProcessingResult.AssetId} (job {mvsProcessingResult.JobId})");
							}

							// Each slice is persisted from its downloaded file; slice i uses file
							// id i, so both lists must stay in the same order.
							shape.Slices[index].Persist(operationUnit, sliceData);
						}

						operationUnit.Put(densePointCloud, true);
						densePointCloudChanged = true;
					}
				}
				#endregion
			}
			catch (DirectoryNotFoundException directoryNotFoundException)
			{
				// File-system errors while reading assets are wrapped in the store exception, so
				// Execute reports them as feedback instead of rethrowing.
				throw new StoreMvsProcessingResultException(string.Format("MvsProcessingResult references asset {0} but there is no downloaded asset (job {1}).", mvsProcessingResult.AssetId, mvsProcessingResult.JobId), directoryNotFoundException);
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				throw new StoreMvsProcessingResultException(string.Format("MvsProcessingResult references asset {0} but there is no downloaded asset (job {1}).", mvsProcessingResult.AssetId, mvsProcessingResult.JobId), fileNotFoundException);
			}
			finally
			{
				// Disposes the connection only if it was created, so no connection is opened just
				// to be closed.
				if (assetClientFactory.IsValueCreated)
				{
					assetClientFactory.Value.Dispose();
				}
			}

			// Sparse slices are persisted from data in the kernel result itself, with no download,
			// so this step sits outside the connection's try block. The same count check applies
			// as for dense slices.
			if (mvsKernelResult.SparsePointCloud != null && mvsKernelResult.SparsePointCloudSlices != null)
			{
				var shape = mvsKernelResult.SparsePointCloud as PointCloud;
				if (shape != null && shape.SliceCount == mvsKernelResult.SparsePointCloudSlices.Count)
				{
					var sparsePointCloud = CreateSparsePointCloud(mvsApplication, mvsProcessingResult, mvsKernelResult,
						() => NumberedNameBuilder.AppendNumberIfNameExits(imageGroup.Name + " Sparse", existingScanNames.Value));

					for (var index = 0; index < shape.SliceCount; index++)
					{
						shape.Slices[index].Persist(operationUnit, mvsKernelResult.SparsePointCloudSlices[index]);
					}

					operationUnit.Put(sparsePointCloud, true);
					sparsePointCloudChanged = true;
				}
			}

			// Every image of every station, gathered lazily on first use by poses or ground
			// control points.
			var images = new Lazy<EntityDictionary<Image>>(() => imageGroup.ImageStations.SelectMany(s => s.Images).OfType<Image>().ToEntityDictionary());

			if (mvsKernelResult.CameraPoses != null)
			{
				// Called before new poses are applied; images missing from CameraPoses are left in
				// whatever state that call leaves them.
				ClearMvsProcessingResultOperation.RevertCameraPosesAndCameraCalibrations(imageGroup);

				foreach (var image in images.Value.Values)
				{
					if (mvsKernelResult.CameraPoses.TryGetValue(image.Id, out var pose))
					{
						// The cast throws InvalidCastException if an image's instrument setup is
						// not an ICameraPose.
						var imagePose = (ICameraPose)image.InstrumentSetup;
						imagePose.TechnicalPoint = pose.TechnicalPoint;
						imagePose.Attitude = pose.Attitude;
						imagePose.AttitudeCRS = pose.AttitudeCRS;
						imagePose.AttitudeQuality = pose.AttitudeQuality;
						imagePose.SPCCenteroid = pose.SPCCenteroid;
						imagePose.RMSReprojectionError = pose.RMSReprojectionError;
						imagePose.TiePointCount = pose.TiePointCount;
						imagePose.OmegaPhiKappa = pose.OmegaPhiKappa;
						imagePose.StandardDeviationOmegaPhiKappa = pose.StandardDeviationOmegaPhiKappa;

						image.MvsProcessingResult = new MvsProcessingImageResult() { Result = mvsProcessingResult.Id };

						// One interior orientation from the result is given to every matched
						// image; when none is provided, the existing one stays.
						if (mvsKernelResult.CameraInteriorOrientation != null)
						{
							image.InteriorOrientation = mvsKernelResult.CameraInteriorOrientation;
						}

						cameraPosesChanged = true;
					}
				}

				if (cameraPosesChanged)
				{
					// The orientation link moves to this result only if at least one image matched
					// a pose.
					mvsApplication.OrientationResult = mvsProcessingResult.Id;
				}
			}

			// Errors are reset before matching, so only pairs confirmed by this result carry error
			// values afterwards.
			ResetGroundControlPointsError(mvsApplication.GroundControlPoints);
			ResetGroundControlPointsError(mvsApplication.VerificationGroundControlPoints);

			// A null or empty list in the result clears the stored ground control point result
			// rather than keeping an older one.
			if (mvsKernelResult.GroundControlPoints != null && mvsKernelResult.GroundControlPoints.Count > 0)
			{
				UpdateGroundControlPoints(operationUnit, images.Value, mvsApplication.GroundControlPoints, mvsKernelResult.GroundControlPoints);
				mvsApplication.GroundControlPointsResult = mvsKernelResult.GroundControlPoints;
			}
			else
			{
				mvsApplication.GroundControlPointsResult = null;
			}

			if (mvsKernelResult.VerificationGroundControlPoints != null && mvsKernelResult.VerificationGroundControlPoints.Count > 0)
			{
				UpdateGroundControlPoints(operationUnit, images.Value, mvsApplication.VerificationGroundControlPoints, mvsKernelResult.VerificationGroundControlPoints);
				mvsApplication.VerificationGroundControlPointsResult = mvsKernelResult.VerificationGroundControlPoints;
			}
			else
			{
				mvsApplication.VerificationGroundControlPointsResult = null;
			}

			// The image group is put even when no output changed.
			operationUnit.Put(imageGroup, true);

			// Cleanup runs only when poses or a point cloud changed; a result that only wrote an
			// orthophoto or DSM removes nothing.
			if (!(cameraPosesChanged || sparsePointCloudChanged || densePointCloudChanged))
			{
				return;
			}

			// Remove outputs that were not produced by this result
			if (cameraPosesChanged || sparsePointCloudChanged)
			{
				// Example: new orientation R2 stores poses; a sparse cloud linked to R1 is
				// removed, and a dense cloud linked to R1 is removed too. The sparse cloud is kept
				// when only the dense cloud changed.
				if (cameraPosesChanged
					&& mvsApplication.SparsePointCloud != null
					&& !MetadataProviderExtensions.IsIdentical(mvsProcessingResult, mvsApplication.SparsePointCloud.MvsProcessingResult?.Result))
				{
					operationUnit.Remove(mvsApplication.SparsePointCloud.Entity());
					mvsApplication.SparsePointCloud = null;
				}

				if (mvsApplication.DensePointCloud != null
					&& !MetadataProviderExtensions.IsIdentical(mvsProcessingResult, mvsApplication.DensePointCloud.MvsProcessingResult?.Result))
				{
					operationUnit.Remove(mvsApplication.DensePointCloud.Entity());
					mvsApplication.DensePointCloud = null;
				}
			}

			// Orthophoto and DSM checks run whenever any of the three flags is set, including a
			// dense-only change.
			if (mvsApplication.Orthophoto != null
				&& !MetadataProviderExtensions.IsIdentical(mvsProcessingResult, mvsApplication.Orthophoto.MvsProcessingResult?.Result))
			{
				operationUnit.Remove(mvsApplication.Orthophoto.Entity());
				mvsApplication.Orthophoto = null;
			}

			if (mvsApplication.DSM != null
				&& !MetadataProviderExtensions.IsIdentical(mvsProcessingResult, mvsApplication.DSM.MvsProcessingResult?.Result))
			{
				operationUnit.Remove(mvsApplication.DSM.Entity());
				mvsApplication.DSM = null;
			}
		}

		/// <summary>
		/// A stored pair takes errors from a result pair only if the technical points are
		/// identical, the position converted to LocalGrid agrees within 0.00001 on each axis, and
		/// every result observation matches one on the same image at an almost equal position.
		/// Afterwards, result points are wrapped and observation images rebound.
		/// </summary>
		private static void UpdateGroundControlPoints(OperationUnit operationUnit, EntityDictionary<Image> images, IList<IStereoPair> imageGroupStereoPairs, IList<IStereoPair> resultStereoPairs)
		{
			foreach (var resultStereoPair in resultStereoPairs)
			{
				if (resultStereoPair.TechnicalPoint != null)
				{
					// Tolerates a null list of the group's pairs; then no errors are copied, but
					// wrapping and rebinding still run.
					var stereoPair = imageGroupStereoPairs?.FirstOrDefault(sp => sp.TechnicalPoint.IsIdentical(resultStereoPair.TechnicalPoint));
					// MVS is Image Group based and must take counterparts TechnicalPoint from resultStereoPair
					// There is only an equal position instead, because there is no general relation
					if (stereoPair != null)
					{
						var tp = stereoPair.TechnicalPoint.Clone();
						var position = operationUnit.TransformationSetProvider.ToCRS(tp.DataSource, tp.Position, CoordinateReferenceSystem.LocalGrid, true);
						if (position != null && Point3.AlmostEqual((IPoint3)position, (IPoint3)resultStereoPair.TechnicalPoint.Position, 0.00001))
						{
							var imageObservation = stereoPair.ImageObservations.ToEntityDictionary(i => i.Image);
							// All returns true for an empty sequence, so a result pair without
							// observations passes this check.
							if (resultStereoPair.ImageObservations.All(io =>
							{
								if (imageObservation.TryGetValue(io.Image, out var io2))
								{
									return Vector2D.AlmostEqual(io.Position, io2.Position);
								}
								return false;
							}))
							{
								stereoPair.MeanReprojectionError = resultStereoPair.MeanReprojectionError;
								stereoPair.ControlPointError = resultStereoPair.ControlPointError;
							}
						}
					}

					if (resultStereoPair.TechnicalPoint.IsEntity())
					{
						// The stored result list gets a virtual technical point in place of the
						// entity, and a virtual abstract point built from the point id when the
						// abstract point is an entity too.
						resultStereoPair.TechnicalPoint = new VirtualTechnicalPoint(resultStereoPair.TechnicalPoint);
						if (resultStereoPair.TechnicalPoint.AbstractPoint.IsEntity())
						{
							resultStereoPair.TechnicalPoint.AbstractPoint = new VirtualAbstractPoint(resultStereoPair.TechnicalPoint.PointId());
						}
					}
				}

				foreach (var io in resultStereoPair.ImageObservations)
				{
					// Observation images are replaced by the group's instances with the same id;
					// any image not found in the group becomes null.
					io.Image = images.TryGetValue(io.Image.Id(), out var image) ? image : (Image)null;
				}
			}
		}
	}
}
