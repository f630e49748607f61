using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Base class for all Cogo calculation parameters (Height calculation with one or two height points).
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(CogoCalculationParameterMetadata))]
    public abstract class CogoCalculationParameter : CogoParameter, ICogoCalculationParameter, IEquatable<CogoCalculationParameter>
    {
        /// <summary>
        /// The equals builder.
        /// </summary>
        private static readonly EqualsBuilder<CogoCalculationParameter> EqualsBuilder = new EqualsBuilder<CogoCalculationParameter>()
            .Include(x => x.HeightCalculationKind)
            .Include(x => x.HeightPoint1)
            .Include(x => x.HeightPoint2)
            .Include(x => x.HeightDifference1)
            .Include(x => x.HeightDifference2)
            .Include(x => x.HeightOffset1)
            .Include(x => x.HeightOffset2)
            .Include(x => x.SlopeDistance1)
            .Include(x => x.SlopeDistance2)
            .Include(x => x.ElevationAngle1)
            .Include(x => x.ElevationAngle2) 
            .Compile();
        
        private static readonly HashCodeBuilder<CogoCalculationParameter> HashCodeBuilder = new HashCodeBuilder<CogoCalculationParameter>()
            .Include(x => x.HeightCalculationKind)
            .Include(x => x.HeightPoint1)
            .Include(x => x.HeightPoint2)
            .Include(x => x.HeightDifference1)
            .Include(x => x.HeightDifference2)
            .Include(x => x.HeightOffset1)
            .Include(x => x.HeightOffset2)
            .Include(x => x.SlopeDistance1)
            .Include(x => x.SlopeDistance2)
            .Include(x => x.ElevationAngle1)
            .Include(x => x.ElevationAngle2) 
            .Compile();

        /// <summary>
        /// Initializes a new instance of the <see cref="CogoCalculationParameter"/> class.
        /// </summary>
        protected CogoCalculationParameter()
        {
        }
        
        protected CogoCalculationParameter(CogoCalculationParameter other)
        {
            //Readonly fields must not be initialized. Use CloneFrom...
            this.CloneFrom(other);
        }

        /// <summary>
        /// Algorithm to use to calculate height if two reference height points are given.
        /// </summary>
        [DataMember(Name = "hck")]
        private CogoHeightCalculationKind heightCalculationKind = CogoHeightCalculationKind.Average;
        
        /// <summary>
        /// Algorithm to use to calculate height if two reference height points are given.
        /// </summary>
        public CogoHeightCalculationKind HeightCalculationKind
        {
            get { return this.heightCalculationKind; }
            set
            {
                ThrowIfReadOnly();
                this.heightCalculationKind = value;
            }
        }

        /// <summary>
        /// First height point with known coordinates (including a height).
        /// </summary>
        [DataMember(Name = "hp1")]
        private IPoint3 heightPoint1;
        
        /// <summary>
        /// First height point with known coordinates (including a height).
        /// </summary>
        public IPoint3 HeightPoint1
        {
            get { return this.heightPoint1; }
            set
            {
                ThrowIfReadOnly();
                this.heightPoint1 = value;
            }
        }

        /// <summary>
        /// Second height point with known coordinates (including a height). Points heightPoint1 and heightPoint2 must be horizontally seperated from each other (xi x1 != xi x2) to allow height interpolation.
        /// </summary>
        [DataMember(Name = "hp2")]
        private IPoint3 heightPoint2;
        
        /// <summary>
        /// Second height point with known coordinates (including a height). Points heightPoint1 and heightPoint2 must be horizontally seperated from each other (xi x1 != xi x2) to allow height interpolation.
        /// </summary>
        public IPoint3 HeightPoint2
        {
            get { return this.heightPoint2; }
            set
            {
                ThrowIfReadOnly();
                this.heightPoint2 = value;
            }
        }

        /// <summary>
        /// Height difference from heightPoint1 to unknown height point.
        /// </summary>
        [DataMember(Name = "hd1")]
        private double heightDifference1 = double.NaN;
        
        /// <summary>
        /// Height difference from heightPoint1 to unknown height point.
        /// </summary>
        public double HeightDifference1
        {
            get { return this.heightDifference1; }
            set
            {
                ThrowIfReadOnly();
                this.heightDifference1 = value;
            }
        }

        /// <summary>
        /// Height difference from heightPoint2 to unknown height point.
        /// </summary>
        [DataMember(Name = "hd2")]
        private double heightDifference2 = double.NaN;
        
        /// <summary>
        /// Height difference from heightPoint2 to unknown height point.
        /// </summary>
        public double HeightDifference2
        {
            get { return this.heightDifference2; }
            set
            {
                ThrowIfReadOnly();
                this.heightDifference2 = value;
            }
        }

        /// <summary>
        /// Height offset between heightPoint1 or surveyPoint1 to the actual measured height point.
        /// </summary>
        [DataMember(Name = "ho1")]
        private double heightOffset1 = double.NaN;
        
        /// <summary>
        /// Height offset between heightPoint1 or surveyPoint1 to the actual measured height point.
        /// </summary>
        public double HeightOffset1
        {
            get { return this.heightOffset1; }
            set
            {
                ThrowIfReadOnly();
                this.heightOffset1 = value;
            }
        }

        /// <summary>
        /// Height offset between heightPoint2 or surveyPoint2 to the actual measured height point.
        /// </summary>
        [DataMember(Name = "ho2")]
        private double heightOffset2 = double.NaN;
        
        /// <summary>
        /// Height offset between heightPoint2 or surveyPoint2 to the actual measured height point.
        /// </summary>
        public double HeightOffset2
        {
            get { return this.heightOffset2; }
            set
            {
                ThrowIfReadOnly();
                this.heightOffset2 = value;
            }
        }
        
        /// <summary>
        /// Slope distance measured from surveyPoint1 to unknown height point.
        /// </summary>
        [DataMember(Name = "sd1")]
        private double slopeDistance1 = double.NaN;
        
        /// <summary>
        /// Slope distance measured from surveyPoint1 to unknown height point.
        /// </summary>
        public double SlopeDistance1
        {
            get { return this.slopeDistance1; }
            set
            {
                ThrowIfReadOnly();
                this.slopeDistance1 = value;
            }
        }
        
        /// <summary>
        /// Slope distance measured from surveyPoint2 to unknown height point.
        /// </summary>
        [DataMember(Name = "sd2")]
        private double slopeDistance2 = double.NaN;
        
        /// <summary>
        /// Slope distance measured from surveyPoint2 to unknown height point.
        /// </summary>
        public double SlopeDistance2
        {
            get { return this.slopeDistance2; }
            set
            {
                ThrowIfReadOnly();
                this.slopeDistance2 = value;
            }
        }
        
        /// <summary>
        /// Elevation angle measured from surveyPoint1 height point.
        /// </summary>
        [DataMember(Name = "ea1")]
        private double elevationAngle1 = double.NaN;
        
        /// <summary>
        /// Elevation angle measured from surveyPoint1 height point.
        /// </summary>
        public double ElevationAngle1
        {
            get { return this.elevationAngle1; }
            set
            {
                ThrowIfReadOnly();
                this.elevationAngle1 = value;
            }
        }
        
        /// <summary>
        /// Elevation angle measured from surveyPoint2 height point.
        /// </summary>
        [DataMember(Name = "ea2")]
        private double elevationAngle2 = double.NaN;
        
        /// <summary>
        /// Elevation angle measured from surveyPoint2 height point.
        /// </summary>
        public double ElevationAngle2
        {
            get { return this.elevationAngle2; }
            set
            {
                ThrowIfReadOnly();
                this.elevationAngle2 = value;
            }
        }

        public bool Equals(CogoCalculationParameter other)
        {
            return (base.Equals(other)) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as CogoCalculationParameter);
        }

        public bool Equals(ICogoCalculationParameter other)
        {
            return CogoCalculationParameterMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }
}
