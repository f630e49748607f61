/*
 * Declares what a TPS traverse application exposes on top of IApplication: option flags, minimum
 * thresholds, parameter and result objects, setup lists, an adjusted result, and distance and
 * azimuth values. TPSTraverseApplicationMetadata describes and compares ten of these members.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps.Applications;


public interface ITPSTraverseApplication : IApplication
{
    bool IncludeCalculatedOffsetsForOrientation { get; set; }
    bool IncludeGeometryInformation { get; set; }
     double MinimumHorizontalAngleDifference { get; set; }
     bool IncludeCalculatedOffsetsForSetups { get; set; }
     double MinimumVerticalAngleDifference { get; set; }
     double MinimumDirectDistance { get; set; }
    /// <summary>
    /// TraverseParameter, Setups and TraverseSetups have no setter, so callers change the setup
    /// lists in place rather than replacing them. Nothing in the interface ties Setups to
    /// TraverseSetups, or TraverseParameter to Parameter.
    /// </summary>
    ITPSTraverseParameter TraverseParameter { get; }
    ITPSTraverseResult TraverseResult { get; set; }
    List<ITPSTraverseSetup> Setups { get; }
    Alrinor.Sprout.Dom.Adjustment.IAdjustedTPSTraverseResult AdjustedTraverseResult { get; set; }
    double AppliedHorizontalDistanceScale { get; set; }
    ITPSTraverseParameter Parameter { get; set; }
    ITPSTraverseResult Result { get; set; }
    List<ITPSTraverseSetup> TraverseSetups { get; }
    double TotalDistance { get; set; }
    bool UseStartAzimuth { get; set; }
    double StartAzimuth { get; set; }
    bool UseEndAzimuth { get; set; }
    double EndAzimuth { get; set; }
}
}
