namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
  using SharpDX;

	/// <summary>
	/// Interface describing the properties and methods of a Xna billboarding effect.
	/// </summary>
	public interface IXnaEffectBillboard
	{
		/// <summary>
		/// Gets or sets a value indicating whether [automatic scale].
		/// </summary>
		/// <value>
		///   <c>true</c> if [automatic scale]; otherwise, <c>false</c>.
		/// </value>
		bool AutoScale { get; set; }

		/// <summary>
		/// Gets or sets the billboard kind.
		/// </summary>
		/// <value>
		/// The kind.
		/// </value>
		BillboardKind BillboardKind { get; set; }

		/// <summary>
		/// Depending on the <see cref="BillboardKind"/>, 
		/// defines the axis the object is billboarded around.
		/// Recognized values are:
		/// - ForWard (default):
		///		compute sidevector as cross product of 
		///		<c>Cross(view, forward)</c>.
		///		Ensures that the object always faces the camera.
		///		
		/// - UpVectorSet: 
		///		This resulting billboard normal will be the orthogonal projection of the current view onto the normalized UpVector.
		///		The value normalized UpVector.
		///		Ensures that spheres are billboarded exactly around the UpVector.
		/// </summary>
		/// <value>
		/// The value.
		/// </value>
		Vector3 BillboardVector { get; set; }
	}
}
