/*
 * Narrows the delete operation to one entity type T. Any context whose entity is not a T is
 * rejected at construction, so the typed Entity property can cast without further checks.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Represents an delete operation in persisted as consequence transactional.
	/// </summary>
	/// <typeparam name="T">Specifies the type of the handled entity by this operation.</typeparam>
	[Serializable]
	public abstract class DeleteOperation<T> : DeleteOperation
		where T : IEntity
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteOperation{T}"/> class.
		/// </summary>
		/// <param name="deleteContext">Specifies an <see cref="DeleteContext"/></param>
		/// <exception cref="ArgumentException">Thrown on entity type mismatch.</exception>
		protected DeleteOperation(DeleteContext deleteContext)
			: base(deleteContext)
		{
			// The base constructor has already stored the context, so base.Entity reads the
			// context entity here. The exception message names both the actual and the expected
			// type.
			if (!(base.Entity is T))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Properties.Resources.EntityIsOfFalseType, base.Entity.GetType(), typeof(T)), Properties.Resources.Entity);
			}
		}

		/// <summary>
		/// Gets the entity.
		/// </summary>
		/// <value>
		/// The entity.
		/// </value>
		public new T Entity
		{
			get { return (T)base.Entity; }
		}
	}
}
