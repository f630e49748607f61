using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

using NLog;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom {
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]   
    [Serializable]
    [MetadataType(typeof(QualityMetadata))]
    public sealed partial class Quality : DomainObject, IQuality, IEnumerable<double>, IMetadataProvider, IEquatable<IQuality>, IEquatable<Quality> {
        private static readonly EqualsBuilder<Quality> EqualsBuilder =
            new EqualsBuilder<Quality>()
                .Include(src => src.MeanError)
                .Include(src => src.Q11)
                .Include(src => src.Q12)
                .Include(src => src.Q13)
                .Include(src => src.Q22)
                .Include(src => src.Q23)
                .Include(src => src.Q33)
            .Compile();

        private static readonly HashCodeBuilder<Quality> HashCodeBuilder =
            new HashCodeBuilder<Quality>()
                .Include(src => src.MeanError)
                .Include(src => src.Q11)
                .Include(src => src.Q12)
                .Include(src => src.Q13)
                .Include(src => src.Q22)
                .Include(src => src.Q23)
                .Include(src => src.Q33)
            .Compile();

        /// <summary>
        /// Initializes a new Quality with default properties.
        /// </summary>
        public Quality() {
            this.meanError = 1;
            this.q11 = double.NaN;
            this.q12 = double.NaN;
            this.q13 = double.NaN;
            this.q22 = double.NaN;
            this.q23 = double.NaN;
            this.q33 = double.NaN;
        }

        #region Cloning
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">The data to clone as a new instance.</param>
        public Quality(Quality other) {
            this.meanError = 1;
            this.q11 = double.NaN;
            this.q12 = double.NaN;
            this.q13 = double.NaN;
            this.q22 = double.NaN;
            this.q23 = double.NaN;
            this.q33 = double.NaN;
            this.CloneFrom(other);
        }
        #endregion
        #region Domain Property Accessors

        [DataMember(Name = "m0")]
        private double meanError;

        /// <summary>
        /// Gets or sets the meanError.
        /// </summary>
        /// <value>The meanError.</value>
        public double MeanError {
            get {
                return meanError;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                meanError = value;
            }
        }

        private double q11;

        /// <summary>
        /// Gets or sets the q11.
        /// </summary>
        /// <value>The q11.</value>
        public double Q11 {
            get {
                return q11;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q11 = value;
            }
        }

        private double q12;

        /// <summary>
        /// Gets or sets the q12.
        /// </summary>
        /// <value>The q12.</value>
        public double Q12 {
            get {
                return q12;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q12 = value;
            }
        }

        private double q13;

        /// <summary>
        /// Gets or sets the q13.
        /// </summary>
        /// <value>The q13.</value>
        public double Q13 {
            get {
                return q13;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q13 = value;
            }
        }

        private double q22;

        /// <summary>
        /// Gets or sets the q22.
        /// </summary>
        /// <value>The q22.</value>
        public double Q22 {
            get {
                return q22;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q22 = value;
            }
        }

        private double q23;

        /// <summary>
        /// Gets or sets the q23.
        /// </summary>
        /// <value>The q23.</value>
        public double Q23 {
            get {
                return q23;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q23 = value;
            }
        }

        private double q33;

        /// <summary>
        /// Gets or sets the q33.
        /// </summary>
        /// <value>The q33.</value>
        public double Q33 {
            get {
                return q33;
            }
            set {
                if (null != (this as DomainObject)) {
                    this.ThrowIfReadOnly();
                }
                q33 = value;
            }
        }
        #endregion

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Quality"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Quality"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Quality"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Quality other) {
            return (null != other) &&
                (other.GetType() == this.GetType()) &&
                EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as Quality);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IQuality"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IQuality"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="IQuality"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IQuality other) {
            return QualityMetadata.AreEqual(this, other);
        }
        #endregion

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #region AsReadOnly, AsConstant, CreateWritableClone

        /// <summary>
        /// Converts this instance into a ReadOnly instance.
        /// </summary>
        /// <returns>This instance.</returns>
        public Quality AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Converts this instance into a Constant instance.
        /// </summary>
        /// <returns>This instance.</returns>
        public Quality AsConstant() {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a Writable clone of this instance.
        /// </summary>
        /// <returns>A Writable clone of this instance.</returns>
        public Quality CreateWritableClone() {
            return new Quality(this);
        }
        #endregion

        /// <summary>
        /// Support convenient element-at-a-time access.
        /// </summary>
        /// <param name="index">Index of the element to access.</param>
        /// <returns>Value at the indexed element</returns>
        /// <exception cref="ArgumentException">Thrown if the index is out of range.</exception>
        public double this[int index] {
            get {
                switch (index) {
                case 0: return this.q11;
                case 1: return this.q12;
                case 2: return this.q13;
                case 3: return this.q22;
                case 4: return this.q23;
                case 5: return this.q33;
                default: throw new ArgumentException("Invalid index [" + index + "}, must be in the range [0..5].");
                }
            }
            set {
                this.ThrowIfReadOnly();
                switch (index) {
                case 0: this.q11 = value; break;
                case 1: this.q12 = value; break;
                case 2: this.q13 = value; break;
                case 3: this.q22 = value; break;
                case 4: this.q23 = value; break;
                case 5: this.q33 = value; break;
                default: throw new ArgumentException("Invalid index [" + index + "}, must be in the range [0..5].");
                }
            }
        }

        #region IEnumerable<double> and IEnumerable
        /// <summary>
        /// Iterate through the elements in a particular order
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator<double> GetEnumerator() {
            yield return q11;
            yield return q12;
            yield return q13;
            yield return q22;
            yield return q23;
            yield return q33;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion
    }
}
