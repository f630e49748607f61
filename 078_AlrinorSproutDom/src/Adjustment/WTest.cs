using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment {
    /// <summary>
    /// W-Test.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(WTestMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class WTest : DomainObject, IWTest, IMetadataProvider, IEquatable<IWTest>, IEquatable<WTest> {
        private static EqualsBuilder<WTest> EqualsBuilder;
        private static HashCodeBuilder<WTest> HashCodeBuilder;
        [DataMember(Name = "wtv")]
        private double wTestValue;
        [DataMember(Name = "wtf")]
        private double wTestFactor;
        [DataMember(Name = "wtee")]
        private double wTestEstimatedError;
        [DataMember(Name = "mdb")]
        private double mDB;
        [DataMember(Name = "rv")]
        private double redundancyValue;
        [DataMember(Name = "bnr")]
        private double bNR;

        /// <summary>
        /// Initializes a new instance of the <see cref="WTest"/> class.
        /// </summary>
        public WTest() {
            this.wTestValue = double.NaN;
            this.wTestFactor = double.NaN;
            this.wTestEstimatedError = double.NaN;
            this.mDB = double.NaN;
            this.redundancyValue = double.NaN;
            this.bNR = double.NaN;
        }
        public WTest(WTest other) {
            this.wTestValue = double.NaN;
            this.wTestFactor = double.NaN;
            this.wTestEstimatedError = double.NaN;
            this.mDB = double.NaN;
            this.redundancyValue = double.NaN;
            this.bNR = double.NaN;
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets WTestValue.
        /// </summary>
        /// <value>WTestValue</value>
        public double WTestValue {
            get {
                return this.wTestValue;
            }

            set {
                this.ThrowIfReadOnly();
                this.wTestValue = value;
            }
        }

        /// <summary>
        /// Gets or sets WTestFactor.
        /// </summary>
        /// <value>WTestFactor</value>
        public double WTestFactor {
            get {
                return this.wTestFactor;
            }

            set {
                this.ThrowIfReadOnly();
                this.wTestFactor = value;
            }
        }

        /// <summary>
        /// Gets or sets WTestEstimatedError.
        /// </summary>
        /// <value>WTestEstimatedError</value>
        public double WTestEstimatedError {
            get {
                return this.wTestEstimatedError;
            }

            set {
                this.ThrowIfReadOnly();
                this.wTestEstimatedError = value;
            }
        }

        /// <summary>
        /// Gets or sets MDB.
        /// </summary>
        /// <value>MDB</value>
        public double MDB {
            get {
                return this.mDB;
            }

            set {
                this.ThrowIfReadOnly();
                this.mDB = value;
            }
        }

        /// <summary>
        /// Gets or sets RedundancyValue.
        /// </summary>
        /// <value>RedundancyValue</value>
        public double RedundancyValue {
            get {
                return this.redundancyValue;
            }

            set {
                this.ThrowIfReadOnly();
                this.redundancyValue = value;
            }
        }

        /// <summary>
        /// Gets or sets BNR.
        /// </summary>
        /// <value>BNR</value>
        public double BNR {
            get {
                return this.bNR;
            }

            set {
                this.ThrowIfReadOnly();
                this.bNR = value;
            }
        }

        static WTest() {
            EqualsBuilder = new EqualsBuilder<WTest>()
                .Include(x => x.WTestValue)
                .Include(x => x.WTestFactor)
                .Include(x => x.WTestEstimatedError)
                .Include(x => x.MDB)
                .Include(x => x.RedundancyValue)
                .Include(x => x.BNR)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<WTest>()
                .Include(x => x.WTestValue)
                .Include(x => x.WTestFactor)
                .Include(x => x.WTestEstimatedError)
                .Include(x => x.MDB)
                .Include(x => x.RedundancyValue)
                .Include(x => x.BNR)
                .Compile();
        }

        public bool Equals(WTest other) {
            if (!ReferenceEquals(other, null) && other.GetType() == this.GetType()) {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as WTest);
        }

        public bool Equals(IWTest other) {
            return WTestMetadata.AreEqual(this, other);
        }

        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Configures the instance to be read-only.
        /// </summary>
        /// <returns>The read-only instance.</returns>
        public WTest AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Configures the instance with constant values.
        /// Constant implies read-only.
        /// </summary>
        /// <returns>The read-only instance with constant values.</returns>
        public WTest AsConstant() {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a clone of the current read-only instance that is writable.
        /// </summary>
        /// <returns>The writable clone.</returns>
        public WTest CreateWritableClone() {
            return new WTest(this);
        }
    }
}
