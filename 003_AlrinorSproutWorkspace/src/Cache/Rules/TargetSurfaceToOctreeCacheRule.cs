using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace.Cache.Rules
{
	/// <summary>
	/// An implementation of <see cref="LookupCacheRuleBase{T}"/> of type <see cref="Octree" /> keyed to <see cref="ISurface" /> using a <see cref="Func{T}" /> to return a list for the lookup.
	/// <para>Note that we expect all surfaces to be in same epsg system.</para>
	/// <para>This is true for measurements in the field since the measurements are made with the same datum.</para>
	/// </summary>
	[Serializable]
	internal sealed class TargetSurfaceToOctreeCacheRule : LookupCacheRuleBase<ISurface, Octree<Triangle>>
	{
		internal TargetSurfaceToOctreeCacheRule(QueryCache queryCache, Func<IEnumerable<Surface>> provider)
		    : base(queryCache, EntityIdComparer<ISurface>.Instance)
		{
		    this.provider = provider;
		    this.flattenTypes = new Lazy<HashSet<Type>>(() => new HashSet<Type>(TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(typeof(Surface))) { typeof(ISurface), typeof(Surface) });
		    this.ClearPredicate = this.IsOfFlattenTypes;
		}

		/// <summary>
		/// Lazy so the flatten type set is computed on first use, not at construction.
		/// </summary>
		private readonly Lazy<HashSet<Type>> flattenTypes;

		[NonSerialized]
		private readonly Func<IEnumerable<Surface>> provider;

		/// <inheritdoc />
		protected override IDictionary<ISurface, Octree<Triangle>> CreateLookup()
		{
			Dictionary<ISurface, Octree<Triangle>> lookup = InstantiateLookup();

			// TransformationSetProvider uses internally QueryCache means that QueryCache can't be null.
			Lazy<ITransformationSetProvider> transformationSetProvider = new Lazy<ITransformationSetProvider>(() => new TransformationSetProvider(this.QueryCache.TransformationSets));

			foreach (Surface measuredSurface in this.provider())
			{
				// A surface listed twice keeps the first octree built, and Dictionary.Add would
				// throw on the repeat.
				if (!lookup.ContainsKey(measuredSurface))
				{
                    Octree<Triangle> measuredPosition = measuredSurface.CreateShapeOctree(transformationSetProvider);
					// Surfaces whose octree comes back null get no entry, so lookups for them find
					// nothing rather than an empty tree.
					if (measuredPosition != null)
					{
						lookup.Add(measuredSurface, measuredPosition);
					}
				}
			}

			return lookup;
		}

		private bool IsOfFlattenTypes(Type[] types)
		{
			// True if any given type derives from a configured flatten type, a measurement
			// or a line; an empty array gives false.
			return types.Any(t => this.flattenTypes.Value.Any(ft => ft.IsAssignableFrom(t)) ||
				typeof(Alrinor.Sprout.Dom.IMeasurement).IsAssignableFrom(t) ||
				typeof(ILine).IsAssignableFrom(t));
		}
	}
}
