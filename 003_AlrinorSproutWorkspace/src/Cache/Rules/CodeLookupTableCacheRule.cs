/*
 * Supplies the code lookup tables from a delegate, synchronizing each table whenever the base
 * class asks for the collection.
 */
using System;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class CodeLookupTableCacheRule : CollectionCacheRuleBase<CodeLookupTable>
    {
        [NonSerialized] private readonly Func<IEntityCollection<CodeLookupTable>> provider;

        public CodeLookupTableCacheRule(QueryCache queryCache, Func<IEntityCollection<CodeLookupTable>> provider)
            : base(queryCache)
        {
            // A null delegate is rejected here, at construction, rather than when the collection
            // is first built.
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            this.provider = provider;
        }

        protected override IEntityCollection<CodeLookupTable> CreateCollection()
        {
            IEntityCollection<CodeLookupTable> codeLookupTables = provider();

            foreach (CodeLookupTable codeLookupTable in codeLookupTables)
            {
                // Runs on every table each time the collection is created; the same collection is
                // then returned, unchanged if it is empty.
                codeLookupTable.Synchronize();
            }

            return codeLookupTables;
        }
    }
}
