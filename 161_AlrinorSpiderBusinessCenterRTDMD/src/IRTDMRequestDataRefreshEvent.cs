using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Asks the data provider to send its current data again.
    /// </summary>
    [MetadataType(typeof(RTDMRequestDataRefreshEventMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRTDMRequestDataRefreshEvent : IMetadataProvider, IEquatable<IRTDMRequestDataRefreshEvent>
    {
    }
}
