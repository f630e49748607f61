/*
 * A foresight target: its observations and the one reduced measurement kept for them, with
 * IsActive applying to the target as a whole.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [MetadataType(typeof(TPSMeasureForesightTargetMetadata))]
    public interface ITPSMeasureForesightTarget : IMetadataProvider, IEquatable<ITPSMeasureForesightTarget>
    {
        Boolean IsActive { get; set; }
        /// <summary>
        /// Get-only list whose contents are changed in place.
        /// </summary>
        List<ITPSMeasureForesightObservation> Observations { get; }
        ITPSReducedMeasurement Reduced { get; set; }
    }
}
