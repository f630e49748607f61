/*
 * Finds construction vertices that a feature's shape gains during an update and puts them into the
 * operation unit. BeforeUpdate stores the shape's current vertices in a field, and AfterUpdate
 * compares the shape's vertices against that snapshot, so BeforeUpdate must run first on the same
 * instance.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Linq;

    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;

    [Serializable]
    internal sealed class ModifyFeatureOperation : ModifyEntityOperation
    {
        /// <summary>
        /// Not serialized, so after deserialization this is null and AfterUpdate puts nothing until
        /// BeforeUpdate runs again.
        /// </summary>
        [NonSerialized]
        private EntitySet<Entity> existingEntities;

        internal ModifyFeatureOperation(OperationContext operationContext)
            : base(operationContext)
        {
        }

        protected override void AfterUpdate(OperationUnit operationUnit, IEntity entity)
        {
            var feature = (FeatureEntity)entity;
            if (existingEntities != null && feature.Shape != null)
            {
                // Only vertices absent from the snapshot are put: with snapshot {A, B} and
                // vertices {A, B, C}, only C is put.
                foreach (
                    var newEntity in
                        ((IShape)feature.Shape).GetConstructionVertices().OfType<Entity>().Where(
                            e => !existingEntities.Contains(e)))
                {
                    operationUnit.Put(newEntity, true);
                }
            }

            base.BeforeUpdate(operationUnit, entity);
        }

        protected override void BeforeUpdate(OperationUnit operationUnit, IEntity entity)
        {
            var feature = (FeatureEntity)entity;
            // Without a shape no snapshot is taken, so one from an earlier call stays in the
            // field.
            if (feature.Shape == null)
            {
                base.BeforeUpdate(operationUnit, entity);   
                return;
            }

            existingEntities = ((IShape)feature.Shape).GetConstructionVertices().OfType<Entity>().ToEntitySet<Entity>();
            base.BeforeUpdate(operationUnit, entity);
        }
    }
}
