/*
 * Sends one MVS processing run to a job host. It gathers the operation's processing task,
 * parameters, image data, image group and host settings into a job argument dictionary. It then
 * enqueues the request through the shared job client and stores a pending result in the operation
 * unit. That result records the job id, the asset id and the result key to read later. Those
 * fields must be set before EnqueueJob is called, and telemetry is started anew on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Mvs;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Operations.Mvs
{
  public abstract partial class MvsProcessingOperation
  {
    /// <summary>
    /// Queues the processing task of this operation as a job of the MVS host (through the job client of the pending job
    /// result observer) and puts its pending processing result into the unit; once the operation has succeeded the
    /// observer follows the job's status and acquires its kernel result.
    /// </summary>
    protected void EnqueueJob(OperationUnit operationUnit)
    {
      if (operationUnit == null)
        throw new ArgumentNullException(nameof(operationUnit));

      // The unit's provider must also be a project catalog, because its project reference supplies
      // both the asset id and the project name.
      var projectCatalog = operationUnit.OperationUnitProvider as IProjectCatalog
        ?? throw new InvalidOperationException("MVS processing needs a project catalog.");
      // The asset id goes on both the job request and the stored result, tying them to this
      // project and image group.
      var assetId = CreateProcessingResultAssetId(projectCatalog.ProjectReference.Id(), imageGroup.Id);

      // ProjectName can be null when the project has no metadata. Image positions are copied into
      // new Vector3D values. The out value of GetDenseReconstructionJobId is discarded.
      var arguments = new Dictionary<string, object>
      {
        { MvsProcessingJobWorkers.Arguments.ProcessingTask, processingTask },
        { MvsProcessingJobWorkers.Arguments.ProcessingParameters, processingParameters },
        { MvsProcessingJobWorkers.Arguments.ProjectName, projectCatalog.ProjectReference.ProjectMetadata?.Name },
        { MvsProcessingJobWorkers.Arguments.OrientationJobId, GetOrientationJobId() },
        { MvsProcessingJobWorkers.Arguments.DenseReconstructionJobId, GetDenseReconstructionJobId(out _) },
        { MvsProcessingJobWorkers.Arguments.ImagePositions, imageData.ImagePositions.Select(p => new Vector3D(p.X, p.Y, p.Z)).ToList() },
        { MvsProcessingJobWorkers.Arguments.ImageAttitudes, imageData.ImageAttitudes },
      };
      var stereoPairs = GetStereoPairs(operationUnit, imageGroup.StereoPairApplication?.StereoPairs);
      // The SPCStereoPairs key is added only when stereo pairs exist; otherwise the job gets no
      // such argument.
      if (stereoPairs != null)
      {
        // Each pair becomes the technical point's position mapped to a dictionary from decoded
        // image id to observed position. ToDictionary throws if one pair holds two observations of
        // the same image.
        arguments.Add(MvsProcessingJobWorkers.Arguments.SPCStereoPairs, stereoPairs
          .Select(sp => new KeyValuePair<Vector3D, Dictionary<Guid, Vector2D>>(
            new Vector3D(sp.TechnicalPoint.Position.X, sp.TechnicalPoint.Position.Y, sp.TechnicalPoint.Position.Z),
            sp.ImageObservations.ToDictionary(o => Base85.Decode(o.Image.Id()), o => o.Position)))
          .ToList());
      }

      var job = PendingJobResultObserver.Instance.GetJobClient().EnqueueJob(
        new JobRequest(MvsProcessingJobWorkers.ID.Default)
        {
          AssetId = assetId,
          JobName = imageGroup.Name,
          MachineName = Environment.MachineName,
          UserName = Environment.UserName,
          Arguments = arguments,
        });

      // The result starts as Pending with the local start time. JobResultKey names which result of
      // the job is to be read once it finishes.
      var result = new MvsProcessingResult
      {
        Name = imageGroup.Name,
        ResultKind = ResultKind.MvsProcessing,
        JobId = job.Id,
        AssetId = assetId,
        JobResultKey = MvsProcessingJobWorkers.Results.KernelResult,
        JobStarted = DateTime.Now,
        State = JobResultState.Pending,
        ProcessingTask = processingTask,
        ImageGroup = imageGroup.Id,
        Parameter = processingParameters,
        HostName = mvsHostSettings?.ServiceUrl,
      };
      operationUnit.Put(result, false);

      // The earlier telemetry is replaced, so only this call's image count is reported.
      telemetryData = new OperationTelemetryData();
      telemetryData.AddMetric("imageCount", imageData.Images.Count);
    }
  }
}
