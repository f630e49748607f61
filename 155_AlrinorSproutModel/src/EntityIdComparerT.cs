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
	public sealed class EntityIdComparer<T> : IEqualityComparer<T> where T : IMetadataProvider
	{
		[NonSerialized]
		private static readonly Lazy<EntityIdComparer<T>> InstanceFactory = new Lazy<EntityIdComparer<T>>(() => new EntityIdComparer<T>());

		public static EntityIdComparer<T> Instance { get { return InstanceFactory.Value; } }

		public bool Equals(T x, T y)
		{
			if (ReferenceEquals(x, null) != ReferenceEquals(y, null))
				return false;
			if (ReferenceEquals(x, null) && ReferenceEquals(y, null))
				return true;

			// T is only constrained to IMetadataProvider, so a non-entity is rejected here rather
			// than compared; two nulls never reach this check.
			IEntity a = x as IEntity;
			if (a == null)
				throw new ArgumentException(string.Format("Expected x to be an {0} but got a {1} instead", typeof(IEntity).Name, x.GetType().Name), "x");
			IEntity b = y as IEntity;
			if (b == null)
				throw new ArgumentException(string.Format("Expected y to be an {0} but got a {1} instead", typeof(IEntity).Name, y.GetType().Name), "y");

			return a.Id == b.Id;
		}

		public int GetHashCode(T obj)
		{
			if (ReferenceEquals(obj, null))
				throw new ArgumentNullException("obj");

			IEntity entity = obj as IEntity;

			if (entity == null)
				throw new ArgumentException(string.Format("Expected obj to be an {0} but got a {1} instead", typeof(IEntity).Name, obj.GetType().Name), "obj");

			// Same hashing rule as the non-generic comparer, so both agree on which entities
			// match.
			return entity.Id == null ? 0 : entity.Id.GetHashCode();
		}
	}
}
