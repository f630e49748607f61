/*
 * Defines a serializable operation that stores only a scan ID, then on execution reloads that scan
 * from the operation unit and asks the exported ICloudFilter for a cleaned revision of its point
 * cloud. A cleaned revision that is a different object is added to the cloud and also made its
 * display revision. The scan is then updated in the unit. Telemetry holding the removed-point
 * count is set only on that path, so GetTelemetryData returns null until such an execution
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// 点云清洗操作
    /// </summary>
    /// <remarks>用于一次应用前景为噪点集合的点的筛选。</remarks>
    [Serializable]
    public sealed class CleanScanOperation : Operation
    {
        /// <summary>
        /// 被清洗点云对应的扫描ID。
        /// </summary>
        [DataMember(Name = "sid")]
        private readonly string scanId;

        /// <summary>
        /// Kept out of serialization, so a deserialized operation carries no telemetry until it
        /// runs again.
        /// </summary>
        [NonSerialized]
        private OperationTelemetryData telemetryData;

        /// <summary>
        /// 创建CleanScanOperation。
        /// </summary>
        /// <param name="scan">被过滤点云扫描数据集。</param>
        /// <exception cref="ArgumentNullException">scan为空。</exception>
        public CleanScanOperation(IScan scan)
        {
            if (scan == null)
            {
                throw new ArgumentNullException(nameof(scan));
            }
            // Only the ID is kept, so Execute works on whatever scan the operation unit holds
            // under that ID, not on the object passed here.
            scanId = scan.Id();
        }

        /// <summary>
        /// 获取审计记录中的项目种类标签。
        /// </summary>
        /// <value>审计记录中的项目种类标签。</value>
        public override string AuditLogEntryKind => "CleanScanOperation";

        /// <summary>
        /// 获得点云清洗操作关联的扫描数据ID。
        /// </summary>
        /// <value> 点云清洗操作关联的扫描数据ID。</value>
        public string ScanId => scanId;

        /// <summary>
        /// 获取点云清洗操作的遥测数据。
        /// </summary>
        /// <returns> 操作的遥测数据。</returns>
        public override OperationTelemetryData GetTelemetryData()
        {
            // Null unless Execute on this instance reached the point where a new revision was
            // installed.
            return telemetryData;
        }

        /// <summary>
        /// 形成审计日志记录对象。
        /// </summary>
        /// <returns>审计日志记录。</returns>
        public override AuditLogEntry ToAuditLogEntry()
        {
            var entry = CreateAuditLogEntry();
            // Assigns a fresh dictionary, so the entry's properties hold just the scan ID under
            // the same "sid" key used for serialization.
            entry.Properties = new Dictionary<string, object>
            {
                { "sid", scanId }
            };
            return entry;
        }

        /// <summary>
        /// 清洗操作的运行逻辑实现。
        /// </summary>
        /// <param name="operationUnit">目标数据集合单元。</param>
        /// <remarks>根据点云噪点判断器提供的噪点集合，将这些点从当前版本中移除，生成新的当前版本。</remarks>
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }
            var scan = operationUnit.Get<Scan, string>(scanId);
            if (scan == null)
            {
                // A scan missing from the unit is reported as stale state, since the stored ID no
                // longer resolves.
                throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Scan #{0} doesn't exist.", scanId));
            }
            if (!(scan.Shape is PointCloud pointCloud))
            {
                // Scans whose shape is not a point cloud are left unchanged without error.
                return;
            }

            // The filter is resolved from the current service provider on every execution.
            ICloudFilter filter = ServiceProvider.Current.GetExport<ICloudFilter>().Value;
            if (filter == null)
            {
                throw new InvalidOperationException("Cloud filter is not loaded.");
            }
            // 当前版本的点数大于1时，才发起清洗操作
            if (pointCloud.CurrentRevision == null)
            {
                return;
            }
            if (pointCloud.CurrentRevision.PointCount <= 1)
            {
                return;
            }
            var noiseRevision = filter.Clean(operationUnit, pointCloud.CurrentRevision);
            // 清洗生成了新的版本时，才发起AddRevision操作
            if (noiseRevision is null)
            {
                return;
            }
            // The filter returning the very same revision object means there is nothing to apply,
            // so no revision is added.
            if (ReferenceEquals(noiseRevision, pointCloud.CurrentRevision))
            {
                return;
            }

            // 被移除的点数。
            var referenceTick = pointCloud.CurrentRevision.PointCount - noiseRevision.PointCount;

            // The removed count is computed beforehand from the pre-clean revision, e.g. 1000
            // current points and 940 cleaned gives 60.
            pointCloud.AddRevision(noiseRevision, true);

            // In case of adding a revision but not changing display revision,
            // add-revision operation will return NotChanged.
            // In this context, we need display revision to be updated, so we make it explicit here.
            pointCloud.DisplayRevision = noiseRevision;
            // The unit is told about the scan only after both revision changes are made.
            operationUnit.Update(scan);

            // Records the removed-point count from above as the telemetry value.
            telemetryData = new OperationTelemetryData("Settings", referenceTick);
        }
    }
}
