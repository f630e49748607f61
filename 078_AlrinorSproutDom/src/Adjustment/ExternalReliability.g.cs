using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Adjustment
{
    #region Code Generation Info
    ///<Summary> 
    /// Name:	ExternalReliability
    /// Full name:	Alrinor.Sprout.Dom.Adjustment.ExternalReliability 
    /// Module:	Geo.Model 
    /// Description:	External reliability of a point in the three measurement directions x,y,z.
    ///See the <seealso cref="System.Runtime.Serialization.DataMemberAttribute"/> 
    /// used in the members documentation below to get the short name that will 
    /// appear in serialized data.
    /// </Summary>
    #endregion
    [Serializable]
    [MetadataType(typeof(ExternalReliabilityMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ExternalReliability : DomainObject, IExternalReliability, IMetadataProvider, IEquatable<IExternalReliability>, IEquatable<ExternalReliability>
    
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalReliability"/> class.
        /// </summary>
        public ExternalReliability 
        ()
            : base()
        {
            externalReliabilityX = double.NaN;
            externalReliabilityY = double.NaN;
            externalReliabilityZ = double.NaN;
	    }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalReliability"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        public ExternalReliability
        (ExternalReliability other)
            : base()
        {
            externalReliabilityX = double.NaN;
            externalReliabilityY = double.NaN;
            externalReliabilityZ = double.NaN;
            CloneFrom(other);
        }

        #endregion

        #region Properties

        [DataMember(Name = "erx")]
	    private double externalReliabilityX;
        public double ExternalReliabilityX 
        { 
           get { return externalReliabilityX; }
           set { ThrowIfReadOnly();  externalReliabilityX = value; }
        }
        [DataMember(Name = "rx")]
	    private ExternalReliabilityReason reasonX;
        public ExternalReliabilityReason ReasonX 
        { 
           get { return reasonX; }
           set { ThrowIfReadOnly();  reasonX = value; }
        }
        [DataMember(Name = "rsx")]
	    private string reasonSourceX;
        public string ReasonSourceX 
        { 
           get { return reasonSourceX; }
           set { ThrowIfReadOnly();  reasonSourceX = value; }
        }
        [DataMember(Name = "rtx")]
	    private string reasonTargetX;
        public string ReasonTargetX 
        { 
           get { return reasonTargetX; }
           set { ThrowIfReadOnly();  reasonTargetX = value; }
        }
        [DataMember(Name = "ery")]
	    private double externalReliabilityY;
        public double ExternalReliabilityY 
        { 
           get { return externalReliabilityY; }
           set { ThrowIfReadOnly();  externalReliabilityY = value; }
        }
        [DataMember(Name = "ry")]
	    private ExternalReliabilityReason reasonY;
        public ExternalReliabilityReason ReasonY 
        { 
           get { return reasonY; }
           set { ThrowIfReadOnly();  reasonY = value; }
        }
        [DataMember(Name = "rsy")]
	    private string reasonSourceY;
        public string ReasonSourceY 
        { 
           get { return reasonSourceY; }
           set { ThrowIfReadOnly();  reasonSourceY = value; }
        }
        [DataMember(Name = "rty")]
	    private string reasonTargetY;
        public string ReasonTargetY 
        { 
           get { return reasonTargetY; }
           set { ThrowIfReadOnly();  reasonTargetY = value; }
        }
        [DataMember(Name = "erz")]
	    private double externalReliabilityZ;
        public double ExternalReliabilityZ 
        { 
           get { return externalReliabilityZ; }
           set { ThrowIfReadOnly();  externalReliabilityZ = value; }
        }
        [DataMember(Name = "rz")]
	    private ExternalReliabilityReason reasonZ;
        public ExternalReliabilityReason ReasonZ 
        { 
           get { return reasonZ; }
           set { ThrowIfReadOnly();  reasonZ = value; }
        }
        [DataMember(Name = "rsz")]
	    private string reasonSourceZ;
        public string ReasonSourceZ 
        { 
           get { return reasonSourceZ; }
           set { ThrowIfReadOnly();  reasonSourceZ = value; }
        }
        [DataMember(Name = "rtz")]
	    private string reasonTargetZ;
        public string ReasonTargetZ 
        { 
           get { return reasonTargetZ; }
           set { ThrowIfReadOnly();  reasonTargetZ = value; }
        }
	    #endregion

	    #region Interfaces

		#region IEquatable<ExternalReliability>
		/// <summary>
		/// Determines whether two instances of <see cref="ExternalReliability"/> have equal values.
		/// </summary>
		public bool Equals(ExternalReliability other)
		{
            if (other == null)
                return false;
            if (other.GetType() != GetType())
                return false;

            return EqualsBuilder.AreEqual(this, other);
		}
        #endregion IEquatable<ExternalReliability>

        #region object
        /// <summary>
        /// Determines whether two instances of <see cref="ExternalReliability"/> have equal values.
        /// </summary>
        public override bool Equals
	    (object obj)
	    {
	    return Equals 
		(obj as ExternalReliability);
	    }
        #endregion

        #region IDomainObject
        /// <summary>
         /// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
         /// </summary>
         /// <returns>A hash code base on the values of this instance.</returns>
        public override int GetHashCode() 
        {
            return HashCodeBuilder.ComputeHashCode(this, (int)this.GetType().GetHashCode());
        }
        #endregion

        #region IExternalReliability
        /// <summary>
        /// Determines whether two instances of IExternalReliability have equal values.
        /// </summary>
        public bool Equals(IExternalReliability other)
        {
            return ExternalReliabilityMetadata.AreEqual(this, other);
        }
        #endregion IExternalReliability



	    #endregion

        #region Static Methods

        private static EqualsBuilder<ExternalReliability> EqualsBuilder =
              new EqualsBuilder<ExternalReliability>()
              .Include(x => x.ReasonX)
              .Include(x => x.ReasonSourceX)
              .Include(x => x.ReasonTargetX)
              .Include(x => x.ReasonY)
              .Include(x => x.ReasonSourceY)
              .Include(x => x.ReasonTargetY)
              .Include(x => x.ReasonZ)
              .Include(x => x.ReasonSourceZ)
              .Include(x => x.ReasonTargetZ)
            .Compile();
        
        private static HashCodeBuilder<ExternalReliability> HashCodeBuilder =
              new HashCodeBuilder<ExternalReliability>()
              .Include(x => x.ReasonX)
              .Include(x => x.ReasonSourceX)
              .Include(x => x.ReasonTargetX)
              .Include(x => x.ReasonY)
              .Include(x => x.ReasonSourceY)
              .Include(x => x.ReasonTargetY)
              .Include(x => x.ReasonZ)
              .Include(x => x.ReasonSourceZ)
              .Include(x => x.ReasonTargetZ)
              .Compile();
        #endregion
 
    	#region IDomainObject
	    /// <summary>
	    /// Fix (seal) this object
	    /// </summary>
	    /// <returns>Makes this readonly and returns itself</returns>
	    public ExternalReliability AsReadOnly()
	    {
		    MakeReadOnly();
	    return this;
	    }
	    /// <summary>
	    /// Fix (seal) this object and all of its sub objects
	    /// </summary>
	    /// <returns>Makes this constant and returns itself</returns>
	    public ExternalReliability AsConstant()
	    {
		        MakeConstant();
	        return this;
	    }
	    /// <summary>
	    /// Create a new ExternalReliability by cloning this version
	    /// </summary>
	    /// <returns>a copy of this object</returns>
	    public ExternalReliability CreateWritableClone()
	    {
	        return new ExternalReliability 
	    (this);
	    }

	    #endregion

	}
}
