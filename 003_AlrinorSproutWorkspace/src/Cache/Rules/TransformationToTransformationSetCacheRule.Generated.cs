using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    /// <summary>
    /// Reverse lookup from each local, projected or datum transformation to the transformation sets
    /// that use it; one set can appear under up to three keys.
    /// </summary>
    [Serializable]
    internal sealed class TransformationToTransformationSetCacheRule : MultiLookupCacheRuleBase<ITransformation, TransformationSet>
    {
        internal TransformationToTransformationSetCacheRule(QueryCache queryCache, Func<IEnumerable<TransformationSet>> provider)
            : base(queryCache, EntityIdComparer<ITransformation>.Instance)
        {
            this.provider = provider;
        }

    
        /// <summary>
        /// Not serialized, so it must be supplied again after deserialization before CreateLookup
        /// runs.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<TransformationSet>> provider;

        protected override IDictionary<ITransformation, ISet<TransformationSet>> CreateLookup()
        {
            var lookup = InstantiateLookup();

            // Consider only instances with transformations
            // Due to references to TransformationSets from Geometries, there can exists TransformationSets without subobjects TransformationSets
            foreach (var transformationSet in provider().Where(t => t.HasTransformation()))
            {
                // Build up lookups for all subobjects transformations, since caluclation of whether a coordinate system is not dependent on others is 
                // dependent on child transformations as well.
                if (transformationSet.HasLocalTransformation())
                    lookup.Add(transformationSet.LocalTransformation, (s) => new EntitySet<TransformationSet>(), transformationSet);
                // Checks are independent, not else-if: a set holding several transformations is
                // indexed under each of them.
                if (transformationSet.HasProjectedTransformation())
                    lookup.Add(transformationSet.ProjectedTransformation, (s) => new EntitySet<TransformationSet>(), transformationSet);
                if (transformationSet.HasDatumTransformation())
                    lookup.Add(transformationSet.DatumTransformation, (s) => new EntitySet<TransformationSet>(), transformationSet);
            }

            // Sets without any transformation never appear as values.
            return lookup;
        }
    }
}
