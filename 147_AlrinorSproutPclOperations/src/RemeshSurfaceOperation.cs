/*
 * Defines a serializable operation whose target surface reference goes to the base constructor.
 * The operation also carries contributor surface references, breaklines, exclusion areas,
 * boundaries and a frustum. Every instance field is marked NonSerialized, so none of them are
 * written with the operation, and Execute receives an ITrackingCatalogOperationUnit.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using NLog;
using CustomLogger = NLog.Logger;

namespace Alrinor.Sprout.Pcl.Operations
{
	[Serializable]
	public sealed class RemeshSurfaceOperation : Operation
	{
		/// <summary>
		/// A static logger, shared by every instance of this operation.
		/// </summary>
		private static readonly CustomLogger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Keyed by shape, so each IShape maps to at most one surface reference.
		/// </summary>
		[NonSerialized]
		private readonly Dictionary<IShape, ISurfaceReference> contributors;

		[NonSerialized]
		private readonly EntitySet<ILine> breaklinesToAdd;

		[NonSerialized]
		private readonly EntitySet<IArea> exclusionAreasToAdd;

		[NonSerialized]
		private readonly EntitySet<IArea> boundariesToAdd;

		[NonSerialized]
		private readonly IDomainObjectReference er;

		[NonSerialized]
		private readonly Frustum frustum;

		[NonSerialized]
		private Surface surface;

		public RemeshSurfaceOperation(IDomainObjectReference surface,
			IEnumerable<ISurfaceReference> contributors, IEnumerable<ILine> breaklinesToAdd, IEnumerable<IArea> exclusionAreasToAdd,
			IEnumerable<IArea> boundariesToAdd, Frustum frustum)
			: base(surface)
		{
		}

		public override string AuditLogEntryKind { get; }

		public override AuditLogEntry ToAuditLogEntry()
		{
			return null;
		}

		protected override void Execute(ITrackingCatalogOperationUnit operationUnit)
		{
		}
	}
}
