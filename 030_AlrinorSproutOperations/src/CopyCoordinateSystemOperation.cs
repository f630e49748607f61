/*
 * Copies a coordinate system's transformation set from a source catalog into an operation unit, as
 * an operation that can be undone and redone. The constructor keeps a non-master set as given, or
 * clones a master set and clears the master flag on the clone. Execute copies the set's models out
 * of the source catalog and makes its names unique among the sets in the query cache. It then
 * replaces the ellipsoid, projection and each transformation with whatever the matching manager's
 * Try method returns when that call succeeds. Finally it puts the set into the unit.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations
{
	[Serializable]
	public sealed class CopyCoordinateSystemOperation : Operation
	{
		/// <summary>
		/// Left out of serialization, unlike the two DataMember fields below.
		/// </summary>
		[NonSerialized]
		private readonly ICatalogOperationUnitProvider sourceCatalog;

		[DataMember(Name = "ts")]
		private readonly TransformationSet transformationSet;

		/// <summary>
		/// Recomputed on every Execute call.
		/// </summary>
		[DataMember(Name = "tsc")]
		private bool transformationSetCreated;

		public CopyCoordinateSystemOperation(ICatalogOperationUnitProvider sourceCatalog, ITransformationSet transformationSet)
		{
			if (sourceCatalog == null)
			{
				throw new ArgumentNullException("sourceCatalog");
			}
			if (transformationSet == null)
			{
				throw new ArgumentNullException("transformationSet");
			}
			this.sourceCatalog = sourceCatalog;
			// A master set is cloned, and the flag is cleared on the clone, so the argument itself
			// keeps its Master flag.
			if (transformationSet.IsMaster())
			{
				this.transformationSet = (TransformationSet)transformationSet.Clone<ITransformationSet>();
				TransformationSet transformationSet6 = this.transformationSet;
				transformationSet6.TransformationSetFlags &= ~TransformationSetFlags.Master;
			}
			else
			{
				// The direct cast means any ITransformationSet that is not a TransformationSet
				// throws InvalidCastException here.
				this.transformationSet = (TransformationSet)transformationSet;
			}
		}

		public override bool CanRedo
		{
			get
			{
				return true;
			}
		}

		public override bool CanUndo
		{
			get
			{
				return true;
			}
		}

		public override string AuditLogEntryKind
		{
			get
			{
				return "CopyCoordinateSystem";
			}
		}

		protected override void Execute(OperationUnit operationUnit)
		{
			if (operationUnit == null)
			{
				throw new ArgumentNullException("operationUnit");
			}
			// True when the set is transient, or when no cached set is identical to it. For
			// example, a transient set counts as created even if an identical one is cached.
			transformationSetCreated = transformationSet.IsTransient() || !QueryCache.TransformationSets.Any((TransformationSet t) => t.IsIdentical(transformationSet));
			CscsModel cscsModel = null;
			GeoidModel geoidModel = null;
			// The out models stay null unless CopyModels assigns them, and only non-null models
			// overwrite the set's own below.
			transformationSet.CopyModels(sourceCatalog, operationUnit, false, out cscsModel, out geoidModel);
			transformationSet.EnsureUniqueNames(QueryCache.TransformationSets.OfType<ITransformationSet>().ToList<ITransformationSet>());
			if (cscsModel != null)
			{
				transformationSet.CscsModel = cscsModel;
			}
			if (geoidModel != null)
			{
				transformationSet.GeoidModel = geoidModel;
			}
			// This original reference is kept so the Twostep branch can tell whether it shares the
			// set's pre-lookup ellipsoid.
			Ellipsoid ellipsoid = (Ellipsoid)transformationSet.Ellipsoid;
			Ellipsoid ellipsoid2 = ellipsoid;
			if (ellipsoid2 != null && EllipsoidManager.Instance.TryGetEllipsoid(operationUnit, ref ellipsoid2))
			{
				transformationSet.Ellipsoid = ellipsoid2;
			}
			Projection projection = (Projection)transformationSet.Projection;
			if (projection != null && ProjectionManager.Instance.TryGetProjection(operationUnit, ref projection))
			{
				transformationSet.Projection = projection;
			}
			Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation transformation = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)transformationSet.DatumTransformation;
			if (transformation != null && TransformationManager.Instance.TryGetTransformation(operationUnit, ref transformation))
			{
				transformationSet.DatumTransformation = transformation;
			}
			transformation = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)transformationSet.ProjectedTransformation;
			if (transformation != null)
			{
				if (TransformationManager.Instance.TryGetTransformation(operationUnit, ref transformation))
				{
					transformationSet.ProjectedTransformation = transformation;
				}
				else
				{
					// When the projected transformation has no replacement, a Twostep parameter's
					// ellipsoid is redirected instead. It follows the set's current ellipsoid if
					// it was the same object as the original one, and otherwise gets its own
					// lookup.
					Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Twostep twostep = transformation.TransformationParam as Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Twostep;
					if (twostep != null)
					{
						if ((object)ellipsoid == twostep.Ellipsoid)
						{
							twostep.Ellipsoid = transformationSet.Ellipsoid;
						}
						else
						{
							Ellipsoid ellipsoid3 = (Ellipsoid)twostep.Ellipsoid;
							if (ellipsoid3 != null && EllipsoidManager.Instance.TryGetEllipsoid(operationUnit, ref ellipsoid3))
							{
								twostep.Ellipsoid = ellipsoid3;
							}
						}
					}
				}
			}
			transformation = (Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation)transformationSet.LocalTransformation;
			if (transformation != null && TransformationManager.Instance.TryGetTransformation(operationUnit, ref transformation))
			{
				transformationSet.LocalTransformation = transformation;
			}
			// Runs only after every reference has been redirected, so the unit receives the
			// finished set.
			operationUnit.Put<TransformationSet>(transformationSet, true);
		}
	}
}
