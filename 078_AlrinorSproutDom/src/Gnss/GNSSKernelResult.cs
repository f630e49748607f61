using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// NOTE : GENERATED AUTOMATICALLY: DO NOT CHANGE MANUALLY!
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSKernelResultMetadata))]
    public sealed class GNSSKernelResult : DomainObject, IGNSSKernelResult, IMetadataProvider, IEquatable<IGNSSKernelResult>, IEquatable<GNSSKernelResult>
    {
        [NonSerialized]
        private IList<IGNSSProcessingError> generalErrors;
        /// <summary>
        /// Gets the general errors.
        /// </summary>
        /// <value>
        /// The general errors.
        /// </value>
        public IList<IGNSSProcessingError> GeneralErrors => generalErrors ?? (generalErrors = Errors?.Where(e => e.Epoch == (GPSTime)null).ToList());

        [NonSerialized]
        private IList<IGNSSProcessingError> timeRelatedErrors;
        /// <summary>
        /// Gets the chronological time related errors.
        /// </summary>
        /// <value>
        /// The time related errors.
        /// </value>
        public IList<IGNSSProcessingError> TimeRelatedErrors => timeRelatedErrors ?? (timeRelatedErrors = Errors?.Where(e => e.Epoch != (GPSTime)null).OrderBy(e => e.Epoch).ToList());

        #region Generated Code

        private static EqualsBuilder<GNSSKernelResult> EqualsBuilder;

        private static HashCodeBuilder<GNSSKernelResult> HashCodeBuilder;

        [DataMember(Name = "P")]
        private List<IGNSSPosition> positions;

        [DataMember(Name = "A")]
        private List<IGNSSAntenna> antennas;

        [DataMember(Name = "U")]
        private IGNSSProcessingParameters usedProcessingParameters;

        [DataMember(Name = "KS")]
        private IGNSSKernelStatistic kernelStatistic;

        [DataMember(Name = "AS")]
        private IGNSSAmbiguityStatistic ambiguityStatistic;

        [DataMember(Name = "cs")]
        private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> cycleSlips;

        [DataMember(Name = "ts")]
        private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> trackingStatus;

        [DataMember(Name = "DOP")]
        private List<IGNSSDOP> dOPs;

        [DataMember(Name = "ea")]
        private Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> elevationAzimuth;

        [DataMember(Name = "os")]
        private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> observationStatistic;

        [DataMember(Name = "r")]
        private Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> residuals;

        [DataMember(Name = "E")]
        private List<IGNSSProcessingError> errors;

        [DataMember(Name = "CIM")]
        private List<IGNSSComputedIonoModel> compoutedIonoModels;

        [DataMember(Name = "CIME")]
        private List<IGNSSProcessingError> compoutedIonoModelErrors;

        [DataMember(Name = "SAK")]
        private IGNSSKernelResult staticAsKinematic;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSKernelResult"/> class.
        /// </summary>
        public GNSSKernelResult()
        {
            this.positions = new List<IGNSSPosition>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSKernelResult"/> class.
        /// </summary>
        /// <param name="other">The other instance to clone.</param>
        public GNSSKernelResult(GNSSKernelResult other)
        {
            this.positions = new List<IGNSSPosition>();
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets the list of Positions over time
        /// </summary>
        /// <value>
        /// The positions
        /// </value>
        public List<IGNSSPosition> Positions
        {
            get { return this.positions; }
            private set
            {
                this.ThrowIfReadOnly();
                this.positions = value;
            }
        }

        /// <summary>
        /// Gets the list of Antennas/Receivers involved
        /// </summary>
        /// <value>
        /// The antennas.
        /// </value>
        public List<IGNSSAntenna> Antennas
        {
            get { return this.antennas; }
            set
            {
                this.ThrowIfReadOnly();
                this.antennas = value;
            }
        }

        /// <summary>
        /// Gets the used values for Azimuth, max. Pdop, etc.
        /// </summary>
        /// <value>
        /// The used processing parameters.
        /// </value>
        public IGNSSProcessingParameters UsedProcessingParameters
        {
            get { return this.usedProcessingParameters; }
            set
            {
                ThrowIfReadOnly();
                this.usedProcessingParameters = value;
            }
        }

        /// <summary>
        /// Gets the kernel statistic.
        /// </summary>
        /// <value>
        /// The kernel statistic.
        /// </value>
        public IGNSSKernelStatistic KernelStatistic
        {
            get { return this.kernelStatistic; }
            set
            {
                ThrowIfReadOnly();
                this.kernelStatistic = value;
            }
        }

        /// <summary>
        /// Gets the ambiguity statistic.
        /// </summary>
        /// <value>
        /// The ambiguity statistic.
        /// </value>
        public IGNSSAmbiguityStatistic AmbiguityStatistic
        {
            get { return this.ambiguityStatistic; }
            set
            {
                this.ThrowIfReadOnly();
                this.ambiguityStatistic = value;
            }
        }

        /// <summary>
        /// Gets the cycle slips, where slips contain epoch, SNR and number.
        /// </summary>
        /// <value>
        /// The cycle slips.
        /// </value>
        public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>> CycleSlips
        {
            get { return this.cycleSlips; }
            set
            {
                this.ThrowIfReadOnly();
                this.cycleSlips = value;
            }
        }

        /// <summary>
        /// Gets the tracking status.
        /// </summary>
        /// <value>
        /// The tracking status.
        /// </value>
        public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>> TrackingStatus
        {
            get { return this.trackingStatus; }
            set
            {
                this.ThrowIfReadOnly();
                this.trackingStatus = value;
            }
        }

        /// <summary>
        /// Gets the dilution of precision.
        /// </summary>
        /// <value>
        /// The dilution of precision.
        /// </value>
        public List<IGNSSDOP> DOPs
        {
            get { return this.dOPs; }
            set
            {
                this.ThrowIfReadOnly();
                this.dOPs = value;
            }
        }

        /// <summary>
        /// Gets the elevation and azimuth (for Skyplot).
        /// </summary>
        /// <value>
        /// The elevation azimuth.
        /// </value>
        public Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth
        {
            get { return this.elevationAzimuth; }
            set
            {
                this.ThrowIfReadOnly();
                this.elevationAzimuth = value;
            }
        }

        /// <summary>
        /// Gets the observation statistic.
        /// </summary>
        /// <value>
        /// The observation statistic.
        /// </value>
        public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>> ObservationStatistic
        {
            get { return this.observationStatistic; }
            set
            {
                this.ThrowIfReadOnly();
                this.observationStatistic = value;
            }
        }

        /// <summary>
        /// Gets the residuals. Including measurement arrays for L0-Epochs, Epoch-times and Residuals.
        /// </summary>
        public Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>> Residuals
        {
            get { return this.residuals; }
            set
            {
                this.ThrowIfReadOnly();
                this.residuals = value;
            }
        }

        /// <summary>
        /// Gets the errors. Error code, epoch and a consequence of the Error if appl. to reject Site or PDOP.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public List<IGNSSProcessingError> Errors
        {
            get { return this.errors; }
            set
            {
                this.ThrowIfReadOnly();
                this.errors = value;
            }
        }

        /// <summary>
        /// Gets the computed iono models.
        /// </summary>
        /// <value>
        /// The compouted iono models.
        /// </value>
        public List<IGNSSComputedIonoModel> CompoutedIonoModels
        {
            get { return this.compoutedIonoModels; }
            set
            {
                this.ThrowIfReadOnly();
                this.compoutedIonoModels = value;
            }
        }

        /// <summary>
        /// Gets the compouted iono model errors.
        /// </summary>
        /// <value>
        /// The compouted iono model errors.
        /// </value>
        public List<IGNSSProcessingError> CompoutedIonoModelErrors
        {
            get { return this.compoutedIonoModelErrors; }
            set
            {
                this.ThrowIfReadOnly();
                this.compoutedIonoModelErrors = value;
            }
        }

        /// <summary>
        /// Gets the static as kinematic (results).
        /// </summary>
        /// <value>
        /// The static as kinematic.
        /// </value>
        public IGNSSKernelResult StaticAsKinematic
        {
            get { return this.staticAsKinematic; }
            set
            {
                ThrowIfReadOnly();
                this.staticAsKinematic = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(GNSSKernelResult other)
        {
            if (other == null)
            {
                return false;
            }

            if (other.GetType() != this.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSKernelResult);
        }

        /// <summary>
        /// Checks for equality against another instance.
        /// </summary>
        /// <param name="other">Another instance to compare to. May be null.</param>
        /// <returns>True if the two instances are deemed as equal according to <see cref="GNSSKernelResultMetadata.AreEqual"/>.</returns>
        public bool Equals(IGNSSKernelResult other)
        {
            return GNSSKernelResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Flags this instance as being read only. If this object has child objects, then the children will be made read only as well.
        /// </summary>
        /// <returns>This same object.</returns>
        public GNSSKernelResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Flags this instance as being constant. If this object has child objects, then the children will be made constant as well.
        /// </summary>
        /// <returns>This same object.</returns>
        public GNSSKernelResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable deep copy of this instance.
        /// </summary>
        /// <returns>A writable, cloned instance.</returns>
        public GNSSKernelResult CreateWritableClone()
        {
            return new GNSSKernelResult(this);
        }

        #endregion
    }
}
