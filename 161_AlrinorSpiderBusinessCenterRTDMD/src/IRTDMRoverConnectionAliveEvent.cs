using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Keeps a rover connection alive while no update is sent.
    /// </summary>
    [MetadataType(typeof(RTDMRoverConnectionAliveEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRoverConnectionAliveEvent : IMetadataProvider, IEquatable<IRTDMRoverConnectionAliveEvent>
    {
    }
}
