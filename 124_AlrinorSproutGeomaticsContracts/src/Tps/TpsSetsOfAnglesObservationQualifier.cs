namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
    using System;

    /// <summary>
    /// Represents a result of a sets of angles check for one setup.
    /// </summary>
	[Serializable]
	public struct TPSSetsOfAnglesObservationQualifier
    {
        /// <summary>
        /// Backing fields keep their own names, which differ from the public properties: this one
        /// backs IsFaceOneHzResidualFlagged. All fields default to false, so a default-constructed
        /// struct reports nothing flagged and IsValid false.
        /// </summary>
        private bool isFaceNormalResidualFlagged;

        private bool isFaceOneVResidualFlagged;

        private bool isFaceOneSlDistResidualFlagged;

        /// <summary>
        /// Backs IsFaceTwoHzResidualFlagged.
        /// </summary>
        private bool isFaceReversedResidualFlagged;

        private bool isFaceTwoVResidualFlagged;

        private bool isFaceTwoSlDistResidualFlagged;

        /// <summary>
        /// Backs IsHzFaceDifferenceFlagged.
        /// </summary>
        private bool isFaceDifferenceFlagged;

        /// <summary>
        /// Backs IsSlDistFaceDifferenceFlagged even though the field name says face one.
        /// </summary>
        private bool isFaceOneSlDistDifferenceFlagged;

        /// <summary>
        /// Backs IsVFaceDifferenceFlagged even though the field name says face one.
        /// </summary>
        private bool isFaceOneVDifferenceFlagged;

        /// <summary>
        /// IsValid is stored independently of the flags; nothing here derives it from them, so a
        /// qualifier can be valid with flags set or invalid with none set.
        /// </summary>
        private bool isValid;

		/// <summary>
        /// Gets or sets a value indicating whether faceNormal residual is flagged.
        /// </summary>
        public bool IsFaceOneHzResidualFlagged
        {
            get
            {
                return this.isFaceNormalResidualFlagged;
            }

            set
            {
                this.isFaceNormalResidualFlagged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether faceOne SlDist residual is flagged.
        /// </summary>
        public bool IsFaceOneSlDistResidualFlagged
        {
            get
            {
                return this.isFaceOneSlDistResidualFlagged;
            }

            set
            {
                this.isFaceOneSlDistResidualFlagged = value;
            }
        }

		/// <summary>
        /// Gets or sets a value indicating whether faceOne V residual is flagged.
        /// </summary>
        public bool IsFaceOneVResidualFlagged
        {
            get
            {
                return this.isFaceOneVResidualFlagged;
            }

            set
            {
                this.isFaceOneVResidualFlagged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether faceReversed residual is flagged.
        /// </summary>
        public bool IsFaceTwoHzResidualFlagged
        {
            get
            {
                return this.isFaceReversedResidualFlagged;
            }

            set
            {
                this.isFaceReversedResidualFlagged = value;
            }
        }

		/// <summary>
        /// Gets or sets a value indicating whether faceTwo SlDist residual is flagged.
        /// </summary>
        public bool IsFaceTwoSlDistResidualFlagged
        {
            get
            {
                return this.isFaceTwoSlDistResidualFlagged;
            }

            set
            {
                this.isFaceTwoSlDistResidualFlagged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether faceTwo V residual is flagged.
        /// </summary>
        public bool IsFaceTwoVResidualFlagged
        {
            get
            {
                return this.isFaceTwoVResidualFlagged;
            }

            set
            {
                this.isFaceTwoVResidualFlagged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether face difference is flagged.
        /// </summary>
        public bool IsHzFaceDifferenceFlagged
        {
            get
            {
                return this.isFaceDifferenceFlagged;
            }

            set
            {
                this.isFaceDifferenceFlagged = value;
            }
        }

		/// <summary>
        /// Gets or sets a value indicating whether SlDist face difference is flagged.
        /// </summary>
        public bool IsSlDistFaceDifferenceFlagged
        {
            get
            {
                return this.isFaceOneSlDistDifferenceFlagged;
            }

            set
            {
                this.isFaceOneSlDistDifferenceFlagged = value;
            }
        }

		/// <summary>
        /// Gets or sets a value indicating whether V face difference is flagged.
        /// </summary>
        public bool IsVFaceDifferenceFlagged
        {
            get
            {
                return this.isFaceOneVDifferenceFlagged;
            }

            set
            {
                this.isFaceOneVDifferenceFlagged = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this qualifier result is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }

            set
            {
                this.isValid = value;
            }
        }

		/// <summary>
        /// Defines an equals operator overload for the class SetsOfAnglesQualifier.
        /// </summary>
        /// <param name="first">First operant.</param>
        /// <param name="second">Second operant.</param>
        /// <returns>Returns <c>true</c> if both operants are equal otherwise <c>false</c>.</returns>
        public static bool operator ==(
            TPSSetsOfAnglesObservationQualifier first, TPSSetsOfAnglesObservationQualifier second)
        {
            // Passing a struct to Equals(object) boxes it; both operators route through that one
            // comparison so == and Equals can never disagree.
            return first.Equals(second);
        }

        /// <summary>
        /// Defines an unequals operator overload for the class SetsOfAnglesQualifier.
        /// </summary>
        /// <param name="first">First operant.</param>
        /// <param name="second">Second operant.</param>
        /// <returns>Returns <c>true</c> if both operants are not equal otherwise <c>false</c>.</returns>
        public static bool operator !=(
            TPSSetsOfAnglesObservationQualifier first, TPSSetsOfAnglesObservationQualifier second)
        {
            // Defined as the exact negation of == so the pair stays consistent when fields are
            // added to Equals.
            return !first.Equals(second);
        }

        /// <summary>
        /// Checks the current instance and obj for equality. The method overrides the
        /// System.ValueType.Equals method.
        /// </summary>
        /// <param name="obj">Object with is compared with instance.</param>
        /// <returns>Result of equality check.</returns>
        public override bool Equals(object obj)
        {
            // Rejects null and any other type, including a boxed value of a different struct with
            // the same fields.
            if (!(obj is TPSSetsOfAnglesObservationQualifier))
            {
                return false;
            }

            TPSSetsOfAnglesObservationQualifier second =
                (TPSSetsOfAnglesObservationQualifier)obj;

            // Compares through the public properties, so every one of the ten stored values takes
            // part; a field added later must be added here and in GetHashCode, or equal-looking
            // values will compare unequal or hash apart.
            if (this.IsFaceOneHzResidualFlagged != second.IsFaceOneHzResidualFlagged)
            {
                return false;
            }

            if (this.IsFaceOneVResidualFlagged != second.IsFaceOneVResidualFlagged)
            {
                return false;
            }

            if (this.IsFaceOneSlDistResidualFlagged
                != second.IsFaceOneSlDistResidualFlagged)
            {
                return false;
            }

            if (this.IsFaceTwoHzResidualFlagged != second.IsFaceTwoHzResidualFlagged)
            {
                return false;
            }

            if (this.IsFaceTwoVResidualFlagged != second.IsFaceTwoVResidualFlagged)
            {
                return false;
            }

            if (this.IsFaceTwoSlDistResidualFlagged
                != second.IsFaceTwoSlDistResidualFlagged)
            {
                return false;
            }

            if (this.IsHzFaceDifferenceFlagged != second.IsHzFaceDifferenceFlagged)
            {
                return false;
            }

            if (this.IsVFaceDifferenceFlagged != second.IsVFaceDifferenceFlagged)
            {
                return false;
            }

            if (this.IsSlDistFaceDifferenceFlagged
                != second.IsSlDistFaceDifferenceFlagged)
            {
                return false;
            }

            // IsValid counts for equality, so two results with identical flags but different
            // validity are not equal.
            if (this.IsValid != second.IsValid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the hashcode of the class.
        /// </summary>
        /// <returns>Int value representing the hashcode.</returns>
        public override int GetHashCode()
        {
            // Multiplying by 29 overflows int after a few steps; unchecked makes the wrap-around
            // defined even in a build with overflow checking on.
            unchecked
            {
                // Seed 17 and multiplier 29 fold the fields in order, so swapping two differing
                // flags changes the hash. Example with only the first flag true, since bool true
                // hashes to 1 and false to 0: 17 * 29 + 1 = 494, then each later false step
                // multiplies by 29.
                int code = 17;
                // Order differs from Equals, which is harmless: equal values hash the same
                // whatever the order, as long as the same ten values are covered.
                code = (code * 29) + this.IsHzFaceDifferenceFlagged.GetHashCode();
                code = (code * 29) + this.IsVFaceDifferenceFlagged.GetHashCode();
                code = (code * 29) + this.IsSlDistFaceDifferenceFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceOneHzResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceOneVResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceOneSlDistResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceTwoHzResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceTwoVResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsFaceTwoSlDistResidualFlagged.GetHashCode();
                code = (code * 29) + this.IsValid.GetHashCode();

                return code;
            }
        }
    }
}
