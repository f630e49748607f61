using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RTDMRoverEventMetadata : MetadataObject
  {
    #region  Constructors  ==================================================
    #region  Public  -------------------------------------------------------
    public RTDMRoverEventMetadata()
    {
    }
    #endregion Public

    #region  Static  -------------------------------------------------------
    static RTDMRoverEventMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IRTDMRoverEvent>()
        .Include(e => e.JobID)
        .Include(e => e.OldJobID)
        .Include(e => e.NetworkServer)
        .Include(e => e.RtkServer)
        .Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }
    #endregion Static
    #endregion  Constructors

    #region  Public Methods and Operators  -------------------------------------
    public static bool AreEqual(IRTDMRoverEvent a, IRTDMRoverEvent b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRTDMRoverEvent, b as IRTDMRoverEvent);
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
        return typeof(RTDMRoverEvent);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRTDMRoverEvent);
      }
    }
    #endregion  Properties

    #region  Non Public Members  -----------------------------------------------

    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IRTDMRoverEvent> EqualsBuilder;

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>();
      properties.Add( "JobID", new PropertyMetadata<IRTDMRoverEvent,Guid>("JobID", null, CheckedConstraints<Guid>.Empty, EnforcedConstraints<Guid>.Empty, false ));
      properties.Add( "OldJobID", new PropertyMetadata<IRTDMRoverEvent,uint>("OldJobID", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false ));
      properties.Add( "NetworkServer", new PropertyMetadata<IRTDMRoverEvent,string>("NetworkServer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false ));
      properties.Add( "RtkServer", new PropertyMetadata<IRTDMRoverEvent,string>("RtkServer", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false ));
      return properties;
    }
    #endregion
  }
}
