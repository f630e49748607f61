using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model
{
	/// <summary>
	/// Provides equality for <see cref="IEntity"/> and its derivates based on 
	/// their <see cref="IEntity.Id">identifiers</see>.
	/// </summary>
	/// <remarks>
	/// When comparing two entities for equality, this can be useful if the life cycle
	/// is such that there can be more than one instance of an entity with the same ID: 
	/// there may be other properties with different values, but the entity represents
	/// the same real world object, and is therefore the same logical entity.
	/// </remarks>
	[Serializable]
	public sealed class EntityIdComparer : IEqualityComparer<IEntity>
	{
		/// <summary>
		/// NonSerialized has no effect on a static field; the shared instance is created once, on
		/// first use of Instance.
		/// </summary>
		[NonSerialized]
		private static readonly Lazy<EntityIdComparer> InstanceFactory = new Lazy<EntityIdComparer>(() => new EntityIdComparer());

		public static EntityIdComparer Instance { get { return InstanceFactory.Value; } }

		public bool Equals(IEntity x, IEntity y)
		{
			// Exactly one side is null, so they differ; this check must run before the dereference
			// of x and y below.
			if (ReferenceEquals(x, null) != ReferenceEquals(y, null))
				return false;
			if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
				return true;

			return x.Id == y.Id;
		}

		public int GetHashCode(IEntity obj)
		{
			// Unlike Equals, which accepts null, hashing rejects a null entity.
			if (ReferenceEquals(obj, null))
				throw new ArgumentNullException("obj");

			// A null Id hashes to 0, so two entities with null Ids are equal and land in the same
			// bucket; string == compares by value, so equal Ids hash alike.
			return obj.Id == null ? 0 : obj.Id.GetHashCode();
		}
	}
}
