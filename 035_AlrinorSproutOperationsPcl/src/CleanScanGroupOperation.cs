using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Operations.Pcl
{
	/// <summary>
	/// Implements an operation for cleaning a scan group.
	/// </summary>
	[Serializable]
	public sealed class CleanScanGroupOperation : Operation
	{
		/// <summary>
		/// Initializes an instance of the <see cref="CleanScanGroupOperation" /> type.
		/// </summary>
		/// <param name="scanGroup">The scan group.</param>
		/// <exception cref="ArgumentNullException">The scan group is not specified.</exception>
		public CleanScanGroupOperation(IScanGroup scanGroup)
		{
			if (scanGroup == null)
			{
				throw new ArgumentNullException(nameof(scanGroup));
			}

			// Only the identifier is kept, so the operation can be serialized and look up a fresh
			// copy of the group when it runs.
			scanGroupId = scanGroup.Id();
		}

		/// <summary>
		/// Gets the kind of audit log entry this operation logs.
		/// </summary>
		public override string AuditLogEntryKind => nameof(CleanScanGroupOperation);

		/// <summary>
		/// Gets the identifier of the scan group.
		/// </summary>
		public string ScanGroupId => scanGroupId;

		/// <summary>
		/// Retrieves the telemetry data for this operation.
		/// </summary>
		/// <returns>The telemetry data.</returns>
		public override OperationTelemetryData GetTelemetryData()
		{
			return telemetryData;
		}

		/// <summary>
		/// Converts the operation to an audit log entry.
		/// </summary>
		/// <returns>The audit log entry.</returns>
		public override AuditLogEntry ToAuditLogEntry()
		{
			var entry = CreateAuditLogEntry();

			entry.Properties = new Dictionary<string, object>
			{
				["ScanGroupId"] = scanGroupId
			};

			return entry;
		}

		/// <summary>
		/// Executes the operation on an operation unit.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		/// <exception cref="ArgumentNullException">The operation unit is not specified.</exception>
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException(nameof(operationUnit));
			}

			var scanGroup = operationUnit.Get<ScanGroup, string>(scanGroupId);

			if (scanGroup == null)
			{
				throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "A stale scan group specified to {0} operation: '{1}'.", nameof(CleanScanGroupOperation), scanGroupId));
			}

			// Each entry pairs a cloud's position in the scan list with its revision, so cleaned
			// results can be mapped back to the right scan even though clouds with one point or
			// fewer are skipped.
			var revisions = new List<KeyValuePair<int, PointCloudRevision>>();

			var scans = scanGroup.Scans;

			var i = 0;

			foreach (var scan in scans)
			{
				var pointCloud = scan.Shape as PointCloud;

				if (pointCloud != null && pointCloud.CurrentRevision != null && pointCloud.CurrentRevision.PointCount > 1)
				{
					revisions.Add(new KeyValuePair<int, PointCloudRevision>(i, pointCloud.CurrentRevision));
				}

				i++;
			}

			// Returning early leaves telemetryData unset and the scan group not updated in the
			// unit.
			if (revisions.Count == 0)
			{
				return; // no need to update the operation unit, means nothing gets cleaned
			}

			var cloudFilter = ServiceProvider.Current.GetExport<ICloudFilter>().Value;

			if (cloudFilter == null)
			{
				throw new InvalidOperationException("The cloud filter service is not available.");
			}

			long removedPointCount = 0;

			using (var enumerator = cloudFilter.Clean(operationUnit, revisions).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var pair = enumerator.Current;

					// The filter reports results by scan position; a position past the end of the
					// list means its output cannot be matched to a scan.
					if (pair.Key >= scans.Count)
					{
						throw new InvalidOperationException(string.Format("Inconsistent revisions after cleaning the point cloud no {0} from the scan group '{1}'.", pair.Key, scans.Count));
					}

					var pointCloud = (PointCloud)scans[pair.Key].Shape;

					var cleanedRevision = pair.Value;

					// A null or unchanged revision means nothing was removed from that cloud, so
					// no revision is added and it does not count toward the total.
					if (cleanedRevision != null && !ReferenceEquals(cleanedRevision, pointCloud.CurrentRevision))
					{
						// Counted before the revision is added, while CurrentRevision still refers
						// to the uncleaned cloud; for example, 10000 points cleaned down to 9200
						// adds 800.
						removedPointCount += pointCloud.CurrentRevision.PointCount - cleanedRevision.PointCount;

						pointCloud.AddRevision(cleanedRevision, true);

						pointCloud.DisplayRevision = cleanedRevision;
					}
				}
			}

			// Only reached when at least one cloud qualified for cleaning, so the group is written
			// back even if the filter removed no points.
			operationUnit.Update<ScanGroup>(scanGroup);

			telemetryData = new OperationTelemetryData(nameof(PointCloudRevision), removedPointCount);
		}

		/// <summary>
		/// The scan group id.
		/// </summary>
		[DataMember(Name = "sgid")]
		private readonly string scanGroupId;

		/// <summary>
		/// The telemetry data.
		/// </summary>
		[NonSerialized]
		private OperationTelemetryData telemetryData;
	}
}
