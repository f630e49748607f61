namespace Alrinor.Sprout.Dom.Level
{
    using NLog;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataTypeAttribute(typeof(LevelMeasurementMetadata))]
    public class LevelMeasurement : Measurement, ILevelMeasurement, IEquatable<LevelMeasurement>
    {
        private static readonly EqualsBuilder<LevelMeasurement> EqualsBuilder;

        private static readonly HashCodeBuilder<LevelMeasurement> HashCodeBuilder;

        [DataMember(Name = "a")]
        private bool isActive;

        [DataMember(Name = "k")]
        private LevelMeasurementKind kind;

        [DataMember(Name = "sk")]
        private LevelMeasurementSourceKind sourceKind;

        [DataMember(Name = "m")]
        private LevelMeasureMode mode;

        [DataMember(Name = "sr")]
        private double staffReading;

        [DataMember(Name = "hd")]
        private double horizontalDistance;

        [DataMember(Name = "az")]
        private double azimuth;

        [DataMember(Name = "O")]
        private IOffset offset;

        [DataMember(Name = "shd")]
        private double sequentialHeightDifference;

        [DataMember(Name = "LSR")]
        private ILevelSetoutResult setoutResult;

        [DataMember(Name = "hs")]
        private double heightSpread;

        [DataMember(Name = "sd")]
        private double standardDeviation;

        [DataMember(Name = "msd")]
        private double meanStandardDeviation;

        [DataMember(Name = "nm")]
        private int numberOfMeasurements;

        [DataMember(Name = "d")]
        private string description;

        [DataMember(Name = "aecc")]

        private bool applyEarthCurvatureCorrection;

        [DataMember(Name = "SCOR")]
        private ILevelStaffCorrection staffCorrection;

        [DataMember(Name = "uds")]
        private bool upsideDownStaff;

        public LevelMeasurement()
        {
            this.staffReading = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
            this.sequentialHeightDifference = double.NaN;
            this.heightSpread = double.NaN;
            this.standardDeviation = double.NaN;
            this.meanStandardDeviation = double.NaN;
        }
	
        public LevelMeasurement(LevelMeasurement other)
        {
            this.staffReading = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
            this.sequentialHeightDifference = double.NaN;
            this.heightSpread = double.NaN;
            this.standardDeviation = double.NaN;
            this.meanStandardDeviation = double.NaN;
            this.CloneFrom(other);
        }

        
        
        
        public bool IsActive 
        { 
            get 
            {
                return this.isActive;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.isActive = value;
				
            } 
         
        }
        
        
        
        
        public LevelMeasurementKind Kind 
        { 
            get 
            {
                return this.kind;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.kind = value;
			
            } 
         
        }
        
        
        
        
        public LevelMeasurementSourceKind SourceKind 
        { 
            get 
            {
                return this.sourceKind;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.sourceKind = value;
				
            } 
         
        }
        
        
        
        
        public LevelMeasureMode Mode 
        { 
            get 
            {
                return this.mode;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.mode = value;
			
            } 
         
        }
        
        
        
        
        public double StaffReading 
        { 
            get 
            {
                return this.staffReading;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.staffReading = value;
			
            } 
         
        }
        
        
        
        
        public double HorizontalDistance 
        { 
            get 
            {
                return this.horizontalDistance;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				PositiveConstraint<double>.ThrowIfNotSatisfied(value);
			
				this.horizontalDistance = value;
				
            } 
         
        }
        
        
        
        
        public double Azimuth 
        { 
            get 
            {
                return this.azimuth;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				DoubleWrapConstraint.Ensure(ref value, 0.0, System.Math.PI * 2);
			
				this.azimuth = value;
			
            } 
         
        }
        
        
        
        
        public IOffset Offset 
        { 
            get 
            {
                return this.offset;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.offset = value;
			
            } 
         
        }
        
        
        
        
        public double SequentialHeightDifference 
        { 
            get 
            {
                return this.sequentialHeightDifference;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.sequentialHeightDifference = value;
				
            } 
         
        }
        
        
        
        
        public ILevelSetoutResult SetoutResult 
        { 
            get 
            {
                return this.setoutResult;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.setoutResult = value;
			
            } 
         
        }
        
        
        
        
        public double HeightSpread 
        { 
            get 
            {
                return this.heightSpread;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.heightSpread = value;
			
            } 
         
        }
        
        
        
        
        public double StandardDeviation 
        { 
            get 
            {
                return this.standardDeviation;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.standardDeviation = value;
			
            } 
         
        }
        
        
        
        
        public double MeanStandardDeviation 
        { 
            get 
            {
                return this.meanStandardDeviation;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.meanStandardDeviation = value;
			
            } 
         
        }
        
        
        
        
        public int NumberOfMeasurements 
        { 
            get 
            {
                return this.numberOfMeasurements;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.numberOfMeasurements = value;
			
            } 
         
        }
        
        
        
        
        public string Description 
        { 
            get 
            {
                return this.description;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.description = value;
			
            } 
         
        }
        
        
        
        
        public bool ApplyEarthCurvatureCorrection 
        { 
            get 
            {
                return this.applyEarthCurvatureCorrection;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.applyEarthCurvatureCorrection = value;
			
            } 
         
        }
        
        
        
        
        public ILevelStaffCorrection StaffCorrection 
        { 
            get 
            {
                return this.staffCorrection;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.staffCorrection = value;
			
            } 
         
        }
        
        
        
        
        public bool UpsideDownStaff 
        { 
            get 
            {
                return this.upsideDownStaff;
            } 
            set 
            {
                this.ThrowIfReadOnly();
				this.upsideDownStaff = value;
			
            } 
         
        }
        
        
        
        

        public bool Equals(LevelMeasurement other)
        {
            return (base.Equals((Measurement)other) && EqualsBuilder.AreEqual(this, other));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LevelMeasurement);
        }

        public bool Equals(ILevelMeasurement other)
        {
            return LevelMeasurementMetadata.AreEqual(this, other);
        }
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public LevelMeasurement AsReadOnly()
        {
			this.MakeReadOnly();
            return this;
        }

        public LevelMeasurement AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public override ISetup Source
        {
            get 
            { 
                return (ISetup) base.Source;
            }

            set
            {
                if (value is ILevelSetup)
                {
                    base.Source = value;
                    return;
                }
                throw new ArgumentException("ILevelSetup expected.");
            }
        }

	  public override ISetup Target
        {

            get
            {
                return (ISetup)base.Target;
            }
            set
            {
                if (value is ILevelTarget)
                {
                    base.Target = value;
                    return;
                }
                throw new ArgumentException("ILevelTarget expected.");
            }
        }

        static LevelMeasurement()
        {
            EqualsBuilder = new EqualsBuilder<LevelMeasurement>()
				.Include((domainObject) => domainObject.IsActive)
				.Include((domainObject) => domainObject.Kind)
				.Include((domainObject) => domainObject.SourceKind)
				.Include((domainObject) => domainObject.Mode)
				.Include((domainObject) => domainObject.StaffReading)
				.Include((domainObject) => domainObject.HorizontalDistance)
				.Include((domainObject) => domainObject.Azimuth)
				.Include((domainObject) => domainObject.Offset)
				.Include((domainObject) => domainObject.SequentialHeightDifference)
				.Include((domainObject) => domainObject.SetoutResult)
				.Include((domainObject) => domainObject.HeightSpread)
				.Include((domainObject) => domainObject.StandardDeviation)
				.Include((domainObject) => domainObject.MeanStandardDeviation)
				.Include((domainObject) => domainObject.NumberOfMeasurements)
				.Include((domainObject) => domainObject.Description)
				.Include((domainObject) => domainObject.ApplyEarthCurvatureCorrection)
				.Include((domainObject) => domainObject.StaffCorrection)
				.Include((domainObject) => domainObject.UpsideDownStaff)
				.Compile();

            HashCodeBuilder = new HashCodeBuilder<LevelMeasurement>()
				.Include((domainObject) => domainObject.IsActive)
				.Include((domainObject) => domainObject.Kind)
				.Include((domainObject) => domainObject.SourceKind)
				.Include((domainObject) => domainObject.Mode)
				.Include((domainObject) => domainObject.StaffReading)
				.Include((domainObject) => domainObject.HorizontalDistance)
				.Include((domainObject) => domainObject.Azimuth)
				.Include((domainObject) => domainObject.Offset)
				.Include((domainObject) => domainObject.SequentialHeightDifference)
				.Include((domainObject) => domainObject.SetoutResult)
				.Include((domainObject) => domainObject.HeightSpread)
				.Include((domainObject) => domainObject.StandardDeviation)
				.Include((domainObject) => domainObject.MeanStandardDeviation)
				.Include((domainObject) => domainObject.NumberOfMeasurements)
				.Include((domainObject) => domainObject.Description)
				.Include((domainObject) => domainObject.ApplyEarthCurvatureCorrection)
				.Include((domainObject) => domainObject.StaffCorrection)
				.Include((domainObject) => domainObject.UpsideDownStaff)
				.Compile();
        }
    }
}
