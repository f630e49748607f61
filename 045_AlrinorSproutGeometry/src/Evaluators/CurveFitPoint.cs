namespace Alrinor.Sprout.Geometry.Evaluators
{
    using System;
    using Math;

    /// <summary>
    /// A 3D fit point
    /// </summary>
    /// <remarks>
    /// A fit point consists of position, value, in tangent, out tangent, and link.
    /// </remarks>
    public sealed class CurveFitPoint : IEquatable<CurveFitPoint>, IComparable<CurveFitPoint>
    {
        /// <summary>
        /// Continuity type.
        /// </summary>
        private CurveContinuityKind continuity;

        /// <summary>
        /// Position.
        /// </summary>
        private readonly double position;

        /// <summary>
        /// Tangent for continuing at step.
        /// </summary>
        private double tangentIn;

        /// <summary>
        /// Tangent for continuing at start step.
        /// </summary>
        private double tangentOut;

        /// <summary>
        /// Evaluated value.
        /// </summary>
        private double value;

        /// <summary>
        /// Continuity type for accessed by extension classes.
        /// </summary>
        private readonly CurveContinuityKind continuityField;

        /// <summary>
        /// Next fit point.
        /// </summary>
        private CurveFitPoint next;

        /// <summary>
        /// Higher order polynomial coefficients.
        /// </summary>
        private double[] coefficients;

        /// <summary>
        /// Initializes a new instance of the CurveFitPoint class.
        /// </summary>
        /// <param name="position">The input position.</param>
        /// <param name="value">The measured value.</param>
        public CurveFitPoint(double position, double value)
        {
            // Tangents start at 0. Next and Coefficients stay null until a collection or Akima
            // fitting sets them.
            this.position = position;
            this.Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the CurveFitPoint class.
        /// </summary>
        /// <param name="position">The input position.</param>
        /// <param name="value">The measured value.</param>
        /// <param name="tangentIn">Front tangent line.</param>
        /// <param name="tangentOut">Rear tangent line.</param>
        public CurveFitPoint(double position, double value, double tangentIn, double tangentOut)
        {
            this.position = position;
            this.Value = value;
            this.TangentIn = tangentIn;
            this.TangentOut = tangentOut;
        }

        /// <summary>
        /// Initializes a new instance of the CurveFitPoint class.
        /// </summary>
        /// <param name="position">The input position.</param>
        /// <param name="value">The measured value.</param>
        /// <param name="tangentIn">Front tangent line.</param>
        /// <param name="tangentOut">Rear tangent line.</param>
        /// <param name="continuity">Continuity type.</param>
        public CurveFitPoint(double position, double value, double tangentIn, double tangentOut, CurveContinuityKind continuity)
        {
            this.position = position;
            this.Value = value;
            this.TangentIn = tangentIn;
            this.TangentOut = tangentOut;
            this.Continuity = continuity;
        }

        /// <summary>
        /// Gets or sets a value which describes the continuity of the segment.
        /// </summary>
        public CurveContinuityKind Continuity
        {
            get
            {
                return this.continuity;
            }

            set
            {
                this.continuity = value;
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        public double Position
        {
            // Position is fixed at construction because the collection's sort order and Next links
            // depend on it; to move a point, replace it.
            get
            {
                return this.position;
            }
        }

        /// <summary>
        /// Gets or sets the front tangent line.
        /// </summary>
        public double TangentIn
        {
            get
            {
                return this.tangentIn;
            }

            set
            {
                this.tangentIn = value;
            }
        }

        /// <summary>
        /// Gets or sets the rear tangent line.
        /// </summary>
        public double TangentOut
        {
            get
            {
                return this.tangentOut;
            }

            set
            {
                this.tangentOut = value;
            }
        }

        /// <summary>
        /// Gets or sets the evaluation value.
        /// </summary>
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Gets the continuity mode for fast evaluation.
        /// </summary>
        internal CurveContinuityKind ContinuityField
        {
            get
            {
                return this.continuity;
            }
        }

        /// <summary>
        /// Gets or sets the next fit point.
        /// </summary>
        internal CurveFitPoint Next
        {
            get
            {
                // CurveFitPointCollection maintains this link to the following key, and
                // incremental evaluation and Akima fitting walk it.
                return this.next;
            }

            set
            {
                this.next = value;
            }
        }

        /// <summary>
        /// Gets or sets the polynomial coefficients.
        /// </summary>
        internal double[] Coefficients
        {
            get
            {
                // Holds four entries, a cubic in the offset from Position. When non-null, Evaluate
                // uses them instead of the tangents.
                return this.coefficients;
            }

            set
            {
                this.coefficients = value;
            }
        }

        /// <summary>
        /// Compares the specified value.
        /// </summary>
        /// <param name="value1">Value 1.</param>
        /// <param name="value2">Value 2.</param>
        /// <returns>True if the two values are equal.</returns>
        public static bool operator ==(CurveFitPoint value1, CurveFitPoint value2)
        {
            // == and != compare Position only, within 1e-12, while Equals compares every field.
            // Two points at one position with different values are == yet not Equals.
            if ((object)value1 == (object)value2)
            {
                return true;
            }

            if (((object)value1 == null) || ((object)value2 == null))
            {
                return false;
            }

            return value1.CompareTo(value2) == 0;
        }

        /// <summary>
        /// Compares the specified value.
        /// </summary>
        /// <param name="value1">Value 1.</param>
        /// <param name="value2">Value 2.</param>
        /// <returns>True if the first value is greater than the second value.</returns>
        public static bool operator >(CurveFitPoint value1, CurveFitPoint value2)
        {
            // value1 == null goes through the overloaded ==, which checks references first. A null
            // value2 sorts below any point, so p > null is true.
            if (value1 == null)
            {
                throw new ArgumentNullException("value1");
            }

            return value1.CompareTo(value2) > 0;
        }

        /// <summary>
        /// Compares the specified value.
        /// </summary>
        /// <param name="value1">Value 1.</param>
        /// <param name="value2">Value 2.</param>
        /// <returns>True if the two values are NOT equal.</returns>
        public static bool operator !=(CurveFitPoint value1, CurveFitPoint value2)
        {
            return !(value1 == value2);
        }

        /// <summary>
        /// Compares the specified value.
        /// </summary>
        /// <param name="value1">Value 1.</param>
        /// <param name="value2">Value 2.</param>
        /// <returns>True if the first value is less than the second value.</returns>
        public static bool operator <(CurveFitPoint value1, CurveFitPoint value2)
        {
            if (value1 == null)
            {
                throw new ArgumentNullException("value1");
            }

            return value1.CompareTo(value2) < 0;
        }

        /// <summary>
        /// Compares the specified value.
        /// </summary>
        /// <param name="other">The other fit point.</param>
        /// <returns>Returns -1, 0, 1 if less than, equal to or greater than the specified parameter.</returns>
        public int CompareTo(CurveFitPoint other)
        {
            // A null other sorts below every point.
            if (other == null)
            {
                return 1;
            }

            // Positions within 1e-12 count as equal, which the collection's BinarySearch relies on
            // to detect duplicates.
            if (this.Position.AlmostEqual(other.Position, 1e-12))
            {
                return 0;
            }

            return this.Position < other.Position ? -1 : 1;
        }

        /// <summary>
        /// Checks whether this object is equals to the specified object.
        /// </summary>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if two objects are identical.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CurveFitPoint);
        }

        /// <summary>
        /// Checks whether this object is equals to the specified object.
        /// </summary>
        /// <param name="other">The other fit point.</param>
        /// <returns>True if two objects are identical.</returns>
        public bool Equals(CurveFitPoint other)
        {
            // The overloaded == answers null by reference before comparing positions.
            if (other == null)
            {
                return false;
            }

            if ((object)this == (object)other)
            {
                return true;
            }

            // Every compared field uses the 1e-12 tolerance; Coefficients and Next take no part in
            // equality.
            return other.Position.AlmostEqual(this.Position, 1e-12) && other.Value.AlmostEqual(this.Value, 1e-12) && other.TangentIn.AlmostEqual(this.TangentIn, 1e-12) && other.TangentOut.AlmostEqual(this.TangentOut, 1e-12) && other.ContinuityField == this.ContinuityField;
        }

        /// <summary>
        /// Gets hash code.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Each field is hashed after rounding to GeometryPrecision.HashCodeDecimalPlaces. The
            // distinct multipliers keep equal values in different fields, such as equal in and out
            // tangents, from cancelling under XOR.
            return this.Position.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ (17 * this.Value.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)) ^ (23 * this.TangentIn.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)) ^ (31 * this.TangentOut.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)) ^ (37 * this.ContinuityField.GetHashCode());
        }
    }
}
