using System;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// 3D polar surface concept class.
	/// </summary>
	internal abstract class CmPolarSurface : CmSurface
	{
		/// <summary>
		/// The internal radius of the circle for 2D manipulation
		/// </summary>
		protected double _StartRadius;

		/// <summary>
		/// The external radius of the circle for 2D manipulation
		/// </summary>
		protected double _EndRadius;

		/// <summary>
		/// Start angle to handle partial arcs.
		/// </summary>
		protected double _StartAngle;

		/// <summary>
		/// End angle to handle partial arcs.
		/// </summary>
		protected double _EndAngle;

		#region Constructors
		/// <summary>
		///  Default constructor.
		/// </summary>
		protected CmPolarSurface()
		{
			_StartAngle = 0;
			_EndAngle = 2 * Math.PI;
			_StartRadius = 0;
			// The defaults describe a full unit disk: radius 0 to 1 over a whole turn.
			_EndRadius = 1;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="src"></param>
		protected CmPolarSurface(CmPolarSurface src)
			: base(src)
		{
			_StartRadius = src._StartRadius;
			_EndRadius = src._EndRadius;
			_StartAngle = src._StartAngle;
			_EndAngle = src._EndAngle;
		}
		#endregion

		#region Public Methods
        /// <summary>
        /// Transforms this geometry object by the given matrix.
        /// </summary>
        /// <param name="transform">The matrix to apply to the transform.</param>
        public override void TransformBy(CmTransform transform)
        {
            base.TransformBy(transform);

            // Only the radii are scaled, by one uniform factor; angles are left alone.
            double radiusScale = transform.Scale;
            _StartRadius *= radiusScale;
            _EndRadius *= radiusScale;
        }

		/// <summary>
		/// Sets the radius range for the polar surface
		/// </summary>
		/// <param name="startRadius">Smallest radius, 0 for arbitrary.</param>
		/// <param name="endRadius">Largest radius.</param>
		public void SetRadiusRange(double startRadius, double endRadius)
		{
			// No ordering is checked; callers must keep startRadius <= endRadius themselves.
			_StartRadius = startRadius; 
			_EndRadius = endRadius;
		}

		/// <summary>
		/// Sets the range for the polar angle.
		/// </summary>
		/// <param name="startAngle">Start angle, 0 is the +x-axis.</param>
		/// <param name="endAngle">End angle, 0 is the +x-axis.</param>
		public void SetAngleRange(double startAngle, double endAngle)
		{
			// Angles are in radians, and a full turn is 0 to 2π.
			_StartAngle = startAngle;
			_EndAngle = endAngle;
		}
		#endregion
	}
}
