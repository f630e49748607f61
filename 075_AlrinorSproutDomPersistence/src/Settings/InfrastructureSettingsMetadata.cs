using System;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class InfrastructureSettingsMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
      new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(InfrastructureSettingsMetadata.CreateProperties));

    private static EqualsBuilder<IInfrastructureSettings> EqualsBuilder =
      new EqualsBuilder<IInfrastructureSettings>()
        .Include(x => x.StationLabelKind)
        .Include(x => x.StationLabelFormat)
        .Include(x => x.StationLabelCharacter)
        .Include(x => x.StationLabelPrecision)
        .Include(x => x.StationMajorInterval)
        .Include(x => x.StationMinorFrequency)
        .Include(x => x.HorizontalPointsOfInterest)
        .Include(x => x.VerticalPointsOfInterest)
        .Include(x => x.RoadSettings)

        .Compile();

    static InfrastructureSettingsMetadata()
    {
    }

    /// <summary>
    /// A lookup table of properties exposed with this <see cref="IMetadataObject"/> (key = property name, value = property metadata).
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return InfrastructureSettingsMetadata.properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof(InfrastructureSettings);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IInfrastructureSettings);
      }
    }

    public static bool AreEqual(IInfrastructureSettings a, IInfrastructureSettings b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IInfrastructureSettings, b as IInfrastructureSettings);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> dictionary = 
        new Dictionary<string, IPropertyMetadata>();

      dictionary.Add("StationLabelKind", new PropertyMetadata<IInfrastructureSettings, InfrastructureStationLabelKind>("StationLabelKind", null, CheckedConstraints<InfrastructureStationLabelKind>.Empty, EnforcedConstraints<InfrastructureStationLabelKind>.Empty, false));
      dictionary.Add("StationLabelFormat", new PropertyMetadata<IInfrastructureSettings, StationLabelFormatKind>("StationLabelFormat", null, CheckedConstraints<StationLabelFormatKind>.Empty, EnforcedConstraints<StationLabelFormatKind>.Empty, false));
      dictionary.Add("StationLabelCharacter", new PropertyMetadata<IInfrastructureSettings, string>("StationLabelCharacter", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
      dictionary.Add("StationLabelPrecision", new PropertyMetadata<IInfrastructureSettings, int>("StationLabelPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
      dictionary.Add("StationMajorInterval", new PropertyMetadata<IInfrastructureSettings, double>("StationMajorInterval", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
      dictionary.Add("StationMinorFrequency", new PropertyMetadata<IInfrastructureSettings, int>("StationMinorFrequency", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
      dictionary.Add("HorizontalPointsOfInterest", new PropertyMetadata<IInfrastructureSettings, Dictionary<PointOfInterest, string>>("HorizontalPointsOfInterest", null, CheckedConstraints<Dictionary<PointOfInterest, string>>.Empty, EnforcedConstraints<Dictionary<PointOfInterest, string>>.Empty, false));
      dictionary.Add("VerticalPointsOfInterest", new PropertyMetadata<IInfrastructureSettings, Dictionary<PointOfInterest, string>>("VerticalPointsOfInterest", null, CheckedConstraints<Dictionary<PointOfInterest, string>>.Empty, EnforcedConstraints<Dictionary<PointOfInterest, string>>.Empty, false));
      dictionary.Add("RoadSettings", new PropertyMetadata<IInfrastructureSettings, IRoadSettings>("RoadSettings", null, new CheckedConstraints<IRoadSettings>(new ICheckableConstraint<IRoadSettings>[] { new NotNullConstraint() }), EnforcedConstraints<IRoadSettings>.Empty, false));

      return dictionary;
    }
  }
}
