namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  using System;
  using System.Linq;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Geometry.Contracts;

  /// <summary>
  /// Represents a CogoTraverseParameter.
  /// </summary>
  [Serializable]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseParameterMetadata))]
  public sealed partial class CogoTraverseParameter : CogoCalculationParameter, ICogoTraverseParameter
  {
    // Equals and hash code builders
    private static readonly EqualsBuilder<CogoTraverseParameter> EqualsBuilder = new EqualsBuilder<CogoTraverseParameter>()
                                        .Include(item => item.Method)
                                        .Include(item => item.Point)
                                        .Include(item => item.BacksightPoint)
                                        .Include(item => item.Angle)
                                        .Include(item => item.Distance)
                                        .Include(item => item.Offset)
                                        .Compile();

    /// <summary>
    /// Hashes exactly the members that EqualsBuilder compares, so instances that compare equal
    /// always hash alike; a member added to one builder must be added to the other.
    /// </summary>
    private static readonly HashCodeBuilder<CogoTraverseParameter> HashCodeBuilder = new HashCodeBuilder<CogoTraverseParameter>()
                                        .Include(item => item.Method)
                                        .Include(item => item.Point)
                                        .Include(item => item.BacksightPoint)
                                        .Include(item => item.Angle)
                                        .Include(item => item.Distance)
                                        .Include(item => item.Offset)
                                        .Compile();

    #region Instance field(s)

    /// <summary>
    /// Method.
    /// </summary>
    [DataMember(Name = "mtd")]
    private CogoTraverseMethod method;

    /// <summary>
    /// Point.
    /// </summary>
    [DataMember(Name = "p")]
    private IPoint3 point;

    /// <summary>
    /// BacksightPoint.
    /// </summary>
    [DataMember(Name = "bp")]
    private IPoint3 backsightPoint;

    /// <summary>
    /// Angle.
    /// </summary>
    [DataMember(Name = "a")]
    private double angle;

    /// <summary>
    /// Distance.
    /// </summary>
    [DataMember(Name = "d")]
    private double distance;

    /// <summary>
    /// Offset.
    /// </summary>
    [DataMember(Name = "o")]
    private double offset;

    #endregion Instance field(s)

    /// <summary>
    /// Initializes a new instance of CogoTraverseParameter.
    /// </summary>
    public CogoTraverseParameter()
    {
      // Bearing is the default method, and NaN marks angle, distance and offset as not yet given,
      // so an unset value cannot be taken for a genuine zero.
      this.method = global::Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseMethod.Bearing;
      this.angle = double.NaN;
      this.distance = double.NaN;
      this.offset = double.NaN;
    }

    /// <summary>
    /// Initializes a new instance of CogoTraverseParameter from an instance of CogoTraverseParameter.
    /// </summary>
    /// <param name="other">Instance providing the initial values.</param>
    public CogoTraverseParameter(CogoTraverseParameter other)
    {
      // Initialize default values before cloning 
      this.method = global::Alrinor.Sprout.Dom.Cogo.Applications.CogoTraverseMethod.Bearing;
      // The same defaults as the parameterless constructor are set first, so that anything
      // CloneFrom leaves unassigned still starts in a known state.
      this.angle = double.NaN;
      this.distance = double.NaN;
      this.offset = double.NaN;

      // The copy is built through the constructor rather than by assignment through the setters,
      // so it is writable even when the source is read-only or constant.
      this.CloneFrom(other);
    }

    /// <summary>The scalar property <c>Method</c> indicates which of the following data is required for the current traverse leg.</summary>
    /// <value>The value of the scalar property <c>Method</c>.</value>
    public CogoTraverseMethod Method
    {
      get
      {
        return this.method;
      }
      set
      {
        // Every setter checks the lock before it assigns, so once the instance is read-only or
        // constant the field is never changed.
        this.ThrowIfReadOnly();

        this.method = value;
      }
    }

    /// <summary>The scalar property <c>Point</c> indicates the point involved in the current traverse leg.</summary>
    /// <value>The value of the scalar property <c>Point</c>.</value>
    public IPoint3 Point
    {
      get
      {
        return this.point;
      }
      set
      {
        this.ThrowIfReadOnly();

        this.point = value;
      }
    }

    /// <summary>The scalar property <c>BacksightPoint</c> indicates the point to which backsight calculations are to be related.</summary>
    /// <value>The value of the scalar property <c>BacksightPoint</c>.</value>
    public IPoint3 BacksightPoint
    {
      get
      {
        return this.backsightPoint;
      }
      set
      {
        this.ThrowIfReadOnly();

        this.backsightPoint = value;
      }
    }

    /// <summary>The scalar property <c>Angle</c> indicates the horizontal angle in degrees between the case solution and the backsight solution.</summary>
    /// <value>The value of the scalar property <c>Angle</c>.</value>
    public double Angle
    {
      get
      {
        return this.angle;
      }
      set
      {
        this.ThrowIfReadOnly();

        this.angle = value;
      }
    }

    /// <summary>The scalar property <c>Distance</c> indicates the horizontal distance to be used in the current traverse leg.</summary>
    /// <value>The value of the scalar property <c>Distance</c>.</value>
    public double Distance
    {
      get
      {
        return this.distance;
      }
      set
      {
        this.ThrowIfReadOnly();

        this.distance = value;
      }
    }

    /// <summary>The scalar property <c>Offset</c> indicates the right offset to be used in the current traverse leg.</summary>
    /// <value>The value of the scalar property <c>Offset</c>.</value>
    public double Offset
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

    #region ICogoTraverseParameter Members

    /// <summary>
    /// Change the state of this instance to 'read-only'.
    /// </summary>
    /// <returns>The object in a read-only state.</returns>
    public new CogoTraverseParameter AsReadOnly()
    {
      // This locks the instance in place rather than copying it; anyone already holding a
      // reference loses write access too.
      MakeReadOnly();

      return this;
    }

    /// <summary>
    /// Change the state of this instance as constant.
    /// </summary>
    /// <returns>The object as a constant.</returns>
    public new CogoTraverseParameter AsConstant()
    {
      // Like AsReadOnly, this acts on this same instance and returns it, so calls can be chained.
      MakeConstant();

      return this;
    }

    /// <summary>
    /// Creates a modifiable clone of this instance.
    /// </summary>
    /// <returns>The new clone of this instance.</returns>
    public new CogoTraverseParameter CreateWritableClone()
    {
      // The copy goes through the copy constructor and does not share the lock state, which gives
      // a writable instance even from a constant one.
      return new CogoTraverseParameter(this);
    }

    #endregion ICogoTraverseParameter Members
  } // CogoTraverseParameter
} // Alrinor.Sprout.Dom.Cogo.Applications
