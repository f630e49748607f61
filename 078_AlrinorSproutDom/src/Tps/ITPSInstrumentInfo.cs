/*
 * Instrument description kept as an entity with a creation time. It holds the manufacturer, name,
 * type, family and serial numbers, the firmware versions of its parts, and its horizontal and
 * vertical angle accuracy.
 */
namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using System.Runtime.Serialization;

    [MetadataType(typeof(TPSInstrumentInfoMetadata))]
    public interface ITPSInstrumentInfo : IEntity, IMetadataProvider, IEquatable<ITPSInstrumentInfo>
    {
        DateTime Created { get; set; }
        string Manufacturer { get; set; }
        string Name { get; set; }
        string Type { get; set; }
        string Family { get; set; }
        string SerialNumber { get; set; }
        /// <summary>
        /// Versions use VersionInfo while serial numbers are plain strings. The instrument, EDM,
        /// ATR and power search parts each have their own version field.
        /// </summary>
        VersionInfo FirmwareVersion { get; set; }
        string EDMSerialNumber { get; set; }
        VersionInfo EDMFirmwareVersion { get; set; }
        VersionInfo ATRFirmwareVersion { get; set; }
        VersionInfo PowerSearchFirmwareVersion { get; set; }
        double HorizontalAngleAccuracy { get; set; }
        double VerticalAngleAccuracy { get; set; }
    }
}
