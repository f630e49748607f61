/*
 * Correction settings kept as an entity with a creation time. They cover reference radius, central
 * meridian offset and scale, dry and wet temperature, pressure, refraction coefficient and two PPM
 * values.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math;

    [MetadataType(typeof(TPSCorrectionMetadata))]
    public interface ITPSCorrection : IEntity, IMetadataProvider, IEquatable<ITPSCorrection>
    {
        DateTime Created { get; set; }
        double ReferenceRadius { get; set; }
        double OffsetCentralMeridian { get; set; }
        double ScaleFactorCentralMeridian { get; set; }
        double DryTemperature { get; set; }
        double WetTemperature { get; set; }
        double Pressure { get; set; }
        double RefractionCoefficient { get; set; }
        /// <summary>
        /// AtmosphericPPM and GeometricPPM are settable on their own; nothing at this level derives
        /// them from the temperature or pressure fields.
        /// </summary>
        double AtmosphericPPM { get; set; }
        double GeometricPPM { get; set; }
    }
}
