namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using System;
  using System.Collections.Generic;

	/// <summary>
	/// Interface describing the properties and methods that identify a drawable dictionary.
	/// </summary>
	/// <typeparam name="TKey">Type of the key.</typeparam>
	/// <typeparam name="TValue">Type of the value.</typeparam>
	public interface IXnaDrawableDictionary<TKey, TValue> : IXnaDrawables, IEnumerable<KeyValuePair<TKey, TValue>> where TValue : class, IXnaDrawable
	{
		/// <summary>
		/// Gets the index of the value.
		/// </summary>
		/// <value>
		/// The index of the value.
		/// </value>
		TValue this[TKey key] { get; set; }
		
		/// <summary>
		/// Adds the specified drawable.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="drawable">The drawable.</param>
		void Add(TKey key, TValue drawable);

		/// <summary>
		/// Adds the and bind.
		/// </summary>
		/// <param name="key">The key.</param>
        /// <param name="drawable">The drawable to add.</param>
		void AddAndBind(TKey key, TValue drawable);

		/// <summary>
		/// Adds the and bind or get.
		/// </summary>
		/// <param name="key">Type of the key.</param>
		/// <param name="factory">The factory.</param>
		/// <returns>Item that was added or fetched.</returns>
		TValue AddAndBindOrGet(TKey key, Func<TKey, TValue> factory);

		/// <summary>
		/// Adds the or get.
		/// </summary>
		/// <param name="key">Type of the key.</param>
		/// <param name="factory">The calback callback.</param>
		/// <returns>The added item test.</returns>
		TValue AddOrGet(TKey key, Func<TKey, TValue> factory);

		/// <summary>
		/// Determines whether the specified key contains key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>A value indicating the presence.</returns>
		bool Contains(TKey key);
		
		/// <summary>
		/// Removes the specified drawable.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>A value indicating disposed.</returns>
		bool Remove(TKey key);

		/// <summary>
		/// Removes the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		new bool Remove(IXnaDrawable drawable);

		/// <summary>
		/// Removes and disposes the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		new bool RemoveAndDispose(IXnaDrawable drawable);

		/// <summary>
		/// Removes and unbinds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		new bool RemoveAndUnbind(IXnaDrawable drawable);
	}
}
