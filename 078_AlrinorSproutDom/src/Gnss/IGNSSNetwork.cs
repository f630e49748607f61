#pragma warning disable 1591
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Gnss
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  [MetadataTypeAttribute(typeof(GNSSNetworkMetadata))]
  public interface IGNSSNetwork : IMetadataProvider, IEquatable<IGNSSNetwork>
  {
    NetworkKind NetworkKind { get; set; }
    string IPAddress { get; set; }
    int Port { get; set; }
    string MountPoint { get; set; }
    string GPUID { get; set; }
  }
}
