using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Start of connection for external device connection.
    /// </summary>
    [MetadataType(typeof(RTDMRoverConnectionStartEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverConnectionStartEvent : IMetadataProvider, IEquatable<IRTDMRoverConnectionStartEvent>
    {
    }
}
