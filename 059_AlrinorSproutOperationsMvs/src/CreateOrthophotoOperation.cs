/*
 * Runs orthophoto creation through the shared MVS processing base by enqueuing a job, after an
 * orientation check during preparation. If an orientation id from an earlier dense reconstruction
 * exists and differs from the image group's current orientation result, a failed
 * OrientationMismatch feedback is published.
 */
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region CreateOrthophotoOperation

    [Serializable]
    public sealed class CreateOrthophotoOperation
        : MvsProcessingOperation
    {
        public CreateOrthophotoOperation(ImagingSettings imagingSettings, IImageGroup imageGroup)
            : base(MvsProcessingTask.CreateOrthophoto, imagingSettings, imageGroup)
        { }

        public override string AuditLogEntryKind
            => @"CreateOrthophotoOperation";

        protected override void Execute(OperationUnit operationUnit)
            => EnqueueJob(operationUnit);

        protected override void Prepare(OperationUnit operationUnit)
        {
            GetDenseReconstructionJobId(out string otherOrientationId);

            // For a null or empty id no comparison is made, and only the base preparation runs.
            if (string.IsNullOrEmpty(otherOrientationId))
            {
                base.Prepare(operationUnit);
                return;
            }

            // This is an ordinal comparison, and a null MvsApplication gives null, which never
            // equals the non-empty id, so it counts as a mismatch.
            if (!string.Equals(otherOrientationId, ImageGroup.MvsApplication?.OrientationResult))
            {
                // The host text falls back to the literal "ServiceUrl" when no service URL is set.
                var feedback = new MvsProcessingFeedback(
                          Context,
                          OperationState.Failed,
                          MvsHostSettings.ServiceUrl ?? nameof(MvsHostSettings.ServiceUrl),
                          reason: MvsProcessingFeedback.ReasonKind.OrientationMismatch);

                PublishFeedback(feedback);
            }

            // There is no return after publishing, so base preparation runs after a mismatch as
            // well.
            base.Prepare(operationUnit);
        }
    }
    #endregion CreateOrthophotoOperation
}
