/*
 * A TPS measurement extended with instrument state: face, calibration, inclination, absolute and
 * relative distance accuracy, and the EDM and ATR modes.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    [MetadataType(typeof(TPSInstrumentMeasurementMetadata))]
    public interface ITPSInstrumentMeasurement : ITPSMeasurement, IMetadataProvider, IEquatable<ITPSInstrumentMeasurement>
    {
        FaceKind FaceKind { get; set; }
        /// <summary>
        /// Refers to a separate ITPSCalibration entity rather than holding the error values itself.
        /// </summary>
        ITPSCalibration Calibration { get; set; }
        IInclination Inclination { get; set; }
        double AbsDistanceAccuracy { get; set; }
        double RelDistanceAccuracy { get; set; }
        EDMKind EDMKind { get; set; }
        EDMMode EDMMode { get; set; }
        ATRMode ATRMode { get; set; }
    }
}
