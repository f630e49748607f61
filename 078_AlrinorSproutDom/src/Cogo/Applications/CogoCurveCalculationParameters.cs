namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using System.Security.Permissions;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Utility;
  #region ' CogoCurveCalculationParameter : CogoCalculationParameter, ICogoCurveCalculationParameter, IEquatable<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter> '

  /// <summary>
  /// This class defines the domain object type <c>CogoCurveCalculationParameter</c>.
  /// </summary>
  [Serializable] 
  [MetadataType(typeof(CogoCurveCalculationParameterMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public abstract class CogoCurveCalculationParameter : CogoCalculationParameter, ICogoCurveCalculationParameter, IEquatable<ICogoParameter>, IEquatable<ICogoCalculationParameter>, IEquatable<ICogoCurveCalculationParameter>, IEquatable<CogoCurveCalculationParameter>
  {

    #region ' Constructors '

    /// <summary>
    /// Initializes a new instance of the <see cref="CogoCurveCalculationParameter" /> class.
    /// </summary>
    protected CogoCurveCalculationParameter() 
    {
      this.method = CogoCurveCalculationMethod.OffsetPoint;
      this.distance = double.NaN;
      this.offset = double.NaN;
      this.deltaAngle = double.NaN;
      this.segmentLength = double.NaN;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CogoCurveCalculationParameter" /> class.
    /// That was is the same as <see cref="CogoCurveCalculationParameter" />.
    /// </summary>
    /// <param name="other">Object to clone.</param>
    protected CogoCurveCalculationParameter( CogoCurveCalculationParameter other ) 
    {
      this.method = CogoCurveCalculationMethod.OffsetPoint;
      this.distance = double.NaN;
      this.offset = double.NaN;
      this.deltaAngle = double.NaN;
      this.segmentLength = double.NaN;
      this.CloneFrom( other );
    } 

    #endregion

    #region ' Value model '

    /// <summary>
    /// Gets or sets <see cref="Method" />.
    /// </summary>
    /// <value>
    /// <see cref="Method" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public CogoCurveCalculationMethod Method 
    { 
      get { return this.method; } 
      set { this.ThrowIfReadOnly(); this.method = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="Curve" />.
    /// </summary>
    /// <value>
    /// <see cref="Curve" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public Alrinor.Sprout.Geometry.Contracts.ICurve Curve 
    { 
      get { return this.curve; } 
      set { this.ThrowIfReadOnly(); this.curve = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="Point" />.
    /// </summary>
    /// <value>
    /// <see cref="Point" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public Alrinor.Sprout.Geometry.Contracts.IPoint3 Point 
    { 
      get { return this.point; } 
      set { this.ThrowIfReadOnly(); this.point = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="Distance" />.
    /// </summary>
    /// <value>
    /// <see cref="Distance" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public double Distance 
    { 
      get { return this.distance; } 
      set { this.ThrowIfReadOnly(); this.distance = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="Offset" />.
    /// </summary>
    /// <value>
    /// <see cref="Offset" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public double Offset 
    { 
      get { return this.offset; } 
      set { this.ThrowIfReadOnly(); this.offset = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="DeltaAngle" />.
    /// </summary>
    /// <value>
    /// <see cref="DeltaAngle" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public double DeltaAngle 
    { 
      get { return this.deltaAngle; } 
      set { this.ThrowIfReadOnly(); this.deltaAngle = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="SegmentLength" />.
    /// </summary>
    /// <value>
    /// <see cref="SegmentLength" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public double SegmentLength 
    { 
      get { return this.segmentLength; } 
      set { this.ThrowIfReadOnly(); this.segmentLength = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="CurveSegmentationKind" />.
    /// </summary>
    /// <value>
    /// <see cref="CurveSegmentationKind" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public CogoCurveSegmentationKind CurveSegmentationKind 
    { 
      get { return this.curveSegmentationKind; } 
      set { this.ThrowIfReadOnly(); this.curveSegmentationKind = value; }
    }
    /// <summary>
    /// Gets or sets <see cref="NumberOfSegments" />.
    /// </summary>
    /// <value>
    /// <see cref="NumberOfSegments" />.
    /// </value>
		/// <exception cref="DomainObjectIsReadOnlyException"> Domain object is read-only. </exception>          
    public int NumberOfSegments 
    { 
      get { return this.numberOfSegments; } 
      set { this.ThrowIfReadOnly(); this.numberOfSegments = value; }
    }
    #endregion

    #region ' Equals '

    /// <summary>
    /// Compare this object to another CogoCurveCalculationParameter object for equality.
    /// </summary>
    /// <param name="other">CogoCurveCalculationParameter object to compare to.</param>
    /// <returns>
    /// <b>true</b> if this domain object is considered to be equal to the specified CogoCurveCalculationParameter object, <b>false</b> otherwise.
    /// </returns>
    public bool Equals( CogoCurveCalculationParameter other )
    {
      return base.Equals( (CogoCalculationParameter)other ) 
        && EqualsBuilder.AreEqual( this, other );
    }

    /// <summary>
    /// Compare this object to another object for equality.
    /// </summary>
    /// <param name="obj">Object to compare to.</param>
    /// <returns>
    /// <b>true</b> when other object is a CogoCurveCalculationParameter that is considered to be equal to this instance, <b>false</b> otherwise.
    /// </returns>
    public override bool Equals( object obj )
    {
      return this.Equals( obj as CogoCurveCalculationParameter );
    }

    /// <summary>
    /// Compare this CogoCurveCalculationParameter dom object to another CogoCurveCalculationParameter object for equality.
    /// </summary>
    /// <param name="other">CogoCurveCalculationParameter dom object to compare to.</param>
    /// <returns><c>true</c> if the specified other object is equal to this instance; otherwise, <c>false</c>.</returns>
    public bool Equals( ICogoCurveCalculationParameter other )
    {
      return CogoCurveCalculationParameterMetadata.AreEqual( this, other );
    }

    #endregion

    #region ' GetHashCode '

    /// <summary>
    /// Gets the hash code for this CogoCurveCalculationParameter object.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer for this CogoCurveCalculationParameter that is suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode( this, base.GetHashCode() );
    }

    #endregion

    private static EqualsBuilder<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter> EqualsBuilder;
    private static HashCodeBuilder<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter> HashCodeBuilder;
    #region ' Fields '

      /// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.Method" /> value.
  	/// </summary>
    [DataMember( Name = "mtd" )]
    private CogoCurveCalculationMethod method;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.Curve" /> value.
  	/// </summary>
    [DataMember( Name = "c" )]
    private Alrinor.Sprout.Geometry.Contracts.ICurve curve;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.Point" /> value.
  	/// </summary>
    [DataMember( Name = "p" )]
    private Alrinor.Sprout.Geometry.Contracts.IPoint3 point;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.Distance" /> value.
  	/// </summary>
    [DataMember( Name = "d" )]
    private double distance;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.Offset" /> value.
  	/// </summary>
    [DataMember( Name = "o" )]
    private double offset;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.DeltaAngle" /> value.
  	/// </summary>
    [DataMember( Name = "da" )]
    private double deltaAngle;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.SegmentLength" /> value.
  	/// </summary>
    [DataMember( Name = "sl" )]
    private double segmentLength;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.CurveSegmentationKind" /> value.
  	/// </summary>
    [DataMember( Name = "csk" )]
    private CogoCurveSegmentationKind curveSegmentationKind;
		/// <summary>
  	/// Backing field of <see cref="Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter.NumberOfSegments" /> value.
  	/// </summary>
    [DataMember( Name = "ns" )]
    private int numberOfSegments;
    #endregion


  }
  #endregion
  #region ' CogoCurveCalculationParameterMetadata: MetadataObject '

  /// <summary>
  /// Meta data for <c>CogoCurveCalculationParameter</c>.
  /// </summary>
  /// <seealso cref="CogoCurveCalculationParameter"/>
  [Serializable] 
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CogoCurveCalculationParameterMetadata : MetadataObject
  {

    private static Lazy<IDictionary<String, IPropertyMetadata>> properties;
    private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter> EqualsBuilder;

    static CogoCurveCalculationParameterMetadata()
    {
        properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter>().Include(a => a.Method).Include(a => a.Curve).Include(a => a.Point).Include(a => a.Distance).Include(a => a.Offset).Include(a => a.DeltaAngle).Include(a => a.SegmentLength).Include(a => a.CurveSegmentationKind).Include(a => a.NumberOfSegments).Compile();
    }
    #region '  IMetadataProvider Members '

    /// <summary>
    /// Gets the property meta data for each defined parameters.
    /// </summary>
    /// <value>
    /// The properties.
    /// </value>
    public override IDictionary<String, IPropertyMetadata> Properties 
    { 
      get { return properties.Value; } 
    }

    /// <summary>
    /// The type implementing interface <c>ICogoCurveCalculationParameter</c>.
    /// </summary>
    /// <value>The type .</value>
    public override Type DomType 
    { 
      get { return typeof( Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationParameter ); }
    }

    /// <summary>
    /// The interface type <c>ICogoCurveCalculationParameter</c>.
    /// </summary>
    /// <value>The type .</value>
    public override Type InterfaceType 
    { 
      get { return typeof( Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter ); }
    }

    /// <summary>
    /// Checks the equality of two <c>CogoCurveCalculationParameter</c> dom objects.
    /// </summary>
    /// <param name="a">An <c>CogoCurveCalculationParameter</c> dom object.</param>
    /// <param name="b">An <c>CogoCurveCalculationParameter</c> dom object.</param>
    /// <returns><c>true</c> if both objects are equal; otherwise, <c>false</c>.</returns>
    public static bool AreEqual( Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter a, Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter b )
    {
      return EqualsBuilder.AreInterfaceEqual( a, b ) &&
        CogoCalculationParameterMetadata.AreEqual( a, b );
    }

    /// <summary>Checks the equality of two objects.</summary>
    /// <param name="a">An <c>CogoCurveCalculationParameter</c> object.</param>
    /// <param name="b">An <c>CogoCurveCalculationParameter</c> object.</param>
    /// <returns><c>true</c> if both objects are equal; otherwise, <c>false</c>.</returns>
    public override bool AreInterfaceEqual( Object a, Object b )
    {
      return AreEqual( a as Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, b as Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter );
    }
    #endregion

    #region ' Construction '
    private static Dictionary<String, IPropertyMetadata> CreateProperties() 
    {
      return new Dictionary<String, IPropertyMetadata>( TypeMetadataProvider.Instance.GetMergedProperties( new Type[] { typeof( Alrinor.Sprout.Dom.Cogo.Applications.CogoCalculationParameter ) } ) ) 
      {
          { "Method", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationMethod>("Method", null, CheckedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationMethod>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveCalculationMethod>.Empty, false)},
          { "Curve", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, Alrinor.Sprout.Geometry.Contracts.ICurve>("Curve", null, CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.ICurve>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.ICurve>.Empty, false)},
          { "Point", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, Alrinor.Sprout.Geometry.Contracts.IPoint3>("Point", null, CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, false)},
          { "Distance", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, double>("Distance", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
          { "Offset", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, double>("Offset", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
          { "DeltaAngle", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, double>("DeltaAngle", new Alrinor.Sprout.Model.Measures.Angle( true ), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
          { "SegmentLength", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, double>("SegmentLength", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
          { "CurveSegmentationKind", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveSegmentationKind>("CurveSegmentationKind", null, CheckedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveSegmentationKind>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Cogo.Applications.CogoCurveSegmentationKind>.Empty, false)},
          { "NumberOfSegments", new PropertyMetadata<Alrinor.Sprout.Dom.Cogo.Applications.ICogoCurveCalculationParameter, int>("NumberOfSegments", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)}};
    }
    #endregion
  }
  #endregion
}
