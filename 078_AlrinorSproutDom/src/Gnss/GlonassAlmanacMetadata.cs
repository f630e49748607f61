namespace Alrinor.Sprout.Dom.Gnss {
  using System;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.CodeDom.Compiler;
  
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Geometry;
  
  
  [System.SerializableAttribute()]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GlonassAlmanacMetadata : Alrinor.Sprout.Model.MetadataObject {
    
    private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<IGlonassAlmanac> EqualsBuilder =
            new EqualsBuilder<IGlonassAlmanac>()
            .Include(e => e.SlotId)
            .Include(e => e.WN)
            .Include(e => e.Toa)
            .Include(e => e.Health)
            .Include(e => e.TransSlotId)
            .Include(e => e.FreqNumber)
            .Include(e => e.SatType)
            .Include(e => e.NT)
            .Include(e => e.TlambdaN)
            .Include(e => e.LambdaN)
            .Include(e => e.DeltaI)
            .Include(e => e.Eccentricity)
            .Include(e => e.ArgPerigee)
            .Include(e => e.DeltaT)
            .Include(e => e.DeltaTD)
            .Include(e => e.Tau)
            .Compile();
    
    
    static GlonassAlmanacMetadata() {
    }
    
    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, IPropertyMetadata> {
        { "SlotId", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, byte>("SlotId",  null,  CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
        { "WN", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, ushort>("WN",  null,  CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
        { "Toa", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, uint>("Toa",  null,  CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
        { "Health", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, ushort>("Health",  null,  CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
        { "TransSlotId", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, byte>("TransSlotId",  null,  CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
        { "FreqNumber", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, sbyte>("FreqNumber",  null,  CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
        { "SatType", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, byte>("SatType",  null,  CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
        { "NT", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, ushort>("NT",  null,  CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
        { "TlambdaN", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("TlambdaN",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "LambdaN", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("LambdaN",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "DeltaI", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("DeltaI",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "Eccentricity", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("Eccentricity",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "ArgPerigee", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("ArgPerigee",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "DeltaT", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("DeltaT",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "DeltaTD", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("DeltaTD",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "Tau", new Alrinor.Sprout.Model.PropertyMetadata<IGlonassAlmanac, double>("Tau",  null,  CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
      };
    }
    
    public GlonassAlmanacMetadata()
        : base() {
    }
    
    public override IDictionary<string, IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }
    
    public override Type DomType {
      get {
        return typeof(Alrinor.Sprout.Dom.Gnss.GlonassAlmanac);
      }
    }
    
    public override Type InterfaceType {
      get {
        return typeof(IGlonassAlmanac);
      }
    }
    
    public static bool AreEqual(IGlonassAlmanac a, IGlonassAlmanac b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    
    public override bool AreInterfaceEqual(object a, object b) {
      return AreEqual(a as IGlonassAlmanac, b as IGlonassAlmanac);
    }
    
    [System.Serializable]
    private sealed class __Singleton {
      
      public static readonly __Singleton Instance = new __Singleton();
      
      static __Singleton() {
      }
    }
  }
}
