using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// This class defines a point than can be measured with a TPS or has already been measured and now the
    /// TPS should be setup or has been setup using the measurement. Examples of this include a free-station
    /// setup, where the duty is known and the TPS can be setup using this information.
    /// It is also possible to record the measurements for future use.
    /// </summary>
    [Serializable, MetadataType(typeof(TPSSetupObservationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetupObservation : DomainObject, ITPSSetupObservation, IMetadataProvider, IEquatable<ITPSSetupObservation>, IEquatable<TPSSetupObservation>
    {
        private static EqualsBuilder<TPSSetupObservation> EqualsBuilder;

        private static HashCodeBuilder<TPSSetupObservation> HashCodeBuilder;

        static TPSSetupObservation()
        {
            EqualsBuilder =
                new EqualsBuilder<TPSSetupObservation>()
                    .Include(x => x.DeltaAzimuth)
                    .Include(x => x.DeltaSlopeDistance)
                    .Include(x => x.DeltaHorizontalDistance)
                    .Include(x => x.DeltaEasting)
                    .Include(x => x.DeltaNorthing)
                    .Include(x => x.DeltaHeight)
                    .Include(x => x.FreeStationTargetUsage)
                    .Include(x => x.TargetPosition)
                    .Include(x => x.TargetSource)
                    .Include(x => x.Measurement)
                    .Compile();

            HashCodeBuilder =
                new HashCodeBuilder<TPSSetupObservation>()
                    .Include(x => x.FreeStationTargetUsage)
                    .Include(x => x.TargetPosition)
                    .Include(x => x.TargetSource)
                    .Include(x => x.Measurement)
                    .Compile();
        }


        /// <summary>
        /// Constructs a <c>TPSSetupObservation</c>.
        /// </summary>
        /// <param name="tpsMeasurement">The measurement used to derive the position to be set up.</param>
        /// <exception cref="ArgumentException">If provided measurement does not contain a Target, a TechnicalPoint or a Position.</exception>
        /// <exception cref="ArgumentNullException">If provided measurement is <c>null</c>.</exception>
        public TPSSetupObservation(ITPSMeasurement tpsMeasurement)
        {
            deltaAzimuth = double.NaN;
            deltaSlopeDistance = double.NaN;
            deltaHorizontalDistance = double.NaN;
            deltaEasting = double.NaN;
            deltaNorthing = double.NaN;
            deltaHeight = double.NaN;

            if (tpsMeasurement == null)
            {
                throw new ArgumentNullException(nameof(tpsMeasurement));
            }
            if (((IMeasurement)tpsMeasurement).Target == null)
            {
                throw new ArgumentException($"Cannot construct class {nameof(TPSSetupObservation)} when the Target is not of the ISetup type.", nameof(tpsMeasurement));
            }
            if (((ISetup)((IMeasurement)tpsMeasurement).Target).TechnicalPoint == null)
            {
                throw new ArgumentException($"Cannot construct class {nameof(TPSSetupObservation)} when TechnicalPoint is not of the ITechnicalPoint type.", nameof(tpsMeasurement));
            }
            if (((ITechnicalPoint)((ISetup)((IMeasurement)tpsMeasurement).Target).TechnicalPoint).Position == null)
            {
                throw new ArgumentException($"Cannot construct class {nameof(TPSSetupObservation)} when the Position of the TechnicalPoint is null.", nameof(tpsMeasurement));
            }
            TargetSource = (ITechnicalPoint)((ISetup)((IMeasurement)tpsMeasurement).Target).TechnicalPoint;
            Measurement = tpsMeasurement;
        }

        [DataMember(Name = "TP")]
        private IPosition targetPosition;

        public IPosition TargetPosition
        {
            get
            {
                // if a measurement has been done to the position, the original definition of the
                // position is no longer valid
                var posObj = TargetSource;
                if (posObj == null)
                {
                    return targetPosition;
                }
                if (posObj.Position == null)
                {
                    return targetPosition;
                }
                if (!ReferenceEquals(posObj.Position, targetPosition))
                {
                    targetPosition = posObj.Position;
                }
                return targetPosition;
            }
        }

        [DataMember(Name = "TS")]
        private ITechnicalPoint targetSource;

        public ITechnicalPoint TargetSource
        {
            get
            {
                return targetSource;
            }
            set
            {
                this.ThrowIfReadOnly();
                targetSource = value;
                targetPosition = value == null ? null : value.Position;
            }
        }

        public TPSSetupObservation()
        {
            deltaAzimuth = double.NaN;
            deltaSlopeDistance = double.NaN;
            deltaHorizontalDistance = double.NaN;
            deltaEasting = double.NaN;
            deltaNorthing = double.NaN;
            deltaHeight = double.NaN;
        }

        public TPSSetupObservation(TPSSetupObservation other)
        {
            deltaAzimuth = double.NaN;
            deltaSlopeDistance = double.NaN;
            deltaHorizontalDistance = double.NaN;
            deltaEasting = double.NaN;
            deltaNorthing = double.NaN;
            deltaHeight = double.NaN;

            CloneFrom(other);
        }

        [DataMember(Name = "da")]
        private double deltaAzimuth;

        /// <summary>
        /// Azimuth residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaAzimuth = newAzimuth - oldAzimuth.
        /// </summary>
        public double DeltaAzimuth
        {
            get
            {
                return deltaAzimuth;
            }
            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, -System.Math.PI, System.Math.PI);
                deltaAzimuth = value;
            }
        }

        [DataMember(Name = "dsd")]
        private double deltaSlopeDistance;

        /// <summary>
        /// Slope distance residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaSlopeDistance = newSlopeDistance - oldSlopeDistance.
        /// </summary>
        public double DeltaSlopeDistance
        {
            get
            {
                return deltaSlopeDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                deltaSlopeDistance = value;
            }
        }

        [DataMember(Name = "dhd")]
        private double deltaHorizontalDistance;

        /// <summary>
        /// Horizontal distance residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaHorizontalDistance = newHorizontalDistance - oldHorizontalDistance.
        /// </summary>
        public double DeltaHorizontalDistance
        {
            get
            {
                return deltaHorizontalDistance;
            }
            set
            {
                this.ThrowIfReadOnly();
                deltaHorizontalDistance = value;
            }
        }

        [DataMember(Name = "de")]
        private double deltaEasting;

        /// <summary>
        /// Easting residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaEasting = newEasting - oldEasting.
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return deltaEasting;
            }
            set
            {
                this.ThrowIfReadOnly();
                deltaEasting = value;
            }
        }

        [DataMember(Name = "dn")]
        private double deltaNorthing;

        /// <summary>
        /// Northing residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaNorthing = newNorthing - oldNorthing.
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return deltaNorthing;
            }
            set
            {
                this.ThrowIfReadOnly();
                deltaNorthing = value;
            }
        }

        [DataMember(Name = "dh")]
        private double deltaHeight;

        /// <summary>
        /// Height residual between the new opposite face measurements and the old opposite face measurements.
        /// This is defined as being: deltaHeight = newHeight - oldHeight.
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                return deltaHeight;
            }
            set
            {
                this.ThrowIfReadOnly();
                deltaHeight = value;
            }
        }

        [DataMember(Name = "fstu")]
        private FreeStationTargetUsage freeStationTargetUsage;

        /// <summary>
        /// Gets or sets the parameter that indicating if and how a free station target should be used.
        /// </summary>
        public FreeStationTargetUsage FreeStationTargetUsage
        {
            get
            {
                return freeStationTargetUsage;
            }
            set
            {
                this.ThrowIfReadOnly();
                freeStationTargetUsage = value;
            }
        }

        [DataMember(Name = "SS")]
        private ITechnicalPoint scaleSource;

        public ITechnicalPoint ScaleSource
        {
            get
            {
                return scaleSource;
            }
            set
            {
                this.ThrowIfReadOnly();
                scaleSource = value;
            }
        }

        [DataMember(Name = "M")]
        private ITPSMeasurement measurement;

        /// <summary>
        /// Gets or sets the <see cref="ITPSMeasurement" />.
        /// </summary>
        public ITPSMeasurement Measurement
        {
            get
            {
                return measurement;
            }
            set
            {
                this.ThrowIfReadOnly();
                measurement = value;
            }
        }

        public bool Equals(TPSSetupObservation other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (!(other.GetType() == GetType()))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TPSSetupObservation);
        }

        public bool Equals(ITPSSetupObservation other)
        {
            return TPSSetupObservationMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public TPSSetupObservation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public TPSSetupObservation AsConstant()
        {
            MakeConstant();
            return this;
        }

        public TPSSetupObservation CreateWritableClone()
        {
            return new TPSSetupObservation(this);
        }
    }
}
