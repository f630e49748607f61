namespace Alrinor.Sprout.Interactivity {
	using System;

	using Alrinor.Sprout.Geometry;

	/// <summary>
	/// Defines the PointCloudLoadedEventArgs class.
	/// </summary>
	public sealed class PointCloudLoadedEventArgs : EventArgs {
		/// <summary>
		/// The styled shape.
		/// </summary>
		private readonly StyledShape styledShape;

		/// <summary>
		/// Initializes a new instance of the <see cref="PointCloudLoadedEventArgs"/> class.
		/// </summary>
		/// <param name="styleShape">The style shape.</param>
		internal PointCloudLoadedEventArgs(StyledShape styleShape) {
			// The reference is kept as given, so listeners receive the same StyledShape instance
			// that the event raiser passed in.
			this.styledShape = styleShape;
		}

		/// <summary>
		/// Gets the styled shape.
		/// </summary>
		public StyledShape StyledShape {
			get { return this.styledShape; }
		}
	}
}
