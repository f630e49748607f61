/*
 * Builds a cache lookup from technical points to the level line applications that use them. A
 * point counts if it is the start point, the end point, or a measurement target in one of the
 * application's level setups. Applications come from a provider invoked each time the lookup is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
    [Serializable]
    internal sealed class TechnicalPointToLevelLineApplicationCacheRule
        : MultiLookupCacheRuleBase<ITechnicalPoint, LevelLineApplication>
    {
        internal TechnicalPointToLevelLineApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<LevelLineApplication>> provider)
            : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
        {
            this.provider = provider;
        }

        [NonSerialized]
        private readonly Func<IEnumerable<LevelLineApplication>> provider;

        protected override IDictionary<ITechnicalPoint, ISet<LevelLineApplication>> CreateLookup()
        {
            var lookup = this.InstantiateLookup();
            foreach (var levelLineApplication in provider())
            {
                // The is Entity test keeps out null points and ITechnicalPoint implementations
                // that are not entities. The same test guards the end point and the measurement
                // targets below.
                if (levelLineApplication.StartPoint is Entity)
                {
                    lookup.Add(
                        levelLineApplication.StartPoint,
                        _ => new EntitySet<LevelLineApplication>(),
                        levelLineApplication);
                }

                if (levelLineApplication.EndPoint is Entity)
                {
                    lookup.Add(
                        levelLineApplication.EndPoint,
                        _ => new EntitySet<LevelLineApplication>(),
                        levelLineApplication);
                }

                // Null setups and null measurements are dropped before TargetTechnicalPoint is
                // called. A point met several times within one application causes repeated Add
                // calls with that same application.
                foreach (var tp in levelLineApplication.LevelSetups.WhereNotNull()
                    .SelectMany(
                        levelSetup => levelSetup.Measurements)
                    .WhereNotNull()
                    .Select(measurement => measurement.TargetTechnicalPoint())
                    .Where(tp => tp is Entity))
                {
                    lookup.Add(
                        tp,
                        _ => new EntitySet<LevelLineApplication>(),
                        levelLineApplication);
                }
            }

            return lookup;
        }
    }
}
