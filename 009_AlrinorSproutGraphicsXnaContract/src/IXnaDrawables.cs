namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Interface describing the properties and methods shared by drawable collections.
	/// </summary>
	public interface IXnaDrawables : IXnaDrawable
	{
		/// <summary>
		/// Gets the number of items.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Binds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		void Bind(IXnaDrawable drawable);

		/// <summary>
		/// Clears this instance.
		/// </summary>
		void Clear();

		/// <summary>
		/// Clears and disposes this instance.
		/// </summary>
		void ClearAndDispose();

		/// <summary>
		/// Clears and unbinds this instance.
		/// </summary>
		void ClearAndUnbind();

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

		/// <summary>
		/// Unbinds the specified drawable.
		/// </summary>
		/// <param name="drawable">The drawable.</param>
		bool Unbind(IXnaDrawable drawable);
	}
}
