namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;

    using Alrinor.Sprout.Dom;

    /// <summary>
    /// This class contains the parameters for the job assets of a job result.
    /// </summary>
    public class JobAssetsParameters : BaseCommandParameters
    {
        /// <summary>
        /// The asset identifier.
        /// </summary>
        private readonly Guid assetId;

        /// <summary>
        /// The job identifier.
        /// </summary>
        private readonly Guid jobId;

        public JobAssetsParameters(IDocumentContext documentContext, Guid assetId, Guid jobId)
            : base(documentContext)
        {
            this.assetId = assetId;
            this.jobId = jobId;
        }

        public JobAssetsParameters(IDocumentContext documentContext, IJobResult jobResult)
            : this(documentContext, jobResult.AssetId, jobResult.JobId)
        {
        }

        /// <summary>
        /// Gets the asset identifier.
        /// </summary>
        public Guid AssetId => this.assetId;

        /// <summary>
        /// Gets the job identifier.
        /// </summary>
        public Guid JobId => this.jobId;
    }
}
