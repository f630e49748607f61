/*
 * Builds a lookup from metadata keys to sets of entities by loading every entity of the value type
 * from the session. Each entity is grouped under the key set that _generateKeys derives from its
 * metadata, and the ToDictionary extension turns those groups into the lookup.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Cache
{
    internal sealed class MultiLookupCacheRule<TKey, TValue> : MultiLookupCacheRuleBase<TKey, TValue>
        where TKey : class, IMetadataProvider
        where TValue : Dom.Entity
    {
        protected override IDictionary<TKey, ISet<TValue>> CreateLookup()
        {
            return base.GetSession().FindEntities<TValue>().GroupBy(_generateKeys).ToDictionary();
        }

        private static ISet<TKey> _generateKeys(TValue value)
        {
            // TValue derives from Dom.Entity, so this test fails only when value is null, and then
            // null is returned.
            if (!(value is Dom.Entity entity))
            {
                return null;
            }

            // Plain entities yield the Origin of each metadata derivative. Transformations instead
            // yield the Owner of each DerivedFrom entry of their metadata under the source
            // coordinate system reference context. Any item that is not a TKey becomes null
            // through the as cast.
            return !(entity is Dom.ITransformation transformation)
                ? entity.Metadata.Derivatives.Select(s => s.Origin as TKey).ToSet()
                : transformation.GetMetadata(Model.Context.SourceCoordinateSystemReference).DerivedFrom.Select(s => s.Owner as TKey).ToSet();
        }
    }
}
