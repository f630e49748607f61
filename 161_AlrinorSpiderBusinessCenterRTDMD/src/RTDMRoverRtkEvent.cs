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
  #region class : RTDMRoverRtkEvent -----------------------------
  [Serializable]
  [MetadataType(typeof(RTDMRoverRtkEventMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public abstract class RTDMRoverRtkEvent : RTDMRoverEvent, IRTDMRoverRtkEvent
  {
    #region Constructors public  ----------------------------------
    protected RTDMRoverRtkEvent()
    {
    }
    
    protected RTDMRoverRtkEvent(RTDMRoverRtkEvent other)
    {
      CloneFrom(other);
      
    }
    
    #endregion Constructors
    
    #region IEquatable members  ----------------------------------

    public bool Equals(RTDMRoverRtkEvent other)
    {
      return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as RTDMRoverRtkEvent);
    }
    
    public bool Equals(IRTDMRoverRtkEvent other)
    {
      return RTDMRoverRtkEventMetadata.AreEqual(this, other);
    }

    #endregion IEquatable members

    #region Default properties  ----------------------------------

    public uint UserID
    {
      get
      {
        return this.userID;
      }
      set
      {
        ThrowIfReadOnly();
        this.userID = value;
      }
    }

    public int SBCUserID
    {
      get
      {
        return this.sBCUserID;
      }
      set
      {
        ThrowIfReadOnly();
        this.sBCUserID = value;
      }
    }

    public string RoverUserName
    {
      get
      {
        return this.roverUserName;
      }
      set
      {
        ThrowIfReadOnly();
        this.roverUserName = value;
      }
    }

    public int CredentialID
    {
      get
      {
        return this.credentialID;
      }
      set
      {
        ThrowIfReadOnly();
        this.credentialID = value;
      }
    }

    public string CredentialUserName
    {
      get
      {
        return this.credentialUserName;
      }
      set
      {
        ThrowIfReadOnly();
        this.credentialUserName = value;
      }
    }

    public RTDMRoverStatusCode StatusCode
    {
      get
      {
        return this.statusCode;
      }
      set
      {
        ThrowIfReadOnly();
        this.statusCode = value;
      }
    }
    #endregion  Default properties

    #region Public methods  ----------------------------------

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    #endregion  Public methods

    #region private fields  ----------------------------------
    [DataMember(Name="uid")]
    private uint userID;

    [DataMember(Name="sid")]
    private int sBCUserID;

    [DataMember(Name="run")]
    private string roverUserName;

    [DataMember(Name="cid")]
    private int credentialID;

    [DataMember(Name="cun")]
    private string credentialUserName;

    [DataMember(Name="sc")]
    private RTDMRoverStatusCode statusCode;
    #endregion  Private fields

    #region Static members  ----------------------------------
    private static readonly EqualsBuilder<RTDMRoverRtkEvent> EqualsBuilder =
      new EqualsBuilder<RTDMRoverRtkEvent>()
        .Include(e => e.UserID)
        .Include(e => e.SBCUserID)
        .Include(e => e.RoverUserName)
        .Include(e => e.CredentialID)
        .Include(e => e.CredentialUserName)
        .Include(e => e.StatusCode)
        .Compile();

    private static readonly HashCodeBuilder<RTDMRoverRtkEvent> HashCodeBuilder =
      new HashCodeBuilder<RTDMRoverRtkEvent>()
        .Include(e => e.UserID)
        .Include(e => e.SBCUserID)
        .Include(e => e.RoverUserName)
        .Include(e => e.CredentialID)
        .Include(e => e.CredentialUserName)
        .Include(e => e.StatusCode)
        .Compile();
    #endregion Statics
    
  }
  #endregion class

  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RTDMRoverRtkEventMetadata : MetadataObject
  {
    #region  Constructors  ==================================================
    #region  Public  -------------------------------------------------------
    public RTDMRoverRtkEventMetadata()
    {
    }
    #endregion Public

    #region  Static  -------------------------------------------------------
    static RTDMRoverRtkEventMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IRTDMRoverRtkEvent>()
        .Include(e => e.UserID)
        .Include(e => e.SBCUserID)
        .Include(e => e.RoverUserName)
        .Include(e => e.CredentialID)
        .Include(e => e.CredentialUserName)
        .Include(e => e.StatusCode)
        .Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }
    #endregion Static
    #endregion  Constructors

    #region  Public Methods and Operators  -------------------------------------
    public static bool AreEqual(IRTDMRoverRtkEvent a, IRTDMRoverRtkEvent b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRTDMRoverRtkEvent, b as IRTDMRoverRtkEvent);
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
        return typeof(RTDMRoverRtkEvent);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRTDMRoverRtkEvent);
      }
    }
    #endregion  Properties

    #region  Non Public Members  -----------------------------------------------

    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IRTDMRoverRtkEvent> EqualsBuilder;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
      properties.Add( "UserID", new PropertyMetadata<IRTDMRoverRtkEvent,uint>("UserID", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false ));
      properties.Add( "SBCUserID", new PropertyMetadata<IRTDMRoverRtkEvent,int>("SBCUserID", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false ));
      properties.Add( "RoverUserName", new PropertyMetadata<IRTDMRoverRtkEvent,string>("RoverUserName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false ));
      properties.Add( "CredentialID", new PropertyMetadata<IRTDMRoverRtkEvent,int>("CredentialID", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false ));
      properties.Add( "CredentialUserName", new PropertyMetadata<IRTDMRoverRtkEvent,string>("CredentialUserName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false ));
      properties.Add( "StatusCode", new PropertyMetadata<IRTDMRoverRtkEvent,RTDMRoverStatusCode>("StatusCode", null, CheckedConstraints<RTDMRoverStatusCode>.Empty, EnforcedConstraints<RTDMRoverStatusCode>.Empty, false ));
      return properties;
    }
    #endregion
  }
}
