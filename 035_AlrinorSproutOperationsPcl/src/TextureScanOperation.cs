using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// Undoable step that colours a scan's point cloud from a panorama and shows the result as a
    /// new revision.
    /// </summary>
    [Serializable]
    public sealed class TextureScanOperation : Operation
    {
        /// <summary>
        /// Only usable on the instance that was constructed; a deserialized copy has only the ids,
        /// so the panorama object itself is not restored.
        /// </summary>
        [NonSerialized]
        private readonly IPanorama panorama;
        [DataMember(Name = "pid")]
        private readonly string panoramaId;
        [DataMember(Name = "sid")]
        private readonly string scanId;

        /// <summary>
        /// Creates a new instance of TextureScanOperation.
        /// </summary>
        /// <param name="scan">The scan.</param>
        /// <param name="panorama">The panorama.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if one of the parameters is null</exception>
        public TextureScanOperation(IScan scan, IPanorama panorama)
        {
            if (scan == null) throw new ArgumentNullException("scan");
            if (panorama == null) throw new ArgumentNullException("panorama");
            this.panorama = panorama;
            this.panoramaId = panorama.Id();
            this.scanId = scan.Id();
        }

        /// <summary>
        /// Gets the audit log entry kind of the operation.
        /// </summary>
        /// <value>The audit log entry kind.</value>
        public override string AuditLogEntryKind
        {
            get { return "TextureScanOperation"; }
        }

        /// <summary>
        /// Gets flags that define what kinds of updates to live 3d data sets are allowed for this operation.
        /// </summary>
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        /// <summary>
        /// Creates an audit log entry corresponding to this operation.
        /// </summary>
        public override AuditLogEntry ToAuditLogEntry()
        {
            var auditLogEntry = CreateAuditLogEntry();
            auditLogEntry.Properties = new Dictionary<string, object>() { { "ScanId", scanId} };

            return auditLogEntry;
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null) throw new ArgumentNullException(nameof(operationUnit));

            // Prefer a scan already modified in this unit so earlier pending changes are built on,
            // falling back to the query cache.
            var scan = operationUnit.ModifiedEntities.OfType<Scan>().FirstOrDefault(s => s.IsIdentical(this.scanId))
                   ?? operationUnit.QueryCache.Scans.Find(this.scanId);

            // The scan may have been deleted since the operation was created; treat that as a
            // stale state rather than silently doing nothing.
            if (scan == null) throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Scan '{0}' not found or deleted.", scanId));

            if (!(scan.Shape is PointCloud pointCloud)) return;

            if (pointCloud.CurrentRevision == null) return;

            // Clouds with one point or fewer are skipped and left unchanged.
            if (pointCloud.CurrentRevision.PointCount <= 1) return;

            PointCloudRevision revision = PointCloudRevision.Texture(operationUnit, operationUnit.TransformationSetProvider, scan, pointCloud.CurrentRevision, this.panorama);

            // No new revision, or the same one back, means nothing to record, so the scan is not
            // marked updated.
            if (revision is null || revision == pointCloud.CurrentRevision) return;

            // The new revision is added and then made the displayed one, and the colour mode is
            // switched to RGB so the texture is visible.
            pointCloud.AddRevision(revision, true);

            pointCloud.DisplayRevision = revision;

            pointCloud.ColorSchema.ColorMode = PointCloudColorMode.Rgb;

            operationUnit.Update(scan);
        }
    }
}
