using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
  [System.Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSEphemerisMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IGNSSEphemeris> EqualsBuilder;


    static GNSSEphemerisMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder =
        new EqualsBuilder<IGNSSEphemeris>().
          Include(a => a.SvId).
          Include(a => a.Source).
          Include(a => a.WN).
          Include(a => a.Toe).
          Include(a => a.M0).
          Include(a => a.DeltaN).
          Include(a => a.Eccentricity).
          Include(a => a.SqrtA).
          Include(a => a.Omega0).
          Include(a => a.OmegaDot).
          Include(a => a.ArgPerigee).
          Include(a => a.I0).
          Include(a => a.IDot).
          Include(a => a.Cuc).
          Include(a => a.Cus).
          Include(a => a.Crc).
          Include(a => a.Crs).
          Include(a => a.Cic).
          Include(a => a.Cis).
          Include(a => a.Af0).
          Include(a => a.Af1).
          Include(a => a.Af2).
          Compile();
    }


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
        return typeof(GNSSEphemeris);
      }
    }


    public override Type InterfaceType
    {
      get
      {
        return typeof(IGNSSEphemeris);
      }
    }


    public static bool AreEqual(IGNSSEphemeris a, IGNSSEphemeris b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }


    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IGNSSEphemeris, b as IGNSSEphemeris);
    }


    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>()
        {
          { "SvId", new PropertyMetadata<IGNSSEphemeris, Byte>("SvId", null, CheckedConstraints<Byte>.Empty, EnforcedConstraints<Byte>.Empty, false) },
          { "Source", new PropertyMetadata<IGNSSEphemeris, EphemerisSource>("Source", null, CheckedConstraints<EphemerisSource>.Empty, EnforcedConstraints<EphemerisSource>.Empty, false) },
          { "WN", new PropertyMetadata<IGNSSEphemeris, UInt16>("WN", null, CheckedConstraints<UInt16>.Empty, EnforcedConstraints<UInt16>.Empty, false) },
          { "Toe", new PropertyMetadata<IGNSSEphemeris, UInt32>("Toe", null, CheckedConstraints<UInt32>.Empty, EnforcedConstraints<UInt32>.Empty, false) },
          { "M0", new PropertyMetadata<IGNSSEphemeris, Double>("M0", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "DeltaN", new PropertyMetadata<IGNSSEphemeris, Double>("DeltaN", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Eccentricity", new PropertyMetadata<IGNSSEphemeris, Double>("Eccentricity", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "SqrtA", new PropertyMetadata<IGNSSEphemeris, Double>("SqrtA", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Omega0", new PropertyMetadata<IGNSSEphemeris, Double>("Omega0", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "OmegaDot", new PropertyMetadata<IGNSSEphemeris, Double>("OmegaDot", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "ArgPerigee", new PropertyMetadata<IGNSSEphemeris, Double>("ArgPerigee", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "I0", new PropertyMetadata<IGNSSEphemeris, Double>("I0", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "IDot", new PropertyMetadata<IGNSSEphemeris, Double>("IDot", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Cuc", new PropertyMetadata<IGNSSEphemeris, Double>("Cuc", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Cus", new PropertyMetadata<IGNSSEphemeris, Double>("Cus", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Crc", new PropertyMetadata<IGNSSEphemeris, Double>("Crc", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Crs", new PropertyMetadata<IGNSSEphemeris, Double>("Crs", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Cic", new PropertyMetadata<IGNSSEphemeris, Double>("Cic", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Cis", new PropertyMetadata<IGNSSEphemeris, Double>("Cis", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Af0", new PropertyMetadata<IGNSSEphemeris, Double>("Af0", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Af1", new PropertyMetadata<IGNSSEphemeris, Double>("Af1", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
          { "Af2", new PropertyMetadata<IGNSSEphemeris, Double>("Af2", null, CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
        };
    }
  }
}
