using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Automatically Generated Class
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GNSSPppMeasurementInfoMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSPppMeasurementInfo : DomainObject, IGNSSPppMeasurementInfo, IMetadataProvider, IEquatable<IGNSSPppMeasurementInfo>, IEquatable<GNSSPppMeasurementInfo>
    {
        /// <summary>
        /// Defines the equality of instances with value semantics.
        /// </summary>
        private static EqualsBuilder<GNSSPppMeasurementInfo> EqualsBuilder { get; }
        /// <summary>
        /// Defines the hash code computation of instances with value semantics.
        /// </summary>
        private static HashCodeBuilder<GNSSPppMeasurementInfo> HashCodeBuilder { get; }

        /// <summary>
        /// Default constructor to allow creation of serialized instances.
        /// </summary>
        public GNSSPppMeasurementInfo()
        {
            antennaCarrierOffset = Double.NaN;
            antennaHeight = Double.NaN;
            antennaHeightOffset = Double.NaN;
        }

        /// <summary>
        /// Copy constructor to create a mutable instance from a another one.
        /// </summary>
        /// <para>The copy is always mutable regardless of the frozen state of other.</para>
        /// <param name="other">The value to copy.</param>
        public GNSSPppMeasurementInfo(GNSSPppMeasurementInfo other)
        {
            antennaCarrierOffset = Double.NaN;
            antennaHeight = Double.NaN;
            antennaHeightOffset = Double.NaN;
            CloneFrom(other);
        }

        #region private fields

        [DataMember(Name = "gis")]
        private String gNSSInstrumentSetup = default!;

        [DataMember(Name = "so")]
        private GPSTime startOfOccupation = default!;

        [DataMember(Name = "ot")]
        private TimeSpan occupationTime = default!;

        [DataMember(Name = "ok")]
        private OccupationKind occupationKind = default!;

        [DataMember(Name = "om")]
        private OccupationMode occupationMode = default!;

        [DataMember(Name = "co")]
        private Double antennaCarrierOffset = default!;

        [DataMember(Name = "ah")]
        private Double antennaHeight = default!;

        [DataMember(Name = "aho")]
        private Double antennaHeightOffset = default!;

        [DataMember(Name = "ahk")]
        private AntennaHeightKind antennaHeightKind = default!;

        [DataMember(Name = "su")]
        private SatelliteSystem systemUsed = default!;

        [DataMember(Name = "suf")]
        private SatelliteSystem systemUsedToFix = default!;

        [DataMember(Name = "DOP")]
        private IGNSSDOP dOP = default!;

        [DataMember(Name = "gpssvi")]
        private IGNSSSvInfo gpsSvInfo = default!;

        [DataMember(Name = "glosvi")]
        private IGNSSSvInfo glonassSvInfo = default!;

        [DataMember(Name = "galsvi")]
        private IGNSSSvInfo galileoSvInfo = default!;

        [DataMember(Name = "beisvi")]
        private IGNSSSvInfo beidouSvInfo = default!;

        [DataMember(Name = "qzsvi")]
        private IGNSSSvInfo qzssSvInfo = default!;

        [DataMember(Name = "AI")]
        private IGNSSAntennaInfo antennaInfo = default!;

        [DataMember(Name = "II")]
        private IGNSSInstrumentInfo instrumentInfo = default!;

        [DataMember(Name = "tc")]
        private Boolean isTiltCompensated = default!;

        [DataMember(Name = "atti")]
        private IGNSSAttitudeInfo attitudeInfo = default!;

        [DataMember(Name = "V")]
        private IGNSSVelocity velocity = default!;

        #endregion

        #region public properties
        /// <summary>
        /// A string meaningful to the receiver related to the satellite observations.
        /// </summary>
        public String GNSSInstrumentSetup
        {
            get => gNSSInstrumentSetup;
            set
            {
                ThrowIfReadOnly();
                gNSSInstrumentSetup = value;
            }
        }

        /// <summary>
        /// The time at which the PPP solution value started.
        /// </summary>
        public GPSTime StartOfOccupation
        {
            get => startOfOccupation;
            set
            {
                ThrowIfReadOnly();
                startOfOccupation = value;
            }
        }

        /// <summary>
        /// The duration of the occupation.
        /// </summary>
        public TimeSpan OccupationTime
        {
            get => occupationTime;
            set
            {
                ThrowIfReadOnly();
                occupationTime = value;
            }
        }

        /// <summary>
        /// The kind of the occupation, such as stop-and-go or kinematic.
        /// </summary>
        public OccupationKind OccupationKind
        {
            get => occupationKind;
            set
            {
                ThrowIfReadOnly();
                occupationKind = value;
            }
        }

        /// <summary>
        /// The mode of the occupation, such as dynamic or static.
        /// </summary>
        public OccupationMode OccupationMode
        {
            get => occupationMode;
            set
            {
                ThrowIfReadOnly();
                occupationMode = value;
            }
        }

        /// <summary>
        /// The carrier phase offset of the physical measurement center of the antenna.
        /// </summary>
        public Double AntennaCarrierOffset
        {
            get => antennaCarrierOffset;
            set
            {
                ThrowIfReadOnly();
                antennaCarrierOffset = value;
            }
        }

        /// <summary>
        /// Computes the vertical height of the center of the antenna at the measurement mark.
        /// </summary>
        public Double AntennaHeight
        {
            get => antennaHeight;
            set
            {
                ThrowIfReadOnly();
                antennaHeight = value;
            }
        }

        /// <summary>
        /// The offset applied to the antenna height.
        /// </summary>
        public Double AntennaHeightOffset
        {
            get => antennaHeightOffset;
            set
            {
                ThrowIfReadOnly();
                antennaHeightOffset = value;
            }
        }

        /// <summary>
        /// The kind of antenna height, such as vertical or slant.
        /// </summary>
        public AntennaHeightKind AntennaHeightKind
        {
            get => antennaHeightKind;
            set
            {
                ThrowIfReadOnly();
                antennaHeightKind = value;
            }
        }

        /// <summary>
        /// The satellite system used for the observations.
        /// </summary>
        public SatelliteSystem SystemUsed
        {
            get => systemUsed;
            set
            {
                ThrowIfReadOnly();
                systemUsed = value;
            }
        }

        /// <summary>
        /// (informative) The satellite system truly used to fix the measurements and compute the position.
        /// </summary>
        public SatelliteSystem SystemUsedToFix
        {
            get => systemUsedToFix;
            set
            {
                ThrowIfReadOnly();
                systemUsedToFix = value;
            }
        }

        /// <summary>
        /// DOP data for the PPP solution.
        /// </summary>
        public IGNSSDOP DOP
        {
            get => dOP;
            set
            {
                ThrowIfReadOnly();
                dOP = value;
            }
        }

        /// <summary>
        /// Information of the GPS satellites.
        /// </summary>
        public IGNSSSvInfo GpsSvInfo
        {
            get => gpsSvInfo;
            set
            {
                ThrowIfReadOnly();
                gpsSvInfo = value;
            }
        }

        /// <summary>
        /// Information of the GLONASS satellites.
        /// </summary>
        public IGNSSSvInfo GlonassSvInfo
        {
            get => glonassSvInfo;
            set
            {
                ThrowIfReadOnly();
                glonassSvInfo = value;
            }
        }

        /// <summary>
        /// Information of the Galileo satellites.
        /// </summary>
        public IGNSSSvInfo GalileoSvInfo
        {
            get => galileoSvInfo;
            set
            {
                ThrowIfReadOnly();
                galileoSvInfo = value;
            }
        }

        /// <summary>
        /// Information of the BeiDou satellites.
        /// </summary>
        public IGNSSSvInfo BeidouSvInfo
        {
            get => beidouSvInfo;
            set
            {
                ThrowIfReadOnly();
                beidouSvInfo = value;
            }
        }

        /// <summary>
        /// Information of the QZSS satellites.
        /// </summary>
        public IGNSSSvInfo QzssSvInfo
        {
            get => qzssSvInfo;
            set
            {
                ThrowIfReadOnly();
                qzssSvInfo = value;
            }
        }

        /// <summary>
        /// The antenna configuration of the GNSS receiver the PPP engine used to fix the solution.
        /// </summary>
        public IGNSSAntennaInfo AntennaInfo
        {
            get => antennaInfo;
            set
            {
                ThrowIfReadOnly();
                antennaInfo = value;
            }
        }

        /// <summary>
        /// The instrument that provided the observations.
        /// </summary>
        public IGNSSInstrumentInfo InstrumentInfo
        {
            get => instrumentInfo;
            set
            {
                ThrowIfReadOnly();
                instrumentInfo = value;
            }
        }

        /// <summary>
        /// If the antenna height was computed using the tilt compensation instead of the two-poles mode.
        /// </summary>
        public Boolean IsTiltCompensated
        {
            get => isTiltCompensated;
            set
            {
                ThrowIfReadOnly();
                isTiltCompensated = value;
            }
        }

        /// <summary>
        /// The attitude related information provided by the GNSS receiver.
        /// </summary>
        public IGNSSAttitudeInfo AttitudeInfo
        {
            get => attitudeInfo;
            set
            {
                ThrowIfReadOnly();
                attitudeInfo = value;
            }
        }

        /// <summary>
        /// PPP results of the velocity estimates.
        /// </summary>
        public IGNSSVelocity Velocity
        {
            get => velocity;
            set
            {
                ThrowIfReadOnly();
                velocity = value;
            }
        }

        #endregion

        #region object value semantics

        /// <inheritdoc/>
        public Boolean Equals(GNSSPppMeasurementInfo other)
        {
            if (other is null || GetType() != other.GetType()) return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj) { return this.Equals(obj as GNSSPppMeasurementInfo); }

        /// <inheritdoc/>
        public Boolean Equals(IGNSSPppMeasurementInfo other)
        {
            return GNSSPppMeasurementInfoMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        /// <summary>
        /// Converts into an immutable version of this instance.
        /// </summary>
        /// <remarks>
        ///     <para>Freezing an instance also freezes any properties and objects it may reference.</para>
        ///     <para>A constant instance is immutable.</para>
        /// </remarks>
        /// <returns>An immutable instance of the provided object.</returns>
        public GNSSPppMeasurementInfo AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Converts into a constant version of this instance.
        /// </summary>
        /// <remarks>
        ///     <para>Freezing a value type instance also freezes any references it may contain.</para>
        ///     <para>A constant instance is immutable.</para>
        ///     <para>A constant can be used as a default argument value and expressed using a literal value.</para>
        /// </remarks>
        /// <returns>A constant value of the provided object.</returns>
        public GNSSPppMeasurementInfo AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a new instance from this type which is mutable.
        /// </summary>
        /// <returns>A mutable instance with the same property values as the provided instance.</returns>
        public GNSSPppMeasurementInfo CreateWritableClone() { return new GNSSPppMeasurementInfo(this); }

        static GNSSPppMeasurementInfo()
        {
            HashCodeBuilder = new HashCodeBuilder<GNSSPppMeasurementInfo>()
                .Include(obj => obj.GNSSInstrumentSetup)
                .Include(obj => obj.StartOfOccupation)
                .Include(obj => obj.OccupationTime)
                .Include(obj => obj.OccupationKind)
                .Include(obj => obj.OccupationMode)
                .Include(obj => obj.AntennaCarrierOffset)
                .Include(obj => obj.AntennaHeight)
                .Include(obj => obj.AntennaHeightOffset)
                .Include(obj => obj.AntennaHeightKind)
                .Include(obj => obj.SystemUsed)
                .Include(obj => obj.SystemUsedToFix)
                .Include(obj => obj.AntennaInfo)
                .Include(obj => obj.InstrumentInfo)
                .Include(obj => obj.IsTiltCompensated)
                .Compile();

            EqualsBuilder = new EqualsBuilder<GNSSPppMeasurementInfo>()
                .Include(obj => obj.GNSSInstrumentSetup)
                .Include(obj => obj.StartOfOccupation)
                .Include(obj => obj.OccupationTime)
                .Include(obj => obj.OccupationKind)
                .Include(obj => obj.OccupationMode)
                .Include(obj => obj.AntennaCarrierOffset)
                .Include(obj => obj.AntennaHeight)
                .Include(obj => obj.AntennaHeightOffset)
                .Include(obj => obj.AntennaHeightKind)
                .Include(obj => obj.SystemUsed)
                .Include(obj => obj.SystemUsedToFix)
                .Include(obj => obj.AntennaInfo)
                .Include(obj => obj.InstrumentInfo)
                .Include(obj => obj.IsTiltCompensated)
                .Compile();
        }
    }
}
