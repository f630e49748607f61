using System;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl.Operations
{
	[Serializable]
	public sealed class RemoveFromScanOperation : Operation
	{
		/// <summary>
		/// "sid" is the stored member name. Renaming it stops existing serialized data from mapping
		/// onto this field.
		/// </summary>
		[DataMember(Name = "sid")]
		private readonly string scanId;

		/// <summary>
		///     defines the region to exclude from the scan
		///     All points that line within this region are removed from the scan
		/// </summary>
		[DataMember(Name = "fstm")]
		private PointCloudExclusionFrustum pointCloudExclusionFrustum;

		/// <summary>
		///     holds the frustum that is used to determine which points to remove from the scan.
		/// </summary>
		[NonSerialized]
		private Frustum frustum;

		/// <summary>
		/// Only the exclusion frustum and scan id are data members. The Frustum field is
		/// NonSerialized, so it is null after deserialization.
		/// </summary>
		public RemoveFromScanOperation(IScan scanToClean, Frustum frustum)
		{
		}

		public override string AuditLogEntryKind { get; }

		public override AuditLogEntry ToAuditLogEntry()
		{
			return null;
		}

		protected override void Execute(OperationUnit operationUnit)
		{
		}
	}
}
