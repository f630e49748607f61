namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  using System;
  using System.Collections.Generic;

  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  [Serializable]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class StakeoutSettingsMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IStakeoutSettings> EqualsBuilder;

    static StakeoutSettingsMetadata()
    {
      EqualsBuilder = new EqualsBuilder<IStakeoutSettings>()
        .Include(p => p.EastingTolerance)
        .Include(p => p.HeightTolerance)
        .Include(p => p.NorthingTolerance)
        .Include(p => p.HorizontalDistanceTolerance)
        .Include(p => p.SlopeDistanceTolerance)
        .Include(p => p.HorizontalDistanceAlongTolerance)
        .Include(p => p.OffsetTolerance)
        .Include(p => p.ChainageTolerance)
        .Include(p => p.LowerHeightLimit)
        .Include(p => p.UpperHeightLimit)
        .Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    public StakeoutSettingsMetadata()
    {
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    public override Type DomType
    {
      get { return typeof(StakeoutSettings); }
    }

    public override Type InterfaceType
    {
      get { return typeof(IStakeoutSettings); }
    }

    public static bool AreEqual(IStakeoutSettings a, IStakeoutSettings b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IStakeoutSettings, b as IStakeoutSettings);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> result = new Dictionary<string, IPropertyMetadata>()
      {
        { "EastingTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.EastingTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "HeightTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.HeightTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "NorthingTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.NorthingTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "HorizontalDistanceTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.HorizontalDistanceTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "SlopeDistanceTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.SlopeDistanceTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "HorizontalDistanceAlongTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.HorizontalDistanceAlongTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "OffsetTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.OffsetTolerance), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "ChainageTolerance", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.ChainageTolerance), new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false) },
        { "LowerHeightLimit", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.LowerHeightLimit), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "UpperHeightLimit", new PropertyMetadata<IStakeoutSettings, double>(nameof(IStakeoutSettings.UpperHeightLimit), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
      };
      return result;
    }
  }
}
