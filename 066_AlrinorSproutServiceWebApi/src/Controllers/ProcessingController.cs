/*
 * Exposes HTTP endpoints that run GNSS, MVS and network adjustment operations on a document's
 * perspective, and that store or clear their results. Each action first validates the body, then
 * resolves the document id to a perspective through the resource manager. It locks that
 * perspective object, runs one operation through Execute and returns the single new entity of the
 * expected result type. MVS results are recorded in the static PendingJobs map by job id. A
 * handler subscribed once to PendingJobResultObserver takes the entry back out when the job result
 * arrives, and stores the result if the request asked for immediate storage.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OperationSucceededEventArgs = Alrinor.Sprout.Operations.Contracts.OperationSucceededEventArgs;

#endregion

#pragma warning disable SA1402 // DataContracts typically require the entire request to be stored in a single file
namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    /// <summary>
    /// Rest interface for processing.
    /// </summary>
    /// <seealso cref="WebApiController" />
    [ApiController]
    [Route("api/v{version:ApiVersion}/Documents/{documentId}/[controller]")]
    public sealed class ProcessingController : WebApiController
    {
        /// <summary>
        /// Contains mvs results, that were requested to be calculated, but not yet finished.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, JobContext> PendingJobs = new();

        /// <summary>
        /// Used only by the store and unstore endpoints to get the access control context that
        /// checks the caller's rights on the posted result type.
        /// </summary>
        private readonly IResourceManager<IAccessControlContext> accessControlManager;
        private readonly ILogger logger;
        /// <summary>
        /// Maps a document id to its perspective; every endpoint resolves its document through this
        /// before doing any work.
        /// </summary>
        private readonly IResourceManager<IPerspective> resourceManager;

        /// <summary>
        /// The static constructor runs once for the type, so OnJobResultAcquired is subscribed
        /// exactly once, however many controller instances are created per request.
        /// </summary>
        static ProcessingController()
        {
            PendingJobResultObserver.Instance.JobResultAquired += OnJobResultAcquired;
        }

        public ProcessingController(ILogger<ProcessingController> logger, IResourceManager<IPerspective> resourceManager, IResourceManager<IAccessControlContext> accessControlManager)
        {
            this.logger = logger ??
                          throw new ArgumentNullException(nameof(logger));
            this.resourceManager = resourceManager ??
                                   throw new ArgumentNullException(nameof(resourceManager));
            this.accessControlManager = accessControlManager ??
                                        throw new ArgumentNullException(nameof(accessControlManager));

            // Each new controller overwrites the observer's shared provider with a lambda that
            // captures this instance's resource manager, so the observer always enumerates project
            // perspectives through the most recently constructed controller.
            PendingJobResultObserver.Instance.PerspectiveProvider =
                () => this.resourceManager.GetAll().OfType<ProjectPerspective>();
        }

        [HttpPost("gnss")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult<GNSSProcessingResult> ProcessGNSSBaselines(string documentId, [FromBody] GNSSSettings gnssSettings)
        {
            // The body is checked before the document lookup, so a missing body yields 400 even
            // when the document id is also unknown.
            if (gnssSettings == null)
            {
                return BadRequest("Invalid request body, GNSS settings required.");
            }

            if (gnssSettings.ProcessingConfiguration == null)
            {
                return BadRequest("Invalid request body, GNSS processing configuration required.");
            }

            // An unknown document id yields 404 before any operation is built.
            if (!resourceManager.TryGetResource(documentId, out IPerspective perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            // Locking the perspective serializes all operations on the same document, both across
            // concurrent requests and with the background store in OnJobResultAcquired, which
            // locks the same object.
            lock (perspective)
            {
                // The transformation set provider is wrapped in Lazy, so the perspective property
                // is read only when the operation first asks for it, while the lock is still held.
                OperationSucceededEventArgs operationResult = Execute(perspective, new ProcessGNSSBaselineOperation(gnssSettings, new Lazy<Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider>(() => perspective.TransformationSetProvider)));
                // If Execute returns null, the null propagates as the response value;
                // SingleOrDefault throws if the operation produced more than one
                // GNSSProcessingResult.
                return operationResult?.NewEntities.OfType<GNSSProcessingResult>().SingleOrDefault();
            }
        }

        [HttpPost("mvs/{mvsProcessingTask}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult<MvsProcessingResult> ProcessMvs(string documentId, MvsProcessingTask mvsProcessingTask, [FromBody] ProcessMvsRequest processMvsRequest)
        {
            // The null-conditional covers both a missing body and a body without an image group
            // with one 400 response.
            if (processMvsRequest?.ImageGroup == null)
            {
                return BadRequest("Invalid request body, image group required.");
            }

            if (!resourceManager.TryGetResource(documentId, out IPerspective perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                ImageGroup imageGroup;
                // The read unit only resolves the request's image group to the catalog's own
                // instance; it is disposed before the operation runs, including on the early
                // return below.
                using (ICatalogOperationUnit operationUnit = perspective.Catalog.BeginRead())
                {
                    imageGroup = operationUnit.Get<ImageGroup>(processMvsRequest.ImageGroup);
                    if (imageGroup == null)
                    {
                        return BadRequest("ImageGroup does not exists");
                    }
                }

                MvsProcessingOperation mvsOperation;
                // Each task maps to one operation type built from the same settings and group. An
                // unrecognised value throws here, where the adjustment endpoint returns 400
                // instead.
                switch (mvsProcessingTask)
                {
                    case MvsProcessingTask.SfM:
                        mvsOperation = new SfmOperation(processMvsRequest.ImagingSettings, imageGroup);
                        break;
                    case MvsProcessingTask.BundleAdjustment:
                        mvsOperation = new BundleAdjustmentOperation(processMvsRequest.ImagingSettings, imageGroup);
                        break;
                    case MvsProcessingTask.DenseReconstruction:
                        mvsOperation = new DenseReconstructionOperation(processMvsRequest.ImagingSettings, imageGroup);
                        break;
                    case MvsProcessingTask.CreateOrthophoto:
                        mvsOperation = new CreateOrthophotoOperation(processMvsRequest.ImagingSettings, imageGroup);
                        break;
                    case MvsProcessingTask.FilterDensePointCloud:
                        mvsOperation = new FilterDensePointCloudOperation(processMvsRequest.ImagingSettings, imageGroup);
                        break;
                    default:
                        throw new InvalidOperationException($"Unknown processing task {mvsProcessingTask}");
                }

                // Only a result whose image group is identical to the resolved group is taken.
                // Results for other groups are ignored, and SingleOrDefault throws if two results
                // match.
                MvsProcessingResult mvsProcessingResult = Execute(perspective, mvsOperation)?.NewEntities.OfType<MvsProcessingResult>().SingleOrDefault(r => imageGroup.IsIdentical(r.ImageGroup));
                if (mvsProcessingResult != null)
                {
                    // The request's imaging settings are kept with the perspective so that
                    // OnJobResultAcquired can later decide whether to store the result. TryAdd
                    // keeps the first context if a job id is already pending.
                    PendingJobs.TryAdd(mvsProcessingResult.JobId, new JobContext { Perspective = perspective, ImagingSettings = processMvsRequest.ImagingSettings });
                }

                return mvsProcessingResult;
            }
        }

        [HttpPost("adjustment/{adjustmentProcessingTask}")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult<AdjustmentResult> ProcessNetworkAdjustment(string documentId, AdjustmentProcessingTask adjustmentProcessingTask, [FromBody] AdjustmentSettings adjustmentSettings)
        {
            if (adjustmentSettings == null)
            {
                return BadRequest("Invalid request body, adjustment settings required.");
            }

            if (!resourceManager.TryGetResource(documentId, out IPerspective perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                IOperation adjustmentOperation;
                // Unlike the GNSS endpoint, the adjustment operations receive the transformation
                // set provider directly rather than through Lazy.
                switch (adjustmentProcessingTask)
                {
                    case AdjustmentProcessingTask.Network:
                        adjustmentOperation = new ComputeNetworkOperation(adjustmentSettings, perspective.TransformationSetProvider);
                        break;
                    case AdjustmentProcessingTask.Preanalysis:
                        adjustmentOperation = new ComputePreAnalysisOperation(adjustmentSettings, perspective.TransformationSetProvider);
                        break;
                    case AdjustmentProcessingTask.Loops:
                        adjustmentOperation = new ComputeLoopsOperation(adjustmentSettings, perspective.TransformationSetProvider);
                        break;

                    default:

                        // An undefined enum value, for example a number outside the three members,
                        // ends in 400 here without running anything.
                        return BadRequest($"Unknown adjustment processing task {adjustmentProcessingTask}.");
                }

                // Only a single AdjustmentResult among the new entities is returned; the
                // null-conditional passes a null operation result through.
                return Execute(perspective, adjustmentOperation)?.NewEntities.OfType<AdjustmentResult>().SingleOrDefault();
            }
        }

        [HttpPost("storeprocessingresult")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult StoreProcessingResult(string documentId, [FromBody] object processingResult)
        {
            if (processingResult == null)
            {
                return BadRequest("Invalid request body, processing result required.");
            }

            // The access checks run before the document lookup, so a caller without a valid
            // context or permission gets 401 even for an unknown document.
            if (!TryGetAccessControlContext(accessControlManager, out IAccessControlContext licenseChecker))
            {
                return Unauthorized("No valid license found. Please authenticate again.");
            }

            // Permission is checked against the runtime type of the deserialized body, so the same
            // endpoint can grant or deny different result kinds.
            if (!licenseChecker.CanAccess(Request, processingResult.GetType()))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(processingResult)}.");
            }

            if (!resourceManager.TryGetResource(documentId, out IPerspective perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                IOperation operation;
                // The concrete result type selects the matching store operation; any other runtime
                // type is rejected with 400 inside the lock.
                switch (processingResult)
                {
                    case GNSSProcessingResult gnssProcessingResult:
                        operation = new StoreGNSSProcessingResultOperation(gnssProcessingResult);
                        break;
                    case AdjustmentResult networkResult:
                        operation = new StoreNetworkResultOperation(networkResult);
                        break;
                    case MvsProcessingResult mvsProcessingResult:
                        operation = new StoreMvsProcessingResultOperation(mvsProcessingResult);
                        break;

                    default:
                        return BadRequest($"Unknown processing processing result {processingResult.GetType().Name}.");
                }

                // The outcome of Execute is not inspected here, so Ok is returned whenever no
                // exception escapes.
                Execute(perspective, operation);
            }

            return Ok();
        }

        [HttpPost("unstoreprocessingresult")]
        [ProducesResponseType(200)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public ActionResult UnstoreProcessingResult(string documentId, [FromBody] object processingResult)
        {
            // Mirrors StoreProcessingResult step for step, with the same validation and access
            // order, but dispatches to the clear operations instead.
            if (processingResult == null)
            {
                return BadRequest("Invalid request body, processing result required.");
            }

            if (!TryGetAccessControlContext(accessControlManager, out IAccessControlContext licenseChecker))
            {
                return Unauthorized("No valid license found. Please authenticate again.");
            }

            if (!licenseChecker.CanAccess(Request, processingResult.GetType()))
            {
                return Unauthorized($"Cannot perform {Request.Method} on {GetSchemaId(processingResult)}.");
            }

            if (!resourceManager.TryGetResource(documentId, out IPerspective perspective))
            {
                return NotFound($"Document {documentId} not found.");
            }

            lock (perspective)
            {
                IOperation operation;
                switch (processingResult)
                {
                    case GNSSProcessingResult gnssProcessingResult:
                        operation = new ClearGNSSProcessingResultOperation(gnssProcessingResult);
                        break;
                    case AdjustmentResult networkResult:
                        operation = new ClearNetworkResultOperation(networkResult);
                        break;
                    case MvsProcessingResult mvsProcessingResult:
                        operation = new ClearMvsProcessingResultOperation(mvsProcessingResult);
                        break;

                    default:
                        return BadRequest($"Unknown processing processing result {processingResult.GetType().Name}.");
                }

                // As with storing, Ok follows whenever Execute returns without throwing, whatever
                // its result.
                Execute(perspective, operation);
            }

            return Ok();
        }

        /// <summary>
        /// The condition short-circuits left to right: only MVS results are considered, and the
        /// pending entry is removed before StoreResultsImmediately is read. An entry whose settings
        /// do not ask for immediate storage is therefore dropped without storing, and a disposed
        /// perspective is skipped. Any exception is discarded so it never reaches the code raising
        /// the event.
        /// </summary>
        private static void OnJobResultAcquired(object sender, PendingJobResultObserver.JobResultAcquiredEventArgs jobResultAcquiredEventArgs)
        {
            try
            {
                if (jobResultAcquiredEventArgs.JobResult is MvsProcessingResult mvsProcessingResult && PendingJobs.TryRemove(mvsProcessingResult.JobId, out JobContext jobContext) && jobContext.ImagingSettings.StoreResultsImmediately && !jobContext.Perspective.IsDisposed)
                {
                    // Takes the same lock the endpoints use, so the background store cannot
                    // interleave with a request operating on that document.
                    lock (jobContext.Perspective)
                    {
                        Execute(jobContext.Perspective, new StoreMvsProcessingResultOperation(mvsProcessingResult));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The body shape for the MVS endpoint; the image group is required, and the imaging
        /// settings are passed unchanged to whichever operation the task selects.
        /// </summary>
        public sealed class ProcessMvsRequest
        {
            public ImageGroup ImageGroup
            {
                get;
                set;
            }

            public ImagingSettings ImagingSettings
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The state kept per pending MVS job between the request that started it and the arrival
        /// of its result.
        /// </summary>
        private sealed class JobContext
        {
            public ImagingSettings ImagingSettings
            {
                get;
                set;
            }

            public IPerspective Perspective
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The route segment values of the adjustment endpoint; each member selects one compute
        /// operation in ProcessNetworkAdjustment.
        /// </summary>
        public enum AdjustmentProcessingTask
        {
            /// <summary>
            /// The network.
            /// </summary>
            Network,

            /// <summary>
            /// The preanalysis.
            /// </summary>
            Preanalysis,

            /// <summary>
            /// The loops.
            /// </summary>
            Loops
        }
    }
}
#pragma warning restore SA1402 // DataContracts typically require the entire request to be stored in a single file
