using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry.Contracts;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Media;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  #region CodeGen: MetaData should not be changed manually and is only based on merged Changes
  #endregion
  [Serializable()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataTypeAttribute(typeof(CogoPointResultMetadata))]
  public class CogoPointResult
    : CogoResult
    , ICogoPointResult
  {

    #region Properties

    [DataMemberAttribute(Name="TP")]
    private ITechnicalPoint technicalPoint;
    public ITechnicalPoint TechnicalPoint
    {
      get { return technicalPoint; }
      set
      {
        ThrowIfReadOnly();
        technicalPoint = value;
      }
    }

    #endregion

    #region Parameterless Constructor

    public CogoPointResult()
    {
    }

    #endregion

    #region Copy Constructor

    public CogoPointResult(CogoPointResult other)
    {
      CloneFrom(other);
    }

    #endregion

    #region Equality-Methods

    private static EqualsBuilder<CogoPointResult> EqualsBuilder;
    private static HashCodeBuilder<CogoPointResult> HashCodeBuilder;

    static CogoPointResult()
    {
      EqualsBuilder = new EqualsBuilder<CogoPointResult>()
        .Include<ITechnicalPoint>(d => d.TechnicalPoint)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<CogoPointResult>()
        .Include<ITechnicalPoint>(d => d.TechnicalPoint)
        .Compile();
    }

    public Boolean Equals(CogoPointResult other)
    {
      if (!base.Equals(other))
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    public override Boolean Equals(Object obj)
      => Equals(obj as CogoPointResult);

    public Boolean Equals(ICogoPointResult other)
    =>
      CogoPointResultMetadata.AreEqual(this, other);

    

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion

    #region ReadOnly and Constant

    public CogoPointResult AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    public CogoPointResult AsConstant()
    {
      MakeConstant();
      return this;
    }

    #endregion
  }
}
