using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Removes a rover from the current rover map.
    /// </summary>
    [MetadataType(typeof(RTDMRoverRemoveEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverRemoveEvent : IMetadataProvider, IEquatable<IRTDMRoverRemoveEvent>
    {
    }
}
