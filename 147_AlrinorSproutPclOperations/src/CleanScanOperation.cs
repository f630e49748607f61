namespace Alrinor.Sprout.Pcl.Operations {
    using System;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Assertions;

    /// <summary>
    ///     Cleans the specified scan to improve visualization and computation performance.
    /// </summary>
    [Serializable]
    public sealed class CleanScanOperation : Operation {
        /// <summary>
        /// Only the scan id is kept, so the operation stays serializable and the writeable scan is
        /// looked up again when the operation runs.
        /// </summary>
        [DataMember(Name = "sid")]
        private readonly string scanId;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CleanScanOperation"/> class.
        /// </summary>
        /// <param name="scanToClean">The scan to clean.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="scanToClean"/> is <c>null</c>.</exception>
        public CleanScanOperation(IScan scanToClean) {
            Requires.NotNull(scanToClean, "scanToClean");

            this.scanId = scanToClean.Id;
        }

        /// <inheritdoc/>
        public override string AuditLogEntryKind {
            get {
                return Constants.LogKinds.ProjectOperation;
            }
        }

        /// <inheritdoc/>
        public override AuditLogEntry ToAuditLogEntry() {
            return new OperationAuditLogEntry(DateTime.UtcNow, "sid", this.scanId);
        }

        /// <inheritdoc/>
        protected override void Execute(ITrackingCatalogOperationUnit operationUnit) {
            var scan = operationUnit.GetWriteableScan(this.scanId);
            var processor = new PointCloudProcessor();

            // Buffering comes before thinning, so the thinning pass works on the buffered cloud;
            // both steps change the writeable scan in place.
            processor.Buffer(scan.PointCloud);
            processor.PerformLeastSquaresThinning(scan.PointCloud);
            // The checkpoint follows both steps, so a failure in either one happens before any
            // checkpoint is recorded.
            operationUnit.Checkpoint();
        }
    }
}
