/*
 * Supplies one shared equality comparer for domain objects that treats two objects as equal only
 * when they are the same instance, ignoring any Equals override they define.
 */
namespace Alrinor.Sprout.Dom.Utility
{
	using System;
	using System.Collections.Generic;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility.Comparer;

	/// <summary>
	/// Compares domain objects by reference.
	/// </summary>
	public sealed class EntityAwareDomainObjectComparer : IEqualityComparer<IDomainObject>
	{
		#region Construction

		/// <summary>
		/// Lazy creates the comparer on the first read of Instance, and its default thread-safe
		/// mode builds only one instance.
		/// </summary>
		private static readonly Lazy<EntityAwareDomainObjectComparer> sInstance = new Lazy<EntityAwareDomainObjectComparer>(() => new EntityAwareDomainObjectComparer());

		#endregion
		#region Public properties

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		public static EntityAwareDomainObjectComparer Instance
		{
			get { return sInstance.Value; }
		}

		#endregion
		#region IEqualityComparer<IDomainObject> members

		/// <inheritdoc/>
		public bool Equals(IDomainObject x, IDomainObject y)
		{
			// Two nulls compare equal. A null and a non-null object compare unequal.
			return ReferenceEquals(x, y);
		}

		/// <inheritdoc/>
		public int GetHashCode(IDomainObject obj)
		{
			// The hash comes from the IdentityComparer singleton rather than from the object's own
			// GetHashCode.
			return IdentityComparer<IDomainObject>.Instance.GetHashCode(obj);
		}

		#endregion
	}
}
