/*
 * Compares road element components only by their features. Entity features match through
 * IsIdentical and hash by their Id, so two components count as the same when their entities do.
 * Other features match through IEquatable<IFeature> when offered, or else object.Equals. One
 * shared comparer is built lazily and exposed through Instance.
 */
#region Using

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

using System.Collections.Generic;

#endregion

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
	/// <summary>
	/// A comparer that compares <see cref="IRoadElementComponent"/> instances using their respective
	/// <see cref="IRoadElementComponent.Feature"/>'s.
	/// </summary>
	[System.Serializable]
	public sealed class RoadElementComponentComparer : IEqualityComparer<IRoadElementComponent>
	{
		public static RoadElementComponentComparer Instance
		{
			get { return InstanceFactory.Value; }
		}

		public bool Equals(IRoadElementComponent x, IRoadElementComponent y)
		{
			return AreEqual(x, y);
		}

		public int GetHashCode(IRoadElementComponent obj)
		{
			// A null component and a component with a null feature both hash to 0.
			if( obj == null )
			{
				return 0;
			}
			else if( obj.Feature is Entity )
			{
				return obj.Feature.Id().GetHashCode();
			}
			else
			{
				var feature = obj.Feature;

				if( feature == null )
				{
					return 0;
				}

				return feature.GetHashCode();
			}
		}

		private static bool AreEqual(IRoadElementComponent x, IRoadElementComponent y)
		{
			if( ReferenceEquals(x, y) )
			{
				return true;
			}

			if( x == null || y == null )
			{
				return false;
			}

			// Only x's feature type picks the branch; y's feature is passed on unchecked.
			if( x.Feature is Entity yes )
			{
				return yes.IsIdentical(y.Feature);
			}

			if( x.Feature is System.IEquatable<IFeature> equatable )
			{
				return equatable.Equals(y.Feature);
			}

			// If x's feature is null, this holds only when y's feature is null too.
			return object.Equals(x.Feature, y.Feature);
		}

		/// <summary>
		/// The Lazy builds the shared comparer on the first read of Instance.
		/// </summary>
		[System.NonSerialized]
		private static readonly System.Lazy<RoadElementComponentComparer> InstanceFactory = new System.Lazy<RoadElementComponentComparer>(() => new RoadElementComponentComparer());
	}
}
