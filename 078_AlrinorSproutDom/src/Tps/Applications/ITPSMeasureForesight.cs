/*
 * Groups the observations of one set in a foresight measurement; ITPSMeasureForesightApplication
 * keeps a list of these as its Sets.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;

    [MetadataType(typeof(TPSMeasureForesightMetadata))]
    public interface ITPSMeasureForesight : IMetadataProvider, IEquatable<ITPSMeasureForesight>
    {
        /// <summary>
        /// Get-only: callers cannot replace the list, but they can add or remove observations in
        /// it.
        /// </summary>
        List<ITPSMeasureForesightObservation> Observations { get; }
    }
}
