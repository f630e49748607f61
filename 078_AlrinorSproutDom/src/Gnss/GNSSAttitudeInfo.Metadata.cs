namespace Alrinor.Sprout.Dom.Gnss {
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using NLog;
  using System.Xml.Serialization;
  
  /// <summary>
  /// Class to represent the GNSSAttitudeInfoMetadata
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable()]
  public sealed class GNSSAttitudeInfoMetadata : MetadataObject {
    
    /// <inherited />
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
    
    /// <inherited />
    public override System.Type DomType => typeof(GNSSAttitudeInfo);

    /// <inherited />
    public override System.Type InterfaceType => typeof(IGNSSAttitudeInfo);

    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static EqualsBuilder<IGNSSAttitudeInfo> EqualsBuilder;

    static GNSSAttitudeInfoMetadata() {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder = new EqualsBuilder<IGNSSAttitudeInfo>()
        .Include(i => i.Attitude)
        .Include(i => i.MaximumTilt)
        .Include(i => i.MaximumTiltQuality)
        .Include(i => i.AngularVelocityNorthing)
        .Include(i => i.AngularVelocityEasting)
        .Include(i => i.AngularVelocityUp)
        .Include(i => i.LeverArmNorthing)
        .Include(i => i.LeverArmEasting)
        .Include(i => i.LeverArmUp)
        .Compile();
    }
    
    public static bool AreEqual(IGNSSAttitudeInfo a, IGNSSAttitudeInfo b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    
    /// <inherited />
    public override bool AreInterfaceEqual(object a, object b) {
      return AreEqual(a as IGNSSAttitudeInfo, b as IGNSSAttitudeInfo);
    }
    
    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, IPropertyMetadata>() {
        { nameof(IGNSSAttitudeInfo.Attitude), new PropertyMetadata<IGNSSAttitudeInfo, Quaternion4D>(nameof(IGNSSAttitudeInfo.Attitude), null, CheckedConstraints<Quaternion4D>.Empty, EnforcedConstraints<Quaternion4D>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.AttitudeQuality), new PropertyMetadata<IGNSSAttitudeInfo, IQuality>(nameof(IGNSSAttitudeInfo.AttitudeQuality), null, CheckedConstraints<IQuality>.Empty, EnforcedConstraints<IQuality>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.MaximumTilt), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.MaximumTilt), new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.MaximumTiltQuality), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.MaximumTiltQuality), new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.AngularVelocityNorthing), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.AngularVelocityNorthing), new AngularVelocity(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.AngularVelocityEasting), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.AngularVelocityEasting), new AngularVelocity(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.AngularVelocityUp), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.AngularVelocityUp), new AngularVelocity(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.AngularVelocityQuality), new PropertyMetadata<IGNSSAttitudeInfo, IQuality>(nameof(IGNSSAttitudeInfo.AngularVelocityQuality), null, CheckedConstraints<IQuality>.Empty, EnforcedConstraints<IQuality>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.LeverArmNorthing), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.LeverArmNorthing), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.LeverArmEasting), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.LeverArmEasting), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { nameof(IGNSSAttitudeInfo.LeverArmUp), new PropertyMetadata<IGNSSAttitudeInfo, double>(nameof(IGNSSAttitudeInfo.LeverArmUp), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
      };
    }
  }

  internal class NamespaceDoc { }
}
