using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss;

#region SatelliteHealthStatus
[DataContract(Namespace = Constants.SproutModelNamespace)]
public enum SatelliteHealthStatus
{
    [EnumMember]
    Unknown,

    [EnumMember]
    Healthy,

    [EnumMember]
    Unhealthy
}
#endregion

#region GNSSMessageGroup
[MetadataType(typeof(GNSSMessageGroupMetadata))]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public partial interface IGNSSMessageGroup : IGroupable, IMetadataProvider, IEquatable<IGNSSMessageGroup>
{
    /// <summary>
    /// Gets or sets the list of GPS almanac entries.
    /// </summary>
    List<IGpsAlmanac> GpsAlmanac { get; set; }

    /// <summary>
    /// Gets or sets the list of GPS ephemeris entries.
    /// </summary>
    List<IGpsEphemeris> GpsEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of GPS ionosphere and UTC parameters.
    /// </summary>
    List<IGpsIonoUtc> GpsIonoUtc { get; set; }

    /// <summary>
    /// Gets or sets the list of GLONASS almanac entries.
    /// </summary>
    List<IGlonassAlmanac> GlonassAlmanac { get; set; }

    /// <summary>
    /// Gets or sets the list of GLONASS ephemeris entries.
    /// </summary>
    List<IGlonassEphemeris> GlonassEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of GLONASS clock entries.
    /// </summary>
    List<IGlonassClock> GlonassClock { get; set; }

    /// <summary>
    /// Gets or sets the list of Galileo almanac entries.
    /// </summary>
    List<IGalileoAlmanac> GalileoAlmanac { get; set; }

    /// <summary>
    /// Gets or sets the list of Galileo ephemeris entries.
    /// </summary>
    List<IGalileoEphemeris> GalileoEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of Galileo clock entries.
    /// </summary>
    List<IGalileoClock> GalileoClock { get; set; }

    /// <summary>
    /// Gets or sets the list of Galileo ionosphere entries.
    /// </summary>
    List<IGalileoIono> GalileoIono { get; set; }

    /// <summary>
    /// Gets or sets the list of BeiDou almanac entries.
    /// </summary>
    List<IBeidouAlmanac> BeidouAlmanac { get; set; }

    /// <summary>
    /// Gets or sets the list of BeiDou ephemeris entries.
    /// </summary>
    List<IBeidouEphemeris> BeidouEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of BeiDou clock entries.
    /// </summary>
    List<IBeidouClock> BeidouClock { get; set; }

    /// <summary>
    /// Gets or sets the list of BeiDou ionosphere entries.
    /// </summary>
    List<IBeidouIono> BeidouIono { get; set; }

    /// <summary>
    /// Gets or sets the list of QZSS almanac entries.
    /// </summary>
    List<IQzssAlmanac> QzssAlmanac { get; set; }

    /// <summary>
    /// Gets or sets the list of QZSS ephemeris entries.
    /// </summary>
    List<IQzssEphemeris> QzssEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of QZSS ionosphere and UTC parameters.
    /// </summary>
    List<IQzssIonoUtc> QzssIonoUtc { get; set; }

    /// <summary>
    /// Gets or sets the list of precise ephemeris entries.
    /// </summary>
    List<IGNSSPreciseEphemeris> PreciseEphemeris { get; set; }

    /// <summary>
    /// Gets or sets the list of global and regional ionosphere models.
    /// </summary>
    List<IGNSSGlobalRegionalIonoModel> GlobalRegionalIonoModels { get; set; }
}
#endregion
