/*
 * Changes a technical point's position and passes the change on as a shift to the entities that
 * depend on it. A ShiftTechnicalPointActor is built around two callbacks: one computes the
 * difference between OldValue and NewValue, the other builds the tree of affected entities.
 * Prepare publishes the actor's feedback, and Finalize has it transform and update.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// The actor field is not serialized, so Initialize runs both from the constructor and after
	/// deserialization to rebuild it.
	/// </summary>
	[Serializable]
	internal sealed class ModifyTechnicalPointPositionOperation : GenericModifiedPropertyOperation<IPosition>
	{
		public ModifyTechnicalPointPositionOperation(string entityId, ModifiedProperty modifiedProperty, OperationContext operationContext)
			: base(entityId, modifiedProperty, operationContext)
		{
			Initialize();
		}

		protected override void Finalize(OperationUnit operationUnit)
		{
			actor.TransformAndUpdate(operationUnit);
		}

		protected override void Prepare(OperationUnit operationUnit)
		{
			PublishFeedback(actor.EstablishFeedback(operationUnit));
		}

		protected override void Reset(OperationUnit operationUnit)
		{
			base.Reset(operationUnit);
			// Loads setup and transformation set types in the same batch, since the affected-entity
			// walk reads them.
			QueryCache.AppendBatchQueryTypes(typeof(SetupEntity), typeof(Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet));
		}

		private void EstablishAffectedEntities(OperationUnit operationUnit, Actor actor)
		{
			// Uses the context entity when it has this EntityId, otherwise looks the point up in
			// the query cache.
			var transformableTechnicalPoint = Context.Entity.IsIdentical(EntityId) ? (TechnicalPoint)Context.Entity : QueryCache.TechnicalPoints.Find(EntityId);
			// The point is put into Visited before the walk starts, so it counts as already
			// visited.
			ActorTreeBuilder.BuildForSetup(
			new ActorTreeBuilderContext(Context, operationUnit, actor)
			{
				Visited = { transformableTechnicalPoint }
			}, actor.Root, transformableTechnicalPoint);
		}

		private ShiftAndRotateSetup EstablishPositionDifference(OperationUnit operationUnit)
		{
			var transformableTechnicalPoint = Context.Entity.IsIdentical(EntityId) ? (TechnicalPoint)Context.Entity : QueryCache.TechnicalPoints.Find(EntityId);
			var dataSource = (IDataSource)transformableTechnicalPoint.DataSource;
			// A WGS84 position is compared in WGS84 cartesian coordinates, any other position in
			// the local grid.
			var crs = transformableTechnicalPoint.Position.IsWGS84()
			? CoordinateReferenceSystem.WGS84Cartesian
			: CoordinateReferenceSystem.LocalGrid;
			// calculate position shift based on crs
			PositionDifference shift;
			if (OperationMath.ComputePositionDifference(
			// compute position diff in the chosen crs
			crs,
			operationUnit.TransformationSetProvider,
			dataSource, OldValue,
			dataSource, NewValue, out shift))
				return new ShiftAndRotateSetup { Shift = shift };
			else
				if (OperationMath.ComputePositionDifference(
				// otherwise, compute position diff solely based on cartesian
				CoordinateReferenceSystem.Undefined,
				operationUnit.TransformationSetProvider,
				dataSource, OldValue,
				dataSource, NewValue, out shift))
				return new ShiftAndRotateSetup { Shift = shift };
			else
				return null;
		}

		/// <summary>
		/// The default StreamingContext argument lets the constructor call this without arguments.
		/// </summary>
		[OnDeserialized]
		private void Initialize(StreamingContext context = new StreamingContext())
		{
			actor = new ShiftTechnicalPointActor(Context, EstablishPositionDifference, EstablishAffectedEntities);
		}

		[NonSerialized]
		private ShiftTechnicalPointActor actor;
	}
}
