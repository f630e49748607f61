/*
 * Builds a lookup from each technical point to the COGO applications whose results produced it.
 * Point results are drawn from every application the provider returns, and each point is recorded
 * against its application. Points are matched as keys by the EntityIdComparer given to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class TechnicalPointToCogoApplicationCacheRule : MultiLookupCacheRuleBase<
                                                               ITechnicalPoint,
                                                               CogoApplication>
    {
        internal TechnicalPointToCogoApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<CogoApplication>> provider)
            : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Not serialized, so only an instance made through the constructor holds a provider.
        /// </summary>
        [NonSerialized]
        private readonly Func<IEnumerable<CogoApplication>> provider;

        /// <inheritdoc />
        protected override IDictionary<ITechnicalPoint, ISet<CogoApplication>> CreateLookup()
        {
            IDictionary<ITechnicalPoint, ISet<CogoApplication>> lookup = this.InstantiateLookup();

            foreach (CogoApplication application in this.provider())
            {
                // Only results that are ICogoPointResult count. Of their TechnicalPoint values,
                // only concrete TechnicalPoint instances are kept, and OfType also drops null
                // points.
                foreach (TechnicalPoint technicalPoint in application.Results.OfType<ICogoPointResult>()
                                                                          .Select(result => result.TechnicalPoint)
                                                                          .OfType<TechnicalPoint>())
                {
                    // An application whose results name three points is listed under all three
                    // keys. The factory supplies the EntitySet that holds a key's applications.
                    lookup.Add(
                        technicalPoint,
                        key => new EntitySet<CogoApplication>(),
                        application);
                        }
                    }

            return lookup;
        }
    }
}
