namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	using SharpDX.Toolkit.Graphics;

	/// <summary>
	/// Interface describing the properties and methods of a drawable that can be buffered.
	/// </summary>
    public interface IXnaBufferedDrawable : IXnaDrawable
    {
		/// <summary>
		/// Gets a value indicating whether this instance is dirty.
		/// </summary>
		bool IsDirty { get; }

		/// <summary>
		/// Commits this instance.
		/// </summary>
		void Commit();

		/// <summary>
		/// Freezes this instance.
		/// </summary>
		void Freeze();
    }
}
