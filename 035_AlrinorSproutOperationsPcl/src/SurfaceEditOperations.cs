using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl.Properties;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations.Pcl
{
	/// <summary>
	/// Removes the surface vertices at the input triangles.
	/// </summary>
	[Serializable]
	public sealed class RemoveSurfaceVerticesOperation : Operation
	{
		/// <summary>
		/// The Id string of the surface to change.
		/// </summary>
		[DataMember(Name = "sid")]
		private readonly string surfaceId;

		/// <summary>
		/// The list of input triangles. The surface to be modified includes these triangles.
		/// </summary>
		[NonSerialized]
		private readonly List<Triangle> triangles;

		/// <summary>
		/// Initializes an instance of the <see cref="T:Alrinor.Sprout.Operations.Pcl.RemoveSurfaceVerticesOperation" /> class.
		/// </summary>
		/// <param name="surface">The surface containing the <paramref name="triangles" />.</param>
		/// <param name="triangles">The triangles of the <paramref name="surface" />.</param>
		/// <exception cref="T:System.ArgumentException"><paramref name="surface" /> is not persistent.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="surface" />, or <paramref name="triangles" /> is <c>null</c>.</exception>
		public RemoveSurfaceVerticesOperation(ISurface surface, IEnumerable<Triangle> triangles)
		{
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}
			if (!(surface is Entity))
			{
				throw new ArgumentException(Resources.DiagnosticsMessage_SurfaceIsNotPersistent, "surface");
			}
			if (triangles == null)
			{
				throw new ArgumentNullException("triangles");
			}
			surfaceId = MetadataProviderExtensions.Id(surface);
			// The triangles are copied into a list so later changes to the caller's sequence do
			// not affect the operation.
			this.triangles = triangles.ToList();
		}

		/// <summary>
		/// Gets a value indicating the type of an audit log entry.
		/// </summary>
		public override string AuditLogEntryKind => "RemoveSurfaceVertices";

		public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.None;

		public override AuditLogEntry ToAuditLogEntry()
		{
			OperationAuditLogEntry operationAuditLogEntry = CreateAuditLogEntry();
			(operationAuditLogEntry as AuditLogEntry).Properties = new Dictionary<string, object> { { "SurfaceId", surfaceId } };
			return operationAuditLogEntry;
		}

		/// <inheritdoc cref="T:Alrinor.Sprout.Operations.Operation" />
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			Surface surface = operationUnit.Get<Surface, string>(surfaceId);
			if (surface == null)
			{
				// The surface Id is serialized but the triangles are not, so a missing surface at
				// execution time is reported as stale state.
				throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, Resources.DiagnosticsMessage_Unexpected_StaleObject, surfaceId));
			}
			// Surfaces whose shape is not a TIN mesh are left untouched without error.
			if (!(surface.Shape is TinMesh tinMesh))
			{
				return;
			}
			// A digital surface model, or a surface bound to an image group, passes the Z axis as
			// up direction to the vertex removal; any other surface passes null.
			bool useUpDirection = surface.SurfaceKind == SurfaceKind.MVS || base.QueryCache.SurfaceToImageGroup[surface] != null;
			// The surface is put back into the unit only when at least one vertex was removed, so
			// an empty or non-matching triangle list leaves the unit unchanged.
			if (tinMesh.RemoveVertices(triangles, useUpDirection ? Vector3D.UnitZ : (Vector3D?)null) > 0)
			{
				operationUnit.Put(surface, true);
			}
		}
	}

	/// <summary>
	/// Trims the input triangles from the surface's TIN mesh.
	/// </summary>
	[Serializable]
	public sealed class TrimSurfaceTrianglesOperation : Operation
	{
		/// <summary>
		/// The Id string of the surface to change.
		/// </summary>
		[DataMember(Name = "sid")]
		private readonly string surfaceId;

		/// <summary>
		/// The list of input triangles. The surface to be modified includes these triangles.
		/// </summary>
		[NonSerialized]
		private readonly List<Triangle> triangles;

		/// <summary>
		/// Initializes an instance of the <see cref="T:Alrinor.Sprout.Operations.Pcl.TrimSurfaceTrianglesOperation" /> class.
		/// </summary>
		/// <param name="surface">The surface containing the <paramref name="triangles" />.</param>
		/// <param name="triangles">The triangles of the <paramref name="surface" />.</param>
		/// <exception cref="T:System.ArgumentException"><paramref name="surface" /> is not persistent.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="surface" />, or <paramref name="triangles" /> is <c>null</c>.</exception>
		public TrimSurfaceTrianglesOperation(ISurface surface, IEnumerable<Triangle> triangles)
		{
			if (surface == null)
			{
				throw new ArgumentNullException("surface");
			}
			if (!(surface is Entity))
			{
				throw new ArgumentException(Resources.DiagnosticsMessage_SurfaceIsNotPersistent, "surface");
			}
			if (triangles == null)
			{
				throw new ArgumentNullException("triangles");
			}
			surfaceId = MetadataProviderExtensions.Id(surface);
			// The triangles are copied into a list so later changes to the caller's sequence do
			// not affect the operation.
			this.triangles = triangles.ToList();
		}

		/// <summary>
		/// Gets a value indicating the type of an audit log entry.
		/// </summary>
		public override string AuditLogEntryKind => "TrimSurfaceTriangles";

		public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.None;

		public override AuditLogEntry ToAuditLogEntry()
		{
			OperationAuditLogEntry operationAuditLogEntry = CreateAuditLogEntry();
			(operationAuditLogEntry as AuditLogEntry).Properties = new Dictionary<string, object> { { "SurfaceId", surfaceId } };
			return operationAuditLogEntry;
		}

		/// <inheritdoc cref="T:Alrinor.Sprout.Operations.Operation" />
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			Surface surface = operationUnit.Get<Surface, string>(surfaceId);
			if (surface == null)
			{
				throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, Resources.DiagnosticsMessage_Unexpected_StaleObject, surfaceId));
			}
			// Only TIN meshes are trimmed, and the surface is put back only when at least one face
			// was trimmed.
			if (surface.Shape is TinMesh tinMesh && tinMesh.TrimFaces(triangles) > 0)
			{
				operationUnit.Put(surface, true);
			}
		}
	}

	/// <summary>
	/// Deletes a specified contour.
	/// </summary>
	[Serializable]
	public sealed class DeleteContourOperation : Operation
	{
		/// <summary>
		/// The logger instance used to record messages.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		[NonSerialized]
		private readonly IContour contour;

		[NonSerialized]
		private IContainsContours containsContours;

		/// <summary>
		/// Deletes all contours of the container.
		/// </summary>
		public DeleteContourOperation(IContainsContours containsContours)
			: this(containsContours, null)
		{
		}

		public DeleteContourOperation(IContainsContours containsContours, IContour contour)
		{
			if (containsContours == null)
			{
				throw new ArgumentNullException("containsContours");
			}
			if (containsContours is Entity)
			{
				// A null contour is allowed and means all contours are deleted; only a transient
				// contour is rejected.
				if (contour?.IsTransient() ?? false)
				{
					throw new ArgumentException("Cannot delete a transient contour.", "contour");
				}
				this.containsContours = containsContours;
				this.contour = contour;
				return;
			}
			// The container must be an entity, since execution and the audit entry cast it to
			// Entity.
			throw new ArgumentException(Resources.DiagnosticsMessage_SurfaceIsNotPersistent, "containsContours");
		}

		/// <summary>
		/// Gets a value indicating the type of an audit log entry.
		/// </summary>
		public override string AuditLogEntryKind => "DeleteContour";

		public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.None;

		public override AuditLogEntry ToAuditLogEntry()
		{
			OperationAuditLogEntry operationAuditLogEntry = CreateAuditLogEntry();
			(operationAuditLogEntry as AuditLogEntry).Properties = new Dictionary<string, object> { 
			{
				"SurfaceId",
				((Entity)containsContours).Id
			} };
			return operationAuditLogEntry;
		}

		/// <inheritdoc cref="T:Alrinor.Sprout.Operations.Operation" />
		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			// The entity captured at construction is replaced by a writable clone from the unit,
			// so later changes and the put go to the clone and not to the original object.
			containsContours = (IContainsContours)operationUnit.GetWritableClone<Entity>((Entity)containsContours);
			bool flag;
			// A null contour means every contour is removed; this branch always reports a change,
			// even when the collection was already empty.
			if (contour == null)
			{
				containsContours.Contours.Clear();
				flag = true;
			}
			else
			{
				// Matching uses IsIdentical rather than reference equality, so a contour equal in
				// content to the stored one is also removed.
				flag = containsContours.Contours.RemoveWhere((IContour c) => c.IsIdentical(contour)) > 0;
			}
			// When nothing was removed the entity is neither put back into the unit nor logged.
			if (!flag)
			{
				return;
			}
			operationUnit.Put((Entity)containsContours, true);
			// The log messages are skipped entirely when the Info level is off, avoiding building
			// their arguments.
			if (!Logger.IsInfoEnabled)
			{
				return;
			}
			if (contour != null)
			{
				// The entity Id is passed as an extra argument with no placeholder in the format,
				// so only the contour Id and the type appear in the message.
				Logger.Info("Deleted contour '{0}' from {1}", contour.Id, containsContours.GetType(), ((Entity)containsContours).Id);
			}
			else
			{
				Logger.Info("Deleted all contours from {0}", containsContours.GetType(), ((Entity)containsContours).Id);
			}
		}
	}

	internal static class Extensions
	{
		/// <summary>
		/// Fills a NaN maximum or minimum triangle size from the meshing settings; a set value is
		/// kept, and null settings change nothing.
		/// </summary>
		public static void CheckMinMaxTriangleSize(this Surface surface, MeshingSettings meshingSettings)
		{
			if (meshingSettings != null)
			{
				if (double.IsNaN(surface.MaxTriangleSize))
				{
					surface.MaxTriangleSize = meshingSettings.MaxTriangleSize;
				}
				if (double.IsNaN(surface.MinTriangleSize))
				{
					surface.MinTriangleSize = meshingSettings.MinTriangleSize;
				}
			}
		}
	}
}
