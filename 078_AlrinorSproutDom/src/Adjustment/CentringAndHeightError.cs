using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// <code>CentringAndHeightError</code> is a value object of the domain model.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    [MetadataTypeAttribute(typeof (CentringAndHeightErrorMetadata))]
    public sealed partial class CentringAndHeightError : Alrinor.Sprout.Model.DomainObject, ICentringAndHeightError,
                                                 Alrinor.Sprout.Model.IMetadataProvider,
                                                 System.IEquatable<ICentringAndHeightError>,
                                                 System.IEquatable<CentringAndHeightError>
    {
        /// <summary>
        /// Comparator condition applied to <code>CentringAndHeightError</code> objects.
        /// </summary>
        private static readonly EqualsBuilder<CentringAndHeightError> EqualsBuilder;

        /// <summary>
        /// Hash code builder used to calculate the hash code of <code>CentringAndHeightError</code> objects.
        /// </summary>
        private static readonly HashCodeBuilder<CentringAndHeightError> HashCodeBuilder;

        // Fields
        /// <summary>
        /// Centering error introduced by the manually performed centering.
        /// </summary>
        [DataMember(Name = "tpssce")]
        private double tPSInstrumentSetupCentringError;

        /// <summary>
        /// Height error introduced by the manually performed centering and manual height measurement.
        /// </summary>
        [DataMember(Name = "tpsshe")]
        private double tPSInstrumentSetupHeightError;

        /// <summary>
        /// Centering error introduced by the manually performed centering.
        /// </summary>
        [DataMember(Name = "tpstce")]
        private double tPSTargetCentringError;

        /// <summary>
        /// Height error introduced by the manually performed centering and manual height measurement.
        /// </summary>
        [DataMember(Name = "tpsthe")]
        private double tPSTargetHeightError;

        /// <summary>
        /// Shows if the centering and height errors are used in individual or one way.
        /// </summary>
        [DataMember(Name = "tpscheu")]
        private CentringAndHeightErrorUsage tPSCentringAndHeightErrorUsage;

        /// <summary>
        /// Centering error introduced by the manually performed centering.
        /// </summary>
        [DataMember(Name = "gnssrece")]
        private double gNSSReferenceCentringError;

        /// <summary>
        /// Height error introduced by the manually performed centering and manual height measurement.
        /// </summary>
        [DataMember(Name = "gnssrehe")]
        private double gNSSReferenceHeightError;

        /// <summary>
        /// Centering error introduced by the manually performed centering.
        /// </summary>
        [DataMember(Name = "gnssroce")]
        private double gNSSRoverCentringError;

        /// <summary>
        /// Height error introduced by the manually performed centering and manual height measurement.
        /// </summary>
        [DataMember(Name = "gnssrohe")]
        private double gNSSRoverHeightError;

        /// <summary>
        /// Shows if the centering and height errors are used in individual or one way.
        /// </summary>
        [DataMember(Name = "gnsscheu")]
        private CentringAndHeightErrorUsage gNSSCentringAndHeightErrorUsage;

        // Constructors

        #region [Constructor]

        public CentringAndHeightError ()
        {
            this.tPSCentringAndHeightErrorUsage = CentringAndHeightErrorUsage.Individual;
            this.gNSSCentringAndHeightErrorUsage = CentringAndHeightErrorUsage.Individual;
        }

        #endregion [Constructor]

        // Properties

        #region properties

        /// <summary>
        /// Gets or sets <code>TPSInstrumentSetupCentringError</code>.
        /// </summary>
        public double TPSInstrumentSetupCentringError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.tPSInstrumentSetupCentringError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.tPSInstrumentSetupCentringError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>TPSInstrumentSetupHeightError</code>.
        /// </summary>
        public double TPSInstrumentSetupHeightError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.tPSInstrumentSetupHeightError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.tPSInstrumentSetupHeightError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>TPSTargetCentringError</code>.
        /// </summary>
        public double TPSTargetCentringError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.tPSTargetCentringError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.tPSTargetCentringError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>TPSTargetHeightError</code>.
        /// </summary>
        public double TPSTargetHeightError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.tPSTargetHeightError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.tPSTargetHeightError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>TPSCentringAndHeightErrorUsage</code>.
        /// </summary>
        public CentringAndHeightErrorUsage TPSCentringAndHeightErrorUsage
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.tPSCentringAndHeightErrorUsage;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();
                }

                // Body
                this.tPSCentringAndHeightErrorUsage = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>GNSSReferenceCentringError</code>.
        /// </summary>
        public double GNSSReferenceCentringError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.gNSSReferenceCentringError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.gNSSReferenceCentringError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>GNSSReferenceHeightError</code>.
        /// </summary>
        public double GNSSReferenceHeightError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.gNSSReferenceHeightError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.gNSSReferenceHeightError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>GNSSRoverCentringError</code>.
        /// </summary>
        public double GNSSRoverCentringError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.gNSSRoverCentringError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.gNSSRoverCentringError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>GNSSRoverHeightError</code>.
        /// </summary>
        public double GNSSRoverHeightError
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.gNSSRoverHeightError;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();

                    Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied (value);
                    Alrinor.Sprout.Model.Constraints.IsGreaterEqualConstraint<double>.ThrowIfNotSatisfied (value, 0);
                    Alrinor.Sprout.Model.Constraints.IsLessEqualConstraint<double>.ThrowIfNotSatisfied (value, 1);
                }

                // Body
                this.gNSSRoverHeightError = value;
            }
        }

        /// <summary>
        /// Gets or sets <code>GNSSCentringAndHeightErrorUsage</code>.
        /// </summary>
        public CentringAndHeightErrorUsage GNSSCentringAndHeightErrorUsage
        {
            [System.Diagnostics.DebuggerStepThroughAttribute()]
            get
            {
                return this.gNSSCentringAndHeightErrorUsage;
            }

            [System.Diagnostics.DebuggerStepThroughAttribute()]
            set
            {
                // Constraints
                {
                    this.ThrowIfReadOnly ();
                }

                // Body
                this.gNSSCentringAndHeightErrorUsage = value;
            }
        }

        #endregion

        // Methods

        #region object methods

        /// <summary>
        /// Tests for equality against <paramref name="other"/>.
        /// </summary>
        /// <returns>True if <paramref name="other"/> is equivalent.</returns>
        public bool Equals (CentringAndHeightError other)
        {
            return other != null && other.GetType () == this.GetType () && EqualsBuilder.AreEqual (this, other);
        }

        /// <summary>
        /// Tests for equality against <paramref name="obj"/>.
        /// </summary>
        /// <returns>True if <paramref name="obj"/> is equivalent.</returns>
        public override bool Equals (object obj)
        {
            return this.Equals (obj as CentringAndHeightError);
        }

        /// <summary>
        /// Tests for equality against <paramref name="other"/> as <code>ICentringAndHeightError</code>.
        /// </summary>
        /// <returns>True if <paramref name="other"/> is equivalent.</returns>
        public bool Equals (ICentringAndHeightError other)
        {
            return CentringAndHeightErrorMetadata.AreEqual (this, other);
        }

        /// <summary>
        /// Retrieves the hash code for this value object.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode ()
        {
            return HashCodeBuilder.ComputeHashCode (this, this.GetType ().GetHashCode ());
        }

        #endregion

        #region readonly methods

        /// <summary>
        /// Makes this instance readonly.
        /// </summary>
        public CentringAndHeightError AsReadOnly ()
        {
            this.MakeReadOnly ();
            return this;
        }

        /// <summary>
        /// Marks this object as constant.
        /// </summary>
        public CentringAndHeightError AsConstant ()
        {
            this.MakeConstant ();
            return this;
        }

        public CentringAndHeightError(CentringAndHeightError other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a writable clone of this object.
        /// </summary>
        public CentringAndHeightError CreateWritableClone ()
        {
            return new CentringAndHeightError (this);
        }

        #endregion

        static CentringAndHeightError()
        {
            // Generated Equals
            EqualsBuilder = new EqualsBuilder<CentringAndHeightError>()
                .Include(arg1 => arg1.TPSInstrumentSetupCentringError)
                .Include(arg1 => arg1.TPSInstrumentSetupHeightError)
                .Include(arg1 => arg1.TPSTargetCentringError)
                .Include(arg1 => arg1.TPSTargetHeightError)
                .Include(arg1 => arg1.TPSCentringAndHeightErrorUsage)
                .Include(arg1 => arg1.GNSSReferenceCentringError)
                .Include(arg1 => arg1.GNSSReferenceHeightError)
                .Include(arg1 => arg1.GNSSRoverCentringError)
                .Include(arg1 => arg1.GNSSRoverHeightError)
                .Include(arg1 => arg1.GNSSCentringAndHeightErrorUsage)
                .Compile();

            // Generated HashCode
            HashCodeBuilder = new HashCodeBuilder<CentringAndHeightError>()
                .Include(arg1 => arg1.TPSInstrumentSetupCentringError)
                .Include(arg1 => arg1.TPSInstrumentSetupHeightError)
                .Include(arg1 => arg1.TPSTargetCentringError)
                .Include(arg1 => arg1.TPSTargetHeightError)
                .Include(arg1 => arg1.TPSCentringAndHeightErrorUsage)
                .Include(arg1 => arg1.GNSSReferenceCentringError)
                .Include(arg1 => arg1.GNSSReferenceHeightError)
                .Include(arg1 => arg1.GNSSRoverCentringError)
                .Include(arg1 => arg1.GNSSRoverHeightError)
                .Include(arg1 => arg1.GNSSCentringAndHeightErrorUsage)
                .Compile();
        }
    }
}
