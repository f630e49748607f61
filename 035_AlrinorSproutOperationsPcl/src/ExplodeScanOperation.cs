/*
 * Defines an operation that splits one point-cloud scan into several new scans, one for each point
 * cluster. Only the scan's id and the clustering parameters are kept and serialized, so Execute
 * fetches the scan again from the operation unit. If the scan is missing, Execute throws. If the
 * shape is not a point cloud, has no current revision, has one point or fewer, or the filter
 * returns no clusters, it returns without changes. Otherwise each cluster revision is added as a
 * new scan, and this code leaves the original scan in place.
 */
namespace Alrinor.Sprout.Operations.Pcl
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Pcl.Shapes;

    [Serializable]
    public sealed class ExplodeScanOperation : Operation
    {
        [DataMember(Name = "maxd")]
        private readonly float maxDistance;

        [DataMember(Name = "mincs")]
        private readonly int minClusterSize;

        /// <summary>
        /// Only the id is stored, not the scan, so each run resolves the scan's current state from
        /// the unit.
        /// </summary>
        [DataMember(Name = "sid")]
        private readonly string scanId;

        public ExplodeScanOperation(IScan scan, float maxDistance, int minClusterSize)
        {
            if (scan == null)
            {
                throw new ArgumentNullException("scan");
            }

            this.scanId = scan.Id();
            this.maxDistance = maxDistance;
            this.minClusterSize = minClusterSize;
        }

        public override string AuditLogEntryKind
        {
            get { return "ExplodeScan"; }
        }

        public override AuditLogEntry ToAuditLogEntry()
        {
            var entry = this.CreateAuditLogEntry();
            entry.Properties = new Dictionary<string, object>
            {
                { "Scan", this.scanId },
            };

            return entry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            var scan = operationUnit.Get<Scan, string>(this.scanId);
            if (scan == null)
            {
                // A scan missing from the unit means its id refers to an object that no longer
                // exists, which is reported as stale state.
                throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "feature", this.scanId));
            }

            var shape = scan.Shape as PointCloud;
            if (shape == null)
            {
                return;
            }

            var cloudFilter = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
            if (cloudFilter == null)
            {
                throw new InvalidOperationException("No service ICloudFilter available.");
            }

            if (shape.CurrentRevision == null)
            {
                return;
            }

            // With a single point or none there is nothing to split into clusters.
            if (shape.CurrentRevision.PointCount <= 1)
            {
                return;
            }

            // The distance and minimum cluster size are passed to the filter unchanged.
            var explodedRevisions = cloudFilter.Explode(operationUnit, shape.CurrentRevision, this.maxDistance, this.minClusterSize);
            if (explodedRevisions == null)
            {
                return;
            }

            if (!explodedRevisions.Any())
            {
                return;
            }

            foreach (var pcr in explodedRevisions)
            {
                // store each exploded revision as seperate scan in catalog
                var explodedScan = new Scan { FeatureId = scan.FeatureId + "_" + pcr.PointCount.ToString() + "_" };
                explodedScan.Shape = PointCloud.Create(pcr);
                operationUnit.Put(explodedScan, true);
            }
        }
    }
}
