namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// GNSSAntennaImportOptions.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAntennaImportOptionsMetadata))]
    public sealed class GNSSAntennaImportOptions : DomainObject, IGNSSAntennaImportOptions, IEquatable<IGNSSAntennaImportOptions>, IEquatable<GNSSAntennaImportOptions>
    {
        #region Fields
        private static EqualsBuilder<GNSSAntennaImportOptions> EqualsBuilder;
        private static HashCodeBuilder<GNSSAntennaImportOptions> HashCodeBuilder;

        #region Instance Fields
        [DataMember(Name = "oaca")]
        private bool overrideAntennaCalibrationAgency;

        [DataMember(Name = "agc")]
        private string agency;
        #endregion
        #endregion

        #region Constructors
        static GNSSAntennaImportOptions()
        {
            EqualsBuilder = new EqualsBuilder<GNSSAntennaImportOptions>()
              .Include(e => e.OverrideAntennaCalibrationAgency)
              .Include(e => e.Agency)
              .Compile();

            HashCodeBuilder = new HashCodeBuilder<GNSSAntennaImportOptions>()
              .Include(e => e.OverrideAntennaCalibrationAgency)
              .Include(e => e.Agency)
              .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaImportOptions" /> class.
        /// </summary>
        public GNSSAntennaImportOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaImportOptions" /> class as a copy of another instance.
        /// </summary>
        /// <param name="other">The instance to copy</param>
        public GNSSAntennaImportOptions(GNSSAntennaImportOptions other)
        {
            this.CloneFrom(other);
        }
        #endregion

        #region Public Properties
        /// <inheritdoc/>
        public bool OverrideAntennaCalibrationAgency
        {
            get => this.overrideAntennaCalibrationAgency;
            set
            {
                this.ThrowIfReadOnly();
                this.overrideAntennaCalibrationAgency = value;
            }
        }

        /// <inheritdoc/>
        public string Agency
        {
            get => this.agency;
            set
            {
                this.ThrowIfReadOnly();
                this.agency = value;
            }
        }
        #endregion

        #region Public Methods
        /// <inheritdoc/>
        public bool Equals(GNSSAntennaImportOptions other) => other != null && this.GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        /// <inheritdoc/>
        public override bool Equals(object obj) => this.Equals(obj as GNSSAntennaImportOptions);
        /// <inheritdoc/>
        public bool Equals(IGNSSAntennaImportOptions other) => GNSSAntennaImportOptionsMetadata.AreEqual(this, other);
        /// <inheritdoc/>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        /// <inheritdoc />
        public GNSSAntennaImportOptions AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }
        /// <inheritdoc />
        public GNSSAntennaImportOptions AsConstant()
        {
            this.MakeConstant();

            return this;
        }
        /// <inheritdoc />
        public GNSSAntennaImportOptions CreateWritableClone() => new GNSSAntennaImportOptions(this);
        #endregion
    }
}
