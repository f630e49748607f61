using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public sealed class RoadStringlineStakeoutResultMetadata : MetadataObject
    {
      static private Lazy<IDictionary<string,IPropertyMetadata>> properties = new Lazy<IDictionary<string,IPropertyMetadata>>( CreateProperties );
      public override IDictionary<string,IPropertyMetadata> Properties { get { return properties.Value; } }
      static private readonly EqualsBuilder<IRoadStringlineStakeoutResult> EqualsBuilder =
           new EqualsBuilder<IRoadStringlineStakeoutResult>()
              ;
      public override Type DomType
      {
        get { return typeof(Applications.RoadStringlineStakeoutResult); }
      }
      public override Type InterfaceType
      {
        get { return typeof(IRoadStringlineStakeoutResult); }
      }
      public static bool AreEqual(IRoadStringlineStakeoutResult a, IRoadStringlineStakeoutResult b)
      {
        return EqualsBuilder.AreInterfaceEqual(a, b) && Applications.RoadStakeoutResultMetadata.AreEqual(a, b) && Applications.RoadStringlinmiviLorResultMetadata.AreEqual(a, b);
      }
      public override bool AreInterfaceEqual(object a, object b)
      {
        return AreEqual( a as IRoadStringlineStakeoutResult, b as IRoadStringlineStakeoutResult);
      }
      private static Dictionary<string,IPropertyMetadata> CreateProperties()
      {
        return new Dictionary<string,IPropertyMetadata>( TypeMetadataProvider.Instance.GetMergedProperties( typeof(Applications.RoadStakeoutResult), typeof(Applications.RoadStringlinmiviLorResult) ) );
      }
      public RoadStringlineStakeoutResultMetadata()
      {
      }
    }
}
