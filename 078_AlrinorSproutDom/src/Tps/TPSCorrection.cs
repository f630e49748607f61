using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
namespace Alrinor.Sprout.Dom.Tps
{
    [Serializable]
    [MetadataType(typeof(TPSCorrectionMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSCorrection : Entity, ITPSCorrection, IMetadataProvider, IEquatable<ITPSCorrection>, IEquatable<TPSCorrection>
        
    {
        [DataMember(Name = "dt")]
        private DateTime created;
        [DataMember(Name = "rr")]
        private double referenceRadius = 6378000;
        [DataMember(Name = "ocm")]
        private double offsetCentralMeridian = double.NaN;
        [DataMember(Name = "sfcm")]
        private double scaleFactorCentralMeridian = double.NaN;
        [DataMember(Name = "dry")]
        private double dryTemperature = double.NaN;
        [DataMember(Name = "wet")]
        private double wetTemperature = double.NaN;
        [DataMember(Name = "p")]
        private double pressure = double.NaN;
        [DataMember(Name = "rc")]
        private double refractionCoefficient = double.NaN;
        [DataMember(Name = "appm")]
        private double atmosphericPPM = double.NaN;
        [DataMember(Name = "gppm")]
        private double geometricPPM = double.NaN;
        #region Constructors and Destructors
        
        public TPSCorrection()
        {
        }
        
        public TPSCorrection(TPSCorrection other)
        {
            this.CloneFrom(other);
        }
        #endregion

        #region implemented properties of ITPSCorrection
        
        #region Created
        public DateTime Created
        {
            get
            {
                return created;
            }
            set
            {
                base.ThrowIfReadOnly();
                created = value;
            }
        }
        #endregion

        #region ReferenceRadius
        public double ReferenceRadius
        {
            get
            {
                return referenceRadius;
            }
            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                referenceRadius = value;
            }
        }
        #endregion

        #region OffsetCentralMeridian
        public double OffsetCentralMeridian
        {
            get
            {
                return offsetCentralMeridian;
            }
            set
            {
                base.ThrowIfReadOnly();
                offsetCentralMeridian = value;
            }
        }
        #endregion

        #region ScaleFactorCentralMeridian
        public double ScaleFactorCentralMeridian
        {
            get
            {
                return scaleFactorCentralMeridian;
            }
            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                scaleFactorCentralMeridian = value;
            }
        }
        #endregion

        #region DryTemperature
        public double DryTemperature
        {
            get
            {
                return dryTemperature;
            }
            set
            {
                base.ThrowIfReadOnly();
                dryTemperature = value;
            }
        }
        #endregion

        #region WetTemperature
        public double WetTemperature
        {
            get
            {
                return wetTemperature;
            }
            set
            {
                base.ThrowIfReadOnly();
                wetTemperature = value;
            }
        }
        #endregion

        #region Pressure
        public double Pressure
        {
            get
            {
                return pressure;
            }
            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                pressure = value;
            }
        }
        #endregion

        #region RefractionCoefficient
        public double RefractionCoefficient
        {
            get
            {
                return refractionCoefficient;
            }
            set
            {
                base.ThrowIfReadOnly();
                refractionCoefficient = value;
            }
        }
        #endregion

        #region AtmosphericPPM
        public double AtmosphericPPM
        {
            get
            {
                return atmosphericPPM;
            }
            set
            {
                base.ThrowIfReadOnly();
                atmosphericPPM = value;
            }
        }
        #endregion

        #region GeometricPPM
        public double GeometricPPM
        {
            get
            {
                return geometricPPM;
            }
            set
            {
                base.ThrowIfReadOnly();
                geometricPPM = value;
            }
        }
        #endregion

        #endregion
        #region Singleton members
        private static readonly TPSCorrection biz = new TPSCorrection() {ReferenceRadius = 6378000, RefractionCoefficient = 0.130, AtmosphericPPM = 0, GeometricPPM = 0};
        
        public static TPSCorrection Default
        {
            get
            {
                return biz;
            }
        }
        private static readonly TPSCorrection bja = new TPSCorrection() {ReferenceRadius = double.MaxValue, RefractionCoefficient = 1, AtmosphericPPM = 0, GeometricPPM = 0};
                            
        public static TPSCorrection FlatEarth
        {
            get
            {
                return bja;
            }
        }
        #endregion

        #region IEquatable implementation

        private static readonly EqualsBuilder<TPSCorrection> EqualsBuilder;
        private static readonly HashCodeBuilder<TPSCorrection> HashCodeBuilder;
        static TPSCorrection()
        {
            var equalsBuilder = new EqualsBuilder<TPSCorrection>();
            
            EqualsBuilder = equalsBuilder.Include(obj => obj.ReferenceRadius)
                .Include(obj => obj.OffsetCentralMeridian)
                .Include(obj => obj.ScaleFactorCentralMeridian)
                .Include(obj => obj.DryTemperature)
                .Include(obj => obj.WetTemperature)
                .Include(obj => obj.Pressure)
                .Include(obj => obj.RefractionCoefficient)
                .Include(obj => obj.AtmosphericPPM)
                .Include(obj => obj.GeometricPPM)
                .Compile();
        
            var hashCodeBuilder = new HashCodeBuilder<TPSCorrection>();
            HashCodeBuilder = hashCodeBuilder.Include(obj => obj.ReferenceRadius)
                .Include(obj => obj.OffsetCentralMeridian)
                .Include(obj => obj.ScaleFactorCentralMeridian)
                .Include(obj => obj.DryTemperature)
                .Include(obj => obj.WetTemperature)
                .Include(obj => obj.Pressure)
                .Include(obj => obj.RefractionCoefficient)
                .Include(obj => obj.AtmosphericPPM)
                .Include(obj => obj.GeometricPPM)
                .Compile();
        
        }
        
        public static Boolean AreCurvatureCorrectionEqual(ITPSCorrection a, ITPSCorrection b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if ((a == null) || (b == null))
            {
                return false;
            }
            return (MathPrecision.AlmostEqualNaNAware(a.ReferenceRadius, b.ReferenceRadius)) && (MathPrecision.AlmostEqualNaNAware(a.RefractionCoefficient, b.RefractionCoefficient)) && (MathPrecision.AlmostEqualNaNAware(a.AtmosphericPPM, b.AtmosphericPPM)) && (MathPrecision.AlmostEqualNaNAware(a.GeometricPPM, b.GeometricPPM));
        }
        
        public Boolean Equals(TPSCorrection other)
        {
            if (!base.Equals((Entity)other))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSCorrection);
        }
        
        public Boolean Equals(ITPSCorrection other)
        {
            return TPSCorrectionMetadata.AreEqual(this, other);
        }
        
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        #endregion

        #region IDomainObject implementation
        
        public TPSCorrection AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        public TPSCorrection AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public TPSCorrection CreateWritableClone()
        {
            return new TPSCorrection(this);
        }
        #endregion
    }
}
