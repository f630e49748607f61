using System;
using System.Linq;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
	public static class PositionExtensions
	{
		#region public methods

		#region Error ellipsis and standard deviations
		/// <summary>
		/// Computes the overall coordinate quality, that is, the quadratic sum of the standard-deviations and the position standard deviation and height standard-deviation at once.
		/// </summary>
		/// <param name="position">A position for which the coordinate quality is computed.</param>
		/// <param name="standardDeviationPosition">The standard deviation of position or NaN, if it could not
		/// be computed.</param>
		/// <param name="standardDeviationHeight">The standard deviation of height or NaN, if it could not
		/// be computed.</param>
		/// <param name="standardDeviationPositionAndHeight">The overall standard deviation of position and height or NaN,
		/// if it could not be computed.</param>
		/// <returns><c>true</c>, if the corresponding standard deviations could be computed; <c>false</c>, otherwise.</returns>
		public static bool ComputeCoordinateQuality(this IPosition position,
			out double standardDeviationPosition, out double standardDeviationHeight,
			out double standardDeviationPositionAndHeight)
		{
			standardDeviationPosition = double.NaN;
			standardDeviationHeight = double.NaN;
			standardDeviationPositionAndHeight = double.NaN;
			if (position == null) return false;

			return position.Quality.ComputeCoordinateQuality(out standardDeviationPosition, out standardDeviationHeight,
				out standardDeviationPositionAndHeight);
		}

		/// <summary>
		/// Computes the 2D error ellipsis.
		/// </summary>
		/// <param name="position">A position for which the ellipsis is computed.</param>
		/// <param name="majorRadius">The major radius of the ellipsis.</param>
		/// <param name="minorRadius">The minor radius of the ellipsis.</param>
		/// <param name="phi">The major axis' angle in radians.</param>
		/// <returns><c>true</c>, if the ellipsis could be computed; <c>false</c>, if some error occured.</returns>
		public static bool ComputeErrorEllipse(this IPosition position, out double majorRadius, out double minorRadius, out double phi)
		{
			majorRadius = minorRadius = phi = double.NaN;
			if (position == null || !position.HasXY()) return false;

			return position.Quality.ComputeErrorEllipse(out majorRadius, out minorRadius, out phi);
		}

		/// <summary>
		/// Computes the 3D error ellipsis and standard deviation of height.
		/// </summary>
		/// <param name="position">A position for which the ellipsis is computed.</param>
		/// <param name="majorRadius">The major radius of the ellipsis.</param>
		/// <param name="minorRadius">The minor radius of the ellipsis.</param>
		/// <param name="standardDeviationHeight">The standard deviation of height.</param>
		/// <param name="phi">The major axis' angle in radians.</param>
		/// <returns><c>true</c>, if the ellipsis could be computed; <c>false</c>, if some error occured.</returns>
		public static bool ComputeErrorEllipse(this IPosition position, out double majorRadius, out double minorRadius, out double standardDeviationHeight, out double phi)
		{
			phi = minorRadius = majorRadius = standardDeviationHeight = double.NaN;
			if (position == null || (!position.HasXY() && !position.HasZ())) return false;

			return position.Quality.ComputeErrorEllipse(out majorRadius, out minorRadius, out standardDeviationHeight, out phi);
		}

		/// <summary>
		/// Computes the standard deviation of the given coordinates. The correlations are considered by incorporating
		/// the quality information given by <see cref="Quality"/> to compute the standard deviation at the given coordinate, 
		/// that is, the vector length, according to the error propagation rule.
		/// </summary>
		/// <param name="position">A position for which the standard deviation is computed.</param>
		/// <param name="standardDeviation">The standard deviation of the position vector. If the position could
		/// not be computed, then NaN is returned.</param>
		/// <returns><c>true</c>, if the the standard deviation could be computed; <c>false</c> otherwise.</returns>
		public static bool ComputeStandardDeviation(this IPosition position, out double standardDeviation)
		{
			standardDeviation = double.NaN;
			var quality = position?.Quality;
			// NaN MeanError means no accuracy is known, so the method fails rather than returning
			// a NaN result.
			if (quality == null || double.IsNaN(quality.MeanError)) return false;
			var kind = position.CRS.CoordinateSystem;
			if (kind != CoordinateSystemKind.Cartesian && kind != CoordinateSystemKind.Ellipsoidal)
				return false;

			// The array order Q11, Q12, Q13, Q22, Q23, Q33 is the upper triangle row by row. The
			// private ComputeStandardDeviation reads the array by these indices.
			var qValues = new double[] { quality.Q11, quality.Q12, quality.Q13, quality.Q22, quality.Q23, quality.Q33 };

			standardDeviation = ComputeStandardDeviation(position.GetX(), position.GetY(), position.GetZ(), quality.MeanError, qValues);
			return true;
		}

		/// <summary>
		/// Computes the standard deviation of height.
		/// </summary>
		/// <param name="position">A position for which the standard deviation is computed.</param>
		/// <param name="standardDeviationHeight">The standard deviation or NaN if the standard-deviation could not be computed.</param>
		/// <returns><c>true</c>, if the position's standard deviation could be computed; <c>false</c> otherwise.</returns>
		public static bool ComputeStandardDeviationHeight(this IPosition position, out double standardDeviationHeight)
		{
			standardDeviationHeight = double.NaN;
			var quality = position?.Quality;
			if (quality == null || double.IsNaN(quality.MeanError))
				return false;

			var kind = position.CRS.CoordinateSystem;
			if (kind != CoordinateSystemKind.Cartesian && kind != CoordinateSystemKind.Ellipsoidal)
				return false;

			// A non-positive Q33 is clamped to zero, so a bad variance yields a standard deviation
			// of 0 rather than NaN.
			standardDeviationHeight = quality.MeanError * System.Math.Sqrt(quality.Q33 > 0 ? quality.Q33 : 0);
			return true;
		}

		/// <summary>
		/// Computes the standard deviation of the given position components. The position components are considered by incorporating
		/// the quality information given by <see cref="Quality"/> to compute the standard deviation at the possition, 
		/// according the error propagation rule. Each component is considered separately.
		/// </summary>
		/// <param name="position">A position for which the standard deviation is computed.</param>
		/// <param name="standardDeviationX">The standard deviation of <see cref="IPoint3.GetX"/> or NaN, if the position could not be computed.</param>
		/// <param name="standardDeviationY">The standard deviation of <see cref="IPoint3.GetY"/> or NaN, if the position could not be computed.</param>
		/// <param name="standardDeviationZ">The standard deviation of <see cref="IPoint3.GetZ"/> or NaN, if the position could not be computed.</param>
		/// <returns><c>true</c>, if the the standard deviation of all position components could be computed.</returns>
		public static bool ComputeStandardDeviations(this IPosition position,
			out double standardDeviationX, out double standardDeviationY, out double standardDeviationZ)
		{
			standardDeviationX = standardDeviationY = standardDeviationZ = double.NaN;
			if (position == null) return false;

			return position.Quality.ComputeStandardDeviations(out standardDeviationX, out standardDeviationY, out standardDeviationZ);
		}

		#endregion

		#region Coordinate transformations
		///<summary>
		/// Converts a position from Cartesian coordinates into ellipsoidal coordinates.
		/// The ellipsoidal parameters are passed in by the user.
		///</summary>
		///<param name="position">An position to be converted.</param>
		///<param name="semiMajorAxis">The semi-major axis of the ellipsoid.</param>
		///<param name="flattening">The flattening of the ellipsoid.</param>
		///<returns><c>true</c>, if the coordinates of the position could be converted; <c>false</c>
		/// otherwise.</returns>
		/// <remarks>The transformation uses algorithm described in "GPS - Theory and Practice", 5th (revised) Edidtion, Hofmann-Wellenhof, Lichtenegger, Wasle, Springer Wien.</remarks>
		public static bool ConvertCartesianToEllipsoidal(this IPosition position, double semiMajorAxis, double flattening)
		{
			if (position == null || !position.HasXYZ()) return false;
			if (!IsCartesian(position)) return false;
			if (double.IsNaN(semiMajorAxis) || double.IsNaN(flattening)) return false;

			double x = position.X;
			double y = position.Y;
			double z = position.Z;
			double lambda;
			double latitude;
			double height;

			// 2f - f*f is the first eccentricity squared e² = (a² - b²) / a². Both the latitude
			// and the height formula below rely on that value.
			var secondEccentricitySquared = 2.0 * flattening - flattening * flattening;
			var semiMinorAxis = semiMajorAxis * (1.0 - flattening);
			var distanceToAxis = System.Math.Sqrt(x * x + y * y);

			var theta = System.Math.Atan2(z * semiMajorAxis, distanceToAxis * semiMinorAxis);
			var sinTheta = System.Math.Sin(theta);
			var cosTheta = System.Math.Cos(theta);

			// On the polar axis the latitude formula below would be ill-conditioned and the
			// longitude undefined, so longitude is fixed to 0 here. A point at the origin gets
			// latitude 0 rather than a pole.
			if (x == 0.0 && y == 0.0) {
				latitude = (z == 0.0) ? 0.0 : System.Math.Sign(z) * System.Math.PI / 2.0;
				lambda = 0.0;
				// The height is measured from the polar vertex on the point's own side, and is
				// negative for a point inside the ellipsoid.
				height = System.Math.Abs(z) - semiMinorAxis;
			}
			else
			{
				// Bowring-style closed form: theta is the parametric latitude of the point's
				// projection, so the latitude needs no iteration. With the WGS84 parameters passed
				// by the wrappers, 2f - f*f is about 0.00669, which is the first eccentricity
				// squared despite the variable name.
				latitude = System.Math.Atan2(z + semiMajorAxis * (semiMajorAxis * secondEccentricitySquared) * (sinTheta * (sinTheta * sinTheta)) / semiMinorAxis,
					distanceToAxis - semiMajorAxis * secondEccentricitySquared * (cosTheta * (cosTheta * cosTheta)));
				lambda = System.Math.Atan2(y, x);
				var sinLat = System.Math.Sin(latitude);
				// Dividing by cos(latitude) grows without bound near the poles; points on the axis
				// itself take the branch above instead.
				height = distanceToAxis / System.Math.Cos(latitude) - semiMajorAxis / System.Math.Sqrt(1.0 - secondEccentricitySquared * (sinLat * sinLat));
			}

			// The covariance rotation needs the new latitude and longitude, so it runs after they
			// are computed and before X, Y and Z are overwritten.
			TransformQxxCartesianToEllipsoidal(position, latitude, lambda);

			// A WGS84 system is replaced by a fresh ellipsoidal WGS84 instance. Any other system
			// is edited in place, but only after being cloned if it is read-only, so a shared
			// read-only CRS is never mutated.
			if (position.CRS.IsWGS84())
			{
				position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84);
			}
			else
			{
				if (position.CRS.IsReadOnly())
					position.CRS = position.CRS.Clone<ICoordinateReferenceSystem>();

				position.CRS.CoordinateSystem = CoordinateSystemKind.Ellipsoidal;
				position.CRS.HeightKind = HeightKind.Ellipsoidal;
			}

			// The position is overwritten only at the end, so every early return above leaves it
			// unchanged. X holds latitude and Y holds longitude, both in radians.
			position.X = latitude;
			position.Y = lambda;
			position.Z = height;
		
			return true;
		}

		/// <summary>
		/// Converts a position from ellipsoidal to Cartesian.
		/// </summary>
		/// <param name="position">A position.</param>
		/// <param name="semiMajorAxis">The semi-major axis of the ellipsoid.</param>
		/// <param name="flattening"> The flattening of the ellipsoid.</param>
		/// <returns><c>true</c> if the position could be converted; <c>false</c> if not.</returns>
		/// <remarks>The transformation uses algorithm described in "GPS - Theory and Practice", 5th (revised) Edidtion, Hofmann-Wellenhof, Lichtenegger, Wasle, Springer Wien.</remarks>
		public static bool ConvertEllipsoidalToCartesian(this IPosition position, double semiMajorAxis, double flattening)
		{
			if (position == null || !position.HasXYZ()) return false;
			if (!position.IsEllipsoidal())
				return false;

			var secondEccentricitySquared = 2.0 * flattening - flattening * flattening;
			double sinPhi = System.Math.Sin(position.X);
			// The prime-vertical radius of curvature N = a / sqrt(1 - e² sin²φ). It is used for
			// both the axial distance and Z.
			var curvedRadius = semiMajorAxis / System.Math.Sqrt(1.0 - secondEccentricitySquared * sinPhi * sinPhi);
			// Z = (N(1 - e²) + h) sinφ. For example, at latitude 90° with h = 0 on WGS84, this
			// gives the semi-minor axis, about 6356752.3 m.
			var z = (curvedRadius * (1d - secondEccentricitySquared) + position.Z) * sinPhi;
			var h = (curvedRadius + position.Z) * System.Math.Cos(position.X);
			var x = h * System.Math.Cos(position.Y);
			var y = h * System.Math.Sin(position.Y);

			// The covariance must be transformed while X and Y still hold latitude and longitude,
			// which happens before the Cartesian values are written back.
			TransformQxxEllipsoidalToCartesian(position, position.X, position.Y);

			if (position.CRS.IsWGS84())
			{
				position.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian);
			}
			else
			{
				if (position.CRS.IsReadOnly())
					position.CRS = position.CRS.Clone<ICoordinateReferenceSystem>();

				position.CRS.CoordinateSystem = CoordinateSystemKind.Cartesian;
			}

			position.X = x;
			position.Y = y;
			position.Z = z;

			return true;
		}

		/// <summary>
		/// Converts a position from WGS84 cartesian to ellipsoidal.
		/// </summary>
		/// <returns><c>true</c> if the position could be converted; <c>false</c> if not.</returns>
		public static bool ConvertWGS84CartesianToEllipsoidal(this IPosition position)
		{
			if (position == null || !position.HasXYZ())
				return false;

			if (!position.IsWGS84Cartesian())
				return false;

			// These are the WGS84 semi-major axis in metres and the flattening 1/298.257223563.
			return position.ConvertCartesianToEllipsoidal(6378137.0, 0.0033528106647474805);
		}

		/// <summary>
		/// Convertes position from WGS84 (Ellipsoidal) to WGS84 (Cartesian)
		/// </summary>
		public static bool ConvertWGS84EllipsoidalToCartesian(this IPosition position)
		{
			if (position == null || !position.HasXYZ()) return false;
			if (!position.IsWGS84Ellipsoidal())
				return false;
			// Only ellipsoidal heights can be converted, because an orthometric height would put
			// the point off the ellipsoid.
			if (!position.IsHeightEllipsoidal())
				return false;

			return position.ConvertEllipsoidalToCartesian(6378137.0, 0.0033528106647474805);
		}
		#endregion

		#region Dimension and CRS queries

		/// <summary>
		/// Get the dimension from the coordinates
		/// </summary>
		/// <remarks>
		/// This function does not use Position.DimensionKind.
		/// The dimension kind is determined by the available coordinates. 
		/// Lower dimensions contained in higher dimensions are not regarded,
		/// i.e. Point2 is not contained in Point3.
		/// </remarks>
		public static DimensionKind DimensionFromCoordinates(this IPosition position)
		{
			if (position == null)
				return DimensionKind.Undefined;

			// Missing X or Y with a valid Z means the position is height only, and Curve is used
			// for that case.
			if (double.IsNaN(position.X) || double.IsNaN(position.Y))
				return double.IsNaN(position.Z) ? DimensionKind.Undefined : DimensionKind.Z;

			if (double.IsNaN(position.Z))
				return DimensionKind.XY;
 
			// Full XYZ counts as Volume in a Cartesian CRS and as Solid otherwise.
			return (position.IsCartesian()) ? DimensionKind.XYZ : DimensionKind.XYH;
		}

		/// <summary>
		/// Get the dimension of the position with respect to the CRS,
		/// e.g. if the position is a projected 3d position, but the CRS is a 2d CRS,
		/// then the result is Surface (because we have an additional info via the CRS).
		/// </summary>
		public static DimensionKind DimensionFromCRS(this IPosition position)
		{
			if (position == null) return DimensionKind.Undefined;
			return position.DimensionFromCRS(position.Dimension);
		}

		/// <summary>
		/// The final dimension kind is the intersection between both the dimensional
		/// kind and the dimension stated in the CRS (i.e. 3D ellipsoidal).
		/// </summary>
		public static DimensionKind DimensionFromCRS(this IPosition position, DimensionKind dimension)
		{
			if (position == null)
				return DimensionKind.Undefined;
			if (position.CRS == null)
				return dimension;

			if (dimension == DimensionKind.Undefined)
				return dimension;

			// For grid and ellipsoidal systems, a CRS without a height kind reduces the position
			// to Surface whatever the coordinates say.
			if (position.CRS.IsGrid() || position.CRS.IsEllipsoidal())
			{
				if (position.CRS.HeightKind == HeightKind.Undefined)
					return DimensionKind.XY;
				return dimension;
			}

			// A Cartesian CRS always implies three dimensions, even if the given dimension is
			// lower.
			if (position.CRS.IsCartesian())
				return DimensionKind.XYZ;

			if (position.CRS.IsVertical())
				return DimensionKind.Z;

			// the other cases we do not have additional information
			return dimension;
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Returns a copy of the upper triangle of the 3x3 variance-/covariance-matrix related to the position as an array.
		/// </summary>
		/// <param name="position">A position for which the variance-/covariance-matrix is requested.</param>
		/// <returns>Returns the variance-/covariance-matrix or null, if the position has no quality assigned.</returns>
		/// <remarks>This method will not throw any exception.
		/// </remarks>
		public static double[] GetQxxNoThrow(this IPosition position)
		{
			IQuality quality;
			if (position == null || (quality = position.Quality) == null) return null;
			return new double[]{
				quality.Q11, quality.Q12, quality.Q13, 
				quality.Q22, quality.Q23, 
				quality.Q33
			};
		}

		public static double GetXNoThrow(this IPosition position)
		{
			if (position == null) return double.NaN;
			return position.HasXY() ? position.GetX() : double.NaN;
		}

		public static double GetYNoThrow(this IPosition position)
		{
			if (position == null) return double.NaN;
			return position.HasXY() ? position.GetY() : double.NaN;
		}

		public static double GetZNoThrow(this IPosition position)
		{
			if (position == null || !position.HasZ()) return double.NaN;
			return position.GetZ();
		}
		#endregion

		#region HasXY, HasZ, IsCartesian, IsEllipsods, ...
		/// <summary>
		/// Checks whether the XY-Ordinates are available, that is, are no NaN.
		/// </summary>
		public static bool HasXY(this IPosition position)
		{
			if (position == null)
				return false;

			// The position's dimension must admit XY; coordinates that merely happen to be non-NaN
			// are ignored for a Curve position.
			var kind = position.GetDimension();
			if (kind != DimensionKind.XY && kind != DimensionKind.XYH && kind != DimensionKind.XYZ)
				return false;

			return !double.IsNaN(position.X) && !double.IsNaN(position.Y);
		}

		/// <summary>
		/// Checks whether either the XY-ordinates or the Z ordinate are available.
		/// </summary>
		/// <param name="position">A position to query.</param>
		/// <returns><code>true</code>, if X and Y or Z are valid; <code>false</code> otherwise.</returns>
		public static bool HasXYOrZ(this IPosition position)
		{
			// HasXY and HasZ both return false on null, so this method never throws.
			return position.HasXY() || position.HasZ();
		}

		public static bool HasXYZ(this IPosition position)
		{
			if (!position.HasXY())
				return false;
			return position.HasZ();
		}

		/// <summary>
		/// Checks, whether height ordinate has a valid value, that is, is not equal to NaN.
		/// </summary>
		public static bool HasZ(this IPosition position)
		{
			if (position == null)
				return false;

			// Z is counted only for dimensions that carry a height. A Surface position with a
			// stray Z therefore reports no Z.
			var dimension = position.GetDimension();
			if (dimension != DimensionKind.XYH && dimension != DimensionKind.XYZ && dimension != DimensionKind.Z)
				return false;

			return !double.IsNaN(position.Z);
		}

		/// <summary>
		/// Checks, whether the position's CRS is Cartesian.
		/// </summary>
		/// <returns><c>true</c> if the position's CRS is Cartesian; <c>false</c> otherwise or the position's CRS is null.</returns>
		public static bool IsCartesian(this IPosition position)
		{
			// Unlike the Has* queries, the Is* queries throw on a null position. A null CRS is
			// handed to the CRS extension as is.
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsCartesian();
		}

		/// <summary>
		/// Checks, whether the position's CRS is Ellipsoidal.
		/// </summary>
		/// <returns><c>true</c> if the position's CRS is Ellipsoidal; <c>false</c> otherwise or the position's CRS is null.</returns>
		public static bool IsEllipsoidal(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsEllipsoidal();
		}

		/// <summary>
		/// Checks, whether the position's CRS is grid-based.
		/// </summary>
		public static bool IsGrid(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsGrid();
		}

		/// <summary>
		/// Check if height with ellipsoidal reference surface
		/// </summary>
		public static bool IsHeightEllipsoidal(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsHeightEllipsoidal();
		}

		public static bool IsHeightOrthometric(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsHeightOrthometric();
		}

		public static bool IsLocal(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsLocal();
		}

		/// <summary>
		/// Is local will return true as well for grid based reference systems.
		/// Is local 2 only returns true for a local cartesian and an unlabeled reference system.
		/// </summary>
		public static bool IsLocal2(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsLocal2();
		}

		public static bool IsLocalCartesian(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsLocalCartesian();
		}

		public static bool IsLocalEllipsoidal(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsLocalEllipsoidal();
		}

		public static bool IsLocalGrid(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsLocalGrid();
		}

		public static bool IsUndefined(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsUndefined();
		}

		/// <summary>
		/// Checks, whether the position's CRS gives a vertical-only information (that is, a height).
		/// </summary>
		/// <returns><c>true</c> if the position's CRS is a height only.</returns>
		public static bool IsVertical(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsVertical();
		}

		public static bool IsWGS84(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsWGS84();
		}

		public static bool IsWGS84Cartesian(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsWGS84Cartesian();
		}

		public static bool IsWGS84Ellipsoidal(this IPosition position)
		{
			if (position == null)
				throw new ArgumentNullException("position");
			return position.CRS.IsWGS84Ellipsoidal();
		}

		#endregion

		#region TryGetCorrelationMatrix

		public static bool TryGetCorrelationMatrix(this IPosition position, out double[] correlationMatrix)
		{
			correlationMatrix = null;
			if (position == null || position.Quality == null) return false;

			return position.Quality.TryGetCorrelationMatrix(out correlationMatrix);
		}

		/// <summary>
		/// Gets the correlation matrix of the quality-information related to the given position. The correlation
		/// of all three coordinate elements are formed. The super diagonal values, that is, (a(x,y)=a(y,x)) are
		/// each one adjusted separately utilizing the related coefficients of quality convariance matrix (a(x,y)).
		/// The correlation matrix has the following form
		/// c(x,x)=1, c(x,y)= a(x,y)/c(x)c(y), ..., where c(.) is the corresponding adjusted coefficient.
		/// </summary>
		/// <param name="position">The position to query.</param>
		/// <param name="meanValue">An arbitrary mean value representing the average  distribution of coordinate variances, that is, the common accuracy.</param>
		/// <param name="correlationMatrix">The correlation matrix, as described above.</param>
		/// <returns><c>true</c>, if the correlation matrix could be built; <c>false</c> otherwise, for instance, because the information is missing.</returns>
		public static bool TryGetCorrelationMatrix(this IPosition position, double meanValue, out double[] correlationMatrix)
		{
			correlationMatrix = null;
			if (position == null || position.Quality == null) return false;
			return position.Quality.TryGetCorrelationMatrix(meanValue, out correlationMatrix);
		}
		#endregion
		#endregion
		#region private implementation
		/// <summary>
		/// Error propagation onto the vector length rho: σ² = m² · (gᵀQg) with g = (x, y, z) / rho.
		/// For example, x = 3, y = 4, z = 0 with Q11 = Q22 = 1, no correlation and m = 1 gives
		/// sqrt(9 + 16) / 5 = 1.
		/// </summary>
		private static double ComputeStandardDeviation(double x, double y, double z, double meanValue, double[] quality)
		{
			if (quality == null)
				return double.NaN;

			double xx, yy, zz;

			xx = x * x;
			yy = y * y;
			zz = z * z;

			var rho = System.Math.Sqrt(xx + yy + zz);

			var squaredStandardDeviation = xx * quality[0];

			squaredStandardDeviation += yy * quality[3];
			squaredStandardDeviation += zz * quality[5];

			squaredStandardDeviation += 2 * x * y * quality[1];
			squaredStandardDeviation += 2 * x * z * quality[2];
			squaredStandardDeviation += 2 * y * z * quality[4];

			// A non-positive quadratic form returns 0, which also avoids a NaN from the square
			// root. At the origin rho is 0, so a positive form would divide by zero.
			if (squaredStandardDeviation <= 0)
				return 0;
			
			return meanValue / rho * System.Math.Sqrt(squaredStandardDeviation);
		}

		private static void TransformQxxCartesianToEllipsoidal(this IPosition position, double latitude, double longitude)
		{
			if (position == null || position.Quality == null)
				return;

			// A read-only quality is cloned and reassigned, so the shared original is never
			// modified.
			if (position.Quality.IsReadOnly())
				position.Quality = position.Quality.Clone<IQuality>();

			var quality = position.Quality;

			var sinLatitude = System.Math.Sin(latitude);
			var cosLatitude = System.Math.Cos(latitude);
			var sinLongitude = System.Math.Sin(longitude);
			var cosLongitude = System.Math.Cos(longitude);

			// This is the local north, east, up rotation R. Row 0 is north, row 1 is east and row
			// 2 is up, expressed in Earth-centred Cartesian axes.
			var rotation = new double[3, 3];
			rotation[0, 0] = -sinLatitude * cosLongitude;
			rotation[0, 1] = -sinLatitude * sinLongitude;
			rotation[0, 2] = cosLatitude;
			rotation[1, 0] = -sinLongitude;
			rotation[1, 1] = cosLongitude;
			rotation[1, 2] = 0.0;
			rotation[2, 0] = cosLatitude * cosLongitude;
			rotation[2, 1] = cosLatitude * sinLongitude;
			rotation[2, 2] = sinLatitude;

			var transposed = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
					transposed[row, column] = rotation[column, row];

			var covariance = new double[3, 3];
			covariance[0, 0] = quality.Q11;
			// Missing covariances are treated as zero correlation. Diagonal variances are copied
			// as they are, so a NaN variance propagates.
			covariance[0, 1] = covariance[1, 0] = MathUtil.ValueNaNAware(quality.Q12, 0.0);
			covariance[0, 2] = covariance[2, 0] = MathUtil.ValueNaNAware(quality.Q13, 0.0);
			covariance[1, 1] = quality.Q22;
			covariance[1, 2] = covariance[2, 1] = MathUtil.ValueNaNAware(quality.Q23, 0.0);
			covariance[2, 2] = quality.Q33;

			// This computes R·Q·Rᵀ, which maps a Cartesian covariance into the local north/east/up
			// frame. Only the upper triangle is stored back, relying on the result being
			// symmetric.
			var product = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
				{
					product[row, column] = 0.0;
					for (var index = 0; index < 3; index++)
						product[row, column] += rotation[row, index] * covariance[index, column];
				}

			var result = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
				{
					result[row, column] = 0.0;
					for (var index = 0; index < 3; index++)
						result[row, column] += product[row, index] * transposed[index, column];
				}

			quality.Q11 = result[0, 0];
			quality.Q12 = result[0, 1];
			quality.Q13 = result[0, 2];
			quality.Q22 = result[1, 1];
			quality.Q23 = result[1, 2];
			quality.Q33 = result[2, 2];
		}

		private static void TransformQxxEllipsoidalToCartesian(this IPosition position, double latitude, double longitude)
		{
			if (position == null || position.Quality == null)
				return;

			if (position.Quality.IsReadOnly())
				position.Quality = position.Quality.Clone<IQuality>();

			var quality = position.Quality;

			var sinLatitude = System.Math.Sin(latitude);
			var cosLatitude = System.Math.Cos(latitude);
			var sinLongitude = System.Math.Sin(longitude);
			var cosLongitude = System.Math.Cos(longitude);

			// The rotation must match the one in TransformQxxCartesianToEllipsoidal exactly, so
			// that the two conversions invert each other.
			var rotation = new double[3, 3];
			rotation[0, 0] = -sinLatitude * cosLongitude;
			rotation[0, 1] = -sinLatitude * sinLongitude;
			rotation[0, 2] = cosLatitude;
			rotation[1, 0] = -sinLongitude;
			rotation[1, 1] = cosLongitude;
			rotation[1, 2] = 0.0;
			rotation[2, 0] = cosLatitude * cosLongitude;
			rotation[2, 1] = cosLatitude * sinLongitude;
			rotation[2, 2] = sinLatitude;

			var transposed = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
					transposed[row, column] = rotation[column, row];

			var covariance = new double[3, 3];
			covariance[0, 0] = quality.Q11;
			covariance[0, 1] = covariance[1, 0] = MathUtil.ValueNaNAware(quality.Q12, 0.0);
			covariance[0, 2] = covariance[2, 0] = MathUtil.ValueNaNAware(quality.Q13, 0.0);
			covariance[1, 1] = quality.Q22;
			covariance[1, 2] = covariance[2, 1] = MathUtil.ValueNaNAware(quality.Q23, 0.0);
			covariance[2, 2] = quality.Q33;

			// This is the inverse mapping Rᵀ·Q·R, which is valid because R is orthonormal.
			// Swapping the operand order here would apply the forward rotation instead.
			var product = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
				{
					product[row, column] = 0.0;
					for (var index = 0; index < 3; index++)
						product[row, column] += transposed[row, index] * covariance[index, column];
				}

			var result = new double[3, 3];
			for (var row = 0; row < 3; row++)
				for (var column = 0; column < 3; column++)
				{
					result[row, column] = 0.0;
					for (var index = 0; index < 3; index++)
						result[row, column] += product[row, index] * rotation[index, column];
				}

			quality.Q11 = result[0, 0];
			quality.Q12 = result[0, 1];
			quality.Q13 = result[0, 2];
			quality.Q22 = result[1, 1];
			quality.Q23 = result[1, 2];
			quality.Q33 = result[2, 2];
		}
		#endregion
	}
}
