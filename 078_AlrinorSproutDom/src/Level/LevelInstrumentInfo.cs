namespace Alrinor.Sprout.Dom.Level
{
    using System;
    using System.Runtime.Serialization;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model;

    /// <remarks>
    /// sealed to make all members non-virtual for performance reason
    /// </remarks>
    [Serializable]
    [MetadataType(typeof(LevelInstrumentInfoMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelInstrumentInfo : DomainObject, ILevelInstrumentInfo, IMetadataProvider, IEquatable<ILevelInstrumentInfo>, IEquatable<LevelInstrumentInfo>
    {
        [DataMember(Name = "dt")]
        DateTime created;

        [DataMember(Name = "m")]
        String manufacturer;

        [DataMember(Name = "n")]
        String name;

        [DataMember(Name = "t")]
        String type;

        [DataMember(Name = "sn")]
        String serialNumber;

        [DataMember(Name = "fv")]
        VersionInfo firmwareVersion;

        [DataMember(Name = "ce")]
        double collimationError;


        public LevelInstrumentInfo()
        {
            collimationError = Double.NaN;
        }

        public LevelInstrumentInfo(LevelInstrumentInfo other)
        {
            collimationError = Double.NaN;
            CloneFrom(other);
        }

        /// <summary>
        /// Creation date and time of this level instrument record.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return created;
            }
            set
            {
                ThrowIfReadOnly();
                created = value;
            }
        }

        /// <summary>
        /// Manufacturer of the level instrument.
        /// </summary>
        public String Manufacturer
        {
            get
            {
                return manufacturer;
            }
            set
            {
                ThrowIfReadOnly();
                manufacturer = value;
            }
        }

        /// <summary>
        /// Name of the level instrument.
        /// </summary>
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                ThrowIfReadOnly();
                name = value;
            }
        }

        /// <summary>
        /// Type of the level instrument.
        /// </summary>
        public String Type
        {
            get
            {
                return type;
            }
            set
            {
                ThrowIfReadOnly();
                type = value;
            }
        }

        /// <summary>
        /// Serial number of the level instrument.
        /// </summary>
        public String SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                ThrowIfReadOnly();
                serialNumber = value;
            }
        }

        /// <summary>
        /// Firmware version of the level instrument.
        /// </summary>
        public VersionInfo FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
            set
            {
                ThrowIfReadOnly();
                firmwareVersion = value;
            }
        }

        /// <summary>
        /// Collimation error of the level compensator in [rad].
        /// </summary>
        public double CollimationError
        {
            get
            {
                return collimationError;
            }
            set
            {
                ThrowIfReadOnly();
                collimationError = value;
            }
        }

        public bool Equals(LevelInstrumentInfo other)
        {
            if (other != null)
            {
                if (GetType() == other.GetType())
                {
                    return EqualsBuilder.AreEqual(this, other);
                }
            }
            return false;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as LevelInstrumentInfo);
        }

        public bool Equals(ILevelInstrumentInfo other)
        {
            return LevelInstrumentInfoMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public LevelInstrumentInfo AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public LevelInstrumentInfo AsConstant()
        {
            MakeConstant();
            return this;
        }

        public LevelInstrumentInfo CreateWritableClone()
        {
            return new LevelInstrumentInfo(this);
        }

        private static EqualsBuilder<LevelInstrumentInfo> EqualsBuilder = new EqualsBuilder<LevelInstrumentInfo>()
            .Include(x => x.Created)
            .Include(x => x.Manufacturer)
            .Include(x => x.Name)
            .Include(x => x.Type)
            .Include(x => x.SerialNumber)
            .Include(x => x.FirmwareVersion)
            .Include(x => x.CollimationError)
            .Compile();
        private static HashCodeBuilder<LevelInstrumentInfo> HashCodeBuilder = new HashCodeBuilder<LevelInstrumentInfo>()
            .Include(x => x.Created)
            .Include(x => x.Manufacturer)
            .Include(x => x.Name)
            .Include(x => x.Type)
            .Include(x => x.SerialNumber)
            .Include(x => x.FirmwareVersion)
            .Include(x => x.CollimationError)
            .Compile();
    }
}
