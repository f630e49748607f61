using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
  #region class : RTDMRoverSendTextMessageEvent -----------------------------
  [Serializable]
  [MetadataType(typeof(RTDMRoverSendTextMessageEventMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class RTDMRoverSendTextMessageEvent : RTDMRoverEvent, IRTDMRoverSendTextMessageEvent
  {
    #region Constructors public  ----------------------------------
    public RTDMRoverSendTextMessageEvent()
    {
    }
    
    public RTDMRoverSendTextMessageEvent(RTDMRoverSendTextMessageEvent other)
    {
      CloneFrom(other);
      
    }
    
    #endregion Constructors
    
    #region IEquatable members  ----------------------------------

    public bool Equals(RTDMRoverSendTextMessageEvent other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as RTDMRoverSendTextMessageEvent);
    }
    
    public bool Equals(IRTDMRoverSendTextMessageEvent other)
    {
      return RTDMRoverSendTextMessageEventMetadata.AreEqual(this, other);
    }

    #endregion IEquatable members

    #region Default properties  ----------------------------------

    public string Message
    {
      get
      {
        return this.message;
      }
      set
      {
        ThrowIfReadOnly();
        this.message = value;
      }
    }
    #endregion  Default properties

    #region Public methods  ----------------------------------

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public RTDMRoverSendTextMessageEvent AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
    
    public RTDMRoverSendTextMessageEvent AsConstant()
    {
      MakeConstant();
      return this;
    }
    
    #endregion  Public methods

    #region private fields  ----------------------------------
    [DataMember(Name="m")]
    private string message;
    #endregion  Private fields

    #region Static members  ----------------------------------
    private static readonly EqualsBuilder<RTDMRoverSendTextMessageEvent> EqualsBuilder =
      new EqualsBuilder<RTDMRoverSendTextMessageEvent>()
        .Include(e => e.Message)
        .Compile();

    private static readonly HashCodeBuilder<RTDMRoverSendTextMessageEvent> HashCodeBuilder =
      new HashCodeBuilder<RTDMRoverSendTextMessageEvent>()
        .Include(e => e.Message)
        .Compile();
    #endregion Statics
    
  }
  #endregion class

  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RTDMRoverSendTextMessageEventMetadata : MetadataObject
  {
    #region  Constructors  ==================================================
    #region  Public  -------------------------------------------------------
    public RTDMRoverSendTextMessageEventMetadata()
    {
    }
    #endregion Public

    #region  Static  -------------------------------------------------------
    static RTDMRoverSendTextMessageEventMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IRTDMRoverSendTextMessageEvent>()
        .Include(e => e.Message)
        .Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }
    #endregion Static
    #endregion  Constructors

    #region  Public Methods and Operators  -------------------------------------
    public static bool AreEqual(IRTDMRoverSendTextMessageEvent a, IRTDMRoverSendTextMessageEvent b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRTDMRoverSendTextMessageEvent, b as IRTDMRoverSendTextMessageEvent);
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
        return typeof(RTDMRoverSendTextMessageEvent);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRTDMRoverSendTextMessageEvent);
      }
    }
    #endregion  Properties

    #region  Non Public Members  -----------------------------------------------

    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IRTDMRoverSendTextMessageEvent> EqualsBuilder;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
      properties.Add( "Message", new PropertyMetadata<IRTDMRoverSendTextMessageEvent,string>("Message", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false ));
      return properties;
    }
    #endregion
  }
}
