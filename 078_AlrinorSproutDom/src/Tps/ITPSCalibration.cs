/*
 * Instrument calibration record, kept as an entity with a creation time. It holds the compensator,
 * index, collimation and axis error values plus a stadia factor.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;

    [MetadataType(typeof(TPSCalibrationMetadata))]
    public interface ITPSCalibration : IEntity, IMetadataProvider, IEquatable<ITPSCalibration>
    {
        /// <summary>
        /// The interface fixes no unit, range or DateTime kind for any of these values.
        /// </summary>
        System.DateTime Created { get; set; }
        double CompensatorLongitudinalIndexError { get; set; }
        double CompensatorTransversalIndexError { get; set; }
        double VerticalIndexError { get; set; }
        double HzCollimationError { get; set; }
        double TiltingAxisError { get; set; }
        double HorizontalATRCollimationError { get; set; }
        double VerticalATRCollimationError { get; set; }
        double StadiaFactor { get; set; }
    }
}
