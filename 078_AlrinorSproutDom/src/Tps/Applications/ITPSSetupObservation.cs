/*
 * One target observation of a setup: the target point and its source, the measurement,
 * per-quantity deltas, the target usage and an optional scale source point.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSSetupObservationMetadata))]
    public interface ITPSSetupObservation : IMetadataProvider, IEquatable<ITPSSetupObservation>
    {
        /// <summary>
        /// TargetPosition has no setter here; only TargetSource can be assigned through this
        /// interface.
        /// </summary>
        IPosition TargetPosition { get; }
        ITechnicalPoint TargetSource { get; set; }
        double DeltaAzimuth { get; set; }
        double DeltaSlopeDistance { get; set; }
        double DeltaHorizontalDistance { get; set; }
        double DeltaEasting { get; set; }
        double DeltaNorthing { get; set; }
        double DeltaHeight { get; set; }
        /// <summary>
        /// Chosen per observation from FreeStationTargetUsage, whose zero value is None.
        /// </summary>
        FreeStationTargetUsage FreeStationTargetUsage { get; set; }
        ITechnicalPoint ScaleSource { get; set; }
        ITPSMeasurement Measurement { get; set; }
    }
}
