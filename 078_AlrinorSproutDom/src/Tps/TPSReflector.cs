namespace Alrinor.Sprout.Dom.Tps {
    using System;
    using Alrinor.Sprout.Dom.Properties;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml.Schema;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using JetBrains.Annotations;

    /// <summary>
    ///     Predefined TPS reflector type.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSReflectorMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]

    public sealed class TPSReflector : Groupable, ITPSReflector, IMetadataProvider, IEquatable<ITPSReflector>, IEquatable<TPSReflector> {
        /// <summary>
        ///     Circular prism. 
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorCircPrism = new TPSReflector(Resources.DefaultReflectorNameCircularPrism, 0).AsReadOnly();

        /// <summary>
        ///     MiniPrism 2".
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorMiniPrism = new TPSReflector(Resources.DefaultReflectorNameMiniPrism2Inch, 0.0175).AsReadOnly();

        /// <summary>
        ///     MiniPrism 0".
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorMini0 = new TPSReflector(Resources.DefaultReflectorNameMiniPrism0Inch, 0).AsReadOnly();

        /// <summary>
        ///     Alrinor reflecting tape.
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorReflTape = new TPSReflector(Resources.DefaultReflectorNameReflectiveTape, 0.0344).AsReadOnly();

        /// <summary>
        ///     360 Degree Prism.
        /// </summary>
        [NotNull]
        public static readonly TPSReflector Alrinor360Prism = new TPSReflector(Resources.DefaultReflectorName360Prism, 0.0231).AsReadOnly();

        /// <summary>
        ///     MiniPrism 360 Degree.
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorMini360 = new TPSReflector(Resources.DefaultReflectorName360Mini, 0.03).AsReadOnly();

        /// <summary>
        ///     Reflectorless. 
        /// </summary>
        [NotNull]
        public static readonly TPSReflector Reflectorless = new TPSReflector(Resources.DefaultReflectorNameReflectorless, 0.0344).AsReadOnly();

        /// <summary>
        ///     Alrinor HDS Target 6" diameter
        /// </summary>
        [NotNull]
        public static readonly TPSReflector AlrinorHDSTarget = new TPSReflector(Resources.DefaultReflectorNameHDSTarget, 0.0344).AsReadOnly();

        /// <summary>
        ///     Maxprism 122mm Diameter
        /// </summary>
        [NotNull]
        public static readonly TPSReflector MPR122 = new TPSReflector(Resources.DefaultReflectorNameMPR122, 0.0281).AsReadOnly();

        /// <summary>
        ///     Default Predfined Reflector
        /// </summary>
        [NotNull]
        public static readonly TPSReflector Default = new TPSReflector(string.Empty, 0.0344).AsReadOnly();

        /// <summary>
        /// The equals builder.
        /// </summary>
        private static EqualsBuilder<TPSReflector> EqualsBuilder = new EqualsBuilder<TPSReflector>()
            .Include(reflector => reflector.Name)
            .Include(reflector => reflector.Constant)
            .Compile();

        /// <summary>
        /// The hash code builder.
        /// </summary>
        private static HashCodeBuilder<TPSReflector> HashCodeBuilder = new HashCodeBuilder<TPSReflector>()
            .Include(reflector => reflector.Name)
            .Include(reflector => reflector.Constant)
            .Compile();

        /// <summary>
        ///     The name.
        /// </summary>
        [DataMember(Name = "n")]
        private string name;

        /// <summary>
        ///     The prism constant.
        /// </summary>
        [DataMember(Name = "c")]
        private double constant;

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReflector"/> class.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        /// <param name="constant">
        ///     The constant.
        /// </param>
        public TPSReflector(string name, double constant) {
            this.constant = double.NaN;
            this.name = name;
            this.constant = constant;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReflector"/> class.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        /// <param name="constant">
        ///     The constant.
        /// </param>
        /// <param name="dataSource">
        ///     The data source.
        /// </param>
        public TPSReflector(string name, double constant, IDataSource dataSource) : this(name, constant) {
            if (dataSource == null) {
                throw new ArgumentNullException("dataSource");
            }

            this.DataSource = dataSource;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReflector"/> class.
        /// </summary>
        public TPSReflector() {
            this.constant = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReflector"/> class.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        public TPSReflector(TPSReflector other) {
            this.constant = double.NaN;
            this.CloneFrom(other);
        }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        [NotNull]
        public string Name {
            get {
                return this.name;
            }

            set {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.name = value;
            }
        }

        /// <summary>
        ///     Gets or sets the Prism constant.
        /// </summary>
        public double Constant {
            get {
                return this.constant;
            }

            set {
                this.ThrowIfReadOnly();
                this.constant = value;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        public bool Equals(TPSReflector other) {
            return base.Equals((Groupable)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj) {
            return this.Equals(obj as TPSReflector);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        public bool Equals(ITPSReflector other) {
            return TPSReflectorMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// The hash code.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only. Changes to the data will no longer be allowed.
        /// </summary>
        /// <returns>
        /// This instance.
        /// </returns>
        public TPSReflector AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance a constant which cannot be changed.
        /// </summary>
        /// <returns>
        /// This instance.
        /// </returns>
        public TPSReflector AsConstant() {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone.
        /// </summary>
        /// <returns>
        /// A writable clone.
        /// </returns>
        public TPSReflector CreateWritableClone() {
            return new TPSReflector(this);
        }
    }
}
