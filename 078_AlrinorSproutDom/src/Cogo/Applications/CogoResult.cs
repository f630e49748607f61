using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry.Contracts;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Media;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  [Serializable()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataTypeAttribute(typeof(CogoResultMetadata))]
  public abstract class CogoResult
    : DomainObject
    , ICogoResult
  {

    #region Properties

    [DataMemberAttribute(Name="x")]
    private string xid;
    public string Id
    {
      get { return xid; }
      private set
      {
        xid = value;
      }
    }

    #endregion

    #region Parameterless Constructor

    protected CogoResult()
    {
      xid = FastConvert.ToString(Guid.NewGuid());
    }

    #endregion

    #region Copy Constructor

    protected CogoResult(CogoResult other)
    {
      xid = FastConvert.ToString(Guid.NewGuid());
      CloneFrom(other);
    }

    #endregion

    #region Equality-Methods

    private static EqualsBuilder<CogoResult> EqualsBuilder;
    private static HashCodeBuilder<CogoResult> HashCodeBuilder;

    static CogoResult()
    {
      EqualsBuilder = new EqualsBuilder<CogoResult>()
      .Compile();
      HashCodeBuilder = new HashCodeBuilder<CogoResult>()
      .Compile();
    }

    public Boolean Equals(CogoResult other)
    {
      if (other == null)
        return false;

      if (other.GetType() != this.GetType())
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    public override Boolean Equals(Object obj)
      => Equals(obj as CogoResult);

    public Boolean Equals(ICogoResult other)
    =>
      CogoResultMetadata.AreEqual(this, other);

    

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    #endregion
  }

  #region CodeGen: MetaData should not be changed manually and is only based on merged Changes
  #endregion
  [Serializable()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CogoResultMetadata
    : MetadataObject
  {

    #region Properties

    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);    

    public override IDictionary<string, IPropertyMetadata> Properties
    { get { return properties.Value; } }

    public override Type DomType
    { get { return typeof(CogoResult); } }

    public override Type InterfaceType
    { get { return typeof(ICogoResult); } }

    #endregion

    #region Equality-Methods

    private static EqualsBuilder<ICogoResult> EqualsBuilder = new EqualsBuilder<ICogoResult>()
      .Compile();

    public static Boolean AreEqual(ICogoResult a, ICogoResult b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override Boolean AreInterfaceEqual(object a, object b)
=>
      AreEqual(a as ICogoResult, b as ICogoResult);

    #endregion

    #region Create

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>()
      {
      };
    }
    #endregion
  }
}
