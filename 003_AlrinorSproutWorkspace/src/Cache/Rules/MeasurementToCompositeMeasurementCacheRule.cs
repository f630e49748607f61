using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	/// <summary>
	/// An implementation of <see cref="MultiLookupCacheRuleBase{T}"/> of type <see cref="ICompositeMeasurement" /> keyed to <see cref="IMeasurement" /> using a <see cref="Func{T}" /> to return a list from.
	/// </summary>
	[Serializable]
	internal sealed class MeasurementToCompositeMeasurementCacheRule : MultiLookupCacheRuleBase<IMeasurement, ICompositeMeasurement>
	{
		internal MeasurementToCompositeMeasurementCacheRule(QueryCache queryCache, Func<IEnumerable<ICompositeMeasurement>> provider)
		    : base(queryCache, EntityIdComparer<IMeasurement>.Instance)
		{
		    this.provider = provider;
		}

		/// <summary>
		/// Not serialized, so the provider is gone after deserialization until it is set again.
		/// </summary>
		[NonSerialized]
		private readonly Func<IEnumerable<ICompositeMeasurement>> provider;

		/// <inheritdoc />
		protected override IDictionary<IMeasurement, ISet<ICompositeMeasurement>> CreateLookup()
		{
			Dictionary<IMeasurement, ISet<ICompositeMeasurement>> lookup = InstantiateLookup();

			// Composites are added as given; null items from the provider are not filtered here.
			foreach (ICompositeMeasurement compositeMeasurement in this.provider())
			{
                // The compositeMeasurements.Measurements property can be null since the Measurements property is not needed at save time.
			    if (compositeMeasurement.Measurements != null)
			    {
			        // Create the dictionary records.
			        foreach (IMeasurement measurement in compositeMeasurement.Measurements.WhereNotNull())
			        {
			            // The factory runs only when the measurement has no entry yet, so a
			            // measurement shared by several composites gets one set holding all of
			            // them.
			            lookup.Add(measurement, key => new EntitySet<ICompositeMeasurement>(), compositeMeasurement);
			        }
			    }
			}

			return lookup;
		}
	}
}
