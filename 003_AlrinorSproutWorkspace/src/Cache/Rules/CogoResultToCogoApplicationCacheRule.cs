using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	/// <summary>
	/// An implementation of <see cref="MultiLookupCacheRuleBase{T}"/> of type <see cref="CogoApplication" /> keyed to <see cref="ICogoResult" /> using a <see cref="Func{T}" /> to return a list from.
	/// </summary>
	[Serializable]
	internal sealed class CogoResultToCogoApplicationCacheRule : MultiLookupCacheRuleBase<ICogoResult, CogoApplication>
	{
		internal CogoResultToCogoApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<CogoApplication>> provider)
		    : base(queryCache, EntityIdComparer<ICogoResult>.Instance)
		{
		    this.provider = provider;
		}

		[NonSerialized]
		private readonly Func<IEnumerable<CogoApplication>> provider;

		/// <inheritdoc />
		protected override IDictionary<ICogoResult, ISet<CogoApplication>> CreateLookup()
		{
			Dictionary<ICogoResult, ISet<CogoApplication>> lookup = InstantiateLookup();

			// Null applications are skipped, but Results is enumerated without a null check, so
			// each application must have a non-null Results.
			foreach (CogoApplication cogoApplication in this.provider().WhereNotNull())
			{
				// Create the dictionary records.
				foreach (ICogoResult result in cogoApplication.Results)
				{
                    // One set per result; an application reaching the same result twice is stored
                    // once if EntitySet behaves as a set.
                    lookup.Add(result, key => new EntitySet<CogoApplication>(), cogoApplication);
				}
			}

			return lookup;
		}
	}
}
