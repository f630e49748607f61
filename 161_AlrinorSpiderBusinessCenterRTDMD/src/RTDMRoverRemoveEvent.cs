using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
  #region class : RTDMRoverRemoveEvent -----------------------------
  [Serializable]
  [MetadataType(typeof(RTDMRoverRemoveEventMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class RTDMRoverRemoveEvent : RTDMRoverEvent, IRTDMRoverRemoveEvent
  {
    #region Constructors public  ----------------------------------
    public RTDMRoverRemoveEvent()
    {
    }
    
    public RTDMRoverRemoveEvent(RTDMRoverRemoveEvent other)
    {
      CloneFrom(other);
      
    }
    
    #endregion Constructors
    
    #region IEquatable members  ----------------------------------

    public bool Equals(RTDMRoverRemoveEvent other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as RTDMRoverRemoveEvent);
    }
    
    public bool Equals(IRTDMRoverRemoveEvent other)
    {
      return RTDMRoverRemoveEventMetadata.AreEqual(this, other);
    }

    #endregion IEquatable members

    #region Public methods  ----------------------------------

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public RTDMRoverRemoveEvent AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
    
    public RTDMRoverRemoveEvent AsConstant()
    {
      MakeConstant();
      return this;
    }
    
    #endregion  Public methods

    #region Static members  ----------------------------------
    private static readonly EqualsBuilder<RTDMRoverRemoveEvent> EqualsBuilder =
      new EqualsBuilder<RTDMRoverRemoveEvent>()
        .Compile();

    private static readonly HashCodeBuilder<RTDMRoverRemoveEvent> HashCodeBuilder =
      new HashCodeBuilder<RTDMRoverRemoveEvent>()
        .Compile();
    #endregion Statics
    
  }
  #endregion class

  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RTDMRoverRemoveEventMetadata : MetadataObject
  {
    #region  Constructors  ==================================================
    #region  Public  -------------------------------------------------------
    public RTDMRoverRemoveEventMetadata()
    {
    }
    #endregion Public

    #region  Static  -------------------------------------------------------
    static RTDMRoverRemoveEventMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IRTDMRoverRemoveEvent>()
        .Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }
    #endregion Static
    #endregion  Constructors

    #region  Public Methods and Operators  -------------------------------------
    public static bool AreEqual(IRTDMRoverRemoveEvent a, IRTDMRoverRemoveEvent b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRTDMRoverRemoveEvent, b as IRTDMRoverRemoveEvent);
    }
    #endregion  Public Methods and Operators

    #region  Properties  -------------------------------------------------------

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof(RTDMRoverRemoveEvent);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRTDMRoverRemoveEvent);
      }
    }
    #endregion  Properties

    #region  Non Public Members  -----------------------------------------------

    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IRTDMRoverRemoveEvent> EqualsBuilder;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
      return properties;
    }
    #endregion
  }
}
