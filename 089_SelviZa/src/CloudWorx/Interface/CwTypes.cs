using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
    /// <summary>
    /// Defines a 2D box in space. <seealso cref="ICwNode"/>
    /// </summary>
    [Guid("7bb705d5-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
	public struct CwBox2D
	{
		#region Constructor
		/// <summary>
		/// Constructs a box in space with the minimum and maximum dimensions given by
		/// the parameters.
		/// </summary>
		/// <param name="p_minV">The minimum dimensions of the rectangle.</param>
		/// <param name="p_maxV">The maximum dimensions of the rectangle.</param>
		public CwBox2D(CwDouble2D p_minV, CwDouble2D p_maxV)
		{
			Min = p_minV;
			Max = p_maxV;
		} // CwBox2D
		#endregion

		#region Read-only properties
		/// <summary>
		/// Minimum dimensions of the rectangle.
		/// </summary>
		public readonly CwDouble2D Min;
		/// <summary>
		/// Maximum dimensions of the rectangle.
		/// </summary>
		public readonly CwDouble2D Max;
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the union of two rectangles, that is a rectangle that contains
		/// both input rectangles.
		/// </summary>
		/// <remarks>
		/// If one of the inputs is empty, a copy of the other one is returned. If both are
		/// empty, an empty box is returned.
		/// </remarks>
		/// <param name="p_a">
		/// First rectangle.
		/// </param>
		/// <param name="p_b">
		/// Second rectangle.
		/// </param>
		/// <returns>
		/// Rectangle that contains both input rectangles.
		/// </returns>
		public static CwBox2D operator+(CwBox2D p_a, CwBox2D p_b)
		{
			// An empty box adds nothing to a union, so the other operand is returned unchanged; an
			// inverted box counts as empty here too.
			if (p_a.IsEmpty)
				return p_b;

			if (p_b.IsEmpty)
				return p_a;

			// Start from p_a's corners and widen them only where p_b's corners lie outside, so the
			// result is the smallest box holding both.
			double minX = p_a.Min.X;
			double minY = p_a.Min.Y;

			double maxX = p_a.Max.X;
			double maxY = p_a.Max.Y;

			// Both corners of p_b are checked so the result stays correct even when p_b's Min and
			// Max share a coordinate.
			CwDouble2D[] p = {p_b.Min, p_b.Max};

			foreach (CwDouble2D point in p)
			{
				if (point.X < minX)
					minX = point.X;

				if (point.X > maxX)
					maxX = point.X;

				if (point.Y < minY)
					minY = point.Y;

				if (point.Y > maxY)
					maxY = point.Y;
			} // foreach

			// Example: (0,0)-(2,2) plus (1,-1)-(3,1) gives (0,-1)-(3,2).
			return new CwBox2D(new CwDouble2D(minX, minY), new CwDouble2D(maxX, maxY));
		} // op_Addition

		/// <summary>
		/// Gets the intersection of the two input rectangles, that is a rectangle that is contained
		/// in both input rectangles.
		/// </summary>
		/// <remarks>
		/// If the result of the intersection is empty (i.e. no intersection found), an empty box is returned.
		/// If either one of the input boxes is empty, that empty box is returned.
		/// If both are empty, an empty box is returned.
		/// </remarks>
		/// <param name="p_a">
		/// First rectangle.
		/// </param>
		/// <param name="p_b">
		/// Second rectangle.
		/// </param>
		/// <returns>
		/// Intersection rectangle.
		/// </returns>
		public static CwBox2D operator*(CwBox2D p_a, CwBox2D p_b)
		{
			// An empty operand is returned as the result, since nothing can overlap it.
			if (p_a.IsEmpty)
				return p_a;

			if (p_b.IsEmpty)
				return p_b;

			// Start from p_a's corners and pull them inward to any corner of p_b that lies inside,
			// which narrows the box to the overlap.
			double minX = p_a.Min.X;
			double minY = p_a.Min.Y;

			double maxX = p_a.Max.X;
			double maxY = p_a.Max.Y;

			CwDouble2D[] p = {p_b.Min, p_b.Max};

			foreach (CwDouble2D point in p)
			{
				// Each test moves a bound only toward the inside, comparing minimums with p_b.Min and
				// maximums with p_b.Max, which gives max of the minimums and min of the maximums.
				if (p_b.Min.X > minX)
					minX = p_b.Min.X;

				if (p_b.Max.X < maxX)
					maxX = p_b.Max.X;

				if (p_b.Min.Y > minY)
					minY = p_b.Min.Y;

				if (p_b.Max.Y < maxY)
					maxY = p_b.Max.Y;
			} // foreach

			// Boxes that do not overlap give Min greater than Max on some axis, which IsEmpty
			// treats as empty. Example: (0,0)-(2,2) times (1,1)-(3,3) gives (1,1)-(2,2);
			// (0,0)-(1,1) times (2,2)-(3,3) gives (2,2)-(1,1), which is empty.
			return new CwBox2D(new CwDouble2D(minX, minY), new CwDouble2D(maxX, maxY));
		} // op_Multiply

		/// <summary>
		/// Multiplies the input rectangle boundaries (lower left corner and upper right corner) uniformly in
		/// X- and Y-direction using the scale factor <i>p_scale</i> and returns the
		/// resulting rectangle.
		/// </summary>
		/// <param name="p_a">
		/// Original rectangle boundaries.
		/// </param>
		/// <param name="p_scale">
		/// Scale factor (must be greater than zero, otherwise an empty rectangle
		/// is returned).
		/// </param>
		/// <returns>
		/// Resulting scaled rectangle.
		/// </returns>
		public static CwBox2D operator *(CwBox2D p_a, double p_scale)
		{
			// Zero or negative scale would flip or collapse the corners, so a default box at
			// (0,0)-(0,0) is returned; it counts as empty because Min equals Max.
			if (p_scale <= 0.0)
				return new CwBox2D();
			else if (p_scale == 1.0)
				return p_a;

			// Both corners scale about the origin, not about the center, so the box also moves
			// unless it contains the origin. Example: (1,1)-(2,2) scaled by 2 becomes (2,2)-(4,4).
			double minX = p_a.Min.X*p_scale;
			double minY = p_a.Min.Y*p_scale;

			double maxX = p_a.Max.X*p_scale;
			double maxY = p_a.Max.Y*p_scale;

			return new CwBox2D(new CwDouble2D(minX, minY), new CwDouble2D(maxX, maxY));
		} // op_multiply
		#endregion

		#region Public Properties
		/// <summary>
		/// The center point of the box.
		/// </summary>
		public CwDouble2D Center
		{
			get
			{
				// Example: (0,0)-(4,2) has center (2,1).
				return new CwDouble2D((Min.X + Max.X)/2.0, (Min.Y + Max.Y)/2.0);
			} // get
		} // Center

		/// <summary>
		/// The size of the box.
		/// </summary>
		/// <remarks>
		/// For empty boxes, the size (0,0) is returned.
		/// </remarks>
		public CwDouble2D Size
		{
			get
			{
				// No clamping is done: an inverted box gives negative components here, and only
				// the default empty box gives (0,0).
				return new CwDouble2D(Max.X - Min.X, Max.Y - Min.Y);
			} // get
		} // Size

		/// <summary>
		/// The length of the diagonal of the box.
		/// </summary>
		/// <remarks>
		/// For empty boxes, zero is returned. Essentially equal to
		/// <i>Size.Length</i>.
		/// </remarks>
		public double Diagonal
		{
			get
			{
				return Size.Length;
			} // get
		} // Diagonal

		/// <summary>
		/// <b>true</b>, for empty boxes (with equal mimimum and maximum coordinates), otherwise
		/// <b>false</b>.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// A box with Min equal to Max is a single point and counts as empty, so a
				// degenerate box is never merged or intersected.
				if (Min.Equals(Max))   // for empty boxes
					return true;
				else if ((Min.X > Max.X)   // all other cases of invalid boxes
				         || (Min.Y > Max.Y))
					return true;

				return false;
			} // get
		} // IsEmpty
		#endregion

		#region Public methods
		/// <summary>
		/// <b>true</b>, if the point <i>p_point</i> is contained by this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_point">
		/// Point to check.
		/// </param>
		public bool Contains(CwDouble2D p_point)
		{
			// The indexer maps 0 to X and any other index to Y, so the loop must stay within 0 and
			// 1.
			for (int i = 0; i < 2; i++)   // STEP: loop over all dimensions
			{
				// Bounds are inclusive: a point lying on an edge is contained.
				if (p_point[i] < Min[i])   // STEP: if "outside" the range -> point is not contained in box
					return false;

				if (p_point[i] > Max[i])   // STEP: if "outside" the range -> point is not contained in box
					return false;
			} // for i

			return true;
		} // Contains

		/// <summary>
		/// <b>true</b>, if the box <i>p_box</i> is contained by this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_box">
		/// Box to check.
		/// </param>
		public bool Contains(CwBox2D p_box)
		{
			for (int i = 0; i < 2; i++)   // STEP: loop over all dimensions
			{
				// Shared edges count as contained, so a box contains itself.
				if (Min[i] > p_box.Min[i])   // STEP: minimum dimension cannot be bigger
					return false;

				if (Max[i] < p_box.Max[i])   // STEP: maximum dimension cannot be smaller
					return false;
			} // for i

			return true;
		} // Contains

		/// <summary>
		/// <b>true</b>, if the box <i>p_box</i> intersects with this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_box">
		/// Box to check.
		/// </param>
		public bool IsIntersecting(CwBox2D p_box)
		{
			for (int i = 0; i < 2; i++)   // STEP: loop over all dimensions
			{
				// Boxes that only touch along an edge or at a corner are reported as intersecting.
				if (p_box.Min[i] > Max[i])   // STEP: intersection not possible
					return false;

				if (Min[i] > p_box.Max[i])   // STEP: intersection not possible
					return false;
			} // for i

			return true;
		} // IsIntersecting
		#endregion
	} // CwBox2D



    /// <summary>
    /// Defines a 3D box in space
    /// </summary>
    [Guid("7bb705d9-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwBox3D
	{
		#region Constructor
		/// <summary>
		/// Constructs a box in space with the minimum and maximum dimensions given by the parameters.
		/// </summary>
		/// <param name="p_minV">The minimum dimensions of the rectangle.</param>
		/// <param name="p_maxV">The maximum dimensions of the rectangle.</param>
		public CwBox3D(CwDouble3D p_minV, CwDouble3D p_maxV)
		{
			Min = p_minV;
			Max = p_maxV;
		}
		#endregion

		#region Read-only properties
		/// <summary>
		/// Minimum dimensions of the rectangle.
		/// </summary>
		public readonly CwDouble3D Min;
		/// <summary>
		/// Maximum dimensions of the box.
		/// </summary>
		public readonly CwDouble3D Max;
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the union of two boxes, that is a box that contains both input boxes.
		/// </summary>
		/// <remarks>
		/// If one of the inputs is empty, a copy of the other one is returned. If both are
		/// empty, an empty box is returned.
		/// </remarks>
		/// <param name="p_a">
		/// First box.
		/// </param>
		/// <param name="p_b">
		/// Second box.
		/// </param>
		/// <returns>
		/// Box that contains both input boxes.
		/// </returns>
		public static CwBox3D operator+(CwBox3D p_a, CwBox3D p_b)
		{
			// An empty box adds nothing to a union, so the other operand is returned unchanged; an
			// inverted box counts as empty here too.
			if (p_a.IsEmpty)
				return p_b;

			if (p_b.IsEmpty)
				return p_a;

			// Start from p_a's corners and widen them only where p_b's corners lie outside, giving
			// the smallest box holding both.
			double minX = p_a.Min.X;
			double minY = p_a.Min.Y;
			double minZ = p_a.Min.Z;


			double maxX = p_a.Max.X;
			double maxY = p_a.Max.Y;
			double maxZ = p_a.Max.Z;

			CwDouble3D[] p = {p_b.Min, p_b.Max};

			foreach (CwDouble3D point in p)
			{
				if (point.X < minX)
					minX = point.X;

				if (point.X > maxX)
					maxX = point.X;

				if (point.Y < minY)
					minY = point.Y;

				if (point.Y > maxY)
					maxY = point.Y;

				if (point.Z < minZ)
					minZ = point.Z;

				if (point.Z > maxZ)
					maxZ = point.Z;
			} // foreach

			// Example: (0,0,0)-(1,1,1) plus (2,-1,0)-(3,0,5) gives (0,-1,0)-(3,1,5).
			return new CwBox3D(new CwDouble3D(minX, minY, minZ), new CwDouble3D(maxX, maxY, maxZ));
		} // op_Addition

		/// <summary>
		/// Gets the intersection of the two input boxes, that is a box that is contained
		/// in both input boxes.
		/// </summary>
		/// <remarks>
		/// If the result of the intersection is empty (i.e. no intersection found), an empty box is returned.
		/// If either one of the input boxes is empty, that empty box is returned.
		/// If both are empty, an empty box is returned.
		/// </remarks>
		/// <param name="p_a">
		/// First box.
		/// </param>
		/// <param name="p_b">
		/// Second box.
		/// </param>
		/// <returns>
		/// Intersection box.
		/// </returns>
		public static CwBox3D operator*(CwBox3D p_a, CwBox3D p_b)
		{
			// An empty operand is returned as the result, since nothing can overlap it.
			if (p_a.IsEmpty)
				return p_a;

			if (p_b.IsEmpty)
				return p_b;

			// Start from p_a's corners and pull each bound inward to p_b's corners, giving max of
			// the minimums and min of the maximums.
			double minX = p_a.Min.X;
			double minY = p_a.Min.Y;
			double minZ = p_a.Min.Z;

			double maxX = p_a.Max.X;
			double maxY = p_a.Max.Y;
			double maxZ = p_a.Max.Z;


			CwDouble3D[] p = {p_b.Min, p_b.Max};

			foreach (CwDouble3D point in p)
			{
				if (p_b.Min.X > minX)
					minX = p_b.Min.X;

				if (p_b.Max.X < maxX)
					maxX = p_b.Max.X;

				if (p_b.Min.Y > minY)
					minY = p_b.Min.Y;

				if (p_b.Max.Y < maxY)
					maxY = p_b.Max.Y;

				if (p_b.Min.Z > minZ)
					minZ = p_b.Min.Z;

				if (p_b.Max.Z < maxZ)
					maxZ = p_b.Max.Z;
			} // foreach

			// Boxes that do not overlap give Min greater than Max on some axis, which IsEmpty
			// treats as empty.
			return new CwBox3D(new CwDouble3D(minX, minY, minZ), new CwDouble3D(maxX, maxY, maxZ));
		} // op_Multiply

		/// <summary>
		/// Multiplies the input box boundaries (front lower left corner and back upper right corner) uniformly in
		/// X-, Y- and Z-direction using the scale factor <i>p_scale</i> and returns the
		/// resulting box.
		/// </summary>
		/// <param name="p_a">
		/// Original box boundaries.
		/// </param>
		/// <param name="p_scale">
		/// Scale factor (must be greater than zero, otherwise an empty box
		/// is returned).
		/// </param>
		/// <returns>
		/// Resulting scaled box.
		/// </returns>
		public static CwBox3D operator *(CwBox3D p_a, double p_scale)
		{
			// Zero or negative scale returns a default box at the origin, which is empty because
			// Min equals Max.
			if (p_scale <= 0.0)
				return new CwBox3D();
			else if (p_scale == 1.0)
				return p_a;

			// Corners scale about the origin, so the box moves unless it contains the origin.
			// Example: (1,1,1)-(2,2,2) scaled by 3 becomes (3,3,3)-(6,6,6).
			double minX = p_a.Min.X*p_scale;
			double minY = p_a.Min.Y*p_scale;
			double minZ = p_a.Min.Z*p_scale;

			double maxX = p_a.Max.X*p_scale;
			double maxY = p_a.Max.Y*p_scale;
			double maxZ = p_a.Max.Z*p_scale;

			return new CwBox3D(new CwDouble3D(minX, minY, minZ), new CwDouble3D(maxX, maxY, maxZ));
		} // op_multiply
		#endregion

		#region Public Properties
		/// <summary>
		/// The center point of the box.
		/// </summary>
		public CwDouble3D Center
		{
			get
			{
				return new CwDouble3D((Min.X + Max.X)/2.0, (Min.Y + Max.Y)/2.0, (Min.Z + Max.Z)/2.0);
			} // get
		} // Center

		/// <summary>
		/// The size of the box.
		/// </summary>
		/// <remarks>
		/// For empty boxes, the size (0,0,0) is returned.
		/// </remarks>
		public CwDouble3D Size
		{
			get
			{
				// No clamping is done: an inverted box gives negative components here.
				return new CwDouble3D(Max.X - Min.X, Max.Y - Min.Y, Max.Z - Min.Z);
			} // get
		} // Size

		/// <summary>
		/// The length of the diagonal of the box.
		/// </summary>
		/// <remarks>
		/// For empty boxes, zero is returned. Essentially equal to <i>Size.Length</i>.
		/// </remarks>
		public double Diagonal
		{
			get
			{
				return Size.Length;
			} // get
		} // Diagonal

		/// <summary>
		/// <b>true</b>, for empty boxes (with equal mimimum and maximum coordinates), otherwise
		/// <b>false</b>.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// A box with Min equal to Max is a single point and counts as empty.
				if (Min.Equals(Max)) // for empty boxes
					return true;
				else if ((Min.X > Max.X) // all other cases of invalid boxes
				         || (Min.Y > Max.Y)
				         || (Min.Z > Max.Z))
					return true;

				return false;
			} // get
		} // IsEmpty
		#endregion

		#region Public methods
		/// <summary>
		/// <b>true</b>, if the point <i>p_point</i> is contained by this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_point">
		/// Point to check.
		/// </param>
		public bool Contains(CwDouble3D p_point)
		{
			// The indexer maps 0 to X, 1 to Y and every other index to Z, so the loop must stay
			// within 0 to 2.
			for (int i = 0; i < 3; i++)   // STEP: loop over all dimensions
			{
				// Bounds are inclusive: a point lying on a face is contained.
				if (p_point[i] < Min[i])   // STEP: if "outside" the range -> point is not contained in box
					return false;

				if (p_point[i] > Max[i])   // STEP: if "outside" the range -> point is not contained in box
					return false;
			} // for i

			return true;
		} // Contains

		/// <summary>
		/// <b>true</b>, if the box <i>p_box</i> is contained by this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_box">
		/// Box to check.
		/// </param>
		public bool Contains(CwBox3D p_box)
		{
			for (int i = 0; i < 3; i++)   // STEP: loop over all dimensions
			{
				if (Min[i] > p_box.Min[i])   // STEP: minimum dimension cannot be bigger
					return false;

				if (Max[i] < p_box.Max[i])   // STEP: maximum dimension cannot be smaller
					return false;
			} // for i

			return true;
		} // Contains

		/// <summary>
		/// <b>true</b>, if the box <i>p_box</i> intersects with this box, otherwise
		/// <b>false</b>.
		/// </summary>
		/// <param name="p_box">
		/// Box to check.
		/// </param>
		public bool IsIntersecting(CwBox3D p_box)
		{
			for (int i = 0; i < 3; i++) // STEP: loop over all dimensions
			{
				// Boxes that only touch on a face, edge or corner are reported as intersecting.
				if (p_box.Min[i] > Max[i]) // STEP: intersection not possible
					return false;

				if (Min[i] > p_box.Max[i]) // STEP: intersection not possible
					return false;
			} // for i

			return true;
		} // IsIntersecting
		#endregion
	} // CwBox3D



	/// <summary>
	/// Defines a point in 2D floating point space
	/// </summary>
    [Guid("7bb70609-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwDouble2D : ICloneable, IEquatable<CwDouble2D>, IComparable, IComparable<CwDouble2D>
	{
		#region Constructor
		/// <summary>
		/// Constructs a vector from the coordinates given by the parameters p_x and p_y.
		/// </summary>
		/// <param name="p_x">The x-coordinate of the vector.</param>
		/// <param name="p_y">The y-coordinate of the vector.</param>
		public CwDouble2D(double p_x, double p_y)
		{
			X = p_x;
			Y = p_y;
		}
		#endregion

		#region Read-only properties
		/// <summary>
		/// X-coordinate.
		/// </summary>
		public readonly double X;
		/// <summary>
		/// Y-coordinate.
		/// </summary>
		public readonly double Y;
		#endregion

		#region static ops
		/// <summary>
		/// Returns a vector in the direction of the x-axis, and with length 1.
		/// </summary>
		public static CwDouble2D XAxis = new CwDouble2D(1, 0);
		/// <summary>
		/// Returns a vector in the direction of the y-axis, and with length 1.
		/// </summary>
		public static CwDouble2D YAxis = new CwDouble2D(0, 1);
		/// <summary>
		/// Returns a zero length vector: pointing nowhere.
		/// </summary>
		public static CwDouble2D Zero = new CwDouble2D(0, 0);
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a new vector with length 1 in the same direction as the current vector.
		/// </summary>
		/// <returns>unit direction vector</returns>
		public CwDouble2D UnitVector()
		{
			// Find the length
			double length = Length;

			// A zero vector has no direction and is returned unchanged instead of dividing by
			// zero.
			if (length > 0)
				return new CwDouble2D(X/length, Y/length);
			else
				return this;
		} // UnitVector

		/// <summary>
		/// Returns the dot product produced by multiplying the current vector with the vector
		/// p_other.
		/// </summary>
		/// <param name="p_other">The vector with which to get the dot product.</param>
		/// <returns>Dot product of the two vectors.</returns>
		public double Dot(CwDouble2D p_other)
		{
			return p_other.X*X + p_other.Y*Y;
		} // Dot

		/// <summary>
		/// Returns the cross product produced by multiplying the vector p_other with the 
		/// current vector. 
		/// </summary>
		/// <param name="p_other">The vector with which to get the cross product.</param>
		/// <returns>The cross product of the two vectors.</returns>
		public double Cross(CwDouble2D p_other)
		{
			// This is the Z component of the 3D cross product; its sign tells whether p_other
			// turns counterclockwise from this vector. Example: (1,0) cross (0,1) is 1.
			return X*p_other.Y - Y*p_other.X;
		} // Cross

		/// <summary>
		/// Returns the x, or y component of the vector depending on which index is given. 
		/// </summary>
		/// <param name="p_index">The component of the vector to return.</param>
		/// <returns>X if p_index is 0, Y otherwise.</returns>
		public double this[int p_index]
		{
			get
			{
				// Any index other than 0, including negative or out-of-range ones, returns Y
				// without throwing.
				return p_index == 0 ? this.X : Y;
			}
		}

		#endregion

		#region Read-only properties

		/// <summary>
		/// Returns the length of the vector.
		/// </summary>
		public double Length
		{
			get
			{
				return Math.Sqrt(LengthSquared);
			}
		} // Length

		/// <summary>
		/// Returns the squared length.
		/// </summary>
		public double LengthSquared
		{
			get
			{
				return X*X + Y*Y;
			}
		} // LengthSquared

		/// <summary>
		/// Returns True if the vector has zero length.
		/// </summary>
		public bool IsZeroLength
		{
			get
			{
				return X == 0 && Y == 0;
			}
		}
		#endregion

		#region Overrided object methods

		/// <summary>
		/// Overrided ToString.
		/// </summary>
		/// <returns>string representation of a CwDouble2D object</returns>
		public override string ToString()
		{
			// G8 keeps at most eight significant digits, so the text loses precision and does not
			// round-trip to the same double.
			return string.Format("{0:G8},{1:G8}", X, Y);
		}

		/// <summary>
		/// Overrided GetHashCode.
		/// </summary>
		/// <returns>Hash value of the current vector</returns>
		public override int GetHashCode()
		{
			// XOR makes (a,b) and (b,a) hash alike, and any vector with X equal to Y hashes to 0.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		/// <summary>
		/// Overrided equals. If one were to overload ==, then one would have to implement an
		/// Equals member.
		/// </summary>
		/// <param name="p_obj">Object to compare this vector with.</param>
		/// <returns>true if the paramater object is a CwDouble2D and is equal to the vector, false otherwise.</returns>
		public override bool Equals(Object p_obj)
		{
			if (p_obj is CwDouble2D)
				return this == (CwDouble2D)p_obj;
			else
				return false;
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Copys the vector.
		/// </summary>
		/// <returns>A copy of the current vector.</returns>
		public object Clone()
		{
			return new CwDouble2D(X, Y);
		}
		#endregion

		#region IEquatable<CwDouble2D> Members
		/// <summary>
		/// Checks if the vector p_other is equal to the current vector.
		/// </summary>
		/// <param name="p_other">Vector to compare this vector to.</param>
		/// <returns>true if the vectors are equal, false otherwise.</returns>
		public bool Equals(CwDouble2D p_other)
		{
			return this == p_other;
		} // Equals
        #endregion

        #region Comparison operators
        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="p_a">
        /// The CwDouble2D object to compare against.
        /// </param>
        /// <param name="p_b">
        /// The CwDouble2D object to compare against.
        /// </param>
        /// <returns>
        /// true if the two vectors are equal, false otherwise.
        /// </returns>
        public static bool operator==(CwDouble2D p_a, CwDouble2D p_b)
        {
            // Exact floating-point comparison with no tolerance; NaN coordinates never compare
            // equal, even to themselves.
            return p_a.X == p_b.X && p_a.Y == p_b.Y;
        } // operator==

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(CwDouble2D p_a, CwDouble2D p_b)
        {
            return !(p_a == p_b);
        } // operator!=
        #endregion

        #region IComparable Members
        /// <summary>Compares this object with another object.</summary>
        /// <param name="p_obj">The object to compare this object to</param>
        /// <remarks>The method compares X, then Y</remarks>
        public int CompareTo(object p_obj)
        {
            // Any other type, including null, throws instead of ordering.
            if (p_obj is CwDouble2D)
				return Compare(this, (CwDouble2D)p_obj);
			else
				throw new ArgumentException();
        }

		/// <summary>Comparison</summary>
		/// <remarks>Comparison by compares X, then Y</remarks>
		/// <param name="p_a">a point</param>
		/// <param name="p_b">another point</param>
		public static int Compare(CwDouble2D p_a, CwDouble2D p_b)
		{
			// Lexicographic order: Y decides only on an exact X tie. NaN coordinates fall through
			// every test and compare as equal.
			if (p_a.X < p_b.X)
				return -1;
			else if (p_a.X > p_b.X)
				return 1;
			else if (p_a.Y < p_b.Y)
				return -1;
			else if (p_a.Y > p_b.Y)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// Evaluates to <b>true</b> if p_a is less than p_b
		/// </summary>
		/// <param name="p_a">a coord</param>
		/// <param name="p_b">other coord</param>
		public static bool operator <(CwDouble2D p_a, CwDouble2D p_b)
		{
			// Compare returns exactly -1, 0 or 1, so testing for -1 is enough.
			return (Compare(p_a, p_b) == -1);
		}

		/// <summary>
		/// Evaluates to <b>true</b> if p_a is greater than p_b
		/// </summary>
		/// <param name="p_a">a coord</param>
		/// <param name="p_b">other coord</param>
		public static bool operator >(CwDouble2D p_a, CwDouble2D p_b)
		{
			return (Compare(p_a, p_b) == 1);
		}
        #endregion

        #region IComparable<CwDouble2D> Members
        /// <summary>Compares this object with another object.</summary>
        /// <param name="p_other">other</param>
        public int CompareTo(CwDouble2D p_other)
        {
            return Compare(this, p_other);
        }
        #endregion
	} // CwDouble2D



	/// <summary>
	/// Defines a point in 3D floating point space
	/// </summary>
    [Guid("7bb7060d-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwDouble3D : ICloneable, IEquatable<CwDouble3D>, IComparable, IComparable<CwDouble3D>
    {
        #region Constructor
        /// <summary>
        /// Constructs a vector from a point in space given by the coordinates p_x, p_y, and p_z
        /// </summary>
        /// <param name="p_x">The x-coordinate of the vector.</param>
        /// <param name="p_y">The y-coordinate of the vector.</param>
        /// <param name="p_z">The z-coordinate of the vector in the point.</param>
        public CwDouble3D(double p_x, double p_y, double p_z)
        {
            X = p_x;
            Y = p_y;
            Z = p_z;
        }
        #endregion

        #region Read-only properties
        /// <summary>
        /// X-coordinate.
        /// </summary>
        public readonly double X;
        /// <summary>
        /// Y-coordinate.
        /// </summary>
        public readonly double Y;
        /// <summary>
        /// Z-coordinate.
        /// </summary>
        public readonly double Z;
        #endregion

        #region static ops
        /// <summary>
        /// Returns a vector in the direction of the x-axis, and with length 1.
        /// </summary>
        public static CwDouble3D XAxis = new CwDouble3D(1, 0, 0);
        /// <summary>
        /// Returns a vector in the direction of the y-axis, and with length 1.
        /// </summary>
        public static CwDouble3D YAxis = new CwDouble3D(0, 1, 0);
        /// <summary>
        /// Returns a vector in the direction of the z-axis, and with length 1.
        /// </summary>
        public static CwDouble3D ZAxis = new CwDouble3D(0, 0, 1);
        /// <summary>
        /// Returns a zero length vector: pointing nowhere.
        /// </summary>
        public static CwDouble3D Zero = new CwDouble3D(0, 0, 0);
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a new vector with length 1 in the same direction as the current vector.
        /// </summary>
        /// <returns>unit direction vector</returns>
        public CwDouble3D UnitVector()
        {
            // Find the length.
            double length = Length;

            // A zero vector has no direction and is returned unchanged instead of dividing by
            // zero.
            if (length > 0)
                return new CwDouble3D(X / length, Y / length, Z / length);
            else
                return this;
        } // UnitVector

        /// <summary>
        /// Returns the dot product produced by multiplying the current vector with the vector
        /// p_other.
        /// </summary>
        /// <param name="p_other">The vector with which to get the dot product.</param>
        /// <returns>Dot product of the two vectors.</returns>
        public double Dot(CwDouble3D p_other)
        {
            return p_other.X * X + p_other.Y * Y + p_other.Z * Z;
        } // Dot

        /// <summary>
        /// Returns the cross product produced by multiplying the vector p_other with the 
        /// current vector. 
        /// </summary>
        /// <param name="p_other">The vector with which to get the cross product.</param>
        /// <returns>The cross product of the two vectors.</returns>
        public CwDouble3D Cross(CwDouble3D p_other)
        {
            // Right-handed cross product. Example: XAxis cross YAxis gives ZAxis.
            return new CwDouble3D((Y * p_other.Z) - (Z * p_other.Y),
                                    (Z * p_other.X) - (X * p_other.Z),
                                    (X * p_other.Y) - (Y * p_other.X));
        } // Cross

        /// <summary>
        /// Returns the x, y or z component of the vector depending on which index is given. 
        /// </summary>
        /// <param name="p_index">The component of the vector to return.</param>
        /// <returns>X if p_index is 0, Y if p_index is 1, Z otherwise.</returns>
        public double this[int p_index]
        {
            get
            {
                // Any index other than 0 or 1, including negative or out-of-range ones, returns Z
                // without throwing.
                switch (p_index)
                {
                    case 0:
						return this.X;
					case 1:
						return Y;
					default:
						return Z;
                } // switch
            } // get
        }

        #endregion

        #region Read-only properties

        /// <summary>
        /// Returns the length of the vector.
        /// </summary>
        public double Length
        {
            get
            {
                return Math.Sqrt(LengthSquared);
            }
        } // Length

        /// <summary>
        /// Returns the squared length.
        /// </summary>
        public double LengthSquared
        {
            get
            {
                return X * X + Y * Y + Z * Z;
            }
        } // LengthSquared

        /// <summary>
        /// Returns True if the vector has zero length.
        /// </summary>
        public bool IsZeroLength
        {
            get
            {
                return X == 0.0 && Y == 0.0 && Z == 0.0;
            }
        }
        #endregion

        #region Overrided object methods

        /// <summary>
        /// Overrided ToString.
        /// </summary>
        /// <returns>string representation of a CwDouble3D object</returns>
        public override string ToString()
        {
            // G8 keeps at most eight significant digits, so the text does not round-trip to the
            // same double.
            return string.Format("{0:G8},{1:G8},{2:G8}", X, Y, Z);
        }

        /// <summary>
        /// Overrided GetHashCode.
        /// </summary>
        /// <returns>Hash value of the current vector</returns>
        public override int GetHashCode()
        {
            // XOR makes permuted coordinates hash alike, and (a,a,0) hashes to 0.
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        } // GetHashCode

        /// <summary>
        /// Overrided equals. If one were to overload ==, then one would have to implement an
        /// Equals member.
        /// </summary>
        /// <param name="p_obj">Object to compare this vector with.</param>
        /// <returns>true if the paramater object is a CwDouble3D and is equal to the vector, false otherwise.</returns>
        public override bool Equals(Object p_obj)
        {
            if (p_obj is CwDouble3D)
                return this == (CwDouble3D)p_obj;
            else
                return false;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copys the vector.
        /// </summary>
        /// <returns>A copy of the current vector.</returns>
        public object Clone()
        {
            return new CwDouble3D(X, Y, Z);
        }
        #endregion

        #region IEquatable<CwDouble3D> Members
        /// <summary>
        /// Checks if the vector p_other is equal to the current vector.
        /// </summary>
        /// <param name="p_other">Vector to compare this vector to.</param>
        /// <returns>true if the vectors are equal, false otherwise.</returns>
        public bool Equals(CwDouble3D p_other)
        {
            return this == p_other;
        } // Equals
        #endregion

        #region Comparison operators
        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="p_a">
        /// The CwDouble3D object to compare against.
        /// </param>
        /// <param name="p_b">
        /// The CwDouble3D object to compare against.
        /// </param>
        /// <returns>
        /// true if the two vectors are equal, false otherwise.
        /// </returns>
        public static bool operator ==(CwDouble3D p_a, CwDouble3D p_b)
        {
            // Exact floating-point comparison with no tolerance; NaN coordinates never compare
            // equal.
            return p_a.X == p_b.X && p_a.Y == p_b.Y && p_a.Z == p_b.Z;
        } // operator==

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(CwDouble3D p_a, CwDouble3D p_b)
        {
            return !(p_a == p_b);
        } // operator!=
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compares this object with another object.
        /// </summary>
        /// <param name="p_obj">The object to compare this object to</param>
        /// <remarks>Compares by comparing X, then Y then Z</remarks>
        public int CompareTo(object p_obj)
        {
            if (p_obj is CwDouble3D)
                return Compare(this, (CwDouble3D)p_obj);
            else
                throw new ArgumentException();
        }

        /// <summary>Comparison</summary>
        /// <remarks>Comparison by compares X, then Y then Z</remarks>
        /// <param name="p_a">a point</param>
        /// <param name="p_b">another point</param>
        public static int Compare(CwDouble3D p_a, CwDouble3D p_b)
        {
			// Lexicographic order: X first, then Y, then Z, each used only on an exact tie of the
			// ones before.
			if (p_a.X < p_b.X)
				return -1;
			else if (p_a.X > p_b.X)
				return 1;
			else if (p_a.Y < p_b.Y)
				return -1;
			else if (p_a.Y > p_b.Y)
				return 1;
			else if (p_a.Z < p_b.Z)
				return -1;
			else if (p_a.Z > p_b.Z)
				return 1;
			else
				return 0;
		} // Compare

		/// <summary>
		/// Evaluates to <b>true</b> if p_a is less than p_b
		/// </summary>
		/// <param name="p_a">a coord</param>
		/// <param name="p_b">other coord</param>
		public static bool operator <(CwDouble3D p_a, CwDouble3D p_b)
		{
			return (Compare(p_a, p_b) == -1);
		} // op_LessThan

		/// <summary>
		/// Evaluates to <b>true</b> if p_a is greater than p_b
		/// </summary>
		/// <param name="p_a">a coord</param>
		/// <param name="p_b">other coord</param>
		public static bool operator >(CwDouble3D p_a, CwDouble3D p_b)
		{
			return (Compare(p_a, p_b) == 1);
		} // op_GreaterThan
        #endregion

        #region IComparable<CwDouble3D> Members
        /// <summary>Compares this object with another object.</summary>
        /// <param name="p_other">other</param>
        public int CompareTo(CwDouble3D p_other)
        {
            return Compare(this, p_other);
        }
        #endregion

		#region Unary ....
		/// <summary>
		/// Multiplies the input value <i>vec</i> by the scale factor
		/// <i>scale</i> and returns the resulting vector.
		/// </summary>
		/// <param name="scale">Scale factor.</param>
		/// <param name="vec">Vector to be scaled.</param>
		/// <returns>Scaled vector.</returns>
		public static CwDouble3D operator*(double scale, CwDouble3D vec)
		{
			return new CwDouble3D(scale*vec.X, scale*vec.Y, scale*vec.Z);
		} // op_Multiply

		/// <summary>
		/// Returns the negative of the vector <i>vec</i>. In other words, a
		/// vector pointing in the opposite direction (\"minus\' x,'minus\' y,'minus\' z).
		/// </summary>
		/// <param name="vec">Input vector.</param>
		/// <returns>Negated vector.</returns>
		public static CwDouble3D operator-(CwDouble3D vec)
		{
			return new CwDouble3D(-vec.X, -vec.Y, -vec.Z);
		} // op_UnaryNegation
		#endregion

		#region Vector-Vector operators
		/// <summary>
		/// Adds <i> b </i> to <i> a </i> and returns the resultant vector.
		/// </summary>
		/// <param name="a">Vector to add.</param>
		/// <param name="b">The vector to add <i> a </i> to.</param>
		public static CwDouble3D operator+(CwDouble3D a, CwDouble3D b)
		{
			return new CwDouble3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		} // op_Addition

		/// <summary>
		/// Subtracts <i> b </i> from <i> a </i> and returns the resultant vector.
		/// </summary>
		/// <param name="a">The vector subtract <i> b </i> from.</param>
		/// <param name="b">The vector to subtract from <i> a </i>.</param>
		public static CwDouble3D operator-(CwDouble3D a, CwDouble3D b)
		{
			return new CwDouble3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		} // op_Subtraction
		#endregion
	} // CwDouble3D



	/// <summary>
	/// Defines the grid dimension
	/// </summary>
    [Guid("7bb70611-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwGridDimension
	{
		#region Constructors
		/// <summary>
		/// Constructs a CwGridDimension with the dimension <i>p_rows</i>,
		/// <i>p_columns</i> given by the parameters.
		/// </summary>
		/// <param name="p_rows">The rows dimension of the grid.</param>
		/// <param name="p_columns">the columns dimension of the grid.</param>
		public CwGridDimension(int p_rows, int p_columns)
		{
			Rows = p_rows;
			Columns = p_columns;
		}
        #endregion

        #region Read-only properties
        /// <summary>
        /// Grid rows dimension.
        /// </summary>
        public readonly int Rows;
        /// <summary>
        /// Grid columns dimension.
        /// </summary>
        public readonly int Columns;
        #endregion
    } // CwGridDimension



	/// <summary>
	/// Defines a point in 2D integer space
	/// </summary>
    [Guid("7bb70615-7017-318f-e297-557e6b3b577a")]
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwInt2D
	{
		#region Constructors
		/// <summary>
		/// Constructs an integer 2D object with the values <i>p_x</i>,
		/// <i>p_y</i> given by the parameters.
		/// </summary>
		/// <param name="p_x">The x-value of the 2D integer object.</param>
		/// <param name="p_y">The y-value of the 2D integer object.</param>
		public CwInt2D(int p_x, int p_y)
		{
			X = p_x;
			Y = p_y;
		}
        #endregion

        #region Read-only properties
        /// <summary>
        /// X value.
        /// </summary>
        public readonly int X;
        /// <summary>
        /// Y value.
        /// </summary>
        public readonly int Y;
        #endregion
    } // CwInt2D
} // SelviZa.CloudWorx.Interface
