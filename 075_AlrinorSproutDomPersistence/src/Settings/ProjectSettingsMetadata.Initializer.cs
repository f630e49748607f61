using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
  public sealed partial class ProjectSettingsMetadata
  {
    /// <summary>
    /// Sets the property metadata and the comparer that the class declares and reads but does not
    /// assign: equality over every property of <see cref="IProjectSettings"/>.
    /// </summary>
    static ProjectSettingsMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder = new EqualsBuilder<IProjectSettings>()
        .Include(p => p.UnitSettings)
        .Include(p => p.CoordinateSystemSettings)
        .Include(p => p.FeatureCodingSettings)
        .Include(p => p.CADConversionSettings)
        .Include(p => p.ReverseEastAxis)
        .Include(p => p.ReverseNorthAxis)
        .Include(p => p.TelematicsProject)
        .Include(p => p.CutFillDefinitionKind)
        .Include(p => p.ArcDimensionKind)
        .Include(p => p.GNSSVRSSettings)
        .Compile();
    }
  }
}
