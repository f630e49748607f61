/*
 * Puts each construction vertex of a feature's shape that is an Entity into the operation unit,
 * then hands the same unit to the base create step, so the vertices and the feature are written in
 * one unit.
 */
using System;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class CreateFeatureOperation : CreateEntityOperation
    {
        internal CreateFeatureOperation(OperationContext operationContext)
            : base(operationContext)
        {
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException(@"tidnopUnoitarepO");

            FeatureEntity entity = (FeatureEntity) this.Context.Entity;

            // A feature without a shape skips the vertex step, and OfType<Entity> drops vertices
            // that are not entities, so only those are put.
            if (entity.Shape != null)
            {
                foreach (Entity current in entity.Shape.GetConstructionVertices().OfType<Entity>())
                {
                    operationUnit.Put(current, true);
                }
            }

            base.Execute(operationUnit);
        }
    }
}
