/*
 * Top level of the foresight measurement data. An application holds its settings in Parameter, its
 * measured sets in Sets, one Backsight and a list of Foresights. Each target carries its own
 * observations and reduced result. The Sd values and ReducedOrientation are plain settable
 * doubles, not computed from the lists by this interface.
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

    [MetadataType(typeof(TPSMeasureForesightApplicationMetadata))]
    public interface ITPSMeasureForesightApplication : IApplication, IMetadataProvider, IEquatable<ITPSMeasureForesightApplication>
    {
        string Name { get; set; }
        double SdAvgHorizontalAngle { get; set; }
        double SdAvgVerticalAngle { get; set; }
        double SdAvgSlopeDistance { get; set; }
        double SdAvgHorizontalDistance { get; set; }
        double SdAvgVerticalDistance { get; set; }
        double SdHorizontalAngle { get; set; }
        double SdVerticalAngle { get; set; }
        double SdSlopeDistance { get; set; }
        double SdHorizontalDistance { get; set; }
        double SdVerticalDistance { get; set; }
        double ReducedOrientation { get; set; }
        ITPSMeasureForesightParameter Parameter { get; set; }
        /// <summary>
        /// Sets and Foresights have no setter, so their list objects stay fixed while their
        /// contents can change. Backsight, in contrast, can be reassigned or left null.
        /// </summary>
        List<ITPSMeasureForesight> Sets { get; }
        ITPSMeasureForesightTarget Backsight { get; set; }
        List<ITPSMeasureForesightTarget> Foresights { get; }
    }
}
