using System.Linq.Expressions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    /// <summary>
    /// Provides the storage for unit configuration.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(UnitSettingsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class UnitSettings : DomainObject, IUnitSettings, IMetadataProvider, IEquatable<IUnitSettings>, IEquatable<UnitSettings> {
        /// <summary>
        /// A definition of how to compare two objects.
        /// </summary>
        static EqualsBuilder<UnitSettings> EqualsBuilder;

        /// <summary>
        /// A definition of how to compute a hash value for an object.
        /// </summary>
        static HashCodeBuilder<UnitSettings> HashCodeBuilder;

        #region static constructors

        /// <summary>
        /// Initializes static members and configures the equality and hashing methods.
        /// </summary>
        static UnitSettings() {
            EqualsBuilder = new EqualsBuilder<UnitSettings>()
                .Include(target => target.AngularUnit)
                .Include(target => target.AngularUnitPrecision)
                .Include(target => target.AreaUnit)
                .Include(target => target.AreaUnitPrecision)
                .Include(target => target.DateFormat)
                .Include(target => target.DistanceUnit)
                .Include(target => target.DistanceUnitPrecision)
                .Include(target => target.LatLongUnit)
                .Include(target => target.LatLongUnitPrecision)
                .Include(target => target.PressureUnit)
                .Include(target => target.PressureUnitPrecision)
                .Include(target => target.TemperatureUnit)
                .Include(target => target.TemperatureUnitPrecision)
                .Include(target => target.VolumeUnit)
                .Include(target => target.VolumeUnitPrecision)
                .Include(target => target.GradeUnit)
                .Include(target => target.GradeUnitPrecision)
                .Include(target => target.SlopeUnit)
                .Include(target => target.SlopeUnitPrecision)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<UnitSettings>()
                .Include(target => target.AngularUnit)
                .Include(target => target.AngularUnitPrecision)
                .Include(target => target.AreaUnit)
                .Include(target => target.AreaUnitPrecision)
                .Include(target => target.DateFormat)
                .Include(target => target.DistanceUnit)
                .Include(target => target.DistanceUnitPrecision)
                .Include(target => target.LatLongUnit)
                .Include(target => target.LatLongUnitPrecision)
                .Include(target => target.PressureUnit)
                .Include(target => target.PressureUnitPrecision)
                .Include(target => target.TemperatureUnit)
                .Include(target => target.TemperatureUnitPrecision)
                .Include(target => target.VolumeUnit)
                .Include(target => target.VolumeUnitPrecision)
                .Include(target => target.GradeUnit)
                .Include(target => target.GradeUnitPrecision)
                .Include(target => target.SlopeUnit)
                .Include(target => target.SlopeUnitPrecision)
                .Compile();
        }

        #endregion

        #region instance data

        [DataMember(Name = "au")]
        AngularUnit angularUnit;

        [DataMember(Name = "aup")]
        int angularUnitPrecision;

        [DataMember(Name = "aru")]
        AreaUnit areaUnit;

        [DataMember(Name = "arup")]
        int areaUnitPrecision;

        [DataMember(Name = "dtf")]
        string dateFormat;

        [DataMember(Name = "lu")]
        LinearUnit distanceUnit;

        [DataMember(Name = "lup")]
        int distanceUnitPrecision;

        [DataMember(Name = "llu")]
        AngularUnit latLongUnit;

        [DataMember(Name = "llup")]
        int latLongUnitPrecision;

        [DataMember(Name = "pu")]
        PressureUnit pressureUnit;

        [DataMember(Name = "pup")]
        int pressureUnitPrecision;

        [DataMember(Name = "tu")]
        TemperatureUnit temperatureUnit;

        [DataMember(Name = "tup")]
        int temperatureUnitPrecision;

        [DataMember(Name = "vu")]
        VolumeUnit volumeUnit;

        [DataMember(Name = "vup")]
        int volumeUnitPrecision;

        [DataMember(Name = "gu")]
        SlopeUnit gradeUnit;

        [DataMember(Name = "gup")]
        int gradeUnitPrecision;

        [DataMember(Name = "su")]
        SlopeUnit slopeUnit;

        [DataMember(Name = "sup")]
        int slopeUnitPrecision;

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        public UnitSettings() {
            angularUnit = AngularUnit.DecimalDegrees; //Default is AngularUnit.DecimalDegrees
            angularUnitPrecision = 4; //Default is 4
            areaUnit = AreaUnit.SquareMeter; //Default is AreaUnit.SquareMeter
            areaUnitPrecision = 4; //Default is 4
            dateFormat = "yyyy-MM-dd"; //Default is "yyyy-MM-dd"
            distanceUnit = LinearUnit.Meter; //Default is LinearUnit.Meter
            distanceUnitPrecision = 4; //Default is 4
            latLongUnit = AngularUnit.DecimalDMS; //Default is AngularUnit.DecimalDMS
            latLongUnitPrecision = 2; //Default is 2
            pressureUnit = PressureUnit.Millibar; //Default is PressureUnit.Millibar
            pressureUnitPrecision = 1; //Default is 1
            temperatureUnit = TemperatureUnit.Celsius; //Default is TemperatureUnit.Celsius
            temperatureUnitPrecision = 1; //Default is 1
            volumeUnit = VolumeUnit.CubicMeter; //Default is VolumeUnit.CubicMeter
            volumeUnitPrecision = 4; //Default is 4
            gradeUnit = SlopeUnit.Percentage; //Default is SlopeUnit.Percentage
            gradeUnitPrecision = 4; //Default is 4
            slopeUnit = SlopeUnit.ElevationAngle; //Default is SlopeUnit.ElevationAngle
            slopeUnitPrecision = 4; //Default is 4
        }

        /// <summary>
        /// Class copy constructor.
        /// </summary>
        /// <param name="other">Object to copy from.</param>
        public UnitSettings(UnitSettings other) {
            angularUnit = AngularUnit.DecimalDegrees; //Default is AngularUnit.DecimalDegrees
            angularUnitPrecision = 4; //Default is 4
            areaUnit = AreaUnit.SquareMeter; //Default is AreaUnit.SquareMeter
            areaUnitPrecision = 4; //Default is 4
            dateFormat = "yyyy-MM-dd"; //Default is "yyyy-MM-dd"
            distanceUnit = LinearUnit.Meter; //Default is LinearUnit.Meter
            distanceUnitPrecision = 4; //Default is 4
            latLongUnit = AngularUnit.DecimalDMS; //Default is AngularUnit.DecimalDMS
            latLongUnitPrecision = 2; //Default is 2
            pressureUnit = PressureUnit.Millibar; //Default is PressureUnit.Millibar
            pressureUnitPrecision = 1; //Default is 1
            temperatureUnit = TemperatureUnit.Celsius; //Default is TemperatureUnit.Celsius
            temperatureUnitPrecision = 1; //Default is 1
            volumeUnit = VolumeUnit.CubicMeter; //Default is VolumeUnit.CubicMeter
            volumeUnitPrecision = 4; //Default is 4
            gradeUnit = SlopeUnit.Percentage; //Default is SlopeUnit.Percentage
            gradeUnitPrecision = 4; //Default is 4
            slopeUnit = SlopeUnit.ElevationAngle; //Default is SlopeUnit.ElevationAngle
            slopeUnitPrecision = 4; //Default is 4
            CloneFrom(other);
        }

        /// <summary>
        /// Get or set the AngularUnit property value.
        /// </summary>
        public AngularUnit AngularUnit {
            get { return angularUnit; }
            set {
                ThrowIfReadOnly();
                angularUnit = value;
            }
        }

        /// <summary>
        /// Get or set the AngularUnitPrecision property value.
        /// </summary>
        public int AngularUnitPrecision {
            get { return angularUnitPrecision; }
            set {
                ThrowIfReadOnly();
                angularUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the AreaUnit property value.
        /// </summary>
        public AreaUnit AreaUnit {
            get { return areaUnit; }
            set {
                ThrowIfReadOnly();
                areaUnit = value;
            }
        }

        /// <summary>
        /// Get or set the AreaUnitPrecision property value.
        /// </summary>
        public int AreaUnitPrecision {
            get { return areaUnitPrecision; }
            set {
                ThrowIfReadOnly();
                areaUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the DateFormat property value.
        /// </summary>
        public string DateFormat {
            get { return dateFormat; }
            set {
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                dateFormat = value;
            }
        }

        /// <summary>
        /// Get or set the DistanceUnit property value.
        /// </summary>
        public LinearUnit DistanceUnit {
            get { return distanceUnit; }
            set {
                ThrowIfReadOnly();
                distanceUnit = value;
            }
        }

        /// <summary>
        /// Get or set the DistanceUnitPrecision property value.
        /// </summary>
        public int DistanceUnitPrecision {
            get { return distanceUnitPrecision; }
            set {
                ThrowIfReadOnly();
                distanceUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the LatLongUnit property value.
        /// </summary>
        public AngularUnit LatLongUnit {
            get { return latLongUnit; }
            set {
                ThrowIfReadOnly();
                latLongUnit = value;
            }
        }

        /// <summary>
        /// Get or set the LatLongUnitPrecision property value.
        /// </summary>
        public int LatLongUnitPrecision {
            get { return latLongUnitPrecision; }
            set {
                ThrowIfReadOnly();
                latLongUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the PressureUnit property value.
        /// </summary>
        public PressureUnit PressureUnit {
            get { return pressureUnit; }
            set {
                ThrowIfReadOnly();
                pressureUnit = value;
            }
        }

        /// <summary>
        /// Get or set the PressureUnitPrecision property value.
        /// </summary>
        public int PressureUnitPrecision {
            get { return pressureUnitPrecision; }
            set {
                ThrowIfReadOnly();
                pressureUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the TemperatureUnit property value.
        /// </summary>
        public TemperatureUnit TemperatureUnit {
            get { return temperatureUnit; }
            set {
                ThrowIfReadOnly();
                temperatureUnit = value;
            }
        }

        /// <summary>
        /// Get or set the TemperatureUnitPrecision property value.
        /// </summary>
        public int TemperatureUnitPrecision {
            get { return temperatureUnitPrecision; }
            set {
                ThrowIfReadOnly();
                temperatureUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the VolumeUnit property value.
        /// </summary>
        public VolumeUnit VolumeUnit {
            get { return volumeUnit; }
            set {
                ThrowIfReadOnly();
                volumeUnit = value;
            }
        }

        /// <summary>
        /// Get or set the VolumeUnitPrecision property value.
        /// </summary>
        public int VolumeUnitPrecision {
            get { return volumeUnitPrecision; }
            set {
                ThrowIfReadOnly();
                volumeUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the GradeUnit property value.
        /// </summary>
        public SlopeUnit GradeUnit {
            get { return gradeUnit; }
            set {
                ThrowIfReadOnly();
                gradeUnit = value;
            }
        }

        /// <summary>
        /// Get or set the GradeUnitPrecision property value.
        /// </summary>
        public int GradeUnitPrecision {
            get { return gradeUnitPrecision; }
            set {
                ThrowIfReadOnly();
                gradeUnitPrecision = value;
            }
        }

        /// <summary>
        /// Get or set the SlopeUnit property value.
        /// </summary>
        public SlopeUnit SlopeUnit {
            get { return slopeUnit; }
            set {
                ThrowIfReadOnly();
                slopeUnit = value;
            }
        }

        /// <summary>
        /// Get or set the SlopeUnitPrecision property value.
        /// </summary>
        public int SlopeUnitPrecision {
            get { return slopeUnitPrecision; }
            set {
                ThrowIfReadOnly();
                slopeUnitPrecision = value;
            }
        }

        #region equality and hash computation

        /// <summary>
        /// Compares this instance with another settings object of the same type.
        /// </summary>
        /// <param name="other">The right operand of an equality comparison.</param>
        /// <returns>True if both are of the same type and all unit settings are equal.</returns>
        public bool Equals(UnitSettings other) {
            return (other != null && GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other));
        }

        /// <summary>
        /// Compares this instance with another object.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns>True if the object is a settings object of the same type with equal unit settings.</returns>
        public override bool Equals(object obj) {
            return Equals(obj as UnitSettings);
        }

        /// <summary>
        /// Compares this instance with any implementation of the settings interface.
        /// </summary>
        /// <param name="other">The object to compare to this instance.</param>
        /// <returns>True if the unit settings are equal according to the metadata.</returns>
        public bool Equals(IUnitSettings other) {
            return UnitSettingsMetadata.AreEqual(this, other);
        }
        /// <summary>
        /// Computes a hash code from the type and all unit settings.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        #endregion

        #region capabilities

        /// <inheritdoc />
        public new UnitSettings AsConstant() {
            MakeConstant();
            return this;
        }

        /// <inheritdoc />
        public new UnitSettings AsReadOnly() {
            MakeReadOnly();
            return this;
        }

        #endregion
    }
}
