namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using System.Collections.Generic;

	/// <summary>
	/// Interface describing the properties and methods that identify a list of drawables.
	/// </summary>
	/// <typeparam name="T">The type of the drawables.</typeparam>
	public interface IXnaDrawableList<T> : IXnaDrawables, IEnumerable<T> where T : class, IXnaDrawable
	{
		/// <summary>
		/// Gets the index of the drawable.
		/// </summary>
		/// <value>
		/// The index of the drawable.
		/// </value>
		T this[int index] { get; }
		
		/// <summary>
		/// Adds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		int Add(T drawable);

		/// <summary>
		/// Adds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		int AddAndBind(T drawable);

		/// <summary>
		/// Adds drawables and binds them to the parent.
		/// </summary>
		/// <param name="drawables">The drawables.</param>
		void AddAndBindRange(IEnumerable<T> drawables);

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="drawables">The drawables.</param>
		void AddRange(IEnumerable<T> drawables);

		/// <summary>
		/// Inserts the specified at index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="drawable">The drawable.</param>
		void Insert(int index, T drawable);

		/// <summary>
		/// Inserts and binds the specified drawable.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="drawable">The drawable.</param>
		void InsertAndBind(int index, T drawable);

		/// <summary>
		/// Removes the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		bool Remove(IXnaDrawable drawable);

		/// <summary>
		/// Removes and disposes the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		bool RemoveAndDispose(IXnaDrawable drawable);

		/// <summary>
		/// Removes and unbinds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		bool RemoveAndUnbind(IXnaDrawable drawable);
	}
}
