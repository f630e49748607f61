using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataType(typeof(CogoMeasurePointToPointResultMetadata))]
public class CogoMeasurePointToPointResult : CogoResult, ICogoMeasurePointToPointResult, IEquatable<CogoMeasurePointToPointResult>
{
    #region Constructors

    public CogoMeasurePointToPointResult()
    {
        
        this.azimuth = System.Double.NaN;
        this.deltaEasting = System.Double.NaN;
        this.deltaNorthing = System.Double.NaN;
        this.deltaHeight = System.Double.NaN;
        this.slopeDistance = System.Double.NaN;
        this.horizontalDistance = System.Double.NaN;
        this.zenithAngle = System.Double.NaN;
        
    }

    public CogoMeasurePointToPointResult(CogoMeasurePointToPointResult other)
    {
        
        this.azimuth = System.Double.NaN;
        this.deltaEasting = System.Double.NaN;
        this.deltaNorthing = System.Double.NaN;
        this.deltaHeight = System.Double.NaN;
        this.slopeDistance = System.Double.NaN;
        this.horizontalDistance = System.Double.NaN;
        this.zenithAngle = System.Double.NaN;

        this.CloneFrom(other);
        
    }

    #endregion

    #region Properties

    [DataMember (Name = "a")]
    private System.Double azimuth;

    public System.Double Azimuth { get { return this.azimuth; } set { ThrowIfReadOnly(); this.azimuth = value; } }

    [DataMember (Name = "de")]
    private System.Double deltaEasting;

    public System.Double DeltaEasting { get { return this.deltaEasting; } set { ThrowIfReadOnly(); this.deltaEasting = value; } }

    [DataMember (Name = "dn")]
    private System.Double deltaNorthing;

    public System.Double DeltaNorthing { get { return this.deltaNorthing; } set { ThrowIfReadOnly(); this.deltaNorthing = value; } }

    [DataMember (Name = "dh")]
    private System.Double deltaHeight;

    public System.Double DeltaHeight { get { return this.deltaHeight; } set { ThrowIfReadOnly(); this.deltaHeight = value; } }

    [DataMember (Name = "hk")]
    private HeightKind heightKind;

    public HeightKind HeightKind { get { return this.heightKind; } set { ThrowIfReadOnly(); this.heightKind = value; } }

    [DataMember (Name = "sd")]
    private System.Double slopeDistance;

    public System.Double SlopeDistance { get { return this.slopeDistance; } set { ThrowIfReadOnly(); this.slopeDistance = value; } }

    [DataMember (Name = "hd")]
    private System.Double horizontalDistance;

    public System.Double HorizontalDistance { get { return this.horizontalDistance; } set { ThrowIfReadOnly(); this.horizontalDistance = value; } }

    [DataMember (Name = "z")]
    private System.Double zenithAngle;

    public System.Double ZenithAngle { get { return this.zenithAngle; } set { ThrowIfReadOnly(); this.zenithAngle = value; } }

    #endregion

    #region Methods

    public bool Equals(CogoMeasurePointToPointResult other)
    {
        
        return base.Equals((CogoResult)other) && EqualsBuilder.AreEqual(this, other);
        
    }

     public override bool Equals(object obj)
     {
        return this.Equals(obj as CogoMeasurePointToPointResult);
     }

    private static EqualsBuilder<CogoMeasurePointToPointResult> EqualsBuilder = new EqualsBuilder<CogoMeasurePointToPointResult>()
    
        #region Properties
        
        .Include(__item => __item.Azimuth)
        
        .Include(__item => __item.DeltaEasting)
        
        .Include(__item => __item.DeltaNorthing)
        
        .Include(__item => __item.DeltaHeight)
        
        .Include(__item => __item.HeightKind)
        
        .Include(__item => __item.SlopeDistance)
        
        .Include(__item => __item.HorizontalDistance)
        
        .Include(__item => __item.ZenithAngle)
        
        #endregion
        
        .Compile();


    public bool Equals(ICogoMeasurePointToPointResult other)
    {
        return CogoMeasurePointToPointResultMetadata.AreEqual(this, other);
    }
    
    private static HashCodeBuilder<CogoMeasurePointToPointResult> HashCodeBuilder = new HashCodeBuilder<CogoMeasurePointToPointResult>()
    
        #region Properties
        
        .Include(__item => __item.Azimuth)
        
        .Include(__item => __item.DeltaEasting)
        
        .Include(__item => __item.DeltaNorthing)
        
        .Include(__item => __item.DeltaHeight)
        
        .Include(__item => __item.HeightKind)
        
        .Include(__item => __item.SlopeDistance)
        
        .Include(__item => __item.HorizontalDistance)
        
        .Include(__item => __item.ZenithAngle)
        
        #endregion
        
        .Compile();

    public override int GetHashCode()
    {
        return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public CogoMeasurePointToPointResult AsReadOnly()
    {
        this.MakeReadOnly();

        return this;
    }

    public CogoMeasurePointToPointResult AsConstant()
    {
        this.MakeConstant();

        return this;
    }

    #endregion
}
}
