using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Removes the satellite status information of a site.
    /// </summary>
    [MetadataType(typeof(RTDMSiteSatelliteStatusRemoveEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMSiteSatelliteStatusRemoveEvent : IMetadataProvider, IEquatable<IRTDMSiteSatelliteStatusRemoveEvent>
    {
    }
}
