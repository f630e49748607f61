using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    [MetadataType(typeof(AdjustmentErrorMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed partial class AdjustmentError : DomainObject, IAdjustmentError, IMetadataProvider, IEquatable<IAdjustmentError>, IEquatable<AdjustmentError>
    {
        /// <summary>
        /// The <see cref="EqualsBuilder{T}"/> used by the <see cref="Equals(AdjustmentError)"/> method for this type.
        /// </summary>
        private static readonly EqualsBuilder<AdjustmentError> EqualsBuilder;

        /// <summary>
        /// The <see cref="HashCodeBuilder{T}"/> used by the <see cref="GetHashCode"/> method for this type.
        /// </summary>
        private static readonly HashCodeBuilder<AdjustmentError> HashCodeBuilder;

        /// <summary>
        /// Creates the builders used by the equality and hash code methods of this type.
        /// </summary>
        static AdjustmentError()
        {
            // create the builders that will be cached for this type to use in the Equals and GetHashCode methods
            EqualsBuilder =
                new EqualsBuilder<AdjustmentError>()
                .Include(adjustmentError => adjustmentError.AdjustmentErrorKind)
                .Include(adjustmentError => adjustmentError.AdjustmentErrorReason)
                .Include(adjustmentError => adjustmentError.NumberOfCoordinateObservations)
                .Include(adjustmentError => adjustmentError.NumberOfNotComputedParameters)
                .Include(adjustmentError => adjustmentError.Stations)
                .Compile();

            HashCodeBuilder =
                new HashCodeBuilder<AdjustmentError>()
                .Include(adjustmentError => adjustmentError.AdjustmentErrorKind)
                .Include(adjustmentError => adjustmentError.AdjustmentErrorReason)
                .Include(adjustmentError => adjustmentError.NumberOfCoordinateObservations)
                .Include(adjustmentError => adjustmentError.NumberOfNotComputedParameters)
                .Include(adjustmentError => adjustmentError.Stations)
                .Compile();
        }

        /// <summary>
        /// Creates a new, writable instance of this type.
        /// </summary>
        public AdjustmentError()
        {
        }

        

        /// <summary>
        /// Gets or sets the AdjustmentErrorKind.
        /// </summary>
        [DataMember(Name = "aek")]
        private AdjustmentErrorKind adjustmentErrorKind;

        public AdjustmentErrorKind AdjustmentErrorKind
        {
            get
            {
                return this.adjustmentErrorKind;
            }

            set
            {
                ThrowIfReadOnly();
                this.adjustmentErrorKind = value;
            }
        }

        /// <summary>
        /// Gets or sets the AdjustmentErrorReason.
        /// </summary>
        [DataMember(Name = "aer")]
        private AdjustmentErrorReason adjustmentErrorReason;

        public AdjustmentErrorReason AdjustmentErrorReason
        {
            get
            {
                return this.adjustmentErrorReason;
            }

            set
            {
                ThrowIfReadOnly();
                this.adjustmentErrorReason = value;
            }
        }

        /// <summary>
        /// Gets or sets the NumberOfCoordinateObservations.
        /// </summary>
        [DataMember(Name = "noco")]
        private Nullable<int> numberOfCoordinateObservations;

        public Nullable<int> NumberOfCoordinateObservations
        {
            get
            {
                return this.numberOfCoordinateObservations;
            }

            set
            {
                ThrowIfReadOnly();
                this.numberOfCoordinateObservations = value;
            }
        }

        /// <summary>
        /// Gets or sets the NumberOfNotComputedParameters.
        /// </summary>
        [DataMember(Name = "noncp")]
        private Nullable<int> numberOfNotComputedParameters;

        public Nullable<int> NumberOfNotComputedParameters
        {
            get
            {
                return this.numberOfNotComputedParameters;
            }

            set
            {
                ThrowIfReadOnly();
                this.numberOfNotComputedParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the Stations.
        /// </summary>
        [DataMember(Name = "st")]
        private List<ITechnicalPoint> stations;

        public List<ITechnicalPoint> Stations
        {
            get
            {
                return this.stations;
            }

            set
            {
                ThrowIfReadOnly();
                this.stations = value;
            }
        }

        #region Equality and hash code operators

        /// <summary>
        /// Compares this instance with another instance to determine equality.
        /// </summary>
        /// <param name="other">The other instance to compare to.</param>
        /// <returns><tt>true</tt> if all values are equal, else <tt>false</tt>.</returns>
        public bool Equals(AdjustmentError other)
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as AdjustmentError);
        }

        /// <inheritdoc />
        public bool Equals(IAdjustmentError other)
        {
            return AdjustmentErrorMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        #endregion

    

        /// <summary>
        /// Returns a read-only object of the all values of this object as the same object type.
        ///  <para>
        /// The object on which this method is called is actually switched to a read-only state.
        /// Consecutive calls return the same instance as this object.
        /// </para>
        /// </summary>
        /// <returns>This instance as a read-only object.</returns>
        public AdjustmentError AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a read-only constant object of this instance and its children.
        /// <para>
        /// The object on which this method is called is actually switched to a read-only state.
        /// Consecutive calls return the same instance as this object.
        /// </para>
        /// </summary>
        /// <returns>This instance as a read-only object.</returns>
        public AdjustmentError AsConstant()
        {
            MakeConstant();
            return this;
        }

        public AdjustmentError(AdjustmentError other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Returns a writable clone of this instance and its children.
        /// </summary>
        /// <returns>A new writable object of this type.</returns>
        public AdjustmentError CreateWritableClone()
        {
            return new AdjustmentError(this);
        }
    }
}
