using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	/// <summary>
	/// An implementation of <see cref="MultiLookupCacheRuleBase{T}"/> of type <see cref="LevelLineApplication" /> keyed to <see cref="IAbstractPoint" /> using a <see cref="Func{T}" /> to return a list from.
	/// </summary>
	[Serializable]
	internal sealed partial class AbstractPointToLevelLineApplicationCacheRule : MultiLookupCacheRuleBase<IAbstractPoint, LevelLineApplication>
	{
		internal AbstractPointToLevelLineApplicationCacheRule(QueryCache queryCache, Func<IEnumerable<LevelLineApplication>> provider)
		    : base(queryCache, EntityIdComparer<IAbstractPoint>.Instance)
		{
		    this.provider = provider;
		}

		/// <summary>
		/// Not serialized, so after deserialization this is null and the lookup can only be rebuilt
		/// once a provider is set again.
		/// </summary>
		[NonSerialized]
		private readonly Func<IEnumerable<LevelLineApplication>> provider;

		/// <inheritdoc />
		protected override IDictionary<IAbstractPoint, ISet<LevelLineApplication>> CreateLookup()
		{
			Dictionary<IAbstractPoint, ISet<LevelLineApplication>> lookup = InstantiateLookup();

            // Each application may land under several points; the base class builds those sets.
            foreach (LevelLineApplication levelLineApplication in this.provider())
			{
                // Adds through the base class; the false argument and its effect on the key set
                // are decided there, not here.
                Add(levelLineApplication, false, lookup);
			}

			return lookup;
		}
	}
}
