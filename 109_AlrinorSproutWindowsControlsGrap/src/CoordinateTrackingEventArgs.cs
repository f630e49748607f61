using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView {
	/// <summary>
	/// The event args for <see cref="CoordinateTrackingEventHandler"/>.
	/// </summary>
	public sealed class CoordinateTrackingEventArgs : EventArgs {
		/// <summary>
		/// Readonly and set only by the internal constructor, so handlers cannot change the
		/// position seen by later handlers.
		/// </summary>
		private readonly Vector3D worldPosition;

		/// <summary>
		/// Initializes a new instance of the <see cref="CoordinateTrackingEventArgs"/> class.
		/// </summary>
		/// <param name="worldPosition">The world position.</param>
		internal CoordinateTrackingEventArgs(Vector3D worldPosition) {
			this.worldPosition = worldPosition;
		}

		/// <summary>
		/// Gets the world position.
		/// </summary>
		/// <value>The world position.</value>
		public Vector3D WorldPosition {
			get {
				return this.worldPosition;
			}
		}
	}
}
