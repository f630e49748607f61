/*
 * Setup calculation record of a TPS station. It holds the chosen SetupMethod, a user-entered
 * azimuth, Sd values and Scale, the free station solution and height weighting choices, the
 * observations used, and a transformation parameter.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using System.CodeDom.Compiler;

    [MetadataType(typeof(TPSSetupApplicationMetadata))]
    public interface ITPSSetupApplication : IApplication, IMetadataProvider, IEquatable<ITPSSetupApplication>
    {
        TPSSetupMethod SetupMethod { get; set; }
        double UserEnteredAzimuth { get; set; }
        double SdEasting { get; set; }
        double SdNorthing { get; set; }
        double SdHeight { get; set; }
        double SdHorizontalAngle { get; set; }
        double Scale { get; set; }
        FreeStationSolutionKind FreeStationSolutionKind { get; set; }
        FreeStationHeightWeightingKind FreeStationHeightWeightingKind { get; set; }
        SetupCalculationOptions SetupCalculationOptions { get; set; }
        /// <summary>
        /// Get-only list, filled in place. Each entry carries its own FreeStationTargetUsage, so
        /// targets in one setup can take part in different ways.
        /// </summary>
        System.Collections.Generic.List<ITPSSetupObservation> SetupObservations { get; }
        ITransformationParam TransformationParam { get; set; }
    }
}
