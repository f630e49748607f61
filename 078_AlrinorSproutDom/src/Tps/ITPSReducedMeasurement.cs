/*
 * A measurement reduced from several others. It is both an ITPSMeasurement and an
 * ICompositeMeasurement, adds Sd values for five quantities and lists its source measurements.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(TPSReducedMeasurementMetadata))]
    public interface ITPSReducedMeasurement : ITPSMeasurement, ICompositeMeasurement, IMetadataProvider, IEquatable<ITPSReducedMeasurement>
    {
        double SdHorizontalAngle { get; set; }
        double SdVerticalAngle { get; set; }
        double SdSlopeDistance { get; set; }
        double SdHorizontalDistance { get; set; }
        double SdVerticalDistance { get; set; }
        /// <summary>
        /// Typed as IMeasurement, so the list accepts any measurement kind, not only TPS ones; it
        /// is get-only and filled in place.
        /// </summary>
        List<IMeasurement> Measurements { get; }
    }
}
