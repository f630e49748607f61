namespace Alrinor.Sprout.Operations.Pcl
{
	using Contracts;
	using Core.Modularity;
	using Dom;
	using Dom.Features;
	using Dom.Scanning;
	using Geometry;
	using Alrinor.Sprout.Pcl.Contracts;
	using Alrinor.Sprout.Pcl.Shapes;
	using Model;
	using Persistence;
	using Persistence.Contracts;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents an operation that reduces a scan group.
	/// </summary>
	[Serializable]
	public sealed class ReduceScanGroupOperation : Operation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReduceScanGroupOperation"/> class.
		/// </summary>
		/// <param name="scanGroup">The scan group to reduce.</param>
		/// <param name="reductionFactor">The reduction factor in percent.</param>
		/// <param name="displayOnly">Flag that specifies whether the reduced point cloud revision should be created as a new (display) revision or be appended as the current revision to an existing cloud.</param>
		/// <exception cref="ArgumentNullException"><paramref name="scanGroup"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="reductionFactor"/> is less than or equal to 0 or greater than 100.</exception>
		public ReduceScanGroupOperation(IScanGroup scanGroup, int reductionFactor, bool displayOnly)
		{
			if (scanGroup == null) throw new ArgumentNullException("scanGroup");
			// 100 is allowed and keeps all points; Execute then only resets display revisions.
			if (reductionFactor <= 0 || reductionFactor > 100) throw new ArgumentException("%reductionFactor%");

			this.scanGroupId = scanGroup.Id();
			this.reductionFactor = reductionFactor;
			this.displayOnly = displayOnly;
			// -1 marks the settings of the other reduction modes as unused.
			this.minDistance = -1;
			this.maxDistance = -1;
			this.pointCount = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReduceScanGroupOperation"/> class.
		/// </summary>
		/// <param name="scanGroup">The scan group to reduce.</param>
		/// <param name="pointCount">The target figure for the reduced point count.</param>
		/// <exception cref="ArgumentNullException"><paramref name="scanGroup"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="pointCount"/> is less than or equal to 0.</exception>
		public ReduceScanGroupOperation(IScanGroup scanGroup, int pointCount)
		{
			if (scanGroup == null) throw new ArgumentNullException("scanGroup");
			if (pointCount <= 0) throw new ArgumentException("%pointCount%");

			this.scanGroupId = scanGroup.Id();
			this.pointCount = pointCount;
			// -1 disables percentage reduction, so Execute takes the point-count path.
			this.reductionFactor = -1;
			this.minDistance = -1;
			this.maxDistance = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReduceScanGroupOperation"/> class that keeps points at least
		/// <paramref name="minDistance"/> apart (and at most <paramref name="maxDistance"/> where it is above 0).
		/// </summary>
		public ReduceScanGroupOperation(IScanGroup scanGroup, float minDistance, float maxDistance)
		{
			if (scanGroup == null) throw new ArgumentNullException("scanGroup");
			if (minDistance <= 0.0f) throw new ArgumentException("%minDistance%");
			if (maxDistance < 0.0f) throw new ArgumentException("%maxDistance%");

			this.scanGroupId = scanGroup.Id();
			this.minDistance = minDistance;
			this.maxDistance = maxDistance;
			this.reductionFactor = -1;
			this.pointCount = -1;
		}

		/// <summary>
		/// Gets the scan group identifier.
		/// </summary>
		/// <value>The scan group identifier.</value>
		public string ScanGroupId
		{
			get
			{
				return this.scanGroupId;
			}
		}

		/// <summary>
		/// Gets the reduction factor in percent (0-100).
		/// </summary>
		/// <value>The reduction factor in percent (0-100).</value>
		public int ReductionFactor
		{
			get
			{
				return this.reductionFactor;
			}
		}

		/// <summary>
		/// Gets the target figure for the reduced point count.
		/// </summary>
		/// <value>The target figure for the reduced point count.</value>
		public int PointCount
		{
			get
			{
				return this.pointCount;
			}
		}

		/// <summary>
		/// Gets the minimum distance between two adjacent points.
		/// </summary>
		/// <value>The minimum distance between two adjacent points.</value>
		public float MinDistance
		{
			get
			{
				return this.minDistance;
			}
		}

		/// <summary>
		/// Gets the maximum distance between two adjacent points.
		/// </summary>
		/// <value>The maximum distance between two adjacent points.</value>
		public float MaxDistance
		{
			get
			{
				return this.maxDistance;
			}
		}

		/// <summary>
		/// Gets the live update flags of the operation.
		/// </summary>
		public override OperationLiveUpdateFlags LiveUpdateFlags
		{
			get { return OperationLiveUpdateFlags.None; }
		}

		/// <summary>
		/// Gets operation type for audit log entry.
		/// </summary>
		/// <value>The operation type for audit log entry.</value>
		public override string AuditLogEntryKind
		{
			get { return "%AuditLogEntryKind%"; }
		}

		/// <summary>
		/// Creates an audit log entry describing the data written by this operation.
		/// </summary>
		public override AuditLogEntry ToAuditLogEntry()
		{
			AuditLogEntry auditLogEntry = this.CreateAuditLogEntry();
			// Only the group identifier is logged, not the reduction settings.
			auditLogEntry.Properties = new Dictionary<string, object>
			{
				{ Literals.AuditLogEntryProperties.ScanGroupId, this.scanGroupId }
			};
			return auditLogEntry;
		}

		/// <summary>
		/// Executes the operation.
		/// <param name="operationUnit">The operation unit the <see cref="Operation"/> is executed in.</param>
		/// </summary>
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null) throw new ArgumentNullException("operationUnit");

			// The group is loaded by its stored identifier; if it was deleted since the operation
			// was created, a stale-state exception is thrown.
			ScanGroup scanGroup = operationUnit.Get<ScanGroup, string>(this.scanGroupId);
			if (scanGroup == null)
			{
				throw new StaleObjectStateException(
					string.Format(CultureInfo.InvariantCulture, "%ScanGroup%", this.scanGroupId));
			}

			List<IScan> scans = scanGroup.Scans;
			List<KeyValuePair<int, PointCloudRevision>> revisions = new List<KeyValuePair<int, PointCloudRevision>>();

			// The index is the scan's position in the group, counted for every scan including
			// skipped ones, so filter results can be mapped back to scans[index].
			int index = 0;

			foreach (IScan scan in scans)
			{
				PointCloud pointCloud = (scan as IFeature).Shape as PointCloud;

				if (pointCloud != null && pointCloud.CurrentRevision != null)
				{
					// Clouds with zero or one point are left out because there is nothing to thin.
					if (pointCloud.CurrentRevision.PointCount > 1)
					{
						revisions.Add(new KeyValuePair<int, PointCloudRevision>(index, pointCloud.CurrentRevision));
					}
				}

				index++;
			}

			// With no reducible cloud the operation changes nothing and writes no update.
			if (revisions.Count == 0)
				return;

			// Exactly one mode is active per instance: the unused settings hold -1, so a factor in
			// 1..100 selects percentage reduction and takes precedence over the distance and
			// point-count modes.
			bool reduceByFactor = this.reductionFactor > 0 && this.reductionFactor <= 100;

			// A factor of 100 keeps every point, so no filtering runs; in display-only mode any
			// separate display revision is cleared so each cloud shows its current revision again.
			if (reduceByFactor && this.reductionFactor == 100)
			{
				if (this.displayOnly)
				{
					foreach (KeyValuePair<int, PointCloudRevision> revision in revisions)
					{
						PointCloud pointCloud = (scanGroup.Scans[revision.Key] as IFeature).Shape as PointCloud;

						if (pointCloud != null && pointCloud.DisplayRevision != null && pointCloud.DisplayRevision != pointCloud.CurrentRevision)
						{
							pointCloud.DisplayRevision = null;
							operationUnit.Update(scanGroup.Scans[revision.Key].Entity());
						}
					}
				}

				return;
			}

			// Without a valid factor the reduction goes by distance when a minimum distance is
			// set, else by point count.
			if (!reduceByFactor && this.minDistance <= Double.Epsilon && this.pointCount <= 0)
				return;

			ICloudFilter cloudFilter =
				ServiceProvider.Current.GetExport<ICloudFilter>().Value;
			if (cloudFilter == null)
				throw new InvalidOperationException("%NullOperationCannotCreateOperationDelegate%");

			IEnumerable<KeyValuePair<int, PointCloudRevision>> reducedRevisions =
				reduceByFactor
					? cloudFilter.Reduce(operationUnit, revisions, this.reductionFactor / 100f)
					: (this.minDistance > Double.Epsilon
						? cloudFilter.Reduce(operationUnit, revisions, this.minDistance, this.maxDistance)
						: cloudFilter.Reduce(operationUnit, revisions, this.pointCount));

			foreach (KeyValuePair<int, PointCloudRevision> reducedRevision in reducedRevisions)
			{
				// The filter returns scan positions; one outside the list means the results no
				// longer match the scans, and the operation throws before changing anything else.
				if (reducedRevision.Key >= scans.Count)
				{
					throw new InvalidOperationException(
						string.Format(
							"%OutOfBounds%", reducedRevision.Key, scans.Count));
				}

				IScan scan = scans[reducedRevision.Key];
				// This direct cast assumes the returned position belongs to a scan that was
				// collected above, whose shape is a non-null point cloud.
				PointCloud pointCloud = (PointCloud)(scan as IFeature).Shape;

				// A null result or one equal to the current revision means that cloud is
				// unchanged, so no revision is added and no update is written.
				if (reducedRevision.Value != null && pointCloud.CurrentRevision != reducedRevision.Value)
				{
					// The reduced revision is added and becomes the displayed revision and, unless
					// only the display is requested, also the current one; only changed scans are
					// updated.
					pointCloud.AddRevision(reducedRevision.Value, !this.displayOnly);
					pointCloud.DisplayRevision = reducedRevision.Value;

					operationUnit.Update(scan.Entity());
				}
			}
		}

		/// <summary>
		/// The short names are the serialized contract; renaming them breaks reading stored
		/// operations.
		/// </summary>
		[DataMember(Name = "sgid")]
		private readonly string scanGroupId;

		[DataMember(Name = "rf")]
		private readonly int reductionFactor;

		[DataMember(Name = "pc")]
		private readonly int pointCount;

		[DataMember(Name = "mind")]
		private readonly float minDistance;

		[DataMember(Name = "maxd")]
		private readonly float maxDistance;

		[DataMember(Name = "do")]
		private readonly bool displayOnly;
	}
}
