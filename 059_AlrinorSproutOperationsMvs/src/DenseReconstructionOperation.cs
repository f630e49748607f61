using System;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Operations.Mvs
{
    /// <summary>
    /// Represents a dense reconstruction operation
    /// </summary>
    [Serializable]
    public sealed class DenseReconstructionOperation : MvsProcessingOperation
    {
        /// <summary>
        /// Constructor for a dense reconstruction operation
        /// </summary>
        /// <param name="imagingSettings">The imaging settings (arguments) for the dense reconstruction operation</param>
        /// <param name="imageGroup">The image group for the dense reconstruction operation</param>
        public DenseReconstructionOperation(ImagingSettings imagingSettings, IImageGroup imageGroup)
            : base(MvsProcessingTask.DenseReconstruction, imagingSettings, imageGroup)
        {
        }

        /// <summary>
        /// Gets the entry type for the audit trail
        /// </summary>
        public override string AuditLogEntryKind
        {
            // The audit trail records this fixed string as the entry kind, so changing it changes
            // how existing and new entries of this operation are grouped or matched.
            get { return "DenseReconstruction"; }
        }

        /// <summary>
        /// Enqueues the dense reconstruction job
        /// </summary>
        /// <param name="operationUnit">The operation unit of which this operation is part</param>
        protected override void Execute(OperationUnit operationUnit)
        {
            // Running the operation only places the job in the processing queue through the base
            // class; the reconstruction itself does not happen here.
            EnqueueJob(operationUnit);
        }
    }
}
