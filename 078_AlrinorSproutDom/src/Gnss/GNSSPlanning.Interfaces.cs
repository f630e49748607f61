using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Gnss;

#region GNSSPlanning
[MetadataType(typeof(GNSSPlanningMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPlanning : IMetadataProvider, IEquatable<IGNSSPlanning>
{
    string Name { get; set; }

    DateTime Created { get; set; }

    Dom.Features.ISite Site { get; set; }

    IGNSSPlanningParameters Parameters { get; set; }

    IGNSSPlanningResult Result { get; set; }

    List<Features.ISite> SecondarySites { get; set; }
}

[MetadataType(typeof(GNSSPlanningParametersMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPlanningParameters : IMetadataProvider, IEquatable<IGNSSPlanningParameters>
{
    Math.Units.GPSTime Epoch { get; set; }

    TimeSpan Duration { get; set; }

    double CutOffAngle { get; set; }

    List<IGNSSMessageGroup> MessageGroups { get; set; }

    SatelliteSystem SatelliteSystem { get; set; }

    ISet<GNSSSatelliteId> DisabledSatellites { get; }

    IGNSSPlanningSite Site { get; set; }

    List<IGNSSPlanningSite> SecondarySites { get; set; }
}

[MetadataType(typeof(GNSSPlanningResultMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSPlanningResult : IMetadataProvider, IEquatable<IGNSSPlanningResult>
{
    #region Public Properties

    IGNSSSatelliteAvailabilityResult SatelliteAvailability { get; set; }

    #endregion
}
#endregion
