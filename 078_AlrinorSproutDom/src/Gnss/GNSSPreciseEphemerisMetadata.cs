/*
 * Describes the GNSS precise ephemeris type for the metadata layer: its concrete and interface
 * types, a per-property metadata map and an equality test. The static constructor compiles an
 * equality builder over eight interface members and wraps CreateProperties in a Lazy, so the map
 * is built only on the first read of Properties. AreInterfaceEqual casts both objects to the
 * interface and hands them to AreEqual, which runs the compiled builder. All of this state is
 * static and shared by every instance of the class.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Media;
namespace Alrinor.Sprout.Dom.Gnss
{
  [System.Serializable]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSPreciseEphemerisMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    /// <summary>
    /// Compiled once in the static constructor and shared by every instance; its included members
    /// decide what AreEqual compares.
    /// </summary>
    private static EqualsBuilder<IGNSSPreciseEphemeris> EqualsBuilder;
    static GNSSPreciseEphemerisMetadata ()
      {
        // Compile runs after all Include calls. The same eight members appear again in
        // CreateProperties, so a new member needs an entry in both places to be both compared and
        // described.
        EqualsBuilder = new EqualsBuilder<IGNSSPreciseEphemeris> ()
          .Include (x => x.SatelliteId)
          .Include (x => x.Source)
          .Include (x => x.WN)
          .Include (x => x.Toe)
          .Include (x => x.X)
          .Include (x => x.Y)
          .Include (x => x.Z)
          .Include (x => x.ClockError)
          .Compile ();
        // A Lazy built from a factory in its default mode runs CreateProperties at most once, even
        // when several threads read Properties for the first time at the same moment.
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      }
    public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }
    public override Type DomType { get { return typeof(GNSSPreciseEphemeris); } }
    public override Type InterfaceType { get { return typeof(IGNSSPreciseEphemeris); } }
    public static bool AreEqual (IGNSSPreciseEphemeris a, IGNSSPreciseEphemeris b)
      {
        return EqualsBuilder.AreInterfaceEqual (a, b);
      }
    public override bool AreInterfaceEqual (object a, object b)
      {
        // The as casts turn an argument of another type, or a null, into null before it reaches
        // AreEqual.
        return AreEqual (a as IGNSSPreciseEphemeris, b as IGNSSPreciseEphemeris);
      }
    static private Dictionary<string, IPropertyMetadata> CreateProperties ()
      {
        // Keys come from nameof, so each key matches the name passed to its PropertyMetadata.
        // Every entry has no measure and has empty checked and enforced constraints.
        return new Dictionary<string, IPropertyMetadata> ()
          {
            {
                nameof (IGNSSPreciseEphemeris.SatelliteId),
                new PropertyMetadata<IGNSSPreciseEphemeris, GNSSSatelliteId> (nameof (IGNSSPreciseEphemeris.SatelliteId), (MeasureBase) null, CheckedConstraints<GNSSSatelliteId>.Empty, EnforcedConstraints<GNSSSatelliteId>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.Source),
                new PropertyMetadata<IGNSSPreciseEphemeris, EphemerisSource> (nameof (IGNSSPreciseEphemeris.Source), (MeasureBase) null, CheckedConstraints<EphemerisSource>.Empty, EnforcedConstraints<EphemerisSource>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.WN),
                new PropertyMetadata<IGNSSPreciseEphemeris, ushort> (nameof (IGNSSPreciseEphemeris.WN), (MeasureBase) null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.Toe),
                new PropertyMetadata<IGNSSPreciseEphemeris, uint> (nameof (IGNSSPreciseEphemeris.Toe), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.X),
                new PropertyMetadata<IGNSSPreciseEphemeris, double> (nameof (IGNSSPreciseEphemeris.X), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.Y),
                new PropertyMetadata<IGNSSPreciseEphemeris, double> (nameof (IGNSSPreciseEphemeris.Y), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.Z),
                new PropertyMetadata<IGNSSPreciseEphemeris, double> (nameof (IGNSSPreciseEphemeris.Z), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
              },
            {
                nameof (IGNSSPreciseEphemeris.ClockError),
                new PropertyMetadata<IGNSSPreciseEphemeris, double> (nameof (IGNSSPreciseEphemeris.ClockError), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
              }
          };
      }
  }
}
