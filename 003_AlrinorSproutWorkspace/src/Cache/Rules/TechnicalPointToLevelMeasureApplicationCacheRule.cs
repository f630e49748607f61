/*
 * Builds a cache lookup from each technical point to the level measure applications whose
 * measurements target it, rebuilt from the provider whenever CreateLookup runs. Keys are matched
 * by EntityIdComparer, so point instances with the same id share one set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	/// <summary>
	/// An implementation of <see cref="MultiLookupCacheRuleBase{T}"/> of type <see cref="LevelMeasureApplication" /> keyed to <see cref="ITechnicalPoint" /> using a <see cref="Func{T}" /> to return a list from.
	/// </summary>
	[Serializable]
	internal sealed class TechnicalPointToLevelMeasureApplicationCacheRule : MultiLookupCacheRuleBase<ITechnicalPoint, LevelMeasureApplication>
	{
		internal TechnicalPointToLevelMeasureApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<LevelMeasureApplication>> provider)
		    : base(queryCache, EntityIdComparer<ITechnicalPoint>.Instance)
		{
		    this.provider = provider;
		}

		/// <summary>
		/// The provider is called again on every CreateLookup run and is not kept when the rule is
		/// serialized.
		/// </summary>
		[NonSerialized]
		private readonly Func<IEnumerable<LevelMeasureApplication>> provider;

		/// <inheritdoc />
		protected override IDictionary<ITechnicalPoint, ISet<LevelMeasureApplication>> CreateLookup()
		{
			Dictionary<ITechnicalPoint, ISet<LevelMeasureApplication>> lookup = InstantiateLookup();

			// Null measurements are skipped, and the `is Entity` filter also drops null targets
			// and targets that are not entities.
			foreach (LevelMeasureApplication levelMeasurementApplication in this.provider())
			{
				// Create the dictionary records.
				foreach (ITechnicalPoint technicalPoint in levelMeasurementApplication.Measurements.WhereNotNull().Select(levelMeasurement => levelMeasurement.TargetTechnicalPoint()).Where(tp => tp is Entity))
				{
                    // The factory supplies an EntitySet for a point the first time it is seen.
                    lookup.Add(technicalPoint, key => new EntitySet<LevelMeasureApplication>(), levelMeasurementApplication);
				}
			}

			return lookup;
		}
	}
}
